// Stand-in for the BIM+ SDK's light REST client (BimPlus.LightCaseClient): JSON over HTTP with the access token
// of a client configuration. A request that fails (no server, an error status, no JSON) answers null or false.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace BimPlus.LightCaseClient
{
    public class ClientConfiguration
    {
        public Guid AuthorizationAccessToken { get; set; }

        public string AuthorizationTokenType { get; set; }
    }

    public static class GenericProxies
    {
        /// <summary>The server's JSON names its members in camel case.</summary>
        private static readonly JsonSerializerSettings Json = new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() };

        public static ClientConfiguration CreateDefaultConfiguration() => new ClientConfiguration();

        public static T RestGet<T>(string url, ClientConfiguration config) where T : class =>
            Read<T>(Send(HttpMethod.Get, url, null, config));

        public static TResponse RestPost<TResponse, TRequest>(string url, TRequest request) where TResponse : class =>
            RestPost<TResponse, TRequest>(url, request, null);

        public static TResponse RestPost<TResponse, TRequest>(string url, TRequest request, ClientConfiguration config) where TResponse : class =>
            Read<TResponse>(Send(HttpMethod.Post, url, JsonConvert.SerializeObject(request, Json), config));

        public static TResponse RestPut<TResponse, TRequest>(string url, TRequest request, ClientConfiguration config) where TResponse : class =>
            Read<TResponse>(Send(HttpMethod.Put, url, JsonConvert.SerializeObject(request, Json), config));

        public static bool RestDelete(string url, ClientConfiguration config) =>
            Send(HttpMethod.Delete, url, null, config)?.IsSuccessStatusCode == true;

        /// <summary>The answer, or null when the server cannot be reached.</summary>
        public static HttpResponseMessage Send(HttpMethod method, string url, string json, ClientConfiguration config, byte[] content = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, url);
                if (config != null && config.AuthorizationAccessToken != Guid.Empty)
                    request.Headers.TryAddWithoutValidation("Authorization", (config.AuthorizationTokenType ?? "BimPlus") + " " + config.AuthorizationAccessToken.ToString("N"));
                if (json != null)
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                else if (content != null)
                    request.Content = new ByteArrayContent(content);
                try
                {
                    var response = client.SendAsync(request).Result;
                    response.Content?.LoadIntoBufferAsync().Wait();
                    return response;
                }
                catch (AggregateException e) when (e.InnerException is HttpRequestException)
                {
                    return null;
                }
            }
        }

        public static T Read<T>(HttpResponseMessage response) where T : class
        {
            if (response == null || !response.IsSuccessStatusCode)
                return null;
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static HttpStatusCode Status(HttpResponseMessage response) => response?.StatusCode ?? HttpStatusCode.ServiceUnavailable;
    }
}
