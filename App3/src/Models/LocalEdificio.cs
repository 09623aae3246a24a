/*
 * Holds a building's data as a bindable object mapped to lowercase JSON keys. Every property
 * except Id stores to its field and then raises PropertyChanged with its own name, so views bound
 * to Id are not told when it changes. There are no SQLite attributes here, so these names serve
 * only JSON and binding. Numeric members missing from incoming JSON keep their default of 0.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace App3.Models
{
    public class LocalEdificio : INotifyPropertyChanged
    {
        string nombreEdificio;
        int municipio_id;
        string barrio;
        string direccion;
        string tipoPropiedad;
        string idCatastral;
        double latitud;
        double longitud;
        int evaluacionPrevia_id;
        string nombreContacto;
        string telefonoContacto;
        string tipoContacto;
        string otroTipoContacto;
        int evaluation_id;

        public event PropertyChangedEventHandler PropertyChanged;

        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("nombreedificio")]
        public string NombreEdificio
        {
            get { return nombreEdificio; }
            set
            {
                nombreEdificio = value;
                OnPropertyChanged("NombreEdificio");
            }
        }
        /// <summary>
        /// Read from the key municipio_id, whereas Localizacion reads its municipality number from
        /// municipio. That value therefore does not carry over when the same JSON is read into both
        /// types.
        /// </summary>
        [JsonProperty("municipio_id")]
        public int Municipio_id
        {
            get { return municipio_id; }
            set
            {
                municipio_id = value;
                OnPropertyChanged("Municipio_id");
            }
        }
        [JsonProperty("barrio")]
        public string Barrio
        {
            get { return barrio; }
            set
            {
                barrio = value;
                OnPropertyChanged("Barrio");
            }
        }
        [JsonProperty("direccion")]
        public string Direccion
        {
            get { return direccion; }
            set
            {
                direccion = value;
                OnPropertyChanged("Direccion");
            }
        }
        [JsonProperty("tipopropiedad")]
        public string TipoPropiedad
        {
            get { return tipoPropiedad; }
            set
            {
                tipoPropiedad = value;
                OnPropertyChanged("TipoPropiedad");
            }
        }
        [JsonProperty("idcatastral")]
        public string IdCatastral
        {
            get { return idCatastral; }
            set
            {
                idCatastral = value;
                OnPropertyChanged("IdCatastral");
            }
        }
        /// <summary>
        /// Uses the same keys, latitud and longitud, that Localizacion maps to GpsX and GpsY, so
        /// coordinates pass between the two types through JSON. A point at 0, 0 cannot be told
        /// apart from coordinates that were never set.
        /// </summary>
        [JsonProperty("latitud")]
        public double Latitud
        {
            get { return latitud; }
            set
            {
                latitud = value;
                OnPropertyChanged("Latitud");
            }
        }
        [JsonProperty("longitud")]
        public double Longitud
        {
            get { return longitud; }
            set
            {
                longitud = value;
                OnPropertyChanged("Longitud");
            }
        }
        /// <summary>
        /// An integer key with no linked object in this class. It is 0 when unset.
        /// </summary>
        [JsonProperty("evaluacionprevia_id")]
        public int EvaluacionPrevia_id
        {
            get { return evaluacionPrevia_id; }
            set
            {
                evaluacionPrevia_id = value;
                OnPropertyChanged("EvaluacionPrevia_id");
            }
        }
        [JsonProperty("nombrecontacto")]
        public string NombreContacto
        {
            get { return nombreContacto; }
            set
            {
                nombreContacto = value;
                OnPropertyChanged("NombreContacto");
            }
        }
        [JsonProperty("telefonocontacto")]
        public string TelefonoContacto
        {
            get { return telefonoContacto; }
            set
            {
                telefonoContacto = value;
                OnPropertyChanged("TelefonoContacto");
            }
        }
        /// <summary>
        /// TipoContacto and OtroTipoContacto are independent strings, and no code here clears one
        /// when the other is set.
        /// </summary>
        [JsonProperty("tipocontacto")]
        public string TipoContacto
        {
            get { return tipoContacto; }
            set
            {
                tipoContacto = value;
                OnPropertyChanged("TipoContacto");
            }
        }
        [JsonProperty("otrotipocontacto")]
        public string OtroTipoContacto
        {
            get { return otroTipoContacto; }
            set
            {
                otroTipoContacto = value;
                OnPropertyChanged("OtroTipoContacto");
            }
        }
        /// <summary>
        /// Shares the evaluation_id key with Medio. Nothing in this class checks that the
        /// referenced evaluation exists.
        /// </summary>
        [JsonProperty("evaluation_id")]
        public int Evaluation_id
        {
            get { return evaluation_id; }
            set
            {
                evaluation_id = value;
                OnPropertyChanged("Evaluation_id");
            }
        }

        /// <summary>
        /// The setters call this on every assignment, including ones that leave the value
        /// unchanged. With no subscribers attached, the call does nothing.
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
