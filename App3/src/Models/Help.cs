/*
 * Plain JSON shape of one help entry, with no change notification. The key image fills the integer
 * Image_id, while images fills the Images list of Upload.
 */
using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;

namespace App3.Models
{
    public class Help
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("titulo")]
        public string Titulo { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("image")]
        public int Image_id { get; set; }
        [JsonProperty("helpcategory_id")]
        public int HelpCategory_id { get; set; }
        [JsonProperty("images")]
        public List<Upload> Images { get; set; }
    }
}
