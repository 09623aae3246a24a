/*
 * Models a group as both a SQLite.Net row keyed by Id and a JSON object, with SQLiteNetExtensions
 * many-to-one links to its Organization and its responsable User. Each link has a matching integer
 * property that holds the key, and the relationship attribute names that property so the library
 * can fill the object from the key. Setters store their value and then notify with the property
 * name.
 */
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using System.ComponentModel;
using Newtonsoft.Json;

namespace App3.Models
{
    public class Group : INotifyPropertyChanged
    {
        int id;
        string name;
        int organization_id;
        Organization organization;
        int responsable_id;
        User responsable;

        public event PropertyChangedEventHandler PropertyChanged;

        [PrimaryKey]
        [JsonProperty("id")]
        public int Id
        {
            // Id is not AutoIncrement, so rows keep the id they arrive with. Inserting a second
            // Group with the same Id breaks the primary key's uniqueness.
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }
        [JsonProperty("name")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
        [JsonProperty("organization_id")]
        public int Organization_id
        {
            get { return organization_id; }
            set
            {
                organization_id = value;
                OnPropertyChanged("Organization_id");
            }
        }
        /// <summary>
        /// For the many-to-one link SQLiteNetExtensions normally needs a ForeignKey property, and
        /// Organization_id is named as it here.
        /// </summary>
        [ManyToOne("Organization_id")]
        [JsonProperty("organization")]
        public Organization Organization
        {
            get { return organization; }
            set
            {
                organization = value;
                OnPropertyChanged("Organization");
            }
        }
        /// <summary>
        /// Setting this key alone neither loads nor clears Responsable. The two line up only when
        /// SQLiteNetExtensions reads or writes the relationship.
        /// </summary>
        [JsonProperty("responsable_id")]
        public int Responsable_id
        {
            get { return responsable_id; }
            set {
                responsable_id = value;
                OnPropertyChanged("Responsable_id");
            }
        }
        /// <summary>
        /// Many-to-one link to a single User, keyed by Responsable_id.
        /// </summary>
        [ManyToOne("Responsable_id")]
        [JsonProperty("responsable")]
        public User Responsable
        {
            get { return responsable; }
            set
            {
                responsable = value;
                OnPropertyChanged("Responsable");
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
