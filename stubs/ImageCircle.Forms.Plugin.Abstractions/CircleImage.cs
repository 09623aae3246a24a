// Stand-in for the ImageCircle plugin: an image that a renderer would clip to a circle with a border;
// the phone draws no images, so it keeps the border's settings only.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
        public int BorderThickness { get; set; }

        public Color BorderColor { get; set; }
    }
}
