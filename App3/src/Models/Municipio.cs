/*
 * Bindable municipality row keyed by a non-AutoIncrement Id taken from the JSON key id, so a
 * stored row keeps the numbering it arrived with. Both setters store their value and then notify
 * with the property name.
 */
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using System.ComponentModel;

namespace App3.Models
{
    public class Municipio : INotifyPropertyChanged
    {
        int id;
        string nombre;

        public event PropertyChangedEventHandler PropertyChanged;

        [PrimaryKey]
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
        [JsonProperty("nombre")]
        public string Nombre
        {
            get { return nombre; }
            set
            {
                nombre = value;
                OnPropertyChanged("Nombre");
            }
        }

        /// <summary>
        /// With no subscribers attached, the call does nothing.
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
