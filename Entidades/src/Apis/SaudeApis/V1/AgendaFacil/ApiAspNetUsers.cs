/*
 * Wraps the server's account, user, address and health-unit endpoints, plus Google geocoding and
 * place lookups, behind async methods. The server-facing methods serialize a request model to
 * UTF-8 JSON with Newtonsoft and send it to an address passed through ServerUrl.Map. Most hand the
 * raw HttpResponseMessage back to the caller; the two PUT methods return only the success flag.
 * Token obtains an access token, and the methods that take a token string attach it as a bearer
 * header. The Google methods instead download XML with WebRequest, load it into an XDocument and
 * let a lambda fill a captured result using the private lookup helpers.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using Apis.SaudeApis.V1.AgendaFacil.Models;
using Entidades.Siga;
using IdentityModel.Client;
using Newtonsoft.Json;
using Xamarin.Forms.GoogleMaps;
using System.Xml.Linq;

namespace Apis.SaudeApis.V1.AgendaFacil
{
    /// <summary>
    /// Client for the account, address, health-unit and geocoding endpoints. Every call builds its
    /// own HttpClient on the Prisatix message handler so the request is traced, and no state is
    /// kept between calls.
    /// </summary>
    public class ApiAspNetUsers
    {
        // Obter as Informações do Grant_type = Password
        public async Task<TokenResponse> Token(string usuario, string senha)
        {
            // Uses the OAuth2 resource owner password grant: the client id and secret identify the
            // app, and the user's own credentials travel in the request body.
            var cliente = new TokenClient(
                ServerUrl.Map("https://portal.example/servidoridentidade/core/connect/token"),
                "YOUR_CLIENT_ID",
                "YOUR_CLIENT_SECRET");

            // Asks for the openid scope plus the API scope; errors from the token endpoint are
            // reported on the returned TokenResponse (IsError) rather than thrown, so callers must
            // check it before using AccessToken.
            return await cliente.RequestResourceOwnerPasswordAsync(usuario, senha, "openid solmevex-apis");
        }

        /// <summary>
        /// Obter as Informações do Usuário Autenticado
        /// </summary>
        public async Task<HttpResponseMessage> InformacoesMobileUsuarioAutenticadoAsync(string token, MeInformacoesMobileUsuarioAutenticado me)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Usuario/InformacoesMobileUsuarioAutenticadoAsync"));

            // The model travels as the JSON body of a POST, not as query parameters.
            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            // Only this method and the two PUT methods set a bearer token; every other call in the
            // class goes out without authentication.
            httpClient.SetBearerToken(token);

            var httpResponseMessage = await httpClient.PostAsync(uri.Uri, data);

            // The response is returned unread, so checking the status and parsing the JSON body
            // are left to the caller.
            return httpResponseMessage;
        }

        #region Cadastrar

        public async Task<HttpResponseMessage> Cadastrar(CadastrarInput input)
        {

            // Copies the input field by field into the wire model, so a property added to
            // CadastrarInput is not sent until it is mapped here too.
            var model = new MeCadastrar();

            model.CdAutorizador = input.CodigoAutorizador;
            model.NrCpf = input.Cpf;
            model.NrCns = input.Cns;
            model.DtNascimento = input.DataNascimento;
            model.NmEmail = input.Email;
            model.NrCelular = input.Celular;
            model.VlSenha = input.Senha;

            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/CadastrarAsync"));

            var itensJson = JsonConvert.SerializeObject(model);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            // No bearer token is set, so this call runs without a logged-in user.
            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());

            var httpResponseMessage = await httpClient.PostAsync(uri.Uri, data);

            return httpResponseMessage;
        }

        #endregion Cadastrar

        #region Pré Cadastrar ADF

        /// <summary>
        /// Pré cadastrar o usuário no ADF
        /// </summary>
        public async Task<HttpResponseMessage> PreCadastrarAdf(MePreCadastrarAdf me)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/PreCadastrarAdfAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            // Built as an HttpRequestMessage instead of PostAsync so the protocol version can be
            // forced to HTTP/1.0; the same pattern is used by ObterEnderecoPorCep and both
            // BuscarUbsReferencia methods.
            HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, uri.Uri);
            httpRequest.Version = HttpVersion.Version10;
            httpRequest.Content = data;

            var httpResponseMessage = await httpClient.SendAsync(httpRequest);

            return httpResponseMessage;
        }

        #endregion Pré Cadastrar

        #region Reenviar Código ADF por Celular

        /// <summary>
        /// Reenviar o código do ADF para o Celular
        /// </summary>
        public async Task<HttpResponseMessage> ReenviarAdfCelular(MeReenviarAdfCelular me)
        {

            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/ReenviarAdfCelularAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            // Same anonymous JSON POST as ReenviarAdfEmail; only the endpoint and the model type
            // differ.
            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());

            var httpResponseMessage = await httpClient.PostAsync(uri.Uri, data);

            return httpResponseMessage;
        }

        #endregion Reenviar Código ADF por Celular

        #region Reenviar Código ADF por Email

        /// <summary>
        /// Reenviar o código do ADF para o Email
        /// </summary>
        public async Task<HttpResponseMessage> ReenviarAdfEmail(MeReenviarAdfEmail me)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/ReenviarAdfEmailAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());

            var httpResponseMessage = await httpClient.PostAsync(uri.Uri, data);

            return httpResponseMessage;
        }

        #endregion Reenviar Código ADF por Email

        #region Obter endereco a partir do CEP

        public async Task<HttpResponseMessage> ObterEnderecoPorCep(MeObterEnderecoPorCep me)
        {

            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/ObterEnderecoPorCepAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, uri.Uri);
            httpRequest.Version = HttpVersion.Version10;
            httpRequest.Content = data;

            var response = await httpClient.SendAsync(httpRequest);

            return response;
        }

        #endregion Obter endereco a partir do CEP

        #region Buscar a Ubs de Referência

        public async Task<HttpResponseMessage> BuscarUbsReferencia(MeBuscarUbsReferencia me)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/BuscarUbsReferenciaAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, uri.Uri);
            httpRequest.Version = HttpVersion.Version10;
            httpRequest.Content = data;

            // Returns the SendAsync task's result directly, with the same HTTP/1.0 request shape
            // as the other lookup calls.
            return await httpClient.SendAsync(httpRequest);
        }


        #endregion Buscar a Ubs de Referência

        #region Buscar a Ubs de Referência por Lat e Long

        public async Task<HttpResponseMessage> BuscarUbsReferenciaLatLongAsync(MeBuscarUbsReferenciaLatLong me)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/BuscarUbsReferenciaLatLongAsync"));

            var itensJson = JsonConvert.SerializeObject(me);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, uri.Uri);
            httpRequest.Version = HttpVersion.Version10;
            httpRequest.Content = data;

            var response = await httpClient.SendAsync(httpRequest);

            return response;
        }

        #endregion Buscar a Ubs de Referência

        #region GoogleAPI

        #region Private

        /// <summary>
        /// Returns the first result element, in document order, that has any type child equal to
        /// tipo, or null when none matches or results is empty; every type child is checked because
        /// one geocode result can list several types.
        /// </summary>
        private XElement ObterResultDoTipo(IEnumerable<XElement> results, string tipo)
        {
            foreach (var result in results)
            {
                foreach (var type in result.Elements("type"))
                {
                    if (type.Value == tipo)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Like ObterResultDoTipo but over address_component elements, returning the long_name or
        /// short_name text of the first component with that type, or null when none has it; a
        /// matching component is expected to carry the chosen name child.
        /// </summary>
        private string ObterNomeDoAddrComponentDoTipo(IEnumerable<XElement> addrComponents, string tipo, bool ehLongName)
        {
            foreach (var addrComponent in addrComponents)
            {
                foreach (var type in addrComponent.Elements("type"))
                {
                    if (type.Value == tipo)
                    {
                        return (ehLongName
                                ? addrComponent.Element("long_name")
                                : addrComponent.Element("short_name")).Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Downloads the mapped URL, parses the whole body as XML and runs processarXDoc
        /// synchronously before the response and stream are disposed; callers get their result out
        /// by assigning a captured local inside the callback. HTTP failures surface as WebException
        /// from GetResponseAsync and malformed XML as XmlException from Load.
        /// </summary>
        private async Task LerXMLDeWebServiceAsync(string urlCompleta, Action<XDocument> processarXDoc)
        {
            System.Net.WebRequest request = System.Net.WebRequest.Create(ServerUrl.Map(urlCompleta));

            using (var response = await request.GetResponseAsync())
            using (Stream content = response.GetResponseStream())
            {
                var xdoc = XDocument.Load(content);
                processarXDoc(xdoc);
            }
        }

        #endregion Private

        #region Public

        public async Task<GoogleDetalhesDeEndereco> CoreObterDetalhesDaLatLngAsync(MeGoogleObterDetalhesDaLatLng me)
        {
            // The query is built from the string forms LatS and LngS, while the result below
            // copies the numeric Lat and Lng.
            string urlCompleta = "https://maps.googleapis.com/maps/api/geocode/xml?latlng=" + me.LatS + "," + me.LngS + "&key=YOUR_GOOGLE_API_KEY";

            // The callback always overwrites this initial instance, either with null or with a
            // filled object, so a caller never receives it empty.
            GoogleDetalhesDeEndereco ged = new GoogleDetalhesDeEndereco();

            await LerXMLDeWebServiceAsync(urlCompleta, xdoc =>
            {
                // Prefers a result typed address and falls back to street_address; a response with
                // no result elements at all, such as ZERO_RESULTS, leaves both lookups null and
                // the method returns null.
                var result = ObterResultDoTipo(xdoc.Element("GeocodeResponse").Elements("result"), "address");
                if (result == null)
                {
                    result = ObterResultDoTipo(xdoc.Element("GeocodeResponse").Elements("result"), "street_address");

                    if (result == null)
                    {
                        ged = null;

                        return;
                    }
                }

                var addrComponents = result.Elements("address_component");
                var endFormatado = result.Element("formatted_address");

                // Cidade takes the short name of administrative_area_level_2 while Rua and Numero
                // take long names; each is null when the result lacks that component. Lat and Lng
                // come from the request, not from the response geometry.
                ged = new GoogleDetalhesDeEndereco
                {
                    PlaceId = result.Element("place_id").Value,
                    Lat = me.Lat,
                    Lng = me.Lng,
                    Cidade = ObterNomeDoAddrComponentDoTipo(addrComponents, "administrative_area_level_2", false),
                    Rua = ObterNomeDoAddrComponentDoTipo(addrComponents, "route", true),
                    Numero = ObterNomeDoAddrComponentDoTipo(addrComponents, "street_number", true),
                    EnderecoFormatado = endFormatado.Value
                };
            });

            return ged;
        }

        public async Task<GoogleDetalhesDeEndereco> CoreObterDetalhesDaPositionAsync(Position posicao)
        {
            // Only Lat and Lng are set here; CoreObterDetalhesDaLatLngAsync reads LatS and LngS
            // when it builds the query.
            MeGoogleObterDetalhesDaLatLng me = new MeGoogleObterDetalhesDaLatLng();
            me.Lat = posicao.Latitude;
            me.Lng = posicao.Longitude;

            return await CoreObterDetalhesDaLatLngAsync(me);
        }

        public async Task<List<GoogleSugestao>> CoreObterSugestoesAsync(string input)
        {
            // The free-text input is URL-encoded so spaces and accents survive the query string;
            // the language, country and types parameters limit suggestions to Brazilian addresses
            // in Portuguese.
            string urlCompleta = "https://maps.googleapis.com/maps/api/place/autocomplete/xml?input=" + System.Web.HttpUtility.UrlEncode(input) + "&language=pt_BR&components=country:br&types=address&key=YOUR_GOOGLE_API_KEY";

            List<GoogleSugestao> lSugestoes = new List<GoogleSugestao>();

            await LerXMLDeWebServiceAsync(urlCompleta, xdoc =>
            {
                var predictions = xdoc.Element("AutocompletionResponse").Elements("prediction");

                // One suggestion per prediction, in response order; no predictions gives an empty
                // list. Each prediction is expected to have place_id and description children.
                lSugestoes = new List<GoogleSugestao>(predictions.Select(iPrediction => new GoogleSugestao
                {
                    PlaceId = iPrediction.Element("place_id").Value,
                    EnderecoFormatado = iPrediction.Element("description").Value
                }));
            });

            return lSugestoes;
        }

        public async Task<GoogleDetalhesDeEndereco> CoreObterDetalhesPorPlaceIdAsync(string placeId)
        {
            string urlCompleta = "https://maps.googleapis.com/maps/api/place/details/xml?place_id=" + placeId + "&key=YOUR_GOOGLE_API_KEY";

            GoogleDetalhesDeEndereco ged = new GoogleDetalhesDeEndereco();

            await LerXMLDeWebServiceAsync(urlCompleta, xdoc =>
             {
                 // Place details carry a single result, so there is no type search and no null
                 // return; a missing result element throws instead.
                 var result = xdoc.Element("PlaceDetailsResponse").Element("result");

                 var addrComponents = result.Elements("address_component");
                 var endFormatado = result.Element("formatted_address");

                 // PlaceId comes from the argument. Coordinates are parsed with the invariant
                 // culture because the XML uses a dot as decimal separator; under pt-BR the dot is
                 // a group separator, so "-23.55" would become -2355.
                 ged = new GoogleDetalhesDeEndereco
                 {
                     PlaceId = placeId,
                     Lat = double.Parse(result.Element("geometry").Element("location").Element("lat").Value, CultureInfo.InvariantCulture),
                     Lng = double.Parse(result.Element("geometry").Element("location").Element("lng").Value, CultureInfo.InvariantCulture),
                     Cidade = ObterNomeDoAddrComponentDoTipo(addrComponents, "administrative_area_level_2", false),
                     Rua = ObterNomeDoAddrComponentDoTipo(addrComponents, "route", true),
                     Numero = ObterNomeDoAddrComponentDoTipo(addrComponents, "street_number", true),
                     EnderecoFormatado = endFormatado.Value
                 };
             });
            return ged;
        }

        #endregion Public

        #endregion GoogleAPI

        #region Alterar Senha

        public async Task<bool> AlterarSenha(string token, AlterarSenhaInput input)
        {
            var model = new MeAlterarSenha();

            // ConfirmarNovaSenha is not sent; the equality check exists only as the Compare
            // attribute on the input model.
            model.VlSenhaAtual = input.SenhaAtual;
            model.VlSenhaNova = input.NovaSenha;

            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Conta/AlterarSenhaAsync"));

            var itensJson = JsonConvert.SerializeObject(model);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            httpClient.SetBearerToken(token);

            // Any non-2xx status becomes false, and the response body, with any reason for the
            // failure, is discarded.
            var response = await httpClient.PutAsync(uri.Uri, data);

            return response.IsSuccessStatusCode;
        }

        #endregion Alterar Senha

        #region Alterar Dados

        /// <summary>
        /// PUT of the edited citizen record with the bearer token; the server keeps the contact
        /// fields, and the CPF only where none is on record. Only the success flag is returned.
        /// </summary>
        public async Task<bool> AlterarDados(string token, Pessoa pessoa)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Usuario/AlterarDadosUsuarioAutenticadoAsync"));

            // The whole Pessoa is serialized, so every public property Newtonsoft sees goes into
            // the body.
            var itensJson = JsonConvert.SerializeObject(pessoa);
            var data = new StringContent(itensJson, Encoding.UTF8, "application/json");

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            httpClient.SetBearerToken(token);

            var response = await httpClient.PutAsync(uri.Uri, data);

            return response.IsSuccessStatusCode;
        }

        #endregion Alterar Dados

        #region Buscar Ubs do Siga por IdUbs

        public async Task<HttpResponseMessage> BuscarUbsPorIdUbs(int cdIdUbsSiga)
        {
            try
            {
                // The only GET in the class; the id goes in the query string and no token is sent.
                var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/Ubs/ObterUbsPorCdUbsAsync"));

                // Setting UriBuilder.Query replaces any query the mapped URL already carried, e.g.
                // an id of 42 gives exactly cdUbs=42.
                uri.Query = "cdUbs=" + cdIdUbsSiga;

                HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());

                var response = await httpClient.GetAsync(uri.Uri);

                return response;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so exceptions reach the caller
                // unchanged.
                throw;
            }
        }

        #endregion Buscar Ubs do Siga por IdUbs
    }
}
