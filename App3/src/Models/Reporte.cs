/*
 * Holds one report's data in auto-properties; the event is there for data binding, but setting a
 * property raises nothing by itself.
 */
using System;
using System.ComponentModel;

namespace App3.Models
{
    /// <summary>
    /// A citizen report: where, when, who sends it and up to five photo paths on the device.
    /// </summary>
    public class Reporte : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only through OnPropertyChanged, so code that changes a property must call it for
        /// bound views to refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }
        public int IdLocal { get; set; }
        public string Identificador { get; set; }
        public double CoordenadaX { get; set; }
        public double CoordenadaY { get; set; }
        public string Direccion { get; set; }
        public string NombreRemitente { get; set; }
        public string EmailRemitente { get; set; }
        public string TelefonoRemitente { get; set; }
        public DateTime FechaReporte { get; set; }
        public string Comentarios { get; set; }
        public string UrlImg1 { get; set; }
        public string UrlImg2 { get; set; }
        public string UrlImg3 { get; set; }
        public string UrlImg4 { get; set; }
        public string UrlImg5 { get; set; }

        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the null-conditional call does nothing, so calling it before any
            // view binds is harmless.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
