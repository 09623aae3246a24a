/*
 * Replaces the XAML-built content with a web view that loads the current evaluation's PDF from
 * GlobalUri plus v1/api/evaluations/{Id}/pdf.
 */
using App3.Services;
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class ViewPdfEvaluationPage : ContentPage
    {
        public ViewPdfEvaluationPage()
        {
            InitializeComponent();
            // The server renders the current evaluation as a PDF.
            Content = new WebView
            {
                Source = new ApiService().GlobalUri + "v1/api/evaluations/" + MainViewModel.GetInstance().CurrentEvaluation.Id + "/pdf"
            };
        }
    }
}
