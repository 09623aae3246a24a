/*
 * Response envelope whose Value is a four-level key/value tree. Each DrugData groups Forms, each
 * Form groups Strengths, and each Strength groups Quantities. Each Quantity finally holds a
 * Details record. Reaching one product means walking Value[i].Value[j].Value[k].Value[m].Value and
 * matching Key at every level. Nothing here makes the keys unique or the arrays non-null.
 */
namespace App.Common.ZalviDor.Models
{
    public class DrugStructureDataResponse
    {
        public object[] ErrorDetails { get; set; }
        public object[] Errors { get; set; }
        public bool HasWarnings { get; set; }
        public bool Success { get; set; }
        public object[] Warnings { get; set; }
        public DrugData[] Value { get; set; }

        /// <summary>
        /// Key names the group at this level and Value holds the next level down, so a drug with
        /// two forms of three strengths each has six Strength entries in all.
        /// </summary>
        public class DrugData
        {
            public string Key { get; set; }
            public Form[] Value { get; set; }
        }

        public class Form
        {
            public string Key { get; set; }
            public Strength[] Value { get; set; }
        }

        public class Strength
        {
            public string Key { get; set; }
            public Quantity[] Value { get; set; }
        }

        /// <summary>
        /// Leaf of the tree: Key labels the quantity, and Value is a single Details record rather
        /// than an array.
        /// </summary>
        public class Quantity
        {
            public string Key { get; set; }
            public Details Value { get; set; }
        }

        /// <summary>
        /// Same property names as DrugInfoResponse.Drug, but DisplayQuantity, PackageQuantity and
        /// PackageSize are float here, while Quantity and Strength stay decimal.
        /// </summary>
        public class Details
        {
            public string CanonicalURL { get; set; }
            public string DeaClassCode { get; set; }
            public string Description { get; set; }
            public float DisplayQuantity { get; set; }
            public string Dosage { get; set; }
            public string Form { get; set; }
            public string FullName { get; set; }
            public string GPI { get; set; }
            public bool Inactive { get; set; }
            public bool IsGeneric { get; set; }
            public string MarketingForm { get; set; }
            public string MarketingName { get; set; }
            public string MarketingSEOName { get; set; }
            public string MetaDescription { get; set; }
            public string MetaTitle { get; set; }
            public string NDC { get; set; }
            public string Name { get; set; }
            public int NumScripts { get; set; }
            public float PackageQuantity { get; set; }
            public float PackageSize { get; set; }
            public string PackageSizeUOM { get; set; }
            public float PriceUsualAndCustomary { get; set; }
            public decimal Quantity { get; set; }
            public bool Repack { get; set; }
            public string RxNorm { get; set; }
            public string SEOName { get; set; }
            public bool SEONoIndex { get; set; }
            public decimal Strength { get; set; }
            public string StrengthString { get; set; }
            public string StrengthUnitOfMeasure { get; set; }
            public int TopPrescriptionSortOrder { get; set; }
            public string Treatment { get; set; }
            public string UnitDoseUnitUsePkgCode { get; set; }
        }
    }
}
