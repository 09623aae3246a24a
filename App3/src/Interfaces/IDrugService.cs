/*
 * Looks up drug data by SEO name or NDC, returning DrugDataBM lists or a DrugInfoBM. GetDrugs
 * takes prescription and pharmacy lists and returns a SavedDrug list.
 */
using System.Collections.Generic;
using App.Common.ZalviDor.BusinessModels;
using System.Threading.Tasks;
using App3.DataAccess.ServiceModels;
using App3.SharedClasses;
using App3.DataAccess.LocalDB.EntityModels;

namespace App3.Interfaces
{
    public interface IDrugService
    {
        Task<List<DrugDataBM>> GetDrugData(string seoName);
        Task<List<DrugDataBM>> GetDrugDataByNDC(string ndc);
        Task<DrugInfoBM> GetDrugInfo(string ndc);
        Task<List<SavedDrug>> GetDrugs(List<PrescriptionBM> scripts, List<PharmacyData> pharmacies);
    }
}
