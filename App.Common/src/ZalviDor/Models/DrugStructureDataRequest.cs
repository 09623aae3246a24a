/*
 * Request body whose Value holds only a drug's SEO name.
 */
using App.Common.Models;

namespace App.Common.ZalviDor.Models
{
    public class DrugStructureDataRequest : BaseSerializableBM
    {
        public Object Value { get; set; }

        public class Object
        {
            public string SEOName { get; set; }
        }
    }
}
