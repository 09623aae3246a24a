/*
 * Holds a customer's name, id and country for data binding; only the Country setter raises
 * PropertyChanged, so changes to name and id notify no listener.
 */
using System.ComponentModel;

namespace App3
{
    public class Customer : INotifyPropertyChanged
    {
        private string customerName;
        private int customerId;
        private string country;
        
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public int CustomerId
        {
            get { return customerId; }
            set { customerId = value; }
        }

        public string Country
        {
            get { return country; }
            set
            {
                // The field is assigned before notifying, so handlers that read Country see the
                // new value.
                country = value;
                OnPropertyChanged("Country");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string s)
        {
            // Skipped when nothing has subscribed.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(s));
            }
        }
 
    }
}
