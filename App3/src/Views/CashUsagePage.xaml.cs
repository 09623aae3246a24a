/*
 * Shows a student's cash ledger. On construction it fetches the student's entries from the portal
 * API using the stored bearer token, totals the credits and debits, and writes the totals and
 * balance into three labels and the entries into the list. The fetch is started from the
 * constructor without being awaited, so the page can appear before the data arrives.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using App3.Helpers;
using App3.Models;
using App3.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CashUsagePage : ContentPage
    {
        /// <summary>
        /// Totals for the last successful download; the balance is deposits minus payments.
        /// </summary>
        public double totDeposit, totPaid, balAmount;
        private ApiServices _apiServices = new ApiServices();
        string uri = ServerUrl.Map("https://api.studentportal.example/");

        public CashUsagePage()
        {
            InitializeComponent();
            DownloadDataAsync();
        }

        async Task DownloadDataAsync()
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {

                    var token = Settings.AccessToken;
                    var studentId = Settings.StudentID;

                    var client = new HttpClient();
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    var response = await client.GetStringAsync(uri + "api/StudentCashUsage?studentid=" + studentId);
                    var cashUsages = JsonConvert.DeserializeObject<List<CashUsage>>(response);

                    // Example: credits 100 and 50 with one debit of 30 give a deposit of 150, paid
                    // 30 and a balance of 120. An empty list gives zeros.
                    totDeposit = cashUsages.Select(x => x.Credit).Sum();
                    totPaid = cashUsages.Select(x => x.Debit).Sum();
                    balAmount = totDeposit - totPaid;

                    TDeposit.Text = totDeposit.ToString();
                    TPaid.Text = totPaid.ToString();
                    TBalance.Text = balAmount.ToString();

                    ListData.ItemsSource = cashUsages;
                }
                else
                {
                    // Offline, no request is sent and the labels keep their previous text.
                    UserDialogs.Instance.Alert("Info", "No Internet Connection", null);
                }

            }
            catch
            {
                // Any failure, such as a network error, a non-success HTTP status or unreadable
                // JSON, ends here with no detail shown.
                UserDialogs.Instance.Alert("Could not load the cash usage", "Error");
            }
        }
    }
}
