using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace App3
{
    /// <summary>
    /// Reads the JSON body of an API response.
    /// </summary>
    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// The body as T, whatever the status.
        /// </summary>
        public static async Task<T> GetValueAsync<T>(this HttpResponseMessage response)
        {
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// The body as T for a success status, otherwise the default of T.
        /// </summary>
        public static async Task<T> ExtrairAsync<T>(this HttpResponseMessage response)
        {
            return response.IsSuccessStatusCode ? await response.GetValueAsync<T>() : default(T);
        }
    }
}
