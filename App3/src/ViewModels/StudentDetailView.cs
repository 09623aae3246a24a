namespace App3.ViewModels
{
    /// <summary>StudentDetailPage's binding context in XAML; the page fills its labels itself.</summary>
    public class StudentDetailView
    {
    }
}
