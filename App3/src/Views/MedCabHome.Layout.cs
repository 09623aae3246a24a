/*
 * Builds the page's saved card, sign-in prompt and quick menu in code, binding them to view-model
 * properties.
 */
using App3.CustomControls;
using FFImageLoading.Svg.Forms;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	public partial class MedCabHome : ContentPage
	{
		/// <summary>
		/// The named element properties stay unassigned until this method's final steps.
		/// </summary>
		void InitializeComponent()
		{
			string Translate(string key) => (string)((IMarkupExtension)new String { Text = key }).ProvideValue(null);
			FileImageSource LoadIcon(string file) => (FileImageSource)((IMarkupExtension)new Image { File = file, Folder = "icon" }).ProvideValue(null);
			object Resource(string key) => Application.Current.Resources[key];

			Label CreateCaption(string key, int row)
			{
				var caption = new Label
				{
					Text = Translate(key),
					HorizontalTextAlignment = TextAlignment.End,
					FontSize = 12,
				};
				Grid.SetRow(caption, row);
				return caption;
			}

			Label CreateValue(string path, int row)
			{
				var value = new Label
				{
					FontFamily = (string)Resource("Bold"),
					FontSize = 12,
				};
				value.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
				Grid.SetRow(value, row);
				Grid.SetColumn(value, 1);
				return value;
			}

			SetValue(ViewModelLocator.AutowireViewModelProperty, true);
			Icon = LoadIcon("card.png");
			Title = Translate("CardHome_Title");

			var addToolbarItem = new ToolbarItem();
			addToolbarItem.Clicked += NavigateToSearch;
			addToolbarItem.Text = Device.RuntimePlatform == Device.iOS ? "Add" : null;
			var addToolbarIcon = LoadIcon("add.png");
			addToolbarItem.Icon = Device.RuntimePlatform == Device.Android ? addToolbarIcon : null;
			ToolbarItems.Add(addToolbarItem);

			var verticalLayout = new Grid();

			var cardView = new Grid { RowSpacing = 0 };
			cardView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			cardView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			cardView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var cardFrame = new Frame
			{
				CornerRadius = 10f,
				Margin = new Thickness(20),
				BackgroundColor = Color.White,
				Padding = new Thickness(0),
				BorderColor = Colors.LightGray,
			};
			cardFrame.Effects.Add(new MaskingEffect());

			var cardLayout = new Grid
			{
				RowSpacing = 0,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				IsClippedToBounds = true,
				HeightRequest = 200,
			};
			cardLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			cardLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
			cardLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var cardDetails = new Grid
			{
				Padding = new Thickness(10),
				ColumnSpacing = 5,
			};
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = new GridLength(22) });
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			cardDetails.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			cardDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			cardDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			cardDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

			var cardTitle = new Label
			{
				Text = Translate("PrescriptionSavingsCard"),
				FontSize = 16,
				TextColor = Colors.Orange,
			};
			Grid.SetColumnSpan(cardTitle, 3);
			cardDetails.Children.Add(cardTitle);

			var logoImage = new SvgCachedImage
			{
				Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://App3.Svg.logo_vertical.svg"),
				WidthRequest = 90,
				HeightRequest = 110,
				VerticalOptions = LayoutOptions.End,
			};
			Grid.SetColumn(logoImage, 2);
			Grid.SetRowSpan(logoImage, 6);
			cardDetails.Children.Add(logoImage);

			cardDetails.Children.Add(CreateCaption("BIN_Label", 2));
			cardDetails.Children.Add(CreateValue("BIN", 2));
			cardDetails.Children.Add(CreateCaption("CardId_Label", 3));
			cardDetails.Children.Add(CreateValue("MemberNumber", 3));
			cardDetails.Children.Add(CreateCaption("GroupId_Label", 4));
			cardDetails.Children.Add(CreateValue("GroupNumber", 4));
			cardDetails.Children.Add(CreateCaption("PCN_Label", 5));
			cardDetails.Children.Add(CreateValue("PCN", 5));
			cardLayout.Children.Add(cardDetails);

			var cardStripe = new BoxView { BackgroundColor = Colors.Blue };
			Grid.SetRow(cardStripe, 1);
			cardLayout.Children.Add(cardStripe);

			var cardFooterBackground = new BoxView { BackgroundColor = Colors.Gray };
			Grid.SetRow(cardFooterBackground, 2);
			cardLayout.Children.Add(cardFooterBackground);

			var cardFooter = new Grid
			{
				Padding = new Thickness(10),
				IsClippedToBounds = true,
			};
			Grid.SetRow(cardFooter, 2);
			cardFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
			cardFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			cardFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

			var cardFooterText = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.Center,
			};
			Grid.SetColumn(cardFooterText, 1);
			cardFooterText.Children.Add(new Label
			{
				Text = Translate("Card_ShowToPharmacist"),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = 12,
			});
			cardFooterText.Children.Add(new Label
			{
				Text = Translate("Card_NotInsurance"),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = 10,
			});
			cardFooter.Children.Add(cardFooterText);
			cardLayout.Children.Add(cardFooter);

			cardFrame.Content = cardLayout;
			cardView.Children.Add(cardFrame);

			var appPassLayout = new StackLayout { VerticalOptions = LayoutOptions.Center };
			appPassLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanShowPassKit"));
			Grid.SetRow(appPassLayout, 1);

			var passButtonHost = new ContentView();
			passButtonHost.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowPassKitButton", BindingMode.TwoWay));
			var passBtn = new AddPassButton { HorizontalOptions = LayoutOptions.Center };
			passBtn.SetBinding(Button.CommandProperty, new Binding("ShowCardPassCommand"));
			passButtonHost.Content = passBtn;
			appPassLayout.Children.Add(passButtonHost);

			var walletButtonHost = new ContentView();
			walletButtonHost.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowPassKitButton", BindingMode.TwoWay, (IValueConverter)Resource("Not")));
			var walletButton = new Button
			{
				Text = Translate("Card_OpenWallet"),
				HorizontalOptions = LayoutOptions.Center,
			};
			walletButton.SetBinding(Button.CommandProperty, new Binding("OpenCardPassCommand"));
			walletButtonHost.Content = walletButton;
			appPassLayout.Children.Add(walletButtonHost);
			cardView.Children.Add(appPassLayout);

			var signInLayout = new Grid
			{
				Padding = new Thickness(30, 0),
				VerticalOptions = LayoutOptions.Center,
				RowSpacing = 20,
			};
			signInLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoggedIn", converter: (IValueConverter)Resource("Not")));
			Grid.SetRow(signInLayout, 2);
			signInLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			signInLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			signInLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
			signInLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			signInLayout.Children.Add(new Label
			{
				Text = Translate("MedCab_SignInMessage"),
				FontSize = 14,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
			});

			var signInButton = new Button
			{
				Text = Translate("Text_SignIn"),
				Style = (Style)Resource("ActionButton"),
			};
			signInButton.SetBinding(Button.CommandProperty, new Binding("OpenSignInCommand"));
			Grid.SetRow(signInButton, 1);
			signInLayout.Children.Add(signInButton);

			var orLayout = new Grid();
			Grid.SetRow(orLayout, 2);
			orLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			orLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
			orLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			var leftSeparator = new BoxView
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Colors.Separator,
			};
			Grid.SetColumn(leftSeparator, 0);
			orLayout.Children.Add(leftSeparator);

			var orLabel = new Label
			{
				Text = Translate("Text_Or"),
				HorizontalOptions = LayoutOptions.Center,
			};
			Grid.SetColumn(orLabel, 1);
			orLayout.Children.Add(orLabel);

			var rightSeparator = new BoxView
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Colors.Separator,
			};
			Grid.SetColumn(rightSeparator, 2);
			orLayout.Children.Add(rightSeparator);
			signInLayout.Children.Add(orLayout);

			var createAccountButton = new Button
			{
				Text = Translate("Text_CreateANewAccount"),
				Style = (Style)Resource("DismissButton"),
			};
			createAccountButton.SetBinding(Button.CommandProperty, new Binding("OpenCreateAccountCommand"));
			Grid.SetRow(createAccountButton, 3);
			signInLayout.Children.Add(createAccountButton);
			cardView.Children.Add(signInLayout);

			var noMedicationLayout = new StackLayout
			{
				Padding = new Thickness(20, 0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
			};
			noMedicationLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowNoMedAddedText"));
			Grid.SetRow(noMedicationLayout, 2);

			noMedicationLayout.Children.Add(new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				Text = Translate("Text_NoMedicationAdded"),
				Margin = new Thickness(0, 15),
			});

			var addDrugButton = new Button
			{
				Image = LoadIcon("add.png"),
				HorizontalOptions = LayoutOptions.Center,
				Text = Translate("Text_AddDrug"),
			};
			addDrugButton.Clicked += NavigateToSearch;
			addDrugButton.Style = (Style)Resource("ActionButton");
			addDrugButton.TextColor = Colors.Background;
			addDrugButton.ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 15);
			addDrugButton.Padding = new Thickness(25, 10);
			noMedicationLayout.Children.Add(addDrugButton);
			cardView.Children.Add(noMedicationLayout);

			verticalLayout.Children.Add(cardView);

			var quickMenuPullLayout = new Frame
			{
				HasShadow = false,
				CornerRadius = 5f,
				Padding = new Thickness(0),
			};
			quickMenuPullLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSavedDrugs"));
			quickMenuPullLayout.Effects.Add(new MaskingEffect());

			var quickMenuContent = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Spacing = 0,
				IsClippedToBounds = true,
				BackgroundColor = Colors.DarkGray,
			};

			var quickMenuLayout = new Grid { IsClippedToBounds = true };
			var quickMenuTap = new TapGestureRecognizer();
			quickMenuTap.Tapped += _tapGesture_Tapped;
			quickMenuLayout.GestureRecognizers.Add(quickMenuTap);

			var quickMenuInnerLayout = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.End,
				IsClippedToBounds = true,
				Padding = new Thickness(10, 5, 10, 5),
			};
			quickMenuInnerLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });

			var handleImage = new SvgCachedImage
			{
				Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://App3.Svg.icon.chevron.svg"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Rotation = 270,
				HeightRequest = 25,
			};
			handleImage.SetBinding(SvgCachedImage.ReplaceStringMapProperty, new Binding("HandleReplaceMap"));
			quickMenuInnerLayout.Children.Add(handleImage);
			quickMenuLayout.Children.Add(quickMenuInnerLayout);
			quickMenuContent.Children.Add(quickMenuLayout);

			var notification = new Grid { BackgroundColor = Colors.DarkGray };
			var prescriptionScroll = new ScrollView { Padding = new Thickness(5, 0) };
			var prescriptionList = new TemplateStackLayout();
			prescriptionList.SetBinding(TemplateStackLayout.ItemsSourceProperty, new Binding("MyPrescriptions"));
			var prescriptionTemplate = new DataTemplate(() =>
			{
				var nameLabel = new Label();
				nameLabel.SetBinding(Label.TextProperty, "Name");
				var selectTap = new TapGestureRecognizer();
				selectTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectCommand", source: this));
				selectTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				nameLabel.GestureRecognizers.Add(selectTap);
				return nameLabel;
			});
			prescriptionList.SetValue(TemplateStackLayout.ItemTemplateProperty, prescriptionTemplate);
			prescriptionScroll.Content = prescriptionList;
			notification.Children.Add(prescriptionScroll);
			quickMenuContent.Children.Add(notification);

			quickMenuPullLayout.Content = quickMenuContent;
			verticalLayout.Children.Add(quickMenuPullLayout);

			Root = this;
			VerticalLayout = verticalLayout;
			CardView = cardView;
			AppPassLayout = appPassLayout;
			PassBtn = passBtn;
			QuickMenuPullLayout = quickMenuPullLayout;
			QuickMenuLayout = quickMenuLayout;
			QuickMenuInnerLayout = quickMenuInnerLayout;
			HandleImage = handleImage;
			Notification = notification;

			Content = verticalLayout;
		}
	}
}
