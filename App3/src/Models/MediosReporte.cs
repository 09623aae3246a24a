using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// Report media: IdReporte and IdImagen go out as "reporte" and "imagen", while UrlImagen has
    /// no attribute and is serialized under its own C# name.
    /// </summary>
    public class MediosReporte
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [JsonProperty("reporte")]
        public int IdReporte { get; set; }
        [JsonProperty("comentario")]
        public string Comentario { get; set; }
        [JsonProperty("imagen")]
        public string IdImagen { get; set; }
        public string UrlImagen { get; set; }   // Este parametro se va utilizar para cargar las imagenes en los listview
    }
}
