/*
 * Builds the search page in code, stacking history, autocomplete and results views in one grid
 * row, shown or hidden by view-model bindings.
 */
using App3.CustomControls;
using Prism.Behaviors;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace App3.Views
{
	public partial class SearchHome : ContentPage
	{
		/// <summary>
		/// Each section label hides itself through a trigger while its list's ItemsCount is "0".
		/// </summary>
		private void InitializeComponent()
		{
			var appResources = Application.Current.Resources;
			var resources = new ResourceDictionary();
			var searchBar = new Xamarin.Forms.SearchBar();
			var recentSearches = new TemplateStackLayout();
			var topSearches = new TemplateStackLayout();
			var noPharmacyMessage = new Label();

			var nameScope = new NameScope();
			NameScope.SetNameScope(this, nameScope);
			((INameScope)nameScope).RegisterName("Root", this);
			if (StyleId == null) StyleId = "Root";
			((INameScope)nameScope).RegisterName("SearchBar", searchBar);
			if (searchBar.StyleId == null) searchBar.StyleId = "SearchBar";
			((INameScope)nameScope).RegisterName("RecentSearches", recentSearches);
			if (recentSearches.StyleId == null) recentSearches.StyleId = "RecentSearches";
			((INameScope)nameScope).RegisterName("TopSearches", topSearches);
			if (topSearches.StyleId == null) topSearches.StyleId = "TopSearches";
			((INameScope)nameScope).RegisterName("NoPharmacyMessage", noPharmacyMessage);
			if (noPharmacyMessage.StyleId == null) noPharmacyMessage.StyleId = "NoPharmacyMessage";
			Root = this;
			SearchBar = searchBar;
			RecentSearches = recentSearches;
			TopSearches = topSearches;
			NoPharmacyMessage = noPharmacyMessage;

			Resources = resources;
			var zipRowTemplate = new DataTemplate(() => new ZipRowTemplateView());
			resources.Add("ZipRowTemplate", zipRowTemplate);
			var priceResultTemplate = new DataTemplate(() => new PriceResultView());
			resources.Add("PriceResultTemplate", priceResultTemplate);
			var couponResultTemplate = new DataTemplate(() => new CouponResultView());
			resources.Add("CouponResultTemplate", couponResultTemplate);
			var couponHeaderTemplate = new DataTemplate(() => new CouponResultHeaderView());
			resources.Add("CouponHeaderTemplate", couponHeaderTemplate);
			var searchResultTemplateSelector = new SearchResultTemplateSelector
			{
				PriceTemplate = priceResultTemplate,
				CouponTemplate = couponResultTemplate,
				CouponHeaderTemplate = couponHeaderTemplate,
				ZipTemplate = zipRowTemplate
			};
			resources.Add("searchResultTemplateSelector", searchResultTemplateSelector);

			SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
			SetValue(BackgroundColorProperty, Color.White);
			Icon = (FileImageSource)((IMarkupExtension)new Image { File = "search.png", Folder = "icon" }).ProvideValue(null);
			Title = (string)((IMarkupExtension)new String { Text = "SearchHome_Title" }).ProvideValue(null);
			SetBinding(NavigationPage.HasNavigationBarProperty, new Binding("IsModalWindow", BindingMode.TwoWay));
			SetValue(NavPage.HasShadowProperty, true);

			var closeItem = new ToolbarItem
			{
				Text = Device.RuntimePlatform == Device.iOS ? "Close" : null,
				Icon = Device.RuntimePlatform == Device.Android
					? (FileImageSource)((IMarkupExtension)new Image { File = "close.png", Folder = "icon" }).ProvideValue(null)
					: null
			};
			closeItem.SetBinding(MenuItem.CommandProperty, new Binding("CloseCommand"));
			ToolbarItems.Add(closeItem);

			searchBar.Placeholder = (string)((IMarkupExtension)new String { Text = "Search_Placeholder" }).ProvideValue(null);
			searchBar.SetBinding(Xamarin.Forms.SearchBar.TextProperty, new Binding("SearchText", BindingMode.TwoWay));
			searchBar.SetBinding(Xamarin.Forms.SearchBar.SearchCommandProperty, new Binding("SearchCommand"));
			searchBar.CancelButtonColor = Color.White;
			searchBar.SetValue(AndroidSpecific.VisualElement.ElevationProperty, (float?)4f);
			searchBar.BackgroundColor = (Color)new OnPlatform<Color> { Android = Color.White, iOS = Colors.Orange };
			var searchBarFocusedBehavior = new EventToCommandBehavior { EventName = "Focused" };
			searchBarFocusedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("SearchBarFocusedCommand"));
			searchBar.Behaviors.Add(searchBarFocusedBehavior);

			var searchContainer = new ContentView
			{
				BackgroundColor = Colors.Orange,
				Padding = Device.RuntimePlatform == Device.Android ? new Thickness(8, 4)
					: Device.RuntimePlatform == Device.iOS ? new Thickness(1)
					: default(Thickness),
				Effects = {
					new SafeAreaPaddingEffect ()
				},
				Content = searchBar
			};
			searchContainer.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSearch"));
			searchContainer.SetValue(AndroidSpecific.VisualElement.ElevationProperty, (float?)4f);

			var recentSearchesLabel = new Label
			{
				Text = "Recent Searches",
				FontFamily = (string)appResources["Medium"],
				FontSize = 14,
				Triggers = {
					new DataTrigger (typeof(Label)) {
						Binding = new Binding ("ItemsCount", source: recentSearches),
						Value = "0",
						Setters = {
							new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
						}
					}
				}
			};

			recentSearches.SetBinding(TemplateStackLayout.ItemsSourceProperty, new Binding("RecentSearchList"));
			recentSearches.SetValue(TemplateStackLayout.ItemTemplateProperty, new DataTemplate(() => new SearchResultView()));
			Grid.SetRow(recentSearches, 1);

			var topSearchesLabel = new Label
			{
				Text = "Top Searches",
				FontFamily = (string)appResources["Medium"],
				FontSize = 14,
				Triggers = {
					new DataTrigger (typeof(Label)) {
						Binding = new Binding ("ItemsCount", source: topSearches),
						Value = "0",
						Setters = {
							new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
						}
					}
				}
			};
			Grid.SetRow(topSearchesLabel, 3);

			topSearches.SetBinding(TemplateStackLayout.ItemsSourceProperty, new Binding("TopSearches"));
			topSearches.SetValue(TemplateStackLayout.ItemTemplateProperty, new DataTemplate(() => new SearchResultView()));
			Grid.SetRow(topSearches, 4);

			var searchesGrid = new Grid
			{
				Padding = new Thickness(10),
				RowDefinitions = {
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = new GridLength (30) },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
				},
				Children = {
					recentSearchesLabel,
					recentSearches,
					topSearchesLabel,
					topSearches
				}
			};
			searchesGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAutoComplete", converter: (IValueConverter)appResources["Not"]));

			var searchesScrollView = new ScrollView { Content = searchesGrid };
			searchesScrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowResults", BindingMode.TwoWay, (IValueConverter)appResources["Not"]));
			Grid.SetRow(searchesScrollView, 1);

			var drugNamesList = new ListView
			{
				HasUnevenRows = true,
				SeparatorVisibility = SeparatorVisibility.None,
				ItemTemplate = new DataTemplate(() => new SearchByNameRowView())
			};
			drugNamesList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("DrugNames"));
			drugNamesList.SetBinding(ListView.SelectedItemProperty, new Binding("DrugName", BindingMode.TwoWay));
			drugNamesList.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAutoComplete"));
			Grid.SetRow(drugNamesList, 1);
			var drugNameSelectedBehavior = new EventToCommandBehavior
			{
				EventName = "ItemSelected",
				CommandParameter = searchBar
			};
			drugNameSelectedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("DrugNameSelectedCommand"));
			drugNamesList.Behaviors.Add(drugNameSelectedBehavior);

			var medInfo = new MedInfoView();
			medInfo.SetBinding(MedInfoView.SearchInfoProperty, new Binding("Search", BindingMode.OneWay));
			medInfo.SetBinding(MedInfoView.EditCommandProperty, new Binding("EditDrugCommand"));
			medInfo.SetBinding(MedInfoView.SwitchDrugCommandProperty, new Binding("SwitchDrugCommand"));

			noPharmacyMessage.Text = (string)((IMarkupExtension)new String { Text = "Search_NoPharmacies" }).ProvideValue(null);
			noPharmacyMessage.FontFamily = (string)appResources["Medium"];
			noPharmacyMessage.TextColor = Color.Red;
			noPharmacyMessage.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowNoPharmacyMessage"));
			noPharmacyMessage.HorizontalOptions = LayoutOptions.Center;
			noPharmacyMessage.HorizontalTextAlignment = TextAlignment.Center;
			noPharmacyMessage.VerticalOptions = LayoutOptions.Center;
			noPharmacyMessage.VerticalTextAlignment = TextAlignment.Center;

			var updateLocationButton = new Button
			{
				Text = "UPDATE LOCATION",
				Style = (Style)appResources["ActionButton"],
				WidthRequest = 175,
				Margin = new Thickness(10),
				HorizontalOptions = LayoutOptions.Center
			};
			updateLocationButton.SetBinding(Button.CommandProperty, new Binding("EditLocationCommand"));
			updateLocationButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowNoPharmacyMessage"));

			var pricingUnavailableMessage = new Label
			{
				Text = (string)((IMarkupExtension)new String { Text = "Error_PricingUnavailableMessage" }).ProvideValue(null),
				FontFamily = (string)appResources["Medium"],
				TextColor = Color.Red,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			pricingUnavailableMessage.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowPricingUnavailableMessage"));

			var messagesLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(0, 20, 0, 0),
				Children = {
					noPharmacyMessage,
					updateLocationButton,
					pricingUnavailableMessage
				}
			};
			Grid.SetRow(messagesLayout, 2);

			var resultsList = new ListView
			{
				HasUnevenRows = true,
				BackgroundColor = Color.White,
				ItemTemplate = searchResultTemplateSelector,
				Triggers = {
					new MultiTrigger (typeof(ListView)) {
						Conditions = {
							new BindingCondition { Binding = new Binding ("ShowResults"), Value = "True" },
							new BindingCondition { Binding = new Binding ("ShowNoPharmacyMessage"), Value = "True" }
						},
						Setters = {
							new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
						}
					},
					new MultiTrigger (typeof(ListView)) {
						Conditions = {
							new BindingCondition { Binding = new Binding ("ShowResults"), Value = "True" },
							new BindingCondition { Binding = new Binding ("ShowPricingUnavailableMessage"), Value = "True" }
						},
						Setters = {
							new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
						}
					}
				}
			};
			resultsList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Results"));
			resultsList.SetBinding(ListView.SelectedItemProperty, new Binding("SelectedResult", BindingMode.TwoWay));
			Grid.SetRow(resultsList, 2);

			var resultsGrid = new Grid
			{
				RowSpacing = 0,
				RowDefinitions = {
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
				},
				Children = {
					medInfo,
					messagesLayout,
					resultsList
				}
			};
			resultsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowResults"));
			Grid.SetRow(resultsGrid, 1);

			Content = new Grid
			{
				RowSpacing = 0,
				RowDefinitions = {
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
				},
				Children = {
					searchContainer,
					searchesScrollView,
					drugNamesList,
					resultsGrid
				}
			};
		}
	}
}
