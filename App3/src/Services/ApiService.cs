/*
 * Typed list getters go through GetList, which does an HTTP GET and deserializes the JSON. Writes
 * go through Post, which serializes an object to JSON, or straight to Send for the multipart
 * upload, and Send turns the HTTP status into a Response. Both helpers catch every exception, so
 * network and parse failures come back as values, not exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using App.Common;
using App3.Models;
using Newtonsoft.Json;

namespace App3.Services
{
    /// <summary>
    /// The evaluation server's REST API, every route under GlobalUri + "v1/api/". A list that cannot
    /// be read comes back null. Any other call answers a Response: on success its Result is the
    /// server's JSON text (the user, for Login); on failure its Message is the server's answer.
    /// </summary>
    public class ApiService
    {
        /// <summary>
        /// Static, so every ApiService instance shares one client and its connections.
        /// </summary>
        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Routes are concatenated right after this value and "v1/api/", so whatever Map returns
        /// must end with a slash; for example, login goes to that base plus "v1/api/login".
        /// </summary>
        public string GlobalUri { get; } = ServerUrl.Map("https://sisvapp.test/");

        public async Task<Response> Login(string email, string password)
        {
            // The anonymous object serializes as {"email": ..., "password": ...}.
            var response = await Post("login", new { email, password });
            if (response.IsSuccess)
            {
                // Only on success is Result swapped from raw text to a User; on failure Result
                // stays null and Message holds the server's text.
                response.Result = JsonConvert.DeserializeObject<User>((string)response.Result);
            }
            return response;
        }

        public Task<Response> OrderNewPassword(string email) => Post("password/order", new { email });

        public Task<Response> ChangePassword(string email, string password) => Post("password/change", new { email, password });

        public Task<List<Municipio>> GetMunicipios() => GetList<Municipio>("municipios");

        public Task<List<Organization>> GetOrganizations() => GetList<Organization>("organizations");

        public Task<List<Group>> GetGroups() => GetList<Group>("groups");

        public Task<List<User>> GetUsers() => GetList<User>("users");

        public Task<List<BasesDeDato>> GetBasesDeDatos() => GetList<BasesDeDato>("basesdedatos");

        /// <summary>
        /// For example, baseDeDatoId 3 and part 2 give the route basesdedatos/3/colegios/2.
        /// </summary>
        public Task<List<Colegio>> GetColegios(int baseDeDatoId, int part) => GetList<Colegio>($"basesdedatos/{baseDeDatoId}/colegios/{part}");

        public Task<List<Localizacion>> GetLocalizacions(int baseDeDatoId, int part) => GetList<Localizacion>($"localizacions/{baseDeDatoId}/{part}");

        /// <summary>
        /// The id is appended as given; userId "7" gives evaluations?user=7.
        /// </summary>
        public Task<List<Evaluation>> GetEvaluations(string userId) => GetList<Evaluation>("evaluations?user=" + userId);

        public Task<List<Evaluacole>> GetEvaluacoles(string userId) => GetList<Evaluacole>("evaluacoles?user=" + userId);

        public Task<List<HelpCategory>> GetHelpCategories() => GetList<HelpCategory>("helpcategories");

        public Task<Response> SyncEvaluation(Evaluation evaluation) => Post("evaluations", evaluation);

        public Task<Response> SyncEvaluacole(Evaluacole evaluacole) => Post("evaluacoles", evaluacole);

        public Task<Response> SyncReport(ReportRequest report) => Post("reportes", report);

        /// <summary>
        /// Anonymous property names become the JSON keys, so renaming a parameter changes the
        /// payload the server receives.
        /// </summary>
        public Task<Response> SyncOrganization(string name, string email, string phone, string website, int assigned_to, string address, string city, string description) =>
            Post("organizations", new { name, email, phone, website, assigned_to, address, city, description });

        public Task<Response> SyncGroup(string name, int organization_id, int responsable_id) => Post("groups", new { name, organization_id, responsable_id });

        public Task<Response> SyncUser(string name, string email, string type, int grupoactivo_id) => Post("users", new { name, email, type, grupoactivo_id });

        /// <summary>Uploads a photo; the answer is {"upload": id}.</summary>
        public Task<Response> SetImage(Stream stream, string fileName) =>
            Send("files", new MultipartFormDataContent { { new StreamContent(stream), "file", fileName } });

        public Task<Response> SetMedio(int evaluation_id, string comentarios, int upload_id, string tipo) =>
            Post("medios", new { evaluation_id, comentarios, upload_id, tipo });

        public Task<Response> SetMedioTemporal(int idevaluacole, string comentarios, int idimagen, string tipo) =>
            Post("mediostemporals", new { idevaluacole, comentarios, idimagen, tipo });

        public Task<Response> SetMediaRelation(int reporte, string comentario, string imagen) =>
            Post("mediosreportes", new { reporte, comentario, imagen });

        /// <summary>
        /// Any failure, whether network, a non-success status (GetStringAsync throws then) or bad
        /// JSON, yields null, so callers must check for it; a JSON array that is empty yields an
        /// empty list.
        /// </summary>
        async Task<List<T>> GetList<T>(string route)
        {
            try
            {
                return JsonConvert.DeserializeObject<List<T>>(await client.GetStringAsync(GlobalUri + "v1/api/" + route));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the body as UTF-8 with content type application/json.
        /// </summary>
        Task<Response> Post(string route, object body) =>
            Send(route, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));

        async Task<Response> Send(string route, HttpContent content)
        {
            try
            {
                // Result stays raw text here; callers such as Login parse it themselves.
                var answer = await client.PostAsync(GlobalUri + "v1/api/" + route, content);
                var text = await answer.Content.ReadAsStringAsync();
                // Any 2xx status counts as success, whatever the body says.
                return answer.IsSuccessStatusCode
                    ? new Response { IsSuccess = true, Result = text }
                    : new Response { IsSuccess = false, Message = text };
            }
            catch (Exception ex)
            {
                // Here Message is the exception's text, not a server answer.
                return new Response { IsSuccess = false, Message = ex.Message };
            }
        }
    }
}
