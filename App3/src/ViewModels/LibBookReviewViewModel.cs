/*
 * Wraps one LibNewArrival for the review page and reads Edition straight from it; a null arrival
 * fails only when Edition is read.
 */
using App3.Models;

namespace App3.ViewModels
{
    /// <summary>The new arrival that LibBookReviewPage shows.</summary>
    public class LibBookReviewViewModel
    {
        public LibBookReviewViewModel(LibNewArrival libNewArrival)
        {
            LibNewArrival = libNewArrival;
        }

        public LibNewArrival LibNewArrival { get; }

        public string Edition => LibNewArrival.Edition;
    }
}
