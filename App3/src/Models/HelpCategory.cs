/*
 * Plain JSON shape of a help category whose helps key fills Helps. When that key is missing, Helps
 * stays null, and the setter stores whatever list it is given.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;

namespace App3.Models
{
    public class HelpCategory
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        List<Help> helps;
        [JsonProperty("helps")]
        public List<Help> Helps
        {
            get { return helps; }
            set {
                helps = value;
            }
        }
    }
}
