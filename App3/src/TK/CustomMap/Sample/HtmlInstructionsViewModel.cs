/*
 * Builds an HTML page once, in the constructor, that lists a TKRoute's steps with a bold kilometre
 * distance and the instruction text for each, exposed through the read-only Instructions source.
 */
using Xamarin.Forms.Maps;
using Xamarin.Forms;
using TK.CustomMap;
using TK.CustomMap.Overlays;
using TK.CustomMap.Utilities;

namespace TK.CustomMap.Sample
{
    public class HtmlInstructionsViewModel
        : TKBase
    {
        public HtmlWebViewSource Instructions
        {
            get;
            private set;
        }

        public HtmlInstructionsViewModel(TKRoute route)
        {
            this.Instructions = new HtmlWebViewSource();

            this.Instructions.Html = "<html><body>";

            foreach (var step in route.Steps)
            {
                // Dividing by 1000 gives the km label. The instruction text goes into the HTML
                // unchanged.
                this.Instructions.Html += string.Format("<b>{0}km:</b> {1}<br /><hr />", step.Distance / 1000, step.Instructions);
            }

            this.Instructions.Html += "</body></html>";
        }
    }
}
