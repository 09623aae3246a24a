// Stand-in for IdentityModel 3.x's TokenClient(address, clientId, secret) and HttpClient.SetBearerToken,
// which these clients call and no served IdentityModel holds; both hand on to the served IdentityModel.
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;

namespace Apis.SaudeApis.V1.AgendaFacil
{
    public class TokenClient
    {
        readonly IdentityModel.Client.TokenClient _cliente;

        public TokenClient(string address, string clientId, string clientSecret)
        {
            _cliente = new IdentityModel.Client.TokenClient(new HttpClient(),
                new TokenClientOptions { Address = address, ClientId = clientId, ClientSecret = clientSecret });
        }

        public Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password, string scope)
        {
            return _cliente.RequestPasswordTokenAsync(userName, password, scope);
        }
    }

    static class BearerTokenExtensions
    {
        public static void SetBearerToken(this HttpClient client, string token)
        {
            AuthorizationHeaderExtensions.SetBearerToken(client, token);
        }
    }
}
