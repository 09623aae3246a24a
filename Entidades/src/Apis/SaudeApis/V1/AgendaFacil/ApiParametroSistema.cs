/*
 * Fetches system settings over authenticated GETs, either the whole list or one entry chosen by
 * numeric code or by name. The three methods share one shape: map the URL through ServerUrl.Map,
 * open a new HttpClient on the Prisatix handler, attach the token, issue the GET, and turn the
 * response into the requested type with ExtrairAsync. No state is kept between calls, so they can
 * run in any order.
 */
using App.Common;
using App3;
using Entidades.AgendaFacil;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Apis.SaudeApis.V1.AgendaFacil
{
    /// <summary>
    /// Reads system settings. Every call sends the bearer token and passes the response to
    /// ExtrairAsync without checking the status here.
    /// </summary>
    public class ApiParametroSistema
    {
        #region Listar ParametroSistemas

        /// <summary>
        /// The token would be an access token such as ApiAspNetUsers.Token returns, read only after
        /// its IsError flag has been checked.
        /// </summary>
        public async Task<List<ParametroSistema>> ListarParametroSistema(string token)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/ParametroSistema/ListarParametroSistemaAsync"));

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            httpClient.SetBearerToken(token);

            var response = await httpClient.GetAsync(uri.Uri);

            // The generic argument sets the JSON shape being read: an array here, and a single
            // object in the two lookups below.
            var result = await response.ExtrairAsync<List<ParametroSistema>>();

            return result;
        }

        #endregion Listar ParametroSistemas

        #region Obter ParametroSistema por CdParametroSistema

        /// <summary>
        /// Looks up one setting by its numeric code; e.g. 7 gives ?cdParametroSistema=7.
        /// </summary>
        public async Task<ParametroSistema> ObterParametroSistemaPorCdParametroSistema(string token, int cdParametroSistema)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil"
                + "/ParametroSistema/ObterParametroSistemaPorCdParametroSistemaAsync"));

            // Assigning Query replaces any query already on the builder, so this parameter is the
            // only one sent.
            uri.Query = "cdParametroSistema=" + cdParametroSistema;

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            httpClient.SetBearerToken(token);

            var response = await httpClient.GetAsync(uri.Uri);

            var result = await response.ExtrairAsync<ParametroSistema>();

            return result;
        }

        #endregion Obter ParametroSistema por CdParametroSistema

        #region Obter ParametroSistema por NmParametroSistema

        /// <summary>
        /// Looks up one setting by name. The name is placed in the query exactly as passed.
        /// </summary>
        public async Task<ParametroSistema> ObterParametroSistemaPorNmParametroSistema(string token, string nmParametroSistema)
        {
            var uri = new UriBuilder(ServerUrl.Map("https://portal.example/webapis/Api/V1/AgendaFacil/ParametroSistema/ObterParametroSistemaPorNmParametroSistemaAsync"));

            // UriBuilder adds the leading question mark; e.g. "Prazo" gives
            // ?nmParametroSistema=Prazo.
            uri.Query = "nmParametroSistema=" + nmParametroSistema;

            HttpClient httpClient = new HttpClient(Prisatix.Xamarin.Agent.Instance.GetHttpMessageHandler());
            httpClient.SetBearerToken(token);

            var response = await httpClient.GetAsync(uri.Uri);

            var result = await response.ExtrairAsync<ParametroSistema>();

            return result;
        }

        #endregion Obter ParametroSistema por NmParametroSistema
    }
}
