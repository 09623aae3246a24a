/*
 * Fetches drug info and structured drug data from the PBM service. Each result is cached in the
 * session under a key built from the NDC or SEO name, so repeat lookups skip the network.
 * GetDrugDataByNDC chains the two lookups. GetDrugs resolves a batch of prescriptions concurrently
 * and pairs each successful lookup with its prescription and pharmacy.
 */
using App.Common.ZalviDor;
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Mappers;
using App.Common.ZalviDor.Models;
using App.Common.WebApi;
using App3.DataAccess.LocalDB.EntityModels;
using App3.DataAccess.ServiceModels;
using App3.Interfaces;
using App3.SharedClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App3.Helpers
{
    public class DrugService : IDrugService
    {
        private readonly IWebApiCaller<IPbmServiceApi> _pbmCaller;
        private readonly ISession _session;
        public DrugService(IAppSettings settings, ISession session)
        {
            _pbmCaller = new WebCaller<IPbmServiceApi>(new PbmServiceRoutes
            {
                Url = settings.PBMServiceUrl,
            });
            _session = session;
        }

        public async Task<List<DrugDataBM>> GetDrugData(string seoName)
        {
            try
            {
                // Each lookup type has its own key prefix: "DRUGDATA_" + "abc" gives
                // "DRUGDATA_abc", so drug data and drug info never share an entry.
                var drugDataKey = "DRUGDATA_" + seoName;
                if (!_session.ContainsKey(drugDataKey))
                {
                    var request = new DrugStructureDataRequest()
                    {
                        Value = new DrugStructureDataRequest.Object()
                        {
                            SEOName = seoName
                        }
                    };
                    var result = StructuredDataMapper.ToBusinessModel(await _pbmCaller.CallMethodAsync(p => p.DrugStructuredData(request)));
                    // Whatever the mapper returns is stored, so the next call for this SEO name is
                    // served from the session.
                    _session.Save(drugDataKey, result);
                    System.Console.WriteLine("Datareceivd cache {0}",result);
                    return result;
                }
                else
                {
                    var result = _session.Get<List<DrugDataBM>>(drugDataKey);
                    System.Console.WriteLine("Datareceivd {0}", result);
                    return result;
                }

            }
            catch (Exception e)
            {
                // Failures return null and nothing is cached, so the next call tries the service
                // again.
                Auditor.LogError(e);
                return null;
            }
        }

        public async Task<List<DrugDataBM>> GetDrugDataByNDC(string ndc)
        {
            try
            {
                // On failure GetDrugInfo returns an object flagged unsuccessful rather than
                // throwing.
                var drugInfo = await GetDrugInfo(ndc);
                if (drugInfo == null)
                {
                    return null;
                }

                var structuredData = await GetDrugData(drugInfo.SeoName);
                return structuredData;

            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                return null;
            }
        }

        public async Task<DrugInfoBM> GetDrugInfo(string ndc)
        {
            try
            {
                var drugInfoKey = "DRUGINFO_" + ndc;
                DrugInfoBM drugInfo;
                if (!_session.ContainsKey(drugInfoKey))
                {
                    var request = new DrugInfoRequest()
                    {
                        Value = ndc
                    };
                    drugInfo = DrugInfoMapper.ToBusinessModel(await _pbmCaller.CallMethodAsync(p => p.DrugData(request)));
                    // Records the NDC that was asked for, so GetDrugs can match each result back
                    // to its prescription.
                    drugInfo.RequestedNDC = ndc;
                    drugInfo.IsSuccessful = true;

                    _session.Save(drugInfoKey, drugInfo);
                    return drugInfo;
                }
                else
                {
                    drugInfo = _session.Get<DrugInfoBM>(drugInfoKey);
                    return drugInfo;
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                // The failure object is not saved to the session, so a later call retries the
                // lookup.
                return new DrugInfoBM() { RequestedNDC = ndc, IsSuccessful = false };
            }
        }
        public async Task<List<SavedDrug>> GetDrugs(List<PrescriptionBM> scripts, List<PharmacyData> pharmacies)
        {
            // Null or empty input returns null rather than an empty list.
            if (scripts?.Any() != true) { return null; }

            // Every lookup starts before any is awaited, so they run concurrently. GetDrugInfo
            // catches its own exceptions, so WhenAll completes and each Result can be read.
            var task = scripts.Select(s => s.Ndc).Select(GetDrugInfo).ToList();
            await Task.WhenAll(task);
            var result = new List<SavedDrug>();
            foreach (var item in task)
            {
                var info = item.Result;
                // Failed lookups are dropped, so the result can be shorter than the prescription
                // list.
                if (info.IsSuccessful)
                {

                    // Each prescription is matched by RequestedNDC, so two prescriptions with the
                    // same NDC both map to the first one. Its pharmacy is the first whose NABP
                    // equals that prescription's Nabp, or null.
                    var script = scripts.FirstOrDefault(s => s.Ndc == info.RequestedNDC);
                    result.Add(new SavedDrug(info, script) { PharmacyLocation = pharmacies?.FirstOrDefault(p => p.NABP == script.Nabp) });

                }
            }
            return result;
        }

    }
}
