/*
 * Adds an awaitable color animation to any VisualElement. ColorTo builds a per-channel
 * interpolation function and hands it to ColorAnimation, which runs the Xamarin.Forms animation
 * and exposes its end as a Task. CancelAnimation stops that animation by its fixed name.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.Helpers
{

    public static class ViewExtensions
    {
        public static Task<bool> ColorTo(this VisualElement self, Color fromColor, Color toColor, Action<Color> callback, uint length = 250, Easing easing = null)
        {
            // Each RGBA channel moves linearly with the eased progress t. For example, going from
            // black to white, t = 0.5 gives a 0.5 gray.
            Func<double, Color> transform = (t) =>
                Color.FromRgba(fromColor.R + t * (toColor.R - fromColor.R),
                               fromColor.G + t * (toColor.G - fromColor.G),
                               fromColor.B + t * (toColor.B - fromColor.B),
                               fromColor.A + t * (toColor.A - fromColor.A));

            return ColorAnimation(self, "ColorTo", transform, callback, length, easing);
        }

        public static void CancelAnimation(this VisualElement self)
        {
            // This works only because ColorTo registers its animation under the same name,
            // "ColorTo".
            self.AbortAnimation("ColorTo");
        }

        private static Task<bool> ColorAnimation(VisualElement element, string name, Func<double, Color> transform, Action<Color> callback, uint length, Easing easing)
        {
            easing = easing ?? Easing.Linear;
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The animation ticks every 16 ms over length ms, 250 by default. The Task result is
            // the finished callback's flag, which Xamarin.Forms sets to true when the animation
            // was aborted.
            element.Animate<Color>(name, transform, callback, 16, length, easing, (v, c) => taskCompletionSource.SetResult(c));
            return taskCompletionSource.Task;
        }
    }

}
