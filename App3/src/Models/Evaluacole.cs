/*
 * Notifying model for one record and its children as exchanged in JSON. Scalar fields use backing
 * fields that raise PropertyChanged on set. Evaluador, Pabellons and MediosTemporals are plain
 * auto-properties that Newtonsoft.Json fills from nested objects and arrays. Id and IdLocal sit
 * side by side, each with its own JSON key, so a record can carry both numbers at once.
 * GetThisEvaluacole hands back the same instance rather than a copy.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace App3.Models
{
    public class Evaluacole : INotifyPropertyChanged
    {

        
        /// <summary>
        /// Both id fields default to 0, which is what a record ends up with when neither key
        /// appears in its JSON.
        /// </summary>
        private int id;
        private int idLocal;
        [JsonProperty("idlocal")]
        public int IdLocal
        {
            set { idLocal = value; OnPropertyChanged("IdLocal"); }
            get { return idLocal; }
        }

        [JsonProperty("id")]
        public int Id
        {
            set { id = value; OnPropertyChanged("Id"); }
            get { return id; }
        }

        private int idevaluador;
        [JsonProperty("idevaluador")]
        public int Idevaluador
        {
            set { idevaluador = value; OnPropertyChanged("Idevaluador"); }
            get { return idevaluador; }
        }

        /// <summary>
        /// Codigome, Nombreplantel, Zona, Provincia, Jornada, Noestudiantes and the coordinates
        /// share JSON keys with Colegio, so one JSON object with those keys fills the matching
        /// properties of either class.
        /// </summary>
        private string codigome;
        [JsonProperty("codigome")]
        public string Codigome
        {
            set
            { codigome = value; OnPropertyChanged("Codigome"); }
            get { return codigome; }
        }
        private string nombreplantel;
        [JsonProperty("nombreplantel")]
        public string Nombreplantel
        {
            set { nombreplantel = value; OnPropertyChanged("Nombreplantel"); }
            get { return nombreplantel; }
        }
        private string latitud;
        [JsonProperty("latitud")]
        public string Latitud
        {
            set { latitud = value; OnPropertyChanged("Latitud"); }
            get { return latitud; }
        }
        private string longitud;
        [JsonProperty("longitud")]
        public string Longitud
        {
            set { longitud = value; OnPropertyChanged("Longitud"); }
            get { return longitud; }
        }
        private string zona;
        [JsonProperty("zona")]
        public string Zona
        {
            set { zona = value; OnPropertyChanged("Zona"); }
            get { return zona; }
        }
        private string provincia;
        [JsonProperty("provincia")]
        public string Provincia
        {
            set { provincia = value; OnPropertyChanged("Provincia"); }
            get { return provincia; }
        }
        private int noestudiantes;
        [JsonProperty("noestudiantes")]
        public int Noestudiantes
        {
            set { noestudiantes = value; OnPropertyChanged("Noestudiantes"); }
            get { return noestudiantes; }
        }
        private string jornada;
        [JsonProperty("jornada")]
        public string Jornada
        {
            set { jornada = value; OnPropertyChanged("Jornada"); }
            get { return jornada; }
        }
        /// <summary>
        /// Nopabellones is stored independently of Pabellons, and nothing keeps it equal to
        /// Pabellons.Count; for example, it can read 3 while the list holds 2 entries.
        /// </summary>
        private int nopabellones;
        [JsonProperty("nopabellones")]
        public int Nopabellones
        {
            set { nopabellones = value; OnPropertyChanged("Nopabellones"); }
            get { return nopabellones; }
        }

        private string nombrecontacto;
        [JsonProperty("nombrecontacto")]
        public string Nombrecontacto
        {
            set { nombrecontacto = value; OnPropertyChanged("Nombrecontacto"); }
            get { return nombrecontacto; }
        }

        private string telefonocontacto;
        [JsonProperty("telefonocontacto")]
        public string Telefonocontacto
        {
            set { telefonocontacto = value; OnPropertyChanged("Telefonocontacto"); }
            get { return telefonocontacto; }
        }
        private string correocontacto;
        [JsonProperty("correocontacto")]
        public string Correocontacto
        {
            set { correocontacto = value; OnPropertyChanged("Correocontacto"); }
            get { return correocontacto; }
        }
        private string comentarios;
        [JsonProperty("comentarios")]
        public string Comentarios
        {
            set { comentarios = value; OnPropertyChanged("Comentarios"); }
            get { return comentarios; }
        }

        /// <summary>
        /// Evaluador, Pabellons and MediosTemporals raise no notification, so replacing or editing
        /// them does not signal bindings; they stay null when the JSON omits their keys.
        /// </summary>
        [JsonProperty("evaluador")]
        public User Evaluador { get; set; }

        /// <summary>
        /// Newtonsoft.Json builds a Pabellon for each element of the pabellons array; an empty
        /// array gives an empty list, while a missing key leaves the property null.
        /// </summary>
        [JsonProperty("pabellons")]
        public List<Pabellon> Pabellons { get; set; }

        [JsonProperty("mediostemporals")]
        public List<MedioTemporal> MediosTemporals { get; set; }

        /// <summary>
        /// Returns this very object, so changes made through the result are changes to the
        /// original.
        /// </summary>
        public Evaluacole GetThisEvaluacole()
        {
            return this;
        }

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
