/*
 * Holds an evaluation for SQLite.Net storage under an AutoIncrement Id. Its sections are linked
 * through SQLiteNetExtensions relationship attributes rather than stored as columns. Its JSON keys
 * match those of Evaluation, so one serialized object can be read into either type. The scalar
 * properties notify with their own names, while the Validate flags, Id and the linked objects are
 * auto-properties and raise nothing. Unlike Evaluation, setting TipoEvaluacion_id changes no other
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;

namespace App3.Models
{
    public class LocalEvaluacion : INotifyPropertyChanged
    {
        int evaluador_id;
        int tipoEvaluacion_id;
        DateTime fechaInspeccion;
        int grupo_id;
        Group grupo;
        string tipoDesastre;
        string otroDesastre;
        int idLocal;
        string identificador;
        int tipoEvaluacionDB;

        // Para el area de validaciones

        public bool ValidateLocation { get; set; }
        /// <summary>
        /// The Validate flags carry no JsonProperty, so Newtonsoft writes them under their C#
        /// names, and SQLite.Net stores them as ordinary columns. All of them start false.
        /// </summary>
        public bool ValidateEvaluationIdentity { get; set; }
        public bool ValidateBuildingIdentity { get; set; }
        public bool ValidateBuildingDescription { get; set; }
        public bool ValidateRiesgoExterno { get; set; }
        public bool ValidateDanoEdificio { get; set; }
        public bool ValidateUsabilidad { get; set; }
        public bool ValidateRecomendaciones { get; set; }
        public bool ValidateMedia { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// AutoIncrement makes SQLite.Net assign Id on insert, so Id is distinct from IdLocal,
        /// which is just another stored value.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("idlocal")]
        public int IdLocal
        {
            get { return idLocal; }
            set
            {
                idLocal = value;
                OnPropertyChanged("IdLocal");
            }
        }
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
        [JsonProperty("evaluador_id")]
        public int Evaluador_id
        {
            get { return evaluador_id; }
            set
            {
                evaluador_id = value;
                OnPropertyChanged("Evaluador_id");
            }
        }
        [JsonProperty("tipoevaluacion_id")]
        public int TipoEvaluacion_id
        {
            get { return tipoEvaluacion_id; }
            set
            {
                tipoEvaluacion_id = value;
                OnPropertyChanged("TipoEvaluacion_id");
            }
        }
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
        [JsonProperty("grupo_id")]
        public int Grupo_id
        {
            get { return grupo_id; }
            set
            {
                grupo_id = value;
                OnPropertyChanged("Grupo_id");
            }
        }
        [JsonProperty("tipodesastre")]
        public string TipoDesastre
        {
            get { return tipoDesastre; }
            set
            {
                tipoDesastre = value;
                OnPropertyChanged("TipoDesastre");
            }
        }
        [JsonProperty("otrodesastre")]
        public string OtroDesastre
        {
            get { return otroDesastre; }
            set
            {
                otroDesastre = value;
                OnPropertyChanged("OtroDesastre");
            }
        }
        /// <summary>
        /// SQLiteNetExtensions treats this and the other relationship properties as links, not
        /// columns. Plain SQLite.Net reads therefore leave them null until the library's
        /// WithChildren calls load them.
        /// </summary>
        [OneToOne]
        [JsonProperty("edificio")]
        public Edificio Edificio { get; set; }
        [OneToOne]
        [JsonProperty("detalleevaluation")]
        public Detalleevaluation DetalleEvaluation { get; set; }
        [OneToOne]
        [JsonProperty("rrisesgoexterno")]
        public Rrisesgoexterno RRisesgoExterno { get; set; }
        [OneToOne]
        [JsonProperty("rdanoedificio")]
        public Rdanoedificio RDanoEdificio { get; set; }
        [OneToOne]
        [JsonProperty("driesgoexterno")]
        public Driesgoexterno DRiesgoExterno { get; set; }
        [OneToOne]
        [JsonProperty("ddanosedificio")]
        public Ddanosedificio DDanosEdificio { get; set; }
        [OneToOne]
        [JsonProperty("usabilidad")]
        public Usabilidad Usabilidad { get; set; }
        [OneToOne]
        [JsonProperty("recomendaciones")]
        public Recomendaciones Recomendaciones { get; set; }
        /// <summary>
        /// Medio.Evaluation_id is declared a foreign key to this type, and that is how the library
        /// matches Medio rows to this list.
        /// </summary>
        [OneToMany]
        [JsonProperty("medios")]
        public List<Medio> Medios { get; set; }
        [ManyToOne]
        [JsonProperty("evaluador")]
        public User Evaluador { get; set; }
        /// <summary>
        /// Grupo_id is a separate stored integer, so setting either one does not update the other.
        /// Replacing Grupo also raises no notification.
        /// </summary>
        [OneToOne()]
        [JsonProperty("grupo")]
        public Group Grupo
        {
            get { return grupo; }
            set { grupo = value; }
        }
        /// <summary>
        /// Has no JsonProperty, so it is written to JSON as LocalMedioList. Evaluation has no such
        /// member, so the key is dropped when that JSON is read into Evaluation.
        /// </summary>
        [OneToMany]
        public List<LocalMedio> LocalMedioList { get; set; }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
