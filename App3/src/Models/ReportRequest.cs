/*
 * Newtonsoft.Json writes this with the lowercase keys in its attributes, so those keys, not the C#
 * names, are what the server sees; ApiService.SyncReport posts it as is.
 */
using System;
using Newtonsoft.Json;

namespace App3.Models
{
    /// <summary>
    /// What the server receives for a citizen report, with the id of the device that sends it.
    /// </summary>
    public class ReportRequest
    {
        [JsonProperty("identificador")]
        public string Identificador { get; set; }
        [JsonProperty("iddevice")]
        public string IdDevice { get; set; }
        [JsonProperty("direccion")]
        public string Direccion { get; set; }
        [JsonProperty("comentarios")]
        public string Comentarios { get; set; }
        /// <summary>
        /// Both coordinates travel as JSON numbers.
        /// </summary>
        [JsonProperty("coordenadax")]
        public double CoordenadaX { get; set; }
        [JsonProperty("coordenaday")]
        public double CoordenadaY { get; set; }
        /// <summary>
        /// Json.NET writes this DateTime in its default ISO 8601 text form.
        /// </summary>
        [JsonProperty("fechareporte")]
        public DateTime FechaReporte { get; set; }
        [JsonProperty("emailremitente")]
        public string EmailRemitente { get; set; }
        [JsonProperty("nombreremitente")]
        public string NombreRemitente { get; set; }
        [JsonProperty("telefonoremitente")]
        public string TelefonoRemitente { get; set; }
    }
}
