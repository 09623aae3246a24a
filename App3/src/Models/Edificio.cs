/*
 * Notifying data holder for one record. Newtonsoft.Json serializes it under the lowercase keys in
 * its JsonProperty attributes, and the SQLiteNetExtensions ForeignKey on Evaluation_id links it to
 * a LocalEvaluacion row. Every property except Id raises PropertyChanged with its name after
 * storing the value, so bound views refresh on each assignment. Coordinates are doubles here,
 * unlike models that keep them as strings.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
namespace App3.Models{
public  class Edificio : INotifyPropertyChanged
    {
        /// <summary>
        /// Id has no backing field and raises no notification.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }
        private string nombreEdificio;
        [JsonProperty("nombreedificio")]
        public string NombreEdificio {
            get { return nombreEdificio; }
            set { nombreEdificio = value; OnPropertyChanged("NombreEdificio"); }
        }
        private int municipio_id;
        [JsonProperty("municipio_id")]
        public int Municipio_id {
            get { return municipio_id; }
            set { municipio_id = value; OnPropertyChanged("Municipio_id"); }
        }
        private string barrio;
        [JsonProperty("barrio")]
        public string Barrio {
            get { return barrio; }
            set { barrio = value; OnPropertyChanged("Barrio"); }
        }
        private string direccion;
        [JsonProperty("direccion")]
        public string Direccion {
            get { return direccion; }
            set { direccion = value; OnPropertyChanged("Direccion"); }
        }
        private string tipoPropiedad;
        [JsonProperty("tipopropiedad")]
        public string TipoPropiedad {
            get { return tipoPropiedad; }
            set { tipoPropiedad = value; OnPropertyChanged("TipoPropiedad"); }
        }
        private string idCatastral;
        [JsonProperty("idcatastral")]
        public string IdCatastral {
            get { return idCatastral; }
            set { idCatastral = value; OnPropertyChanged("IdCatastral"); }
        }
        /// <summary>
        /// Latitud and Longitud default to 0.0 when absent from the JSON, and 0.0 is itself a valid
        /// coordinate pair, so 0 cannot be relied on to mean unset.
        /// </summary>
        private double latitud;
        [JsonProperty("latitud")]
        public double Latitud {
            get { return latitud; }
            set { latitud = value; OnPropertyChanged("Latitud"); }
        }
        private double longitud;
        [JsonProperty("longitud")]
        public double Longitud {
            get { return longitud; }
            set { longitud = value; OnPropertyChanged("Longitud"); }
        }
        /// <summary>
        /// EvaluacionPrevia_id and Municipio_id are bare integer ids, and nothing in this class
        /// loads or checks the records they point to.
        /// </summary>
        private int evaluacionPrevia_id;
        [JsonProperty("evaluacionprevia_id")]
        public int EvaluacionPrevia_id {
            get { return evaluacionPrevia_id; }
            set { evaluacionPrevia_id = value; OnPropertyChanged("EvaluacionPrevia_id"); }
        }
        private string nombreContacto;
        [JsonProperty("nombrecontacto")]
        public string NombreContacto {
            get { return nombreContacto; }
            set { nombreContacto = value; OnPropertyChanged("NombreContacto"); }
        }
        /// <summary>
        /// TelefonoContacto is text, so leading zeros and symbols are kept as entered and no format
        /// is checked.
        /// </summary>
        private string telefonoContacto;
        [JsonProperty("telefonocontacto")]
        public string TelefonoContacto {
            get { return telefonoContacto; }
            set { telefonoContacto = value; OnPropertyChanged("TelefonoContacto"); }
        }
        private string tipoContacto;
        [JsonProperty("tipocontacto")]
        public string TipoContacto {
            get { return tipoContacto; }
            set { tipoContacto = value; OnPropertyChanged("TipoContacto"); }
        }
        private string otroTipoContacto;
        [JsonProperty("otrotipocontacto")]
        public string OtroTipoContacto {
            get { return otroTipoContacto; }
            set { otroTipoContacto = value; OnPropertyChanged("OtroTipoContacto"); }
        }
        private int evaluation_id;
        /// <summary>
        /// ForeignKey tells SQLiteNetExtensions that Evaluation_id holds the key of a
        /// LocalEvaluacion row, which lets relationship-aware reads and writes connect the two; the
        /// value itself is set like any other property.
        /// </summary>
        [JsonProperty("evaluation_id")]
        [ForeignKey(typeof(LocalEvaluacion))]
        public int Evaluation_id {
            get { return evaluation_id; }
            set { evaluation_id = value; OnPropertyChanged("Evaluation_id"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// Skips raising when no handler is attached; otherwise it calls each subscriber
        /// synchronously with this instance and the property name.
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
