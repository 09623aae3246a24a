/*
 * Mutable record that Newtonsoft.Json reads from and writes to a flat JSON object, using the
 * lowercase keys named in the JsonProperty attributes. Every property except Id stores into a
 * private backing field and then calls OnPropertyChanged with its own name, so a UI bound through
 * INotifyPropertyChanged sees each write. Values are plain int and string fields, and the class
 * does no validation or range checking. Evaluation_id ties a record to a parent by number only,
 * and nothing in the class resolves it.
 */
using System.ComponentModel;
using Newtonsoft.Json;
namespace App3.Models{
/// <summary>
/// Notifications are raised synchronously on the thread doing the set, so handlers run before the
/// setter returns.
/// </summary>
public  class Detalleevaluation : INotifyPropertyChanged
    {
        /// <summary>
        /// Id is an auto-property, so unlike the rest it raises no PropertyChanged, and a binding
        /// on Id will not refresh when it is reassigned.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }
        /// <summary>
        /// Each backing field is assigned before the event fires, so a handler that reads the
        /// property already sees the new value.
        /// </summary>
        private int evaluation_id;
        [JsonProperty("evaluation_id")]
        public int Evaluation_id {
            get { return evaluation_id; }
            // The event fires even when the new value equals the old one; for example, setting
            // Evaluation_id to 7 twice raises two notifications.
            set { evaluation_id = value; OnPropertyChanged("Evaluation_id"); }
        }
        /// <summary>
        /// For int properties, a JSON key that is missing leaves the default 0, which cannot be
        /// told apart from an explicit 0 in the payload.
        /// </summary>
        private int noPisos;
        [JsonProperty("nopisos")]
        public int NoPisos {
            get { return noPisos; }
            set { noPisos = value; OnPropertyChanged("NoPisos"); }
        }
        private int noSotanos;
        [JsonProperty("nosotanos")]
        public int NoSotanos {
            get { return noSotanos; }
            set { noSotanos = value; OnPropertyChanged("NoSotanos"); }
        }
        /// <summary>
        /// AreaAprox is held as a whole number, so a fractional area cannot be represented in this
        /// field.
        /// </summary>
        private int areaAprox;
        [JsonProperty("areaaprox")]
        public int AreaAprox {
            get { return areaAprox; }
            set { areaAprox = value; OnPropertyChanged("AreaAprox"); }
        }
        private int uniResidenciales;
        [JsonProperty("uniresidenciales")]
        public int UniResidenciales {
            get { return uniResidenciales; }
            set { uniResidenciales = value; OnPropertyChanged("UniResidenciales"); }
        }
        private int uniNoHabitadas;
        [JsonProperty("uninohabitadas")]
        public int UniNoHabitadas {
            get { return uniNoHabitadas; }
            set { uniNoHabitadas = value; OnPropertyChanged("UniNoHabitadas"); }
        }
        private int ocupantes;
        [JsonProperty("ocupantes")]
        public int Ocupantes {
            get { return ocupantes; }
            set { ocupantes = value; OnPropertyChanged("Ocupantes"); }
        }
        private int noMuertos;
        [JsonProperty("nomuertos")]
        public int NoMuertos {
            get { return noMuertos; }
            set { noMuertos = value; OnPropertyChanged("NoMuertos"); }
        }
        private int noHeridos;
        [JsonProperty("noheridos")]
        public int NoHeridos {
            get { return noHeridos; }
            set { noHeridos = value; OnPropertyChanged("NoHeridos"); }
        }
        /// <summary>
        /// String properties stay null when their key is absent from the JSON, so readers must
        /// handle null as well as empty text.
        /// </summary>
        private string accesoEdificacion;
        [JsonProperty("accesoedificacion")]
        public string AccesoEdificacion {
            get { return accesoEdificacion; }
            set { accesoEdificacion = value; OnPropertyChanged("AccesoEdificacion"); }
        }
        private string noSeSabe;
        [JsonProperty("nosesabe")]
        public string NoSeSabe {
            get { return noSeSabe; }
            set { noSeSabe = value; OnPropertyChanged("NoSeSabe"); }
        }
        private string usoPredominante;
        [JsonProperty("usopredominante")]
        public string UsoPredominante {
            get { return usoPredominante; }
            set { usoPredominante = value; OnPropertyChanged("UsoPredominante"); }
        }
        private string otroUso;
        [JsonProperty("otrouso")]
        public string OtroUso {
            get { return otroUso; }
            set { otroUso = value; OnPropertyChanged("OtroUso"); }
        }
        /// <summary>
        /// FechaConstruccion is kept as raw text, not a DateTime, so this class neither enforces
        /// nor parses any date format.
        /// </summary>
        private string fechaConstruccion;
        [JsonProperty("fechaconstruccion")]
        public string FechaConstruccion {
            get { return fechaConstruccion; }
            set { fechaConstruccion = value; OnPropertyChanged("FechaConstruccion"); }
        }
        private string sistemaEstructural;
        [JsonProperty("sistemaestructural")]
        public string SistemaEstructural {
            get { return sistemaEstructural; }
            set { sistemaEstructural = value; OnPropertyChanged("SistemaEstructural"); }
        }
        private string otroSistema;
        [JsonProperty("otrosistema")]
        public string OtroSistema {
            get { return otroSistema; }
            set { otroSistema = value; OnPropertyChanged("OtroSistema"); }
        }
        private string nivelDiseno;
        [JsonProperty("niveldiseno")]
        public string NivelDiseno {
            get { return nivelDiseno; }
            set { nivelDiseno = value; OnPropertyChanged("NivelDiseno"); }
        }
        private string concreto;
        [JsonProperty("concreto")]
        public string Concreto {
            get { return concreto; }
            set { concreto = value; OnPropertyChanged("Concreto"); }
        }
        private string mamposteria;
        [JsonProperty("mamposteria")]
        public string Mamposteria {
            get { return mamposteria; }
            set { mamposteria = value; OnPropertyChanged("Mamposteria"); }
        }
        private string acero;
        [JsonProperty("acero")]
        public string Acero {
            get { return acero; }
            set { acero = value; OnPropertyChanged("Acero"); }
        }
        private string tierraBareheque;
        [JsonProperty("tierrabareheque")]
        public string TierraBareheque {
            get { return tierraBareheque; }
            set { tierraBareheque = value; OnPropertyChanged("TierraBareheque"); }
        }
        private string madera;
        [JsonProperty("madera")]
        public string Madera {
            get { return madera; }
            set { madera = value; OnPropertyChanged("Madera"); }
        }
        private string guadua;
        [JsonProperty("guadua")]
        public string Guadua {
            get { return guadua; }
            set { guadua = value; OnPropertyChanged("Guadua"); }
        }
        private string sistemaCubierta;
        [JsonProperty("sistemacubierta")]
        public string SistemaCubierta {
            get { return sistemaCubierta; }
            set { sistemaCubierta = value; OnPropertyChanged("SistemaCubierta"); }
        }
        private string otroCubierta;
        [JsonProperty("otrocubierta")]
        public string OtroCubierta {
            get { return otroCubierta; }
            set { otroCubierta = value; OnPropertyChanged("OtroCubierta"); }
        }
        private string noEstrucEscaleras;
        [JsonProperty("noestrucescaleras")]
        public string NoEstrucEscaleras {
            get { return noEstrucEscaleras; }
            set { noEstrucEscaleras = value; OnPropertyChanged("NoEstrucEscaleras"); }
        }
        private string otroEscaleras;
        [JsonProperty("otroescaleras")]
        public string OtroEscaleras {
            get { return otroEscaleras; }
            set { otroEscaleras = value; OnPropertyChanged("OtroEscaleras"); }
        }
        private string noEstrucMuros;
        [JsonProperty("noestrucmuros")]
        public string NoEstrucMuros {
            get { return noEstrucMuros; }
            set { noEstrucMuros = value; OnPropertyChanged("NoEstrucMuros"); }
        }
        private string otroMuros;
        [JsonProperty("otromuros")]
        public string OtroMuros {
            get { return otroMuros; }
            set { otroMuros = value; OnPropertyChanged("OtroMuros"); }
        }
        private string noEstrucFachadas;
        [JsonProperty("noestrucfachadas")]
        public string NoEstrucFachadas {
            get { return noEstrucFachadas; }
            set { noEstrucFachadas = value; OnPropertyChanged("NoEstrucFachadas"); }
        }
        private string otroFachadas;
        [JsonProperty("otrofachadas")]
        public string OtroFachadas {
            get { return otroFachadas; }
            set { otroFachadas = value; OnPropertyChanged("OtroFachadas"); }
        }

        /// <summary>
        /// Stays null until some listener subscribes; bindings attach here.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so code outside the class can also raise a notification for any name, including
        /// one that has no matching property.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising when no handler is attached, which would otherwise
            // throw NullReferenceException.
            if (PropertyChanged != null)
            {
                // Passes this as the sender, so one handler can serve several instances and tell
                // them apart.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
