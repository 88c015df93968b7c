/*
 * Wraps one HttpClient for the client's GET and POST calls and turns each answer into a typed
 * response object. Every method sends its request, wraps the HttpResponseMessage in HttpResponse,
 * and fills Dto only on a success status. A non-success status therefore comes back as a result
 * with Dto unset rather than as an exception. Bodies are written and read with Newtonsoft.Json,
 * and ReadJsonAsync and ReadStringAsync hold the shared read step.
 */
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Models.Http;
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Implementation.Http
{
    internal sealed class HttpClientWrapper : IHttpClientWrapper
    {
        /// <summary>
        /// One client for each wrapper instance, and the integration module registers the wrapper
        /// as a lazy singleton, so its calls share this client.
        /// </summary>
        private readonly HttpClient client = new HttpClient();

        public async Task<HttpResponseJson<TResponse>> GetJsonAsync<TResponse>(string url) where TResponse : class
        {
            // The inner await gets the response and the outer one reads it. ConfigureAwait(false)
            // on both keeps continuations off the caller's synchronization context.
            return await ReadJsonAsync<TResponse>(await client.GetAsync(url).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponseString> GetStringAsync(string url)
        {
            return await ReadStringAsync(await client.GetAsync(url).ConfigureAwait(false)).ConfigureAwait(false);
        }

        /// <summary>
        /// The content is copied into memory, so the stream stays readable after the response is gone.
        /// </summary>
        public async Task<HttpResponseFile> GetFileAsync(string url)
        {
            var response = await client.GetAsync(url).ConfigureAwait(false);
            // The result carries the status even when no stream is set.
            var result = new HttpResponseFile(new HttpResponse(response));
            if (response.IsSuccessStatusCode)
            {
                var stream = new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                result.Dto = stream;
            }

            return result;
        }

        /// <summary>
        /// The text is sent as it is, as json.
        /// </summary>
        public async Task<HttpResponseJson<TResponse>> PostJsonAsync<TResponse>(string url, string json = "{}") where TResponse : class
        {
            // A null json falls back to an empty object, so the posted body always holds a json
            // value.
            var content = new StringContent(json ?? "{}", Encoding.UTF8, "application/json");
            return await ReadJsonAsync<TResponse>(await client.PostAsync(url, content).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponseJson<TResponse>> PostJsonAsync<TRequest, TResponse>(string url, TRequest request, string contentType = "application/json") where TResponse : class
        {
            // Replacing the ContentType header drops the charset that StringContent set, though
            // the bytes stay UTF-8. contentType decides the header, while the request itself is
            // always serialized as json.
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            return await ReadJsonAsync<TResponse>(await client.PostAsync(url, content).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponseString> PostNoJsonAsync(string url, object request)
        {
            // Sends json but returns the reply as plain text.
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            return await ReadStringAsync(await client.PostAsync(url, content).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponseJson<TResponse>> PostByteArrayAsync<TResponse>(string url, byte[] data) where TResponse : class
        {
            // The bytes go out as they are, labelled application/octet-stream, and the reply is
            // read as json.
            var content = new ByteArrayContent(data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            return await ReadJsonAsync<TResponse>(await client.PostAsync(url, content).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponse> PostUrlAsync(string url)
        {
            // Posts an empty text body and returns only the wrapped response, without reading its
            // content.
            return new HttpResponse(await client.PostAsync(url, new StringContent(string.Empty)).ConfigureAwait(false));
        }

        /// <summary>
        /// Only a successful answer is read as json.
        /// </summary>
        private static async Task<HttpResponseJson<TResponse>> ReadJsonAsync<TResponse>(HttpResponseMessage response) where TResponse : class
        {
            var result = new HttpResponseJson<TResponse>(new HttpResponse(response));
            if (response.IsSuccessStatusCode)
            {
                // On a success status, a body that is not valid json makes DeserializeObject
                // throw, and an empty body yields a null Dto.
                result.Dto = JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }

            return result;
        }

        private static async Task<HttpResponseString> ReadStringAsync(HttpResponseMessage response)
        {
            var result = new HttpResponseString(new HttpResponse(response));
            if (response.IsSuccessStatusCode)
            {
                result.Dto = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }

            return result;
        }
    }
}
