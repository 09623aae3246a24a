/*
 * Notifying record for one entry of Evaluacole.Pabellons, filled by Newtonsoft.Json from each
 * array element. Every property, Id included, stores into its backing field and raises
 * PropertyChanged with its own name, so all values refresh bindings when set.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace App3.Models{
    public class Pabellon : INotifyPropertyChanged
    {
        private int id;
        [JsonProperty("id")]
        public int Id
        {
            set { id = value; OnPropertyChanged("Id"); }
            get { return id; }
        }

        /// <summary>
        /// Idevaluacole holds the parent's id as a number, and nothing here checks that it matches
        /// the Evaluacole whose list contains this object.
        /// </summary>
        private int idevaluacole;
        [JsonProperty("idevaluacole")]
        public int Idevaluacole
        {
            set { idevaluacole = value; OnPropertyChanged("Idevaluacole"); }
            get { return idevaluacole; }
        }
        
        /// <summary>
        /// Idpabellon is a string kept separate from the integer Id, so the two identifiers can
        /// differ entirely.
        /// </summary>
        private string idpabellon;
        [JsonProperty("idpabellon")]
        public string Idpabellon
        {
            set { idpabellon = value; OnPropertyChanged("Idpabellon"); }
            get { return idpabellon; }
        }
        
        private int nopisos;
        [JsonProperty("nopisos")]
        public int Nopisos
        {
            set { nopisos = value; OnPropertyChanged("Nopisos"); }
            get { return nopisos; }
        }

        private int noaulas;
        [JsonProperty("noaulas")]
        public int Noaulas
        {
            set { noaulas = value; OnPropertyChanged("Noaulas"); }
            get { return noaulas; }
        }

        private string tipologia;
        [JsonProperty("tipologia")]
        public string Tipologia
        {
            set { tipologia = value; OnPropertyChanged("Tipologia"); }
            get { return tipologia; }
        }
        
        private int construccion;
        [JsonProperty("construccion")]
        public int Construccion
        {
            set { construccion = value; OnPropertyChanged("Construccion"); }
            get { return construccion; }
        }

        /// <summary>
        /// Returns this same instance, not a copy.
        /// </summary>
        public Pabellon GetThisPabellon()
        {
            return this;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler is attached, synchronously, with this object as the sender.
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
