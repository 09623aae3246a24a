namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Point whose reference UBS, the nearest one, is wanted.
    /// </summary>
    public class MeBuscarUbsReferenciaLatLong
    {
        public double Lat { get; set; }

        public double Lng { get; set; }
    }
}
