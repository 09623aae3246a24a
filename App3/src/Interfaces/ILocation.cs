/*
 * Returns coordinates as named Latitude and Longitude tuples, for the current location and for the
 * session location.
 */
using System.Threading.Tasks;

namespace App3.Interfaces
{
    public interface ILocation
    {
        Task<(double Latitude, double Longitude)> GetLocation();
        Task<(double Latitude, double Longitude)> GetSessionLocation();
    }
}
