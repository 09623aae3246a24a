/*
 * Plain data holder that Newtonsoft.Json fills through the lowercase keys in its JsonProperty
 * attributes. It has no change notification, so bindings will not refresh on later writes.
 */
using Newtonsoft.Json;

namespace App3.Models
{
    public class Colegio
    {
        
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("codigome")]
        public string Codigome { get; set; }
        [JsonProperty("nombreplantel")]
        public string Nombreplantel { get; set; }
        [JsonProperty("zona")]
        public string Zona { get; set; }
        [JsonProperty("provincia")]
        public string Provincia { get; set; }
        [JsonProperty("jornada")]
        public string Jornada { get; set; }
        [JsonProperty("noestudiantes")]
        public int Noestudiantes { get; set; }
        /// <summary>
        /// Latitud and Longitud stay strings here, so any numeric use needs parsing first.
        /// </summary>
        [JsonProperty("latitud")]
        public string Latitud { get; set; }
        [JsonProperty("longitud")]
        public string Longitud { get; set; }

    }
}
