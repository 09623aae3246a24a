using App.Common;
using App3.Apis.SaudeApis.V1.Siga.Models;
using IdentityModel.Client;
using Newtonsoft.Json;
using SH0768_APIS.V1.Siga.Modelos;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Apis.SaudeApis.V1.Siga
{
    /// <summary>
    /// Client for the open-slot searches of a regulated referral. Like ApiAgendamento, each call posts
    /// its body with the bearer token through the Prisatix handler and returns the raw response.
    /// </summary>
    public class ApiVwVagaAgendamento
    {
        /// <summary>
        /// Open slots per district for the referral's waiting-list entry.
        /// </summary>
        public Task<HttpResponseMessage> BuscarVwVagaAgendamentoReguladaDistritoPorFiltroAsync(string token, MeBuscarVwVagaAgendamentoReguladaUsuarioAutenticadoAsync me)
        {
            return Enviar("BuscarVwVagaAgendamentoReguladaDistritoPorFiltroAsync", token, me);
        }

        /// <summary>
        /// The open slots of one district for the referral's waiting-list entry.
        /// </summary>
        public Task<HttpResponseMessage> BuscarVwVagaAgendamentoReguladaPorDistritoAsync(string token, MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync me)
        {
            return Enviar("BuscarVwVagaAgendamentoReguladaPorDistritoAsync", token, me);
        }

        async Task<HttpResponseMessage> Enviar(string rota, string token, object me)
        {
            var uri = ServerUrl.Map("https://scheduling.example/webapis/Api/V1/Siga/VwVagaAgendamento/" + rota);
            var content = new StringContent(JsonConvert.SerializeObject(me), Encoding.UTF8, "application/json");

            HttpClient cliente = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            cliente.SetBearerToken(token);

            return await cliente.PostAsync(uri, content);
        }
    }
}
