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
    /// Bearer token held by AuthWebApiCaller; Expiration is null-able, and a null expiration never
    /// counts as expired in the refresh check.
    /// </summary>
    public class AuthToken
    {
        public String Token { get; set; }
        public DateTime? Expiration { get; set; }
    }

    public class TokenRequestBM
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The JSON form of this object is sent as the body of the token request.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// Reply read from the "Token" route; a missing reply or a failed status gives a null token
    /// rather than an exception.
    /// </summary>
    public class TokenResponseBM
    {
        public string Token { get; set; }
        public DateTime Expiration { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Class intended to provide authenticated web calls to an API with methods matching
    /// the specified input class
    /// </summary>
    /// <typeparam name="T">Input Async Class with Methods that can be called.  For example
    /// IContentApi - with Task<List<int>> GetContentIds() </typeparam>
    public class AuthWebApiCaller<T> : IWebApiCaller<T>
    {
        private readonly HttpClient _client = new HttpClient();
        private readonly JsonSerializer _jsonSerializer = new JsonSerializer();
        private string _url;
        private IWebApiRoutes _routes;
        private AuthToken _token = null;
        private string _user;
        private string _pass;
        /// <summary>
        /// The base URL always ends in '/' after this, so routes are appended without a leading
        /// slash. An empty Url throws here.
        /// </summary>
        public AuthWebApiCaller(IWebApiRoutes routes)
        {
            _url = ServerUrl.Map(routes.Url);
            if (_url[_url.Length - 1] != '/')
                _url += "/";
            _routes = routes;
            _user = routes.User;
            _pass = routes.Pass;
            // Not awaited: the constructor returns before the token arrives, and the first call
            // may fetch its own token while this one is still running.
            InitializeToken();
        }

        public async Task InitializeToken()
        {
            _token = await GetToken();
        }

        /// <summary>
        /// Same as CallMethod but an async version...
        /// For example:
        /// var webCaller = new AuthWebApiCaller<IContentApi>(contentRoutes);
        /// var returnValue = await webCaller.CallMethodAsync(p => p.GetContentIds());
        /// </summary>
        public virtual async Task<TReturn> CallMethodAsync<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = true, bool rethrowException = false)
        {
            // A token counts as stale from one minute before its expiration, so it is renewed
            // before it expires.
            if (_token == null || _token.Expiration <= DateTime.Now.AddMinutes(1))
                _token = await GetToken();

            // Only a direct interface method call such as p => p.GetContentIds() is accepted; any
            // other lambda body throws before a request is built.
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
                    // If the first send throws, a new copy of the request is sent once more; if
                    // that throws too, the error falls into the outer catch.
                    clientResponse = await _client.SendAsync(request).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // retry once...
                    clientResponse = await _client.SendAsync(CreateRequest(methodExpression, acceptGzip)).ConfigureAwait(false);
                }
                // A non-success status gives default(TReturn), the same as a swallowed exception,
                // so callers cannot tell them apart.
                if (clientResponse.IsSuccessStatusCode)
                    returnValue = await ReadResponseStream<TReturn>(clientResponse);
            }
            catch (Exception)
            {
                // Without rethrowException, every failure, including a missing route or a bad
                // argument, ends up as default(TReturn).
                if (rethrowException)
                    throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Execute a method on the API class
        /// 
        /// For example:
        /// var webCaller = new AuthWebApiCaller<IContentApi>(contentRoutes);
        /// var returnValue = webCaller.CallMethod(p => p.GetContentIds());
        /// </summary>
        public virtual TReturn CallMethod<TReturn>(Expression<Func<T, Task<TReturn>>> functionToCall, bool acceptGzip = false, bool rethrowException = false)
        {
            if (_token == null || _token.Expiration <= DateTime.Now.AddMinutes(1))
                _token = GetToken().GetAwaiter().GetResult();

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

                // As in the async version, a non-success status gives default(TReturn).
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
        /// Decompresses only when the first Content-Encoding value is exactly "gzip"; any other
        /// encoding is read as plain text.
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

        /// <summary>
        /// Each argument of the method call is evaluated and turned into a string; the method name
        /// picks its RouteInfo, and a missing name throws KeyNotFoundException.
        /// </summary>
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

                // Compiles and runs each argument expression, so captured variables are read at
                // call time. A null argument stays null and is formatted as empty text.
                parameters = castExpressions.Select(a => Expression.Lambda<Func<object>>(a).Compile()())
                    .Select(a =>
                    {
                        if (a == null)
                            return null;
                        return a.ToString();
                    })
                    .ToList();
            }

            // PUT always takes a body, from index 0 when ContentBodyParameterIndex is null; POST
            // takes one only with an explicit index. The body argument is removed before the URL
            // is built, so route placeholders count only the other arguments.
            if (((routeInfo.Method == HttpMethod.Put) || ((routeInfo.Method == HttpMethod.Post) && (routeInfo.ContentBodyParameterIndex != null)))
                && (routeInfo.ContentBodyParameterIndex.GetValueOrDefault() < parameters.Count))
            {
                contentText = parameters[routeInfo.ContentBodyParameterIndex.GetValueOrDefault()];
                parameters.RemoveAt(routeInfo.ContentBodyParameterIndex.GetValueOrDefault());
            }

            var urlText = GetUrl(body.Method.Name, parameters);
            HttpRequestMessage request = new HttpRequestMessage(routeInfo.Method, urlText);
            request.Headers.Add("Accept", "application/json");
            // A null _token, after a failed sign-in, throws here and is handled by the caller's
            // catch.
            request.Headers.Add("Authorization", "Bearer " + _token.Token);
            if (acceptGzip)
                request.Headers.Add("Accept-Encoding", "gzip");
            // An empty or null body argument sends no content at all.
            if (!string.IsNullOrEmpty(contentText))
            {
                request.Content = new StringContent(contentText, Encoding.UTF8, "application/json");
            }

            return request;
        }

        /// <summary>
        /// Arguments fill "{n}" placeholders before the '?' by position; the rest become name=value
        /// pairs, with names taken from "{name}" blocks after the '?'. For example,
        /// "contact/card-image/{0}?{grp}{memNo}" with ["5","A","B"] gives
        /// "contact/card-image/5?grp=A&amp;memNo=B".
        /// </summary>
        private string GetUrl(string methodName, List<string> parameters)
        {
            string route = _routes.Routes[methodName].Route;
            var querystring = new StringBuilder();

            var routeParts = route.Split(new char[] { '?' }, StringSplitOptions.RemoveEmptyEntries);
            if (routeParts.Any())
            {
                // Counts '{' before the '?', so the first this many arguments are positional.
                var numberOfPositionalParameters = routeParts[0].ToCharArray().Count(c => c == '{');

                if (routeParts.Length == 2)
                {
                    querystring.Append("?");
                    // Captures the text between each pair of braces in the query part; there must
                    // be at least as many as there are leftover arguments, or indexing throws.
                    var parameterChunks = Regex.Matches(routeParts[1], @"(?<=\{)([^\}]+)(?=\})");
                    int parameterIndex = 0;
                    for (int x = numberOfPositionalParameters; x < parameters.Count; ++x)
                    {
                        if (x != numberOfPositionalParameters)
                            querystring.Append("&");

                        // Values are URL-encoded, so '&', '+' or '#' in one stays in its value.
                        querystring.Append($"{parameterChunks[parameterIndex++].Captures[0]}={Uri.EscapeDataString(parameters[x] ?? string.Empty)}");
                    }
                }
            }

            if (querystring.Length > 0)
            {
                string parameterizedUrl = route;
                if (parameterizedUrl.Contains("?"))
                    parameterizedUrl = parameterizedUrl.Substring(0, parameterizedUrl.IndexOf('?'));
                // Only the path part goes through string.Format; the query was built by hand
                // above.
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

        /// <summary>
        /// Posts the user name and password to the "Token" route, which must exist in the route
        /// table.
        /// </summary>
        private async Task<AuthToken> GetToken()
        {
            var tokenRequest = new TokenRequestBM()
            {
                UserName = _user,
                Password = _pass
            };

            var url = GetUrl("Token", new List<string>());

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.Add("Accept", "application/json");
            request.Content = new StringContent(tokenRequest.ToString(), Encoding.UTF8, "application/json");

            HttpResponseMessage clientResponse;

            try
            {
                clientResponse = await _client.SendAsync(request).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // retry once...
                request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(tokenRequest.ToString(), Encoding.UTF8, "application/json") };
                request.Headers.Add("Accept", "application/json");
                clientResponse = await _client.SendAsync(request).ConfigureAwait(false);
            }
            if (clientResponse.IsSuccessStatusCode)
            {
                var tokenResponseBM = await ReadResponseStream<TokenResponseBM>(clientResponse);
                if (tokenResponseBM == null)
                    return null;

                return new AuthToken()
                {
                    Expiration = tokenResponseBM.Expiration,
                    Token = tokenResponseBM.Token
                };
            }
            else
            {
                return null;
            }
        }

    }
}
