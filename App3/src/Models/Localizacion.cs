/*
 * Plain JSON shape that maps the keys latitud and longitud onto GpsX and GpsY, and the key
 * municipio onto Municipio_id.
 */
using Newtonsoft.Json;

namespace App3.Models
{
    public class Localizacion
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("idcatastral")]
        public string IdCatastral { get; set; }
        [JsonProperty("latitud")]
        public double GpsX { get; set; }
        [JsonProperty("longitud")]
        public double GpsY { get; set; }
        [JsonProperty("municipio")]
        public int Municipio_id { get; set; }
    }
}
