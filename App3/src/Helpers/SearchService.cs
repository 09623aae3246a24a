/*
 * Looks up drug names and pharmacies from two back ends. Drug names come from a plain HttpClient
 * GET against the mapped AmpApiUrl, and the JSON answer is mapped to DrugAutoCompleteBM.
 * Pharmacies come from the PBM service through a WebCaller and are mapped to PharmacyBM. Both
 * methods log any exception through Auditor and answer null instead of throwing, so callers must
 * check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using App.Common;
using App.Common.ZalviDor;
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Models;
using App.Common.WebApi;
using App3.Interfaces;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;

namespace App3.Helpers
{
	public class SearchService : ISearchService
	{
		/// <summary>
		/// Sent as TenantId in every pharmacy search request.
		/// </summary>
		readonly int _tenantId = 172;

		readonly HttpClient _client;
		readonly string _webApiUrl;
		readonly IWebApiCaller<IPbmServiceApi> _pbmCaller;

		public SearchService(IAppSettings settings)
		{
			// A single HttpClient is kept for the life of the service and reused by every
			// DrugNames call.
			_client = new HttpClient();
			_webApiUrl = ServerUrl.Map(settings.AmpApiUrl);
			var routes = new PbmServiceRoutes
			{
                Url = settings.PBMServiceUrl
			};

			_pbmCaller = new WebCaller<IPbmServiceApi>(routes);
		}

		/// <summary>
		/// _webApiUrl is joined to the path with no separator, so it needs its own trailing slash.
		/// With drugName "amox" and the default limit, the URL carries queryData.maxResults=20 and
		/// queryData.query=amox; a null name is sent as an empty query.
		/// </summary>
		public async Task<List<DrugAutoCompleteBM>> DrugNames(string drugName, int maxResults = 20)
		{
			try
			{
				// The drug name goes into the query string URL-encoded.
				var url = $"{_webApiUrl}elasticsearch/queryordered?queryData.indexes=prescriptions" +
							$"&queryData.maxResults={maxResults}&queryData.query={Uri.EscapeDataString(drugName ?? string.Empty)}";
				var response = await _client.GetStringAsync(url);

				var results = JsonConvert.DeserializeObject<List<ElasticSearchResponse>>(response);

				// A JSON null body deserializes to null, and the ?. operator passes that null back
				// to the caller.
				return results?
					.Select(r => new DrugAutoCompleteBM
					{
						DisplayName = r.display_name,
						SEOName = r.seo_name,
						NDC = r.ndc
					})
					.ToList();
			}
			catch (Exception ex)
			{
				Auditor.LogError(ex);
				return null;
			}
		}

		public async Task<List<PharmacyBM>> Pharmacies(string name, string zip, decimal? latitude, decimal? longitude)
		{
			try
			{
				// Every case-sensitive occurrence of " Pharmacy" is removed, so "Main Street
				// Pharmacy" is searched as "Main Street". A null name throws here, and the method
				// then answers null.
				name = name.Replace(" Pharmacy", string.Empty);

				// The distance and the result limit are fixed values and are sent as strings.
				var dist = "10";
				var maxResults = "30";

				var request = new SearchPharmacyRequest
				{
					Value = new SearchPharmacyRequest.Request
					{
						Distance = dist,
                        MaxResults = maxResults,
                        Name = name,
                        ZipCode = zip,
                        TenantId = _tenantId
					}
				};

				// Coordinates are sent only when both are present; otherwise only the name and zip
				// narrow the search.
				if (latitude.HasValue && longitude.HasValue)
				{
					request.Value.Latitude = latitude.Value;
					request.Value.Longitude = longitude.Value;
				}

				var response = await _pbmCaller.CallMethodAsync<SearchPharmacyResponse>((i) => i.SearchPharmacies(request), true, false);

				// A null List, or a null Address on any entry, throws inside this projection and
				// is caught, so the caller gets null rather than a partial list.
				var list = response.List
					.Select(r => new PharmacyBM
					{
						Name = r.Name,
						NABP = r.NABP,
						NcpdpChainCode = r.NcpdpChaincode,
						Distance = r.Distance,
						Latitude = r.Address.Latitude,
						Longitude = r.Address.Longitude,
						Address1 = r.Address.Address1,
						Address2 = r.Address.Address2,
						City = r.Address.City,
						State = r.Address.State,
						Zip = r.Address.PostalCode
					})
					.ToList();

				return list;
			}
			catch (Exception ex)
			{
				Auditor.LogError(ex);
				return null;
			}
		}
	}
}
