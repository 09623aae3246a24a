/*
 * Describes a drug as a tree: the drug has forms, each form has strengths, and each strength has
 * quantities. Every child repeats its parents' names (DrugName, FormName, StrengthName), so a
 * single quantity or strength can be used without walking back up the tree.
 */
using System.Collections.Generic;

namespace App.Common.ZalviDor.BusinessModels
{
    /// <summary>
    /// One drug (brand or generic) with its forms, strengths and quantities.
    /// </summary>
    public class DrugDataBM
    {
        public string Name { get; set; }
        public string SeoName { get; set; }
        public bool IsGeneric { get; set; }
        public List<FormBM> Forms { get; set; }

        public class FormBM
        {
            public string Name { get; set; }
            public string DrugName { get; set; }
            public List<StrengthBM> Strengths { get; set; }
        }

        public class StrengthBM
        {
            public string Name { get; set; }
            public string DrugName { get; set; }
            public string FormName { get; set; }
            /// <summary>
            /// GPI and NDC appear at this level and again on each quantity, so each level carries
            /// its own codes.
            /// </summary>
            public string GPI { get; set; }
            public string NDC { get; set; }
            public List<QuantityBM> Quantities { get; set; }
        }

        public class QuantityBM
        {
            public string DisplayValue { get; set; }
            /// <summary>
            /// Value is nullable, so a quantity can have only its DisplayValue set, and readers
            /// must handle null.
            /// </summary>
            public decimal? Value { get; set; }
            public string DrugName { get; set; }
            public string FormName { get; set; }
            public string StrengthName { get; set; }
            /// <summary>
            /// ScriptCount is a plain int, so it reads 0 when it was never set.
            /// </summary>
            public int ScriptCount { get; set; }
            public string NDC { get; set; }
            public string GPI { get; set; }
        }
    }
}
