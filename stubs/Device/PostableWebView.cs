// Stand-in for the pharmacy app's PostableWebView renderer (a part of its platform head): it posts the view's PostData
// to its Url, shows the page that comes back (the phone draws its texts and links) and sets IsLoaded; a link to the
// app's callback scheme (calsarel://) is not loaded but opens WalgreensFinish with the link's query
// (?type=refill|transfer&action=success|error|cancel) through the view's NavigationService.
extern alias pharmacy;
using System;
using System.Net.Http;
using pharmacy::App3.CustomControls;
using Xamarin.Forms;

namespace DeviceStub
{
    class PostableWebViewRenderer
    {
        static readonly HttpClient Http = new HttpClient();
        readonly PostableWebView _view;

        /// <summary>Gives each PostableWebView that the app puts on screen its renderer (Application.DescendantAdded).</summary>
        public static void Attach(object sender, ElementEventArgs e)
        {
            if (e.Element is PostableWebView view)
                new PostableWebViewRenderer(view);
        }

        PostableWebViewRenderer(PostableWebView view)
        {
            _view = view;
            view.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(view.Url) || e.PropertyName == nameof(view.PostData)) Post();
            };
            view.Navigating += (s, e) =>
            {
                if (!e.Url.StartsWith("calsarel://")) return;
                e.Cancel = true;
                view.NavigationService.NavigateAsync("WalgreensFinish" + new Uri(e.Url).Query);
            };
            Post();
        }

        async void Post()
        {
            string url = _view.Url, data = _view.PostData;
            if (url == null || data == null) return;
            var response = await Http.PostAsync(App.Common.ServerUrl.Map(url), new StringContent(data));
            _view.Source = new HtmlWebViewSource { BaseUrl = url, Html = await response.Content.ReadAsStringAsync() };
            _view.IsLoaded = true;
        }
    }
}
