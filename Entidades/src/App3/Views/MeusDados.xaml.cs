/*
 * Builds a profile page in code: a header with a tappable photo and bound personal fields, a busy
 * indicator, and a scrolling form of bound address, CPF, e-mail and phone entries with a save
 * button. Values come from bindings on the page's BindingContext, which must expose
 * UsuarioAutenticado, IsBusy, CpfIsReadOnly, Endereco and SalvarCommand.
 */
using App3.CustomRenderers;
using App3.Service.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MeusDados : ContentPage
	{
		public MeusDados()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			BackgroundColor = Color.White;
			Title = "PERFIL";
			Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 20, 0, 0) : new Thickness(0);

			imgFoto = new Image
			{
				StyleId = "imgFoto",
				Source = "perfil2_100.png",
				HeightRequest = 160,
				WidthRequest = 120,
				MinimumHeightRequest = 160,
				MinimumWidthRequest = 120,
				Aspect = Aspect.AspectFit
			};
			AutomationProperties.SetIsInAccessibleTree(imgFoto, true);
			AutomationProperties.SetHelpText(imgFoto, "Selecionar uma Imagem para o Perfil");
			var toqueFoto = new TapGestureRecognizer();
			toqueFoto.Tapped += SelecionarImagemAvatar;
			imgFoto.GestureRecognizers.Add(toqueFoto);

			var dadosPessoais = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0),
				Spacing = 0
			};
			dadosPessoais.Children.Add(CriarRotulo("Nome:", new Thickness(10, 10, 0, 0)));
			dadosPessoais.Children.Add(CriarValorPessoal("UsuarioAutenticado.Pessoa.NmPessoa"));
			dadosPessoais.Children.Add(CriarRotulo("Nome Social:", new Thickness(10, 0, 0, 0)));
			dadosPessoais.Children.Add(CriarValorPessoal("UsuarioAutenticado.Pessoa.NmSocial"));
			dadosPessoais.Children.Add(CriarRotulo("Idade:", new Thickness(10, 0, 0, 0)));
			dadosPessoais.Children.Add(CriarValorPessoal("UsuarioAutenticado.Idade"));

			var cabecalho = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center
			};
			cabecalho.Children.Add(imgFoto);
			cabecalho.Children.Add(dadosPessoais);

			var indicadorOcupado = new ActivityIndicator { Color = Color.Blue };
			indicadorOcupado.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
			indicadorOcupado.SetBinding(VisualElement.IsEnabledProperty, "IsBusy");
			indicadorOcupado.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");

			var formulario = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			formulario.Children.Add(CriarRotulo("Endereço:", new Thickness(0)));
			formulario.Children.Add(CriarValor("Endereco"));
			formulario.Children.Add(CriarRotulo("UBS Referência", new Thickness(0)));
			formulario.Children.Add(CriarValor("UsuarioAutenticado.EstabelecimentoSaude.NmFants"));
			formulario.Children.Add(new CustomLabel
			{
				TextColor = Color.Black,
				FontSize = 13,
				Text = "Se essa não for sua UBS, compareça a sua unidade de referência com um comprovante de endereço e solicite a atualização.",
				Margin = new Thickness(0, 0, 0, 10)
			});

			formulario.Children.Add(CriarRotulo("CPF", new Thickness(0)));
			var campoCpf = new Entry
			{
				Placeholder = "",
				TextColor = Color.Black,
				FontSize = 16,
				Keyboard = Keyboard.Numeric,
				Margin = new Thickness(0, 0, 0, 10)
			};
			campoCpf.SetBinding(Entry.TextProperty, "UsuarioAutenticado.Pessoa.CdCpf", BindingMode.TwoWay);
			campoCpf.SetBinding(InputView.IsReadOnlyProperty, "CpfIsReadOnly");
			campoCpf.SetOnAppTheme<Brush>(VisualElement.BackgroundProperty, null, new SolidColorBrush(Color.Silver));
			formulario.Children.Add(campoCpf);

			formulario.Children.Add(CriarRotulo("E-Mail *:", new Thickness(0)));
			var campoEmail = new Entry
			{
				Placeholder = "",
				FontSize = 16,
				Margin = new Thickness(0, 0, 0, 10)
			};
			campoEmail.SetBinding(Entry.TextProperty, "UsuarioAutenticado.Pessoa.NmEmail", BindingMode.TwoWay);
			AplicarTemaCampo(campoEmail);
			formulario.Children.Add(campoEmail);

			formulario.Children.Add(CriarRotulo("Celular *:", new Thickness(0, 0, 0, 10)));
			var linhaCelular = new StackLayout { Orientation = StackOrientation.Horizontal };
			linhaCelular.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdDddCel", 40, "DDD", 2));
			linhaCelular.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdCelular", 200, "telefone celular", 9));
			formulario.Children.Add(linhaCelular);

			formulario.Children.Add(CriarRotulo("Telefone Residencial:", new Thickness(0, 0, 0, 10)));
			var linhaResidencial = new StackLayout { Orientation = StackOrientation.Horizontal };
			linhaResidencial.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdDddTel", 40, " DDD", 2));
			linhaResidencial.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdTelefone", 200, " Telefone Residencial", 9));
			formulario.Children.Add(linhaResidencial);

			formulario.Children.Add(CriarRotulo("Telefone Comercial:", new Thickness(0, 0, 0, 10)));
			var linhaComercial = new StackLayout { Orientation = StackOrientation.Horizontal };
			linhaComercial.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdDddTelCom", 40, " DDD", 2));
			linhaComercial.Children.Add(CriarCampoTelefone("UsuarioAutenticado.Pessoa.CdTelComercial", 200, " Telefone Comercial", 9));
			formulario.Children.Add(linhaComercial);

			var botaoSalvar = new Button
			{
				Text = "Salvar",
				HorizontalOptions = LayoutOptions.Center,
				WidthRequest = 220,
				HeightRequest = 50,
				BackgroundColor = (Color)Application.Current.Resources["VerdeSucesso"],
				TextColor = Color.White,
				Margin = new Thickness(0, 10, 0, 10)
			};
			botaoSalvar.SetBinding(Button.CommandProperty, "SalvarCommand");
			botaoSalvar.SetBinding(VisualElement.IsEnabledProperty, "IsBusy",
				converter: (IValueConverter)Application.Current.Resources["InverseBooleanConverter"]);
			formulario.Children.Add(botaoSalvar);

			var rolagem = new ScrollView
			{
				Orientation = ScrollOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Content = formulario
			};

			var raiz = new StackLayout { Margin = new Thickness(20) };
			raiz.Children.Add(cabecalho);
			raiz.Children.Add(indicadorOcupado);
			raiz.Children.Add(rolagem);

			Content = raiz;
		}

		private static Label CriarRotulo(string texto, Thickness margem)
		{
			return new Label
			{
				TextColor = Color.Black,
				FontSize = 14,
				Text = texto,
				Margin = margem
			};
		}

		private static Label CriarValorPessoal(string caminho)
		{
			var rotulo = new Label
			{
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.Start,
				FontSize = 14,
				Margin = new Thickness(10, 0, 0, 10)
			};
			rotulo.SetBinding(Label.TextProperty, caminho);
			return rotulo;
		}

		private static Label CriarValor(string caminho)
		{
			var rotulo = new Label
			{
				FontSize = 16,
				TextColor = Color.Black,
				Margin = new Thickness(0, 0, 0, 10)
			};
			rotulo.SetBinding(Label.TextProperty, caminho);
			return rotulo;
		}

		/// <summary>
		/// Gives a numeric, two-way bound entry whose description serves as both AutomationId and a
		/// transparent placeholder; the behavior caps length, 2 for DDD and 9 for numbers.
		/// </summary>
		private static Entry CriarCampoTelefone(string caminho, double largura, string descricao, int tamanhoMaximo)
		{
			var campo = new Entry
			{
				FontSize = 16,
				Keyboard = Keyboard.Numeric,
				WidthRequest = largura,
				AutomationId = descricao,
				Placeholder = descricao,
				PlaceholderColor = Color.Transparent
			};
			campo.SetBinding(Entry.TextProperty, caminho, BindingMode.TwoWay);
			AutomationProperties.SetIsInAccessibleTree(campo, true);
			AplicarTemaCampo(campo);
			campo.Behaviors.Add(new EntryLengthValidatorBehavior { MaxLength = tamanhoMaximo });
			return campo;
		}

		private static void AplicarTemaCampo(Entry campo)
		{
			campo.SetOnAppTheme(Entry.TextColorProperty, Color.Black, Color.Black);
			// In the dark theme the background becomes silver while text stays black in both
			// themes.
			campo.SetOnAppTheme<Brush>(VisualElement.BackgroundProperty, null, new SolidColorBrush(Color.Silver));
		}
	}
}
