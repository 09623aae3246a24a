/*
 * Holds one evaluation as a bindable object that Newtonsoft.Json reads and writes under the
 * lowercase keys in its JsonProperty attributes. Each scalar setter stores to its private field
 * and then raises PropertyChanged with the property's own name as a string, so renaming a property
 * means changing that string too. Setting TipoEvaluacion_id also drives IsQuick and IsDetail, and
 * their notifications fire before the type's own. The section objects and Medios are
 * auto-properties and raise nothing when replaced.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using System.ComponentModel;

namespace App3.Models
{
    /// <summary>
    /// Carries no SQLite attributes. Its JSON keys match those of LocalEvaluacion, so a serialized
    /// LocalEvaluacion can be read into this type, and members with no counterpart here, such as
    /// the Validate flags, are dropped by Newtonsoft's default handling of unknown keys.
    /// </summary>
    public class Evaluation : INotifyPropertyChanged
    {
        /// <summary>
        /// id and idLocal come from the separate keys id and idlocal, and nothing here keeps them
        /// in step.
        /// </summary>
        int id;
        int idLocal;
        string identificador;
        int evaluador_id;
        int tipoEvaluacion_id;
        DateTime fechaInspeccion;
        int grupo_id;
        /// <summary>
        /// Backs Grupo, while grupo_id is stored apart from it, so setting one does not update the
        /// other.
        /// </summary>
        Group grupo;
        string tipoDesastre;
        string otroDesastre;
        bool isQuick;
        bool isDetail;
        // Información basica de la evaluación
        //********************

        public event PropertyChangedEventHandler PropertyChanged;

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
        [JsonProperty("id")]
        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Has no JsonProperty, so Newtonsoft writes it as IsQuick. When reading, this key and
        /// tipoevaluacion_id both set the flag, and whichever comes later in the JSON can decide
        /// the final value.
        /// </summary>
        public bool IsQuick
        {
            get { return isQuick; }
            set
            {
                isQuick = value;
                OnPropertyChanged("IsQuick");
            }
        }
        public bool IsDetail
        {
            get { return isDetail; }
            set
            {
                isDetail = value;
                OnPropertyChanged("IsDetail");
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
                // Only 1 and 2 are mapped. For example, setting 2 raises IsQuick, then IsDetail,
                // then TipoEvaluacion_id, and leaves IsQuick false and IsDetail true. Any other
                // value, including the default 0, leaves both flags as they were.
                if (tipoEvaluacion_id == 1)
                {
                    IsQuick = true;
                    IsDetail = false;
                }
                else if (tipoEvaluacion_id == 2)
                {
                    IsQuick = false;
                    IsDetail = true;
                }
                OnPropertyChanged("TipoEvaluacion_id");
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

        // Entidades
        // ***************************
        // Representa al evaluador que esta ralizando la evaluación
        [JsonProperty("evaluador")]
        public User Evaluador { get; set; }

        // Edificio que se va evaluar
        [JsonProperty("edificio")]
        public Edificio Edificio { get; set; }

        // Detalles de la evaluación
        [JsonProperty("detalleevaluation")]
        public Detalleevaluation DetalleEvaluation { get; set; }

        // Preguntas de la seccion rosada
        [JsonProperty("rrisesgoexterno")]
        public Rrisesgoexterno RRiesgoExterno { get; set; }

        // Preguntas de la sección roja
        [JsonProperty("rdanoedificio")]
        public Rdanoedificio RDanoEdificio { get; set; }

        // Preguntas de la seccion de riesgos externos en la amarilla
        [JsonProperty("driesgoexterno")]
        public Driesgoexterno DRiesgoExterno { get; set; }

        // Preguntas de la seccion de daños del edificio en la amarilla
        [JsonProperty("ddanosedificio")]
        public Ddanosedificio DDanosEdificio { get; set; }

        // Usabilidad de la edificación
        [JsonProperty("usabilidad")]
        public Usabilidad Usabilidad { get; set; }

        // Recomendaciones de la evaluación
        [JsonProperty("recomendaciones")]
        public Recomendaciones Recomendaciones { get; set; }

        // Medios de la evaluación
        [JsonProperty("medios")]
        public List<Medio> Medios { get; set; }

        // Grupo al que pertenece la evaluacion
        [JsonProperty("grupo")]
        public Group Grupo
        {
            get { return grupo; }
            // Unlike the scalar setters, replacing Grupo raises no PropertyChanged, so bound views
            // pick up the new group only when they read the property again.
            set { grupo = value; }
        }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result appear on
        /// this object and reach its subscribers.
        /// </summary>
        public Evaluation GetThisEvaluation()
        {
            return this;
        }

        /// <summary>
        /// Public, so callers can raise a notification for any name. With no subscribers attached,
        /// the call does nothing.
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
