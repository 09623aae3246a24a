/*
 * Bindable pair of an id and a byte array, with no JSON or SQLite attributes. The setter stores
 * the array reference, so changing bytes inside the array raises no notification, and only
 * assigning a new array does.
 */
using System.ComponentModel;

namespace App3.Models
{
    public class ImageByte : INotifyPropertyChanged
    {
        int id;
        byte[] bytes;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }
        public byte[] Bytes
        {
            get { return bytes; }
            set
            {
                bytes = value;
                OnPropertyChanged("Bytes");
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
