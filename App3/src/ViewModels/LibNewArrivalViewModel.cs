/*
 * Holds the new-arrivals list for binding. Its setter raises PropertyChanged on every assignment,
 * even of the same list. Changes made inside the list raise nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using App3.Models;

namespace App3.ViewModels
{
    /// <summary>The library's new arrivals, which LibNewArrivalPage downloads into it.</summary>
    public class LibNewArrivalViewModel : INotifyPropertyChanged
    {
        IEnumerable<LibNewArrival> libraryArrivalList;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable<LibNewArrival> LibraryArrivalList
        {
            get => libraryArrivalList;
            set
            {
                libraryArrivalList = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LibraryArrivalList)));
            }
        }
    }
}
