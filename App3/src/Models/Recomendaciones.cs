using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Section 7: the recommended actions and safety measures.
    /// </summary>
    public class Recomendaciones
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("acciones")]
        public string Acciones { get; set; }
    }
}
