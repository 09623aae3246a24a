/*
 * Mutable record mapped to a flat JSON object through JsonProperty keys, with change notification
 * for data binding. Its sixteen string values follow a pattern of three suffixes (Riesgos,
 * Estructura or Estruc, and Accesos) across five prefixes, plus a separate TextoOtroRiesgo. Each
 * value is independent, and nothing here checks that the three values under one prefix agree. Like
 * the other notifying models, every setter except Id's stores the value and then raises
 * PropertyChanged with the property name.
 */
using System.ComponentModel;
using Newtonsoft.Json;
namespace App3.Models{
public  class Driesgoexterno : INotifyPropertyChanged
    {
        /// <summary>
        /// Id carries no notification, so changing it after binding will not update the UI.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }
        /// <summary>
        /// Evaluation_id links this record to a parent by number only, and a missing JSON key
        /// leaves it 0.
        /// </summary>
        private int evaluation_id;
        [JsonProperty("evaluation_id")]
        public int Evaluation_id {
            get { return evaluation_id; }
            set { evaluation_id = value; OnPropertyChanged("Evaluation_id"); }
        }
        /// <summary>
        /// Unset strings remain null, both on new instances and after deserializing JSON that lacks
        /// the key.
        /// </summary>
        private string caidaRiesgos;
        [JsonProperty("caidariesgos")]
        public string CaidaRiesgos {
            get { return caidaRiesgos; }
            set { caidaRiesgos = value; OnPropertyChanged("CaidaRiesgos"); }
        }
        private string caidaEstructura;
        [JsonProperty("caidaestructura")]
        public string CaidaEstructura {
            get { return caidaEstructura; }
            set { caidaEstructura = value; OnPropertyChanged("CaidaEstructura"); }
        }
        private string caidaAccesos;
        [JsonProperty("caidaaccesos")]
        public string CaidaAccesos {
            get { return caidaAccesos; }
            set { caidaAccesos = value; OnPropertyChanged("CaidaAccesos"); }
        }
        private string adyacentesRiesgos;
        [JsonProperty("adyacentesriesgos")]
        public string AdyacentesRiesgos {
            get { return adyacentesRiesgos; }
            set { adyacentesRiesgos = value; OnPropertyChanged("AdyacentesRiesgos"); }
        }
        /// <summary>
        /// The JSON key here is adyacentesestruc, not adyacentesestructura, and it must match the
        /// payload's spelling for this value to load.
        /// </summary>
        private string adyacentesEstruc;
        [JsonProperty("adyacentesestruc")]
        public string AdyacentesEstruc {
            get { return adyacentesEstruc; }
            set { adyacentesEstruc = value; OnPropertyChanged("AdyacentesEstruc"); }
        }
        private string adyacentesAccesos;
        [JsonProperty("adyacentesaccesos")]
        public string AdyacentesAccesos {
            get { return adyacentesAccesos; }
            set { adyacentesAccesos = value; OnPropertyChanged("AdyacentesAccesos"); }
        }
        private string serviciosRiesgos;
        [JsonProperty("serviciosriesgos")]
        public string ServiciosRiesgos {
            get { return serviciosRiesgos; }
            set { serviciosRiesgos = value; OnPropertyChanged("ServiciosRiesgos"); }
        }
        private string serviciosEstructura;
        [JsonProperty("serviciosestructura")]
        public string ServiciosEstructura {
            get { return serviciosEstructura; }
            set { serviciosEstructura = value; OnPropertyChanged("ServiciosEstructura"); }
        }
        private string serviciosAccesos;
        [JsonProperty("serviciosaccesos")]
        public string ServiciosAccesos {
            get { return serviciosAccesos; }
            set { serviciosAccesos = value; OnPropertyChanged("ServiciosAccesos"); }
        }
        private string terrenoRiesgos;
        [JsonProperty("terrenoriesgos")]
        public string TerrenoRiesgos {
            get { return terrenoRiesgos; }
            set { terrenoRiesgos = value; OnPropertyChanged("TerrenoRiesgos"); }
        }
        private string terrenoEstructura;
        [JsonProperty("terrenoestructura")]
        public string TerrenoEstructura {
            get { return terrenoEstructura; }
            set { terrenoEstructura = value; OnPropertyChanged("TerrenoEstructura"); }
        }
        private string terrenoAccesos;
        [JsonProperty("terrenoaccesos")]
        public string TerrenoAccesos {
            get { return terrenoAccesos; }
            set { terrenoAccesos = value; OnPropertyChanged("TerrenoAccesos"); }
        }
        private string otroRiesgos;
        [JsonProperty("otroriesgos")]
        public string OtroRiesgos {
            get { return otroRiesgos; }
            set { otroRiesgos = value; OnPropertyChanged("OtroRiesgos"); }
        }
        private string otroEstructura;
        [JsonProperty("otroestructura")]
        public string OtroEstructura {
            get { return otroEstructura; }
            set { otroEstructura = value; OnPropertyChanged("OtroEstructura"); }
        }
        private string otroAccesos;
        [JsonProperty("otroaccesos")]
        public string OtroAccesos {
            get { return otroAccesos; }
            set { otroAccesos = value; OnPropertyChanged("OtroAccesos"); }
        }
        /// <summary>
        /// TextoOtroRiesgo stands outside the five three-value groups and has no Accesos or
        /// Estructura partner.
        /// </summary>
        private string textoOtroRiesgo;
        [JsonProperty("textootroriesgo")]
        public string TextoOtroRiesgo {
            get { return textoOtroRiesgo; }
            set { textoOtroRiesgo = value; OnPropertyChanged("TextoOtroRiesgo"); }
        }

        /// <summary>
        /// Stays null until a binding or other listener subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raising is skipped when nobody has subscribed, which avoids a NullReferenceException on
        /// an empty event; the literal names passed in must track the property names.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Handlers receive this instance as the sender and the name string in
                // PropertyChangedEventArgs.PropertyName.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
