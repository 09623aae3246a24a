/*
 * Subclasses Frame without adding members; its constructor does nothing.
 */
using Xamarin.Forms;

namespace App3.CustomControls
{
    public class ShadowFrame:Frame
    {
        public ShadowFrame()
        {
        }
    }
}
