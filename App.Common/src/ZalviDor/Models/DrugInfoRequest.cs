#region Using Directives
using System.Net.Http;
using App.Common.Models;
#endregion

namespace App.Common.ZalviDor.Models
{
    /// <summary>
    /// Passed as the first argument of the POST routes, so its string form becomes the request
    /// body.
    /// </summary>
    public class DrugInfoRequest : BaseSerializableBM
    {
        public string Value { get; set; }
    }
}
