/*
 * Searches drug names for autocomplete, capped by maxResults with a default of 20, and searches
 * pharmacies by name, zip and optional coordinates.
 */
using App.Common.ZalviDor.BusinessModels;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace App3.Interfaces
{
    public interface ISearchService
    {
        Task<List<DrugAutoCompleteBM>> DrugNames(string drugName, int maxResults = 20);
        Task<List<PharmacyBM>> Pharmacies(string name, string zip, decimal? latitude, decimal? longitude);
    }
}
