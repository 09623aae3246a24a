using App.Common;
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using Prisatix.Xamarin;
using Newtonsoft.Json;
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Apis.SaudeApis.V1.AgendaFacil
{
    /// <summary>
    /// Client for the scheduling endpoints. Every method sends one request to a fixed URL and hands
    /// back the raw response without reading or checking it, so status handling and body parsing
    /// fall to the caller.
    /// </summary>
    public class ApiAgendamento
    {
        public async Task<HttpResponseMessage> BuscarAgendamentoUsuarioAutenticadoAsync(string token)
        {
            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/BuscarAgendamentoUsuarioAutenticadoAsync"));

            // Each call builds its own client over the handler from Agent.Instance, so every
            // request goes through the monitored pipeline. The bearer token goes into the client's
            // default headers, so it must be set before the request is sent.
            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz Request e adquire Response.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = uriBuilder.Uri
            };

            // A 4xx or 5xx status comes back as a normal response, not an exception. Only network
            // failures or timeouts throw.
            return await cliente.SendAsync(request);
        }
        /// <summary>
        /// Books a local appointment. A null body still gets posted, because JsonConvert writes it
        /// as the JSON text "null".
        /// </summary>
        public async Task<HttpResponseMessage> InserirAgendamentoLocalUsuarioAutenticadoAsync(string token, MeInserirAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/InserirAgendamentoLocalUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);
            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// Uses the same body type as the local booking. Only the URL separates the two, so calling
        /// the wrong method sends the same data to the other endpoint with no error on this side.
        /// </summary>
        public async Task<HttpResponseMessage> InserirAgendamentoReguladaUsuarioAutenticadoAsync(string token, MeInserirAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/InserirAgendamentoReguladaUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);
            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// Cancels a local appointment. The regulated cancel below takes the same body type, so the
        /// choice of method decides which endpoint handles it.
        /// </summary>
        public async Task<HttpResponseMessage> CancelarAgendamentoLocalUsuarioAutenticadoAsync(string token, MeCancelarAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/CancelarAgendamentoLocalUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        
        /// <summary>
        /// Regulated counterpart of the local cancel. The body is built the same way and only the
        /// URL differs.
        /// </summary>
        public async Task<HttpResponseMessage> CancelarAgendamentoReguladaUsuarioAutenticadoAsync(string token, MeCancelarAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/CancelarAgendamentoReguladaUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// Confirms an appointment. Unlike booking, cancelling and rescheduling, this has a single
        /// endpoint with no local or regulated variant.
        /// </summary>
        public async Task<HttpResponseMessage> ConfirmarAgendamentoUsuarioAutenticadoAsync(string token, MeConfirmarAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/ConfirmarAgendamentoUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// Leaves the waiting list. It has its own body type and a single endpoint.
        /// </summary>
        public async Task<HttpResponseMessage> InativarFilaEsperaUsuarioAutenticadoAsync(string token, MeInativarFilaEsperaUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/InativarFilaEsperaUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// Reschedules a local appointment. It shares its body type with the regulated reschedule
        /// below.
        /// </summary>
        public async Task<HttpResponseMessage> RemarcarAgendamentoLocalUsuarioAutenticadoAsync(string token, MeRemarcarAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/RemarcarAgendamentoLocalUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
        /// <summary>
        /// The endpoint path says "Regulado" where the booking and cancel paths say "Regulada". The
        /// URL must match the server route exactly as written.
        /// </summary>
        public async Task<HttpResponseMessage> RemarcarAgendamentoReguladoUsuarioAutenticadoAsync(string token, MeRemarcarAgendamentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/RemarcarAgendamentoReguladoUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
         /// <summary>
         /// This reschedule takes its own body type rather than the one shared by the local and
         /// regulated reschedules.
         /// </summary>
         public async Task<HttpResponseMessage> RemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync(string token, MeRemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync me)
        {

            UriBuilder uriBuilder = new UriBuilder(ServerUrl.Map("https://scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento/RemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync"));

            // Serializa objeto e adquire sua representação em json.
            string serializeObject = JsonConvert.SerializeObject(me);

            // Codifica json e prepara request.
            var content = new StringContent(serializeObject, Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            // Faz request e adquire response.
            return await cliente.PostAsync(uriBuilder.Uri, content);
        }
    }
}
