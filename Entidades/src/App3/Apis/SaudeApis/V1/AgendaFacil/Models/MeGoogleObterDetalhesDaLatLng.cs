using System.Globalization;

namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Point to reverse-geocode. LatS and LngS are the invariant-culture forms that go into the URL.
    /// </summary>
    public class MeGoogleObterDetalhesDaLatLng
    {
        public double Lat { get; set; }

        public double Lng { get; set; }

        public string LatS => Lat.ToString(CultureInfo.InvariantCulture);

        public string LngS => Lng.ToString(CultureInfo.InvariantCulture);
    }
}
