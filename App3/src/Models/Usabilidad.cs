using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Section 6: the observed damage class (H habitable, R1 or R2 restricted, I1 or I2 unsafe) and why.
    /// </summary>
    public class Usabilidad
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("danoobservadouser")]
        public string DanoObservadoUser { get; set; }
        [JsonProperty("porque")]
        public string PorQue { get; set; }
    }
}
