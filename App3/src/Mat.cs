/*
 * Builds dynamic order records from two parallel fixed arrays, where index i selects the i-th
 * country and customer name and also becomes CustomerID; PopulateData calls GetOrder for indexes 0
 * through count-1 and collects the results in that order.
 */
using System;
using System.Dynamic;
using System.Collections.ObjectModel;

namespace App3
{
    public class Mat
    {
        ObservableCollection<ExpandoObject> dynamicOrders;
        private string[] Country = new String[] { "Argentina", "Austria", "Belgium", "Switzerland", "UK", "USA", "Venezuela" };
        private string[] CustomerName = new string[] { "ALFKI", "FRANS", "MEREP", "PICCO", "BLONP", "WELLI", "FOLIG" };
        public object GetOrder(int i)
        {
            dynamic o = new ExpandoObject();
            Random r = new Random();
            // Both arrays hold seven entries, so i must be 0 to 6 or indexing throws; i = 2 gives
            // MEREP, Belgium and CustomerID 2.
            string country = Country[i];
            string customerName = CustomerName[i];
            o.CustomerName = customerName;
            o.CustomerID = i;
            o.Country = country;
            return o;
        }
        internal ObservableCollection<ExpandoObject> PopulateData(int count)
        {
            var data = new ObservableCollection<ExpandoObject>();
            for (int i = 0; i < count; i++)
            {
                data.Add((dynamic)GetOrder(i));
            }
            return data;
        }
        public ObservableCollection<ExpandoObject> DynamicOrder { get => dynamicOrders; set => dynamicOrders = value; }

    }
}
