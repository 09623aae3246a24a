using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Quick evaluation, section 4: external risks to the building (falling objects, adjacent buildings, services, ground, other).
    /// </summary>
    public class Rrisesgoexterno
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("caida")]
        public string Caida { get; set; }
        [JsonProperty("adyacentes")]
        public string Adyacentes { get; set; }
        [JsonProperty("servicios")]
        public string Servicios { get; set; }
        [JsonProperty("terreno")]
        public string Terreno { get; set; }
        [JsonProperty("otro")]
        public string Otro { get; set; }
    }
}
