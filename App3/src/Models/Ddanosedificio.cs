using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Detailed evaluation, section 5: stability, ground and elements damage, each with its "other" text, and the global damage.
    /// </summary>
    public class Ddanosedificio
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("estabilidad")]
        public string Estabilidad { get; set; }
        [JsonProperty("otroestabilidad")]
        public string OtroEstabilidad { get; set; }
        [JsonProperty("geotecnico")]
        public string Geotecnico { get; set; }
        [JsonProperty("otrogeotecnico")]
        public string OtroGeotecnico { get; set; }
        [JsonProperty("elementos")]
        public string Elementos { get; set; }
        [JsonProperty("otroelementos")]
        public string OtroElementos { get; set; }
        [JsonProperty("danoglobal")]
        public string DanoGlobal { get; set; }
    }
}
