using Xamarin.Forms;

namespace App3.CustomRenderers
{
    /// <summary>
    /// Label that platform renderers can style apart from the others.
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
