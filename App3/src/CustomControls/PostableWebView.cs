/*
 * Extends the Xamarin.Forms WebView with bindable properties for a post body string, a Url string,
 * a loaded flag and a Prism INavigationService, so each can be set or bound from XAML or a view
 * model. The class holds no logic of its own.
 */
using Xamarin.Forms;

using Prism.Navigation;

namespace App3.CustomControls
{
    public class PostableWebView : WebView
    {
        /// <summary>
        /// No default value is given, so PostData, and likewise Url, start as null.
        /// </summary>
        public static BindableProperty PostDataProperty = BindableProperty.Create(nameof(PostData), typeof(string), typeof(PostableWebView));
        public string PostData 
        {
            get => (string)GetValue(PostDataProperty); 
            set => SetValue(PostDataProperty, value);
        }

        public static BindableProperty UrlProperty = BindableProperty.Create(nameof(Url), typeof(string), typeof(PostableWebView));
        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        /// <summary>
        /// Starts false, and nothing in this class changes it.
        /// </summary>
        public static BindableProperty IsLoadedProperty = BindableProperty.Create(nameof(IsLoaded), typeof(bool), typeof(PostableWebView), false);
        public bool IsLoaded
        {
            get => (bool)GetValue(IsLoadedProperty);
            set => SetValue(IsLoadedProperty, value);
        }

        public static BindableProperty NavigationServiceProperty = BindableProperty.Create(nameof(NavigationService), typeof(INavigationService), typeof(PostableWebView));
        public INavigationService NavigationService
        {
            get => (INavigationService)GetValue(NavigationServiceProperty);
            set => SetValue(NavigationServiceProperty, value);
        }
    }
}
