/*
 * Holds the inputs for a drug search or an update: a name taken from Drug or from BackupName,
 * display fields, and the identifiers needed to update an existing prescription.
 */
using App.Common.ZalviDor.BusinessModels;
using App3.Helpers;

namespace App3.SharedClasses
{
    public class SearchInfo
    {
        public string Name => Drug?.Name ?? BackupName;
        public string DoseForm { get; set; }
        public string Strength { get; set; }
        /// <summary>
        /// Shows up to three decimals without trailing zeros; for example, 30.500 gives "30.5" and
        /// 30 gives "30".
        /// </summary>
        public string QuantityString => Quantity.ToString("0.###");
        public decimal Quantity { get; set; }
        public string DisplayQuantity { get; set; }
        public DrugDataBM Drug { get; set; }
        public string BackupName { get; set; }
        public string ZIPCode { get; set; }

        // Icon URLs
        public string DoseFormIconUrl => DoseForm.GetDoseFormIcon();

        // Update Fields
        public string NDC { get; set; }
        public string GPI { get; set; }
        public bool IsGeneric { get; set; }
        public long PrescriptionId { get; set; }
    }
}
