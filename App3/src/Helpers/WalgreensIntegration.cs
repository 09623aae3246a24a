/*
 * Talks to an external pharmacy web service through a two-step flow. GenerateToken posts a fixed
 * set of fields and parses the reply into Landing. GetRefillPostData and GetTransferPostData then
 * build JSON bodies that reuse Landing's token and template. ConvertDictionaryToString turns a
 * string dictionary into JSON, both for the body Post sends and for the strings the builders
 * return. Post turns an exception inside its try into a landing JSON with only err set.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using App3.Interfaces;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace App3.Helpers
{
    public class WalgreensIntegration : IWalgreensIntegration
    {
        private IAppSettings _appSettings;
        /// <summary>
        /// One HttpClient per instance, reused by every Post call.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>
        /// Computed again on each read, not cached.
        /// </summary>
        public string DeviceString => GetDeviceString();
        /// <summary>
        /// Null until GenerateToken completes, and replaced on each later call.
        /// </summary>
        public LandingResponse Landing { get; private set; }

        public WalgreensIntegration(IAppSettings appSettings)
        {
            this._appSettings = appSettings;
            this._httpClient = new HttpClient();
        }

        /// <summary>
        /// Any platform other than "Android" gets the iPhone string.
        /// </summary>
        private string GetDeviceString()
        {
            if (Device.RuntimePlatform == "Android")
                return "Android,5.1";
            else
                return "iPhone,9.1";
        }

        /// <summary>
        /// Must be called before building refill or transfer data, because those read Landing.token
        /// and Landing.template.
        /// </summary>
        public async Task GenerateToken()
        {
            var values = new Dictionary<string, string>();
            values.Add("apiKey", "YOUR_API_KEY");
            values.Add("affId", "YOUR_AFFILIATE_ID");
            values.Add("transaction", "refillByScan");
            values.Add("act", "mweb5Url");
            values.Add("view", "mweb5UrlJSON");
            values.Add("devinf", GetDeviceString());
            values.Add("appver", "1.1");

            // Post returns a landing JSON carrying the exception message in err on failure.
            var response = await Post(values);

            // This line is outside Post's try, so a reply that is not JSON throws from
            // GenerateToken. After a Post failure, Landing holds only err, and its token and
            // template are null.
            Landing = JsonConvert.DeserializeObject<LandingResponse>(response);
        }

        /// <summary>
        /// Builds a JSON body for a refill of a single prescription number, using the token from
        /// GenerateToken.
        /// </summary>
        public string GetRefillPostData(string rxNumber)
        {
            var values = new Dictionary<string, string>();
            values.Add("affId", "YOUR_AFFILIATE_ID");
            // Reads Landing directly, so calling this before GenerateToken throws
            // NullReferenceException.
            values.Add("token", Landing.token);
            // lat and lon are sent as empty strings rather than left out.
            values.Add("lat", "");
            values.Add("lon", "");
            values.Add("devinf", GetDeviceString());
            values.Add("appver", "1.1");
            values.Add("act", "chkExpRx");
            values.Add("appId", "refillByScan");
            // A null rxNumber becomes an empty value, because string concatenation in
            // ConvertDictionaryToString treats null as empty.
            values.Add("rxNo", rxNumber);
            values.Add("appCallBackScheme", "calsarel://handleControlFromScanRefill");
            values.Add("appCallBackAction", "callBackAction");
            // new Guid() is always the all-zero value, so every request carries the same
            // trackingId.
            values.Add("trackingId", new Guid().ToString());
            values.Add("template", Landing.template);

            return ConvertDictionaryToString(values);
        }

        /// <summary>
        /// Same shape as the refill data, plus the patient details and the bottle image encoded as
        /// Base64.
        /// </summary>
        public string GetTransferPostData(TransferRequest req)
        {
            var values = new Dictionary<string, string>();
            values.Add("affId", "YOUR_AFFILIATE_ID");
            values.Add("token", Landing.token);
            values.Add("lat", "");
            values.Add("lon", "");
            values.Add("devinf", GetDeviceString());
            values.Add("appver", "1.1");
            values.Add("act", "transferRxHome");
            values.Add("appId", "transferByScan");
            // Convert.ToBase64String throws ArgumentNullException when BottleImage is null.
            values.Add("rxImg", Convert.ToBase64String(req.BottleImage));
            values.Add("appCallBackScheme", "calsarel://handleControlFromScanRefill");
            values.Add("appCallBackAction", "callBackAction");
            values.Add("trackingId", new Guid().ToString());
            values.Add("fname", req.FirstName);
            values.Add("lname", req.LastName);
            values.Add("dob", req.BirthDate);
            // Removes dashes, parentheses and spaces, so "(555) 123-4567" becomes "5551234567".
            values.Add("pharmacyNbr", req.PharmacyNumber.Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", ""));
            // Same cleanup as pharmacyNbr. Other characters stay, so "+1 555.123" becomes
            // "+1555.123", and a null PhoneNumber throws NullReferenceException.
            values.Add("phoneNbr", req.PhoneNumber.Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", ""));
            values.Add("template", Landing.template);

            return ConvertDictionaryToString(values);
        }

        public string GetNavigationUrlFromWalgreensUrl(string url)
        {
            // Ignores url and returns an empty string for every input.
            return string.Empty;
        }

        private async Task<string> Post(Dictionary<string, string> values)
        {
            try
            {
                // global:: makes App resolve from the root namespace, not from the App3 namespace
                // this class sits in.
                var url = global::App.Common.ServerUrl.Map(_appSettings.WalgreensUrl);
                var content = ConvertDictionaryToString(values);

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // Accept asks for JSON, and the body is sent as UTF-8 application/json.
                request.Content = new StringContent(content, Encoding.UTF8, "application/json");

                // A non-success status code does not throw here, so its body is returned just like
                // a success.
                var response = await _httpClient.SendAsync(request);
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                // Only err is filled in, so landingUrl, template, uploadLimit and token are null
                // once GenerateToken parses this.
                return JsonConvert.SerializeObject(new LandingResponse { err = ex.Message });
            }
        }

        /// <summary>
        /// Builds JSON by hand with no escaping, so a quote or backslash in any value produces
        /// invalid JSON.
        /// </summary>
        private string ConvertDictionaryToString(Dictionary<string, string> dic)
        {
            var content = "{";
            // first keeps a comma from being written before the first pair.
            bool first = true;
            foreach (var d in dic)
            {
                if (first)
                    first = false;
                else
                    content += ",";

                // Each pair goes on its own line, for example {\n "act":"chkExpRx",\n
                // "rxNo":"123"}.
                content += "\n" + " \"" + d.Key + "\":\"" + d.Value + "\"";
            }
            // An empty dictionary yields "{}".
            content += "}";

            return content;
        }
    }

    public class LandingResponse
    {
        public string landingUrl { get; set; }
        public string template { get; set; }
        public string uploadLimit { get; set; }
        public string token { get; set; }
        public string err { get; set; }
    }

    public class TransferRequest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string BirthDate { get; set; }
        public string PharmacyNumber { get; set; }
        public string PhoneNumber { get; set; }
        public byte[] BottleImage { get; set; }
    }
}
