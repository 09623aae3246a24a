#region Using Directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
#endregion

namespace App.Common.WebApi
{
    /// <summary>
    /// Calls the method of the API interface T that the expression names, through its route.
    /// </summary>
    public interface IWebApiCaller<T>
    {
        Task<TReturn> CallMethodAsync<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = true, bool rethrowException = false);
        TReturn CallMethod<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = false, bool rethrowException = false);
    }

    /// <summary>
    /// Describes the HTTP method and route of one API method
    /// </summary>
    public class RouteInfo
    {
        /// <summary>
        /// Selects both the HTTP verb and whether an argument becomes the request body.
        /// </summary>
        public HttpMethod Method { get; set; }
        public string Route { get; set; }
        /// <summary>
        /// Index into the method's arguments of the one sent as the JSON body; it is removed from
        /// the URL arguments.
        /// </summary>
        public int? ContentBodyParameterIndex { get; set; }
    }
    /// <summary>
    /// Stateless class intended to provide web calls to an API with methods matching
    /// the specified input class
    /// </summary>
    /// <typeparam name="T">Input Async Class with Methods that can be called.  For example
    /// IContentApi - with Task<List<int>> GetContentIds() </typeparam>
    public class WebCaller<T> : IWebApiCaller<T>
    {
        /// <summary>
        /// One HttpClient per caller instance, kept for the caller's lifetime.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        private readonly JsonSerializer _jsonSerializer = new JsonSerializer();
        private string _url;
        private IWebApiRoutes _routes;
        public WebCaller(IWebApiRoutes routes)
        {
            _url = ServerUrl.Map(routes.Url);
            // Guarantees a trailing '/', so routes join without a separator; an empty Url throws.
            if (_url[_url.Length - 1] != '/')
                _url += "/";
            _routes = routes;
        }

        /// <summary>
        /// Same as CallMethod but an async version...
        /// For example:
        /// var webCaller = new WebCaller<IContentApi>(contentRoutes);
        /// var returnValue = await webCaller.CallMethodAsync(p => p.GetContentIds());
        /// </summary>
        public virtual async Task<TReturn> CallMethodAsync<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = true, bool rethrowException = false)
        {

            // The lambda body has to be a direct method call on T, or an exception is thrown
            // before any request.
            var methodExpression = functionToCall.Body as MethodCallExpression;
            if (methodExpression == null)
                throw new ArgumentNullException("functionToCall");

            TReturn returnValue = default(TReturn);

            try
            {
                HttpRequestMessage request = CreateRequest(methodExpression, acceptGzip);
                HttpResponseMessage clientResponse;

                try
                {
                    // A throwing send is retried once with a new copy of the request; if that
                    // second send throws too, the exception reaches the outer catch.
                    clientResponse = await _client.SendAsync(request).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // retry once...
                    clientResponse = await _client.SendAsync(CreateRequest(methodExpression, acceptGzip)).ConfigureAwait(false);
                }
                // A failing status code returns default(TReturn) without reading the body.
                if (clientResponse.IsSuccessStatusCode)
                    returnValue = await ReadResponseStream<TReturn>(clientResponse);
            }
            catch (Exception)
            {
                // Exceptions are swallowed unless asked for, and then default(TReturn) is
                // returned.
                if (rethrowException)
                    throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Execute a method on the API class
        /// 
        /// For example:
        /// var webCaller = new WebCaller<IContentApi>(contentRoutes);
        /// var returnValue = webCaller.CallMethod(p => p.GetContentIds());
        /// </summary>
        public virtual TReturn CallMethod<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = false, bool rethrowException = false)
        {

            var methodExpression = functionToCall.Body as MethodCallExpression;
            if (methodExpression == null)
                throw new ArgumentNullException("functionToCall");

            TReturn returnValue = default(TReturn);

            try
            {
                HttpRequestMessage request = CreateRequest(methodExpression, acceptGzip);
                HttpResponseMessage clientResponse;

                try
                {
                    clientResponse = _client.SendAsync(request).GetAwaiter().GetResult();
                }
                catch (Exception)
                {
                    // retry once...
                    clientResponse = _client.SendAsync(CreateRequest(methodExpression, acceptGzip)).GetAwaiter().GetResult();
                }
                    
                // As in CallMethodAsync, a non-success status gives default(TReturn).
                if (clientResponse.IsSuccessStatusCode)
                    returnValue = ReadResponseStream<TReturn>(clientResponse).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                if (rethrowException)
                    throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Gzip decompression applies only when the first Content-Encoding value is "gzip".
        /// </summary>
        private async Task<TReturn> ReadResponseStream<TReturn>(HttpResponseMessage clientResponse)
        {
            using (Stream stream = await clientResponse.Content.ReadAsStreamAsync())
            {
                Stream unzippedStream = stream;
                if (clientResponse.Content.Headers.ContentEncoding.FirstOrDefault() == "gzip")
                {
                    unzippedStream = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Decompress);
                }
                using (var sr = new StreamReader(unzippedStream))
                {
                    return JsonConvert.DeserializeObject<TReturn>(await sr.ReadToEndAsync());
                }
            }
        }

        private HttpRequestMessage CreateRequest(MethodCallExpression body, bool acceptGzip)
        {
            string methodName = body.Method.Name;
            var routeInfo = this._routes.Routes[methodName];

            string contentText = null;
            List<string> parameters = new List<string>();
            if (body.Arguments.Any())
            {
                // Convert to object's to avoid exceptions on ToString of value types...
                var castExpressions = body.Arguments
                    .Select(a => Expression.Convert(a, typeof(object)));

                // Each argument expression is compiled and invoked to get its current value; null
                // arguments become null strings.
                parameters = castExpressions.Select(a => Expression.Lambda<Func<object>>(a).Compile()())
                    .Select(a =>
                    {
                        if (a == null)
                            return null;
                        return a.ToString();
                    })
                    .ToList();
            }

            // For PUT with a null index, argument 0 is taken as the body; POST needs an explicit
            // index. The chosen argument leaves the list before the URL is built.
            if (((routeInfo.Method == HttpMethod.Put) || ((routeInfo.Method == HttpMethod.Post) && (routeInfo.ContentBodyParameterIndex != null)))
                && (routeInfo.ContentBodyParameterIndex.GetValueOrDefault() < parameters.Count))
            {
                contentText = parameters[routeInfo.ContentBodyParameterIndex.GetValueOrDefault()];
                parameters.RemoveAt(routeInfo.ContentBodyParameterIndex.GetValueOrDefault());
            }

            var urlText = GetUrl(body.Method.Name, parameters);
            HttpRequestMessage request = new HttpRequestMessage(routeInfo.Method, urlText);
            request.Headers.Add("Accept", "application/json");
            if (acceptGzip)
                request.Headers.Add("Accept-Encoding", "gzip");
            if (!string.IsNullOrEmpty(contentText))
                request.Content = new StringContent(contentText, Encoding.UTF8, "application/json");

            return request;
        }

        /// <summary>
        /// Same route format as in AuthWebApiCaller: "{n}" path placeholders by position, then
        /// "{name}" query names for the remaining arguments, with values URL-encoded.
        /// </summary>
        private string GetUrl(string methodName, List<string> parameters)
        {
            string route = _routes.Routes[methodName].Route;
            var querystring = new StringBuilder();

            var routeParts = route.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
            if (routeParts.Any())
            {
                var numberOfPositionalParameters = routeParts[0].ToCharArray().Count(c => c == '{');

                if (routeParts.Length == 2)
                {
                    // Fixed name=value pairs after '?' are kept as written; the names inside braces
                    // become query keys, in order.
                    querystring.Append("?" + Regex.Replace(routeParts[1], @"\{[^\}]*\}", ""));
                    var parameterChunks = Regex.Matches(routeParts[1], @"(?<=\{)([^\}]+)(?=\})");
                    int parameterIndex = 0;
                    for (int x = numberOfPositionalParameters; x < parameters.Count; ++x)
                    {
                        if (x != numberOfPositionalParameters)
                            querystring.Append("&");

                        querystring.Append($"{parameterChunks[parameterIndex++].Captures[0]}={Uri.EscapeDataString(parameters[x] ?? string.Empty)}");
                    }
                }
            }

            if (querystring.Length > 0)
            {
                string parameterizedUrl = route;
                if (parameterizedUrl.Contains("?"))
                    parameterizedUrl = parameterizedUrl.Substring(0, parameterizedUrl.IndexOf('?'));
                // Only the part before '?' is passed to string.Format.
                return $"{_url}{string.Format(parameterizedUrl, parameters.ToArray())}{querystring}";
            }
            else if (parameters.Any())
            {
                return $"{_url}{string.Format(route, parameters.ToArray())}";
            }
            else
            {
                return $"{_url}{route}";
            }
        }


    }
}
