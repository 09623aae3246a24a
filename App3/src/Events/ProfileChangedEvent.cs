using Prism.Events;

namespace App3.Events
{
    /// <summary>
    /// Raised without a payload. Subscribers reload the profile themselves.
    /// </summary>
    public class ProfileChangedEvent : PubSubEvent { }
}
