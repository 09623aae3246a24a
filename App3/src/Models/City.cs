/*
 * Holds a city's numeric id and its name as plain settable properties.
 */
namespace App3.Models
{
    public class City
    {
        public int City_ID { get; set; }
        public string City_Name { get; set; }
    }
}
