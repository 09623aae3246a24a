/*
 * Manages CardInfo cards, exposed as a read-only collection, with asynchronous loading and adding,
 * a flush method and a HasLoaded flag.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using App.Common.ZalviDor.BusinessModels;
using App3.Helpers;
using App3.SharedClasses;

namespace App3.Interfaces
{
    public interface ICardService
    {
        bool HasLoaded { get; }
        ReadOnlyCollection<CardInfo> Cards { get; }
        Task LoadCards();
        Task<CardInfo> AddCard(ViewCardRequestBM request);
        void FlushCards();
    }
}
