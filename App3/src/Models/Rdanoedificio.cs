using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Quick evaluation, section 5: damage to the structure and to the other elements, any other damage, and the global damage the evaluator assigns.
    /// </summary>
    public class Rdanoedificio
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("danoestructura")]
        public string DanoEstructura { get; set; }
        [JsonProperty("danonoestructural")]
        public string DanoNoEstructural { get; set; }
        [JsonProperty("otro")]
        public string Otro { get; set; }
        [JsonProperty("danoglobal")]
        public string DanoGlobal { get; set; }
    }
}
