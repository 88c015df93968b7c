#nullable enable
using System.Net.Http;

namespace DraneNia.Bimcloud.Business.Models.Http
{
    /// <summary>Http client response.</summary>
    public class HttpResponse
    {
        /// <summary>Initializes a new instance.</summary>
        public HttpResponse(HttpResponseMessage original) => Original = original;

        /// <summary>Gets an original response message from HttpClient.</summary>
        public HttpResponseMessage Original { get; }

        /// <summary>Gets if the validation was valid.</summary>
        public bool IsValid => Original.IsSuccessStatusCode;

        /// <summary>Gets a message. If the result is <c>IsValid</c> - "ok", otherwise the http result.</summary>
        public string Msg => IsValid ? "Ok" : $"Error communicating with server: {(int)Original!.StatusCode } - {Original.ReasonPhrase}";
    }
}
