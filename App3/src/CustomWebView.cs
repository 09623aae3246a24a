/*
 * Extends WebView with a bindable string Uri, stored through UriProperty so data binding can set
 * it; it defaults to null.
 */
using System;
using Xamarin.Forms;

namespace App3
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create<CustomWebView, string>(p => p.Uri, default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
