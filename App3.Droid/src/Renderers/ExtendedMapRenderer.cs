/*
 * Android renderer that gives each attached ExtendedMap a delegate reporting the native camera's
 * target as a Position, and clears that delegate on the map it detaches from.
 */
using App3.Controls;
using App3.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedMap), typeof(ExtendedMapRenderer))]
namespace App3.Droid.Renderers
{
    public class ExtendedMapRenderer : MapRenderer
    {
        ExtendedMap customMap;

        public ExtendedMapRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);

            // Unhooking the old map stops it from calling into this renderer's Control after the
            // swap.
            if (e.OldElement != null)
                (e.OldElement as ExtendedMap).NativeGetMapCenterLocation = null;

            if (Element == null || Control == null)
                return;

            if (e.NewElement != null)
                (e.NewElement as ExtendedMap).NativeGetMapCenterLocation = GetMapCenterLocation;
        }

        internal Position GetMapCenterLocation()
        {
            // The camera target is read fresh on each call, so the result follows panning; Control
            // must still be set.
            var pos = Control.Map.CameraPosition.Target;
            return new Position(pos.Latitude, pos.Longitude);
        }
    }
}
