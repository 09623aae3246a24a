/*
 * Checks that an ExtendedMap's centre, read while an ExtendedMapRenderer is attached, survives the
 * renderer being detached.
 */
using App3.Controls;
using App3.Droid.Renderers;
using Xamarin.Forms.Maps;
using Xunit;

namespace App3.Droid.Tests
{
    /// <summary>The school-evaluation app's map, which tells its centre through this renderer while attached.</summary>
    public class MapRendererTests
    {
        [Fact]
        public void ADetachedRendererLeavesTheMapItsOwnCentre()
        {
            var map = new ExtendedMap();
            map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(19.5012, -70.6543), Distance.FromMiles(0.5)));
            var renderer = new ExtendedMapRenderer();
            renderer.SetElement(map);
            Assert.Equal(19.5012, map.GetMapCenterLocation().Latitude);

            // Detaching is the step under test: the map must go on answering its centre from the
            // region it was moved to.
            renderer.SetElement(null);

            Assert.Equal((19.5012, -70.6543), (map.GetMapCenterLocation().Latitude, map.GetMapCenterLocation().Longitude));
        }
    }
}
