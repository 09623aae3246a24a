/*
 * Follows the same pattern as MedioTemporal: Id is the SQLite primary key, Idpabellon is declared
 * a foreign key to LocalEvaluacion, and Upload is a OneToOne relationship serialized under upload.
 */
using Newtonsoft.Json;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace App3.Models{

    public class MediosColegio
    {
        [PrimaryKey]
        public int Id { get; set; }
        [ForeignKey(typeof(LocalEvaluacion))]
        [JsonProperty("idpabellon")]
        public int Idpabellon { get; set; }
        [JsonProperty("tipo")]
        public string Tipo { get; set; }
        [JsonProperty("imagen")]
        public int Imagen { get; set; }

        [JsonProperty("upload")]
        [OneToOne]
        public Upload Upload { get; set; }
    }
}
