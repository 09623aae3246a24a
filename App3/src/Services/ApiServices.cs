using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using App.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;

namespace App3.Services
{
    /// <summary>
    /// The student portal's account calls on the school's API: register, sign in (a password grant that
    /// gives a bearer token) and the signed-in student's id; and the network check every page makes.
    /// </summary>
    public class ApiServices
    {
        readonly string uri = ServerUrl.Map("https://api.school.example/");

        public bool CheckConnectivity() => CrossConnectivity.Current.IsConnected;

        public async Task<bool> RegisterAsync(string email, string password, string confirmPassword)
        {
            var json = JsonConvert.SerializeObject(new { Email = email, Password = password, ConfirmPassword = confirmPassword });
            var response = await new HttpClient().PostAsync(uri + "api/Account/Register", new StringContent(json, Encoding.UTF8, "application/json"));
            return response.IsSuccessStatusCode;
        }

        /// <summary>The access token, or null when the server refuses the credentials.</summary>
        public async Task<string> LoginAsync(string userName, string password)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password",
                ["username"] = userName,
                ["password"] = password
            });
            var response = await new HttpClient().PostAsync(uri + "Token", form);
            if (!response.IsSuccessStatusCode)
                return null;
            return JObject.Parse(await response.Content.ReadAsStringAsync()).Value<string>("access_token");
        }

        public async Task<string> GetStudentIDAsync(string email, string accessToken)
        {
            var client = new HttpClient { DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) } };
            var json = await client.GetStringAsync(uri + "api/Account/StudentID?email=" + Uri.EscapeDataString(email));
            return JsonConvert.DeserializeObject<string>(json);
        }
    }
}
