/*
 * Bindable JSON shape of an earlier evaluation. Its four backed properties store their value and
 * then notify, while Id is an auto-property that raises nothing. It carries no SQLite key
 * attribute.
 */
using System;
using Newtonsoft.Json;
using SQLite.Net.Attributes;
using System.ComponentModel;

namespace App3.Models
{
    public class PreviousEvaluation : INotifyPropertyChanged
    {
        string identificador;
        DateTime fechaInspeccion;
        string userName;
        string danoObservadoUser;

        public event PropertyChangedEventHandler PropertyChanged;

        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("identificador")]
        public string Identificador
        {
            get { return identificador; }
            set
            {
                identificador = value;
                OnPropertyChanged("Identificador");
            }
        }
        /// <summary>
        /// When the JSON omits fechainspeccion, this keeps DateTime.MinValue, the default for
        /// DateTime.
        /// </summary>
        [JsonProperty("fechainspeccion")]
        public DateTime FechaInspeccion
        {
            get { return fechaInspeccion; }
            set
            {
                fechaInspeccion = value;
                OnPropertyChanged("FechaInspeccion");
            }
        }
        [JsonProperty("danoobservadouser")]
        public string DanoObservadoUser
        {
            get { return danoObservadoUser; }
            set
            {
                danoObservadoUser = value;
                OnPropertyChanged("DanoObservadoUser");
            }
        }
        [JsonProperty("username")]
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// The setters call this on every assignment, even when the value is unchanged. With no
        /// subscribers attached, it does nothing.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
