/*
 * Prices a drug through a local database cache placed in front of a remote pricing API, in two
 * forms. One is a single-pharmacy price keyed by GPI, quantity and NABP. The other is an area
 * price keyed by GPI, quantity, zip code and coordinates, which also returns nearby pharmacies.
 * Each public method reads the newest matching cache row and treats it as missing unless it is
 * stamped within the current 04:00-UTC pricing day; on a miss it calls the API and appends a new
 * row. Every step catches its own exceptions, logs them through the auditor and returns null or a
 * failure tuple instead of throwing.
 */
using App.Common.WebApi;
using App3.DataAccess.LocalDB;
using App3.DataAccess.LocalDB.EntityModels;
using App3.DataAccess.ServiceModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App3.Interfaces;
using Newtonsoft.Json;
using static App3.DataAccess.ServiceModels.PricingRequestBM;
using static App3.DataAccess.ServiceModels.PricingResponseBM;
using App3.SharedClasses;

namespace App3.Helpers
{
    /// <summary>
    /// Opens a fresh database Context for each cache read or write, so no database connection
    /// outlives a single call.
    /// </summary>
    public class PricingHelper : IPricingHelper
    {
        /// <summary>
        /// Both remote operations, Pricing and GetClosestPharmacies, go through this caller.
        /// </summary>
        private readonly IWebApiCaller<IApi> _apiCaller;
        /// <summary>
        /// Receives every exception caught in this class; no method rethrows.
        /// </summary>
        private readonly IAuditor _auditor;

        private TimeSpan INVALIDATION_TIME = new TimeSpan(-10, 30, 0);

        public PricingHelper(IWebApiCaller<IApi> apiCaller, IAuditor auditor)
        {
            _apiCaller = apiCaller;
            _auditor = auditor;
        }

        /// <summary>
        /// Checks the cache first, then the service. Only a non-null service result is written
        /// back, so a failed or empty lookup is retried on the next call instead of being cached.
        /// Returns null on any failure.
        /// </summary>
        public async Task<DrugPricingBM> GetSpecificPrice(PriceRequest request)
        {
            try
            {
                DrugPricingBM result = GetSpecificPriceFromCache(request);
                if (result == null)
                {
                    result = await GetSpecificPriceFromService(request);
                    if (result != null)
                    {
                        SaveSpecificResultToCache(request, result);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return null;
            }
        }

        private DrugPricingBM GetSpecificPriceFromCache(PriceRequest request)
        {
            try
            {
                using (var db = new Context())
                {
                    // Ordering by TimeStamp descending picks the most recent of possibly many
                    // appended rows for the same key.
                    var existingCacheItem = db.PriceCache
                        .Where(pc =>
                            pc.GPI == request.GPI &&
                            pc.Quantity == request.Quantity &&
                            pc.NABP == request.SpecificNABP)
                        .OrderByDescending(pc => pc.TimeStamp).FirstOrDefault();

                    if (existingCacheItem == null) return null;

                    // A row from before the current pricing day counts as a miss; the stale row
                    // stays in the table.
                    var isInvalid = !IsTodaysDate(existingCacheItem.TimeStamp);
                    if (isInvalid)
                    {
                        return null;
                    }

                    return JsonConvert.DeserializeObject<DrugPricingBM>(existingCacheItem.Data);
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return null;
            }
        }

        private async Task<DrugPricingBM> GetSpecificPriceFromService(PriceRequest request)
        {
            try
            {
                // Builds a one-location request: Locations and NABPs both carry only the requested
                // NABP.
                var loc = new List<LocationBM>{
                    new LocationBM
                {
                    NABP = request.SpecificNABP,
                    PharmacyGroup = request.SpecificPharmacyName
                }};

                var nabps = new List<string> { request.SpecificNABP };

                var priceReq = new PricingRequestBM
                {
                    Locations = loc,
                    StripResults = true,
                    NABPs = nabps
                };
                // Adding to DrugsToPrice needs the request to have created that list; if it is
                // null, the exception is logged and null is returned.
                priceReq.DrugsToPrice.Add(new PricingRequestBM.DrugRequestBM
                {
                    GPI = request.GPI,
                    NDC = request.NDC,
                    Quantity = request.Quantity
                });

                var response = await _apiCaller.CallMethodAsync(a => a.Pricing(priceReq));
                // Only the first DrugPricing entry is taken. A null response or an empty list
                // yields null, which GetSpecificPrice treats as nothing to cache.
                var priceResult = response?.DrugPricing?.FirstOrDefault();
                return priceResult;
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return null;
            }
        }

        private void SaveSpecificResultToCache(PriceRequest request, DrugPricingBM prices)
        {
            try
            {
                using (var db = new Context())
                {
                    // Unlike the area save, this sets NABP and leaves Pharmacies unset. TimeStamp
                    // is stored in UTC so IsTodaysDate can compare it against its UTC cutoff.
                    var cacheItem = new PricingCacheItem
                    {
                        GPI = request.GPI,
                        Quantity = request.Quantity,
                        ZipCode = request.ZipCode,
                        Latitude = request.Latitude,
                        Longitude = request.Longitude,
                        NABP = request.SpecificNABP,
                        TimeStamp = DateTime.Now.ToUniversalTime(),
                        Data = JsonConvert.SerializeObject(prices),
                    };

                    db.PriceCache.Add(cacheItem);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
            }
        }


        /// <summary>
        /// NoResults is true when no pharmacies were found for the location, and pricingFailed is
        /// true when an exception was caught. A cache read that throws also leaves Price null, so
        /// it falls through to the service call.
        /// </summary>
        public async Task<(DrugPricingBM Price, List<PharmacyBM> Pharmacies, bool NoResults, bool pricingFailed)> GetPrice(PriceRequest request)
        {
            try
            {
                var resultFromCache = GetFullResultFromCache(request);
                if (resultFromCache.Price == null)
                {
                    // Reuses the pharmacy list from any cached row for the same location, whatever
                    // its drug or age, to skip the pharmacy search; null makes GetFromService
                    // search instead.
                    var pharmacies = GetPharmaciesFromCache(request);
                    var resultFromService = await GetFromService(request, pharmacies);

                    if (resultFromService.Price != null)
                    {
                        SaveFullResultsToCache(request, resultFromService.Price, resultFromService.Pharmacies);
                    }

                    return resultFromService;
                }

                return resultFromCache;
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return (null, null, false, true);
            }
        }

        private void SaveFullResultsToCache(PriceRequest request, DrugPricingBM prices, List<PharmacyBM> pharmacies)
        {
            try
            {
                using (var db = new Context())
                {
                    // Leaves NABP unset and serializes the pharmacy list alongside the price, so
                    // later calls for the same location can reuse it through
                    // GetPharmaciesFromCache.
                    var cacheItem = new PricingCacheItem
                    {
                        GPI = request.GPI,
                        Quantity = request.Quantity,
                        ZipCode = request.ZipCode,
                        Latitude = request.Latitude,
                        Longitude = request.Longitude,
                        TimeStamp = DateTime.Now.ToUniversalTime(),
                        Data = JsonConvert.SerializeObject(prices),
                        Pharmacies = JsonConvert.SerializeObject(pharmacies)
                    };

                    db.PriceCache.Add(cacheItem);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
            }
        }

        private (DrugPricingBM Price, List<PharmacyBM> Pharmacies, bool NoResults, bool pricingFailed) GetFullResultFromCache(PriceRequest request)
        {
            try
            {
                using (var db = new Context())
                {
                    // Latitude and longitude are matched by exact equality, so a slightly
                    // different coordinate is a miss.
                    var existingCacheItem = db.PriceCache
                        .Where(pc =>
                            pc.GPI == request.GPI &&
                            pc.Quantity == request.Quantity &&
                            pc.ZipCode == request.ZipCode &&
                            pc.Latitude == request.Latitude &&
                            pc.Longitude == request.Longitude)
                        .OrderByDescending(pc => pc.TimeStamp).FirstOrDefault();

                    // Both a miss and a stale row return all-false flags, which sets them apart
                    // from the failure tuple returned by the catch block.
                    if (existingCacheItem == null) return (null, null, false, false);

                    var isInvalid = !IsTodaysDate(existingCacheItem.TimeStamp);
                    if (isInvalid)
                    {
                        return (null, null, false, false);
                    }
                    var foundPrices = JsonConvert.DeserializeObject<DrugPricingBM>(existingCacheItem.Data);
                    // Price and pharmacy list come from the same row, so they always belong to the
                    // same earlier lookup.
                    var foundPhars = JsonConvert.DeserializeObject<List<PharmacyBM>>(existingCacheItem.Pharmacies);
                    return (foundPrices, foundPhars, false, false);
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return (null, null, false, true);
            }
        }

        private List<PharmacyBM> GetPharmaciesFromCache(PriceRequest request)
        {
            try
            {
                using (var db = new Context())
                {
                    var existingCacheItem = db.PriceCache
                        .Where(pc =>
                            pc.ZipCode == request.ZipCode &&
                            pc.Latitude == request.Latitude &&
                            pc.Longitude == request.Longitude)
                        .FirstOrDefault();

                    if (existingCacheItem == null) return null;

                    return JsonConvert.DeserializeObject<List<PharmacyBM>>(existingCacheItem.Pharmacies);
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return null;
            }
        }

        private async Task<(DrugPricingBM Price, List<PharmacyBM> Pharmacies, bool NoResults, bool pricingFailed)> GetFromService(PriceRequest request, List<PharmacyBM> pharmacies = null)
        {
            try
            {

                // Searches only when no list was passed in. Zip code takes precedence, and
                // coordinates are sent only when ZipCode is null; the radius is 10 and duplicate
                // results are removed.
                if (pharmacies == null)
                {
                    var pharmReq = new PharmacySearchRequestBM { DeDupeResults = true, Mileage = 10 };
                    if (request.ZipCode != null)
                    {
                        pharmReq.ZipCode = request.ZipCode;
                    }
                    else
                    {
                        pharmReq.Latitude = request.Latitude;
                        pharmReq.Longitude = request.Longitude;
                    }
                    var resp = await _apiCaller.CallMethodAsync(a => a.GetClosestPharmacies(pharmReq));
                    pharmacies = resp;
                }

                // A null or empty pharmacy list ends the lookup with NoResults true and nothing
                // priced.
                if (pharmacies?.Any() != true)
                    return (null, null, true, false);

                // For example, pharmacies A (NABP 1), B (NABP 1) and C (NABP 2) give three
                // locations, but nabps becomes [1, 2] after Distinct.
                var loc = pharmacies?.Select(p => new LocationBM
                {
                    NABP = p.Nabp,
                    PharmacyGroup = p.PharmacyName
                }).ToList();

                var nabps = pharmacies.Select(p => p.Nabp).Distinct().ToList();

                var priceReq = new PricingRequestBM
                {
                    Locations = loc,
                    StripResults = true,
                    NABPs = nabps
                };
                priceReq.DrugsToPrice.Add(new PricingRequestBM.DrugRequestBM
                {
                    GPI = request.GPI,
                    NDC = request.NDC,
                    Quantity = request.Quantity
                });

                var response = await _apiCaller.CallMethodAsync(a => a.Pricing(priceReq));
                var priceResult = response?.DrugPricing?.FirstOrDefault();
                // Pharmacies are returned even when the price is null; GetPrice then skips
                // caching.
                return (priceResult, pharmacies, false, false);
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
                return (null, null, false, true);
            }
        }

        /// <summary>
        /// Decides whether a cached timestamp falls in the current pricing day. The day rolls over
        /// at 04:00 UTC, not at midnight. At 03:00 UTC on the 5th the cutoff moves back to 04:00 on
        /// the 4th, so only entries from 04:00 on the 4th onwards count. At 09:00 UTC on the 5th,
        /// only entries from 04:00 on the 5th onwards count. The full timestamp is compared.
        /// </summary>
        private bool IsTodaysDate(DateTime timestamp)
        {
            var cutoff = (DateTime.UtcNow.Date).AddHours(4);
            if (DateTime.UtcNow < cutoff)
            {
                cutoff = cutoff.AddDays(-1);
            }

            // Both save methods write TimeStamp in UTC, so this comparison against a UTC cutoff
            // lines up.
            return timestamp >= cutoff;
        }
    }
}
