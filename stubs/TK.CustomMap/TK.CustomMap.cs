// Stand-in for TK.CustomMap: the view models' base class and a route with its turn-by-turn steps, as its
// sample view model reads them.
using System.Collections.Generic;
using TK.CustomMap.Utilities;

namespace TK.CustomMap
{
    public class TKBase
    {
    }
}

namespace TK.CustomMap.Utilities
{
    /// <summary>One step of a route: its length in metres and what to do.</summary>
    public class TKRouteStep
    {
        public double Distance { get; set; }
        public string Instructions { get; set; }
    }
}

namespace TK.CustomMap.Overlays
{
    public class TKRoute
    {
        public List<TKRouteStep> Steps { get; } = new List<TKRouteStep>();
    }
}
