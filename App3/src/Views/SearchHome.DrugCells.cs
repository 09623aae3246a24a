/*
 * Builds, in code, two list rows for the search page. One is a white, highlighted row showing the
 * item itself, whose tap runs the page binding context's SelectedTopDrugCommand. The other is a
 * plain padded row showing the item's DrugName.
 */
using App3.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlFilePath("Views/Search/SearchHome.xaml")]
    public partial class SearchHome : ContentPage
    {
        private ViewCell CreateTopDrugCell()
        {
            var grid = new Grid { BackgroundColor = Color.White };

            var tapGesture = new TapGestureRecognizer();
            // The cell's own BindingContext is the list item, so the command is reached through
            // the element named "Root". That lookup is why this method is not static.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectedTopDrugCommand", source: FindByName("Root")));
            // The "." path passes the tapped item itself as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tapGesture);
            grid.Behaviors.Add(new HighlightItemBehavior());

            var label = new Label { Margin = new Thickness(20, 5, 0, 5), FontSize = 14 };
            label.SetBinding(Label.TextProperty, new Binding("."));
            grid.Children.Add(label);

            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Static because it uses no page element.
        /// </summary>
        private static ViewCell CreateDrugCell()
        {
            var grid = new Grid { Padding = new Thickness(40, 7, 40, 8) };

            var label = new Label { FontSize = 16 };
            label.SetBinding(Label.TextProperty, new Binding("DrugName"));
            grid.Children.Add(label);

            return new ViewCell { View = grid };
        }
    }
}
