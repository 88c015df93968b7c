using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using DraneNia.Kernel.Common.Contracts.Http;
using DraneNia.Kernel.Common.Models.Http;
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Implementation.Http
{
    /// <inheritdoc />
    public abstract class HttpClientLight
    {
        /// <inheritdoc />
        public string ApiUrl { get; set; } = string.Empty;
        protected readonly IHttpClientWrapper client;
        protected Func<string> apiVersionGetter;
        protected Func<string> authenticationGetter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpClientLight"/> class.
        /// </summary>
        /// <param name="client">
        /// The client.
        /// </param>
        protected HttpClientLight(IHttpClientWrapper client)
        {
            // A null client throws before any field is set.
            client.IsNotNull(nameof(client));
            this.client = client;
            // The defaults read ApiUrl at call time. With ApiUrl "X", ApiVersion gives "X/v2" and
            // Authentication gives "X/v2/authorize".
            this.apiVersionGetter = () => this.ApiUrl + "/v2";
            // This is built on ApiVersion(), so replacing apiVersionGetter in a subclass also
            // changes the authorize path.
            this.authenticationGetter = () => this.ApiVersion() + "/authorize";
        }

        /// <inheritdoc />
        public string ApiVersion()
        {
            // A null getter or a null result gives "".
            var apiversion = this.apiVersionGetter?.Invoke();
            return apiversion ?? "";
        }

        /// <inheritdoc />
        public string Authentication()
        {
            // Same rule as ApiVersion: a missing getter or null result gives "".
            var apiversion = this.authenticationGetter?.Invoke();
            return apiversion ?? "";
        }

        /// <summary>
        /// The async get method.
        /// </summary>
        /// <param name="url">
        /// The request URL.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<TResponse> GetAsync<TResponse>(string url, HttpClientTimeout timeout, CancellationToken cancellationToken)
        {
            Guard.IsNotNullOrWhiteSpace(url, nameof(url));
            // A non-success status has already thrown inside the request, so only a success body
            // reaches the deserializer.
            var response = await this.DoRequestAsync(HttpMethod.Get, url, cancellationToken, timeout: timeout).ConfigureAwait(false);
            var output = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            return JsonConvert.DeserializeObject<TResponse>(output);
        }
        public Task<HttpResponseMessage> DoRequestAsync(HttpMethod method, string url, CancellationToken cancellationToken, object request = null, HttpClientTimeout timeout = HttpClientTimeout.TestingInterval)
        {
            // Without a request object, the body is the empty JSON object "{}".
            var content = new StringContent("{}", Encoding.UTF8, "application/json");

            if (request != null)
            {
                // Property names are written in camel case, and null properties are left out.
                var strRequest = JsonConvert.SerializeObject(
                    request,
                    Formatting.None,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        ContractResolver = new CamelCasePropertyNamesContractResolver(),
                    });
                content = new StringContent(strRequest, Encoding.UTF8, "application/json");
            }

            var result = this.DoRequestAsync(method, url, content, cancellationToken, timeout);
            return result;
        }

        /// <summary>
        /// The async do request.
        /// </summary>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <param name="content">
        /// The content.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task<HttpResponseMessage> DoRequestAsync(HttpMethod method, string url, HttpContent content, CancellationToken cancellationToken, HttpClientTimeout timeout = HttpClientTimeout.TestingInterval)
        {
            // The subclass hook runs before every request, ahead of timeout selection.
            this.PrepareHttpClient();

            // Undefined means "choose by method". Note that the parameter default is
            // TestingInterval, not Undefined.
            if (timeout == HttpClientTimeout.Undefined)
            {
                timeout = GetDefaultTimeout(method);
            }

            HttpResponseMessage response;
            // Only GET is sent. Any other method throws ModelExchangerException before the client
            // is called.
            if (method == HttpMethod.Get)
            {
                response = await this.client.GetAsync(new Uri(url), timeout, cancellationToken).ConfigureAwait(false);
            }
            else
                throw new ModelExchangerException($"Requested HTTP method {method.Method} is not supported.");

            if (response.IsSuccessStatusCode)
            {
                return response;
            }
            // On failure the body is read, and the exception carries the status and reason. A 404
            // gives "Error communicating with server: 404 - Not Found", with the body in an inner
            // HttpRequestException.
            var responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            throw new HttpRequestException(
                $"Error communicating with server: {(int)response.StatusCode} - {response.ReasonPhrase}",
                new HttpRequestException(responseBody));
        }

        /// <summary>
        /// The prepare http client.
        /// </summary>
        protected virtual void PrepareHttpClient()
        {
        }

        /// <summary>
        /// The get default timeout.
        /// </summary>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <returns>
        /// The <see cref="HttpClientTimeout"/>.
        /// </returns>
        private HttpClientTimeout GetDefaultTimeout(HttpMethod method)
        {
            // GET uses ScreenshotCompleteInterval, POST uses TestingInterval, and PUT and DELETE
            // use SteelDesignInterval. Any other method throws.
            if (method == HttpMethod.Get)
            {
                return HttpClientTimeout.ScreenshotCompleteInterval;
            }

            if (method == HttpMethod.Post)
            {
                return HttpClientTimeout.TestingInterval;
            }

            if (method == HttpMethod.Put || method == HttpMethod.Delete)
            {
                return HttpClientTimeout.SteelDesignInterval;
            }

            throw new NotImplementedException($"Requested HTTP method {method.Method} is not supported.");
        }

        /// <summary>
        /// Executes try catch statement - catch expection.
        /// </summary>
        /// <param name="onException"> The on exception. </param>
        /// <param name="worker"> The worker. </param>
        /// <param name="errorValue"> The value returned when the worker fails. </param>
        /// <typeparam name="T"> Returned type of statement - worker </typeparam>
        /// <returns> The <see cref="Task{T}"/> - the worker's value, or errorValue on exception. </returns>
        protected async Task<T> ExecuteInTryCatchAsync<T>(Func<Task<T>> worker, T errorValue = default, Action<Exception> onException = null)
        {
            // Any exception from the worker, cancellation included, goes to onException and then
            // errorValue is returned. An exception thrown by onException itself still escapes.
            try
            {
                var syncValue = await worker().ConfigureAwait(false);
                return syncValue;
            }
            catch (Exception ex)
            {
                onException?.Invoke(ex);
            }

            // errorValue is wrapped in a task that has already completed.
            return await Task.FromResult(errorValue);
        }
        /// <summary>
        /// Executes try catch statement - catch expection.
        /// </summary>
        /// <param name="onException"> The on exception. </param>
        /// <param name="worker"> The worker. </param>
        /// <param name="errorValue"> The value returned when the worker fails. </param>
        /// <typeparam name="T"> Returned type of statement - worker </typeparam>
        /// <returns> The worker's value, or errorValue on exception. </returns>
        protected T ExecuteInTryCatch<T>(Func<T> worker, T errorValue, Action<Exception> onException = null)
        {
            // Same rule as the async form: any exception is passed to onException and errorValue
            // is returned.
            try
            {
                return worker();
            }
            catch (Exception ex)
            {
                onException?.Invoke(ex);
            }

            return errorValue;
        }
    }
}
