using System.ComponentModel;
using Newtonsoft.Json;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace App3.Models
{
    /// <summary>
    /// An evaluator or administrator, as the server sends it and as the device keeps it for the
    /// offline login. Password is the one typed at login; it is never sent.
    /// </summary>
    public class User : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [PrimaryKey]
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonIgnore]
        public string Password { get; set; }
        [JsonProperty("grupoactivo_id")]
        public int GrupoActivo_id { get; set; }
        [ManyToOne]
        [JsonProperty("grupoactivo")]
        public Group GrupoActivo { get; set; }

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
