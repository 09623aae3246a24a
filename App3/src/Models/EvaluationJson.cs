/*
 * Describes a SQLite.Net row that pairs a local key and a server key with two string payloads and
 * status flags. Each setter stores its value and then raises PropertyChanged with the property's
 * name, so the row can be bound to views directly.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using SQLite.Net.Attributes;
using System.ComponentModel;

namespace App3.Models
{
    public class EvaluationJson : INotifyPropertyChanged
    {
        int id;
        int idGlobal;
        int idUser;
        string json;
        bool send;
        string jsonMedios;
        bool imgGlobal;

        public event PropertyChangedEventHandler PropertyChanged;

        // SQLite.NET PrimaryKey and AutoIncrement Attributes
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            // SQLite.Net fills this key when the row is inserted, because of AutoIncrement.
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Kept separate from Id, and nothing here links the two. It stays 0 until it is set.
        /// </summary>
        public int IdGlobal
        {
            get { return idGlobal; }
            set
            {
                idGlobal = value;
                OnPropertyChanged("IdGlobal");
            }
        }

        public int IdUser
        {
            get { return idUser; }
            set
            {
                idUser = value;
                OnPropertyChanged("IdUser");
            }
        }

        /// <summary>
        /// A plain flag that starts false. Nothing in this class changes it, so the code that
        /// stores the row has to set it.
        /// </summary>
        public bool Send
        {
            get { return send; }
            set
            {
                send = value;
                OnPropertyChanged("Send");
            }
        }

        public bool ImgGlobal
        {
            get { return imgGlobal; }
            set
            {
                imgGlobal = value;
                OnPropertyChanged("ImgGlobal");
            }
        }

        public string Json
        {
            // Kept as plain text. This class neither parses nor checks it, and JsonMedios is
            // stored independently of it.
            get { return json; }
            set
            {
                json = value;
                OnPropertyChanged("Json");
            }
        }

        public string JsonMedios
        {
            get { return jsonMedios; }
            set
            {
                jsonMedios = value;
                OnPropertyChanged("JsonMedios");
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
