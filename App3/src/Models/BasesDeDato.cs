using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace App3.Models
{
    /// <summary>
    /// A school database that the server offers in NoPartes parts; Downloaded counts the parts
    /// this device holds.
    /// </summary>
    public class BasesDeDato
    {
        [PrimaryKey]
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("nombre")]
        public string Nombre { get; set; }
        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }
        [JsonProperty("informacion")]
        public string Informacion { get; set; }
        [JsonProperty("nopartes")]
        public int NoPartes { get; set; }
        [JsonProperty("downloadable")]
        public bool Downloadable { get; set; }
        [JsonProperty("downloaded")]
        public int Downloaded { get; set; }
    }
}
