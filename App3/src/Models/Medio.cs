/*
 * Plain media record for JSON and SQLite.Net whose Id is not AutoIncrement. Its Evaluation_id is
 * declared a foreign key to LocalEvaluacion, which lets SQLiteNetExtensions fill
 * LocalEvaluacion.Medios.
 */
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;

namespace App3.Models
{
    public class Medio
    {
        [PrimaryKey]
        public int Id { get; set; }
        [ForeignKey(typeof(LocalEvaluacion))]
        [JsonProperty("evaluation_id")]
        public int Evaluation_id { get; set; }
        [JsonProperty("comentarios")]
        public string Comentarios { get; set; }
        [JsonProperty("tipo")]
        public string Tipo { get; set; }
        [JsonProperty("upload_id")]
        public int Upload_id { get; set; }
        [OneToOne()]
        [JsonProperty("upload")]
        public Upload Upload { get; set; }
    }
}
