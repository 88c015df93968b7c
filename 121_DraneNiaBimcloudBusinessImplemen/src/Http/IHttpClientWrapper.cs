/*
 * Contract of the HTTP wrapper that the integration module registers as a lazy singleton. Each
 * method fixes the form of its body and of its reply. The Json methods deserialize the reply, the
 * String ones return text, GetFileAsync returns a stream, and PostUrlAsync returns only the
 * response.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Models.Http;

namespace DraneNia.Bimcloud.Business.Implementation.Http
{
    /// <summary>
    /// http calls of the BIMcloud client; a failed status comes back in HttpResponse, not as an exception
    /// </summary>
    internal interface IHttpClientWrapper
    {
        Task<HttpResponseJson<TResponse>> GetJsonAsync<TResponse>(string url) where TResponse : class;

        Task<HttpResponseString> GetStringAsync(string url);

        Task<HttpResponseFile> GetFileAsync(string url);

        Task<HttpResponseJson<TResponse>> PostJsonAsync<TResponse>(string url, string json = "{}") where TResponse : class;

        Task<HttpResponseJson<TResponse>> PostJsonAsync<TRequest, TResponse>(string url, TRequest request, string contentType = "application/json") where TResponse : class;

        Task<HttpResponseString> PostNoJsonAsync(string url, object request);

        Task<HttpResponseJson<TResponse>> PostByteArrayAsync<TResponse>(string url, byte[] data) where TResponse : class;

        Task<HttpResponse> PostUrlAsync(string url);
    }
}
