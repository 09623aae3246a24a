/*
 * SQLite.Net table row with change notification. Id is the auto-incremented primary key, and the
 * remaining columns hold two id numbers, two flags and two strings. No property carries a
 * JsonProperty attribute.
 */
using System.ComponentModel;
using SQLite.Net.Attributes;
namespace App3.Models{
    public class EvaluacoleJson : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        
        private int id;
        /// <summary>
        /// AutoIncrement lets SQLite assign Id on insert, so leaving it 0 on a new object is how a
        /// fresh row gets the next key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            set { id = value; OnPropertyChanged("Id"); }
            get { return id; }
        }

        private int idGlobal;
        public int IdGlobal
        {
            set { idGlobal = value; OnPropertyChanged("IdGlobal"); }
            get { return idGlobal; }
        }
        private int idUser;
        public int IdUser
        {
            set { idUser = value; OnPropertyChanged("IdUser"); }
            get { return idUser; }
        }
        /// <summary>
        /// Send and ImgGlobal start false on a new instance and are stored by SQLite as integer
        /// columns.
        /// </summary>
        private bool send;
        public bool Send
        {
            set { send = value; OnPropertyChanged("Send"); }
            get { return send; }
        }
        private bool imgGlobal;
        public bool ImgGlobal
        {
            set { imgGlobal = value; OnPropertyChanged("ImgGlobal"); }
            get { return imgGlobal; }
        }

        private string json;
        public string Json
        {
            set { json = value; OnPropertyChanged("Json"); }
            get { return json; }
        }
        private string jsonMedios;
        public string JsonMedios
        {
            set
            {
                jsonMedios = value; OnPropertyChanged("JsonMedios");
            }
            get { return jsonMedios; }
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
