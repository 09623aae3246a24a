/*
 * SQLite.Net row that pairs an AutoIncrement local Id with a server IdGlobal, a text payload and a
 * Send flag, each of which raises PropertyChanged with its name when set. It has the same shape as
 * EvaluationJson without IdUser, JsonMedios and ImgGlobal.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using SQLite.Net.Attributes;
using System.ComponentModel;

namespace App3.Models
{
    public class ReporteJson : INotifyPropertyChanged
    {
        int id;
        int idGlobal;
        string json;
        bool send;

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

        public int IdGlobal
        {
            get { return idGlobal; }
            set
            {
                idGlobal = value;
                OnPropertyChanged("IdGlobal");
            }
        }

        public string Json
        {
            get { return json; }
            set
            {
                json = value;
                OnPropertyChanged("Json");
            }
        }

        /// <summary>
        /// Starts false, and nothing in this class sets it.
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

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
