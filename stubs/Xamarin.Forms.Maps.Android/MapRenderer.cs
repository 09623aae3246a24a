// Stand-in for Xamarin.Forms.Maps.Android's MapRenderer (with Xamarin.Forms.Platform.Android's
// ExportRenderer and ElementChangedEventArgs): the platform hands it a Map; its Control is a Google map view whose camera
// looks at the centre of the region the map shows.
using System;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        /// <summary>
        /// Both types are dropped, so nothing registers a renderer. In Xamarin.Forms the platform
        /// reads them to pair each element type with its renderer.
        /// </summary>
        public ExportRendererAttribute(Type handler, Type target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer
    {
        public Map Element { get; private set; }
        public MapView Control { get; private set; }

        /// <summary>What the platform calls when the renderer takes a map.</summary>
        public void SetElement(Map element)
        {
            var old = Element;
            Element = element;
            Control = element == null ? null : new MapView(new GoogleMap(() =>
            {
                var centre = element.VisibleRegion?.Center ?? default(Position);
                return new CameraPosition(new LatLng(centre.Latitude, centre.Longitude));
            }));
            OnElementChanged(new ElementChangedEventArgs<Map>(old, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
        }
    }
}

namespace Android.Gms.Maps
{
    public class MapView
    {
        public MapView(GoogleMap map) => Map = map;

        public GoogleMap Map { get; }
    }

    public class GoogleMap
    {
        readonly Func<CameraPosition> _camera;

        public GoogleMap(Func<CameraPosition> camera) => _camera = camera;

        public CameraPosition CameraPosition => _camera();
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class CameraPosition
    {
        public CameraPosition(LatLng target) => Target = target;

        public LatLng Target { get; }
    }
}
