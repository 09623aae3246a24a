/*
 * Extension helpers for the UI. One turns a Xamarin.Forms color into an RGB hex string. The other
 * maps a free-text dose form name to the embedded SVG resource URI of a matching icon, and falls
 * back to a default icon when no name matches.
 */
using Xamarin.Forms;

namespace App3.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// The alpha channel is left out, so the result always has the form #RRGGBB.
        /// </summary>
        public static string ToHexString(this Color color)
        {
            // Xamarin.Forms channels range from 0 to 1, and scaling to 0–255 truncates. For
            // example, 0.5 gives 127, which is written as "7F", and 1.0 gives 255, written as
            // "FF".
            var red = (int)(color.R * 255);
            var green = (int)(color.G * 255);
            var blue = (int)(color.B * 255);

            return $"#{red:X2}{green:X2}{blue:X2}";
        }

        /// <summary>
        /// Matching is exact after lowercasing. Case is ignored, but extra spaces or wording
        /// variants fall through to "default". For example, "Tablet Chewable" becomes "tablet",
        /// while "tablet chewable " with a trailing space does not match.
        /// </summary>
        public static string GetDoseFormIcon(this string doseForm)
        {
            // This value stays in place for a null input and for any dose form not listed below.
            string doseFormIcon = "default";

            // A null doseForm makes the switch value null, which matches no case, so the icon
            // stays "default".
            switch (doseForm?.ToLower())
            {
                // Every capsule variant, whether delayed, extended-release or sprinkle, shares one
                // capsule icon.
                case "capsule":
                case "capsule delayed release":
                case "capsule delayed release particles":
                case "capsule delayed release sprinkle":
                case "capsule er 12 hour abuse-deterrent":
                case "capsule er 24 hour sprinkle":
                case "capsule extended release":
                case "capsule extended release 12 hour":
                case "capsule extended release 24 hour":
                case "capsule sprinkle":
                case "capsule therapy pack":
                    doseFormIcon = "capsule";
                    break;
                case "cream":
                    doseFormIcon = "cream";
                    break;
                case "device":
                    doseFormIcon = "device";
                    break;
                case "gel":
                    doseFormIcon = "gel";
                    break;
                case "kit":
                    doseFormIcon = "kit";
                    break;
                case "concentrate":
                case "liquid":
                    doseFormIcon = "liquid";
                    break;
                case "jar":
                case "ointment":
                    doseFormIcon = "ointment";
                    break;
                // Blister, dispensing and punchcard packaging are all shown with the packet icon.
                case "blister":
                case "disp pack":
                case "punchcard":
                case "sachet":
                case "packet":
                    doseFormIcon = "packet";
                    break;
                case "powder":
                    doseFormIcon = "powder";
                    break;
                case "solution":
                case "nebulization solution":
                // The cartridge-needle form is grouped with solutions rather than with the syringe
                // group below.
                case "crtrdg-ndl":
                case "solution reconstituted":
                    doseFormIcon = "solution";
                    break;
                case "suspension reconstituted er":
                case "suspension reconstituted":
                case "suspension":
                    doseFormIcon = "suspension";
                    break;
                // Pens, auto-injectors, jet-injectors and prefilled kits all share the syringe
                // icon.
                case "syringe":
                case "solution prefilled syringe":
                case "solution auto-injector":
                case "prefilled syringe kit":
                case "prefilled syringe":
                case "pen":
                case "jet-injector":
                case "injectable":
                    doseFormIcon = "syringe";
                    break;
                // Every tablet variant listed here maps to the tablet icon.
                case "tablet therapy pack":
                case "tablet soluble":
                case "tablet sublingual":
                case "tablet es 24 hour sprinkle":
                case "tablet extended release":
                case "tablet extended release 12 hour":
                case "tablet extended release 24 hour":
                case "tablet extended release abuse-deterrent":
                case "tablet extended release disintegrating":
                case "tablet effervescent":
                case "tablet disintegrating soluble":
                case "tablet disintegrating":
                case "tablet dispersible":
                case "tablet delayed release":
                case "tablet chewable":
                case "tablet chewable extended release":
                case "tablet abuse-deterrent":
                case "tablet er 12 hour abuse-deterrent":
                case "tablet er 24 hour abuse-deterrent":
                case "tablet":
                    doseFormIcon = "tablet";
                    break;
            }

            var resourceId = "resource://App3.Svg.DoseForms." + doseFormIcon + ".svg";

            return resourceId;
        }
    }
}
