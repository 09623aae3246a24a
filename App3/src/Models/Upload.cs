using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// A file stored on the server, read at {GlobalUri}v1/api/files/{Hash}/{Name}.
    /// </summary>
    public class Upload
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("hash")]
        public string Hash { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
