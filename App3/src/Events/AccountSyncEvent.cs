/*
 * A Prism pub-sub event with no payload; subscribers receive only the signal.
 */
using Prism.Events;

namespace App3.Events
{
    public class AccountSyncEvent : PubSubEvent { }
}
