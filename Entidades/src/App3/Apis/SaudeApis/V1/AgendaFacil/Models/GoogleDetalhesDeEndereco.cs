namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// An address as read from a geocoding or place-details answer.
    /// </summary>
    public class GoogleDetalhesDeEndereco
    {
        public string PlaceId { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public string Cidade { get; set; }

        public string Rua { get; set; }

        public string Numero { get; set; }

        public string EnderecoFormatado { get; set; }
    }
}
