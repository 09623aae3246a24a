/*
 * Pairs a JSON wrapper, whose constructor starts LocalesMedios as an empty list rather than null,
 * with LocalMedio, a SQLite.Net row that has an AutoIncrement Id and two plain strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace App3.Models
{
    public class LocalMedios
    {
        [JsonProperty("localesmedios")]
        public List<LocalMedio> LocalesMedios { get; set; }

        public LocalMedios()
        {
            LocalesMedios = new List<LocalMedio>();
        }
    }

    public class LocalMedio
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string LocalPath { get; set; }
        public string Tipo { get; set; }
    }
}
