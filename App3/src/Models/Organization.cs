/*
 * Organization row and JSON shape. Its properties are auto-properties, so although the class
 * implements INotifyPropertyChanged, PropertyChanged fires only when OnPropertyChanged is called
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace App3.Models
{
    public class Organization : INotifyPropertyChanged
    {
        [PrimaryKey]
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("website")]
        public string Website { get; set; }
        [JsonProperty("assigned_to")]
        public int Assigned_to { get; set; }
        [JsonProperty("address")]
        public string Address { get; set; }
        [JsonProperty("city")]
        public string City { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// CascadeOperation.All makes SQLiteNetExtensions carry inserts, reads and deletes done
        /// through its cascading calls down to Groups. The list has no JsonProperty, so it is
        /// written to JSON under the name Groups.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<Group> Groups { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
