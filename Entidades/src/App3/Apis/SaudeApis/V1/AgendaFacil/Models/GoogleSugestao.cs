namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// One autocomplete prediction.
    /// </summary>
    public class GoogleSugestao
    {
        public string PlaceId { get; set; }

        public string EnderecoFormatado { get; set; }
    }
}
