/*
 * Fetches tiered drug prices from a pricing web service and maps each response into a business
 * model. Both methods build a request carrying the same fixed tenant id, send it through one web
 * caller created from the configured service URL, and log and return null if anything throws. The
 * area search widens its radius in steps until enough pharmacies come back.
 */
using App.Common;
using App.Common.ZalviDor;
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Mappers;
using App.Common.ZalviDor.Models;
using App.Common.WebApi;
using App3.Interfaces;
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace App3.Helpers
{
	public class PriceService : IPriceService
	{
		private readonly IWebApiCaller<IPbmServiceApi> _pbmCaller;
		/// <summary>
		/// Sent unchanged in every request both methods build.
		/// </summary>
		private readonly int _tenantId = 172;

		/// <summary>
		/// Radii that GetPricing tries in order: 10, then 25, then 100.
		/// </summary>
		private readonly int _defaultDistance = 10;
		private readonly int _distanceExpandedRadius1 = 25;
		private readonly int _distanceExpandedRadius2 = 100;
		private readonly int _maxResults = 40;

		public PriceService(IAppSettings settings)
		{
			// The caller is built once here, so the service URL is read only when the service is
			// constructed.
			var _pbmRoutes = new PbmServiceRoutes { Url = settings.PBMServiceUrl };
			_pbmCaller = new WebCaller<IPbmServiceApi>(_pbmRoutes);
		}

		/// <summary>
		/// Trace: if the radius-10 search returns 3 pharmacies, that is not more than 3, so it
		/// searches again at 25. If that returns 5, those are mapped and returned. The radius-100
		/// result is returned whatever its count.
		/// </summary>
		public async Task<TieredPricingResultBM> GetPricing(string ndc, decimal quantity, string zip, double? latitude = null, double? longitude = null)
		{ 
			try
			{
				var request = new TieredPricingRequest
				{
					Value = new TieredPricingRequest.Request
					{
						NDC = ndc,
						Quantity = quantity,
						ZipCode = zip,
						Distance = _defaultDistance,
						MaxResults = _maxResults,
						ConsolidatePharmacies = true,
						SearchByDistance = true,
						TenantId = _tenantId,
					}
				};

				if (latitude.HasValue && longitude.HasValue)
				{
					// Formatted with the invariant culture so the decimal separator is always a
					// period, whatever the device locale.
					request.Value.Latitude = latitude.Value.ToString(CultureInfo.InvariantCulture);
					request.Value.Longitude = longitude.Value.ToString(CultureInfo.InvariantCulture);
				}

				var pricingsResponse = await _pbmCaller.CallMethodAsync(p => p.TieredPricing(request), true, false);

				//Expanded radius when too few pharmacies are found
				if (pricingsResponse != null && pricingsResponse.Value?.PharmacyPricings?.Length > 3)
				{
					return TieredPricingMapper.ToBusinessModel(pricingsResponse);
				}

				// The same request object is reused, so the coordinates and all other fields carry
				// over to the wider searches.
				request.Value.Distance = _distanceExpandedRadius1;
				pricingsResponse = await _pbmCaller.CallMethodAsync(p => p.TieredPricing(request), true, false);

				if (pricingsResponse != null && pricingsResponse.Value?.PharmacyPricings?.Length > 3)
				{
					return TieredPricingMapper.ToBusinessModel(pricingsResponse);
				}

				request.Value.Distance = _distanceExpandedRadius2;
				pricingsResponse = await _pbmCaller.CallMethodAsync(p => p.TieredPricing(request), true, false);

				return TieredPricingMapper.ToBusinessModel(pricingsResponse);
			}
			catch (Exception ex)
			{
				// Errors from the call or the mapping both end here, so callers must handle null.
				Auditor.LogError(ex);
				return null;
			}
		}

		/// <summary>
		/// Asks for one pharmacy's price by its NABP, with no zip code, distance or result limit
		/// and no wider retry.
		/// </summary>
		public async Task<TieredPricingResultBM> GetPharmacyPrice(string ndc, decimal quantity, string nabp)
		{
			try
			{
				var request = new TieredPricingRequest
				{
					Value = new TieredPricingRequest.Request
					{
						NDC = ndc,
						Quantity = quantity,
						NABP = nabp,
						ConsolidatePharmacies = true,
						SearchByDistance = true,
						TenantId = _tenantId,
					}
				};

				var pricingsResponse = await _pbmCaller.CallMethodAsync(p => p.TieredPricing(request), true, false);

				return TieredPricingMapper.ToBusinessModel(pricingsResponse);
			}
			catch (Exception ex)
			{
				Auditor.LogError(ex);
				return null;
			}
		}
	}
}
