using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XmlnsDefinitionAttribute("http://schemas.microsoft.com/winfx/2009/xaml/presentation", "App3.CustomControls")]
