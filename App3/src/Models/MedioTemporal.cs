/*
 * Serves as both a table row and a JSON record. SQLite.Net keys it by Id, SQLiteNetExtensions ties
 * Idevaluacole to LocalEvaluacion and treats Upload as a one-to-one relationship, and
 * Newtonsoft.Json maps the lowercase keys.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;

namespace App3.Models{
    public class MedioTemporal
    {
        [PrimaryKey]
        public int Id { get; set; }
        [ForeignKey(typeof(LocalEvaluacion))]
        [JsonProperty("idevaluacole")]
        public int Idevaluacole { get; set; }
        [JsonProperty("comentarios")]
        public string Comentarios { get; set; }
        [JsonProperty("tipo")]
        public string Tipo { get; set; }
        [JsonProperty("idimagen")]
        public int Idimagen { get; set; }

        [JsonProperty("upload")]
        [OneToOne]
        public Upload Upload { get; set; }
    }
}
