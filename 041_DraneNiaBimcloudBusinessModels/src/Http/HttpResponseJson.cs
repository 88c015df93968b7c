namespace DraneNia.Bimcloud.Business.Models.Http
{
    /// <summary>Wraps http response with dto.</summary>
    public class HttpResponseJson<TResponse> where TResponse : class
    {
        /// <summary>Initializes a new instance.</summary>
        public HttpResponseJson(HttpResponse http) => Http = http;

        /// <summary>Gets a response to dto.</summary>
        public TResponse? Dto { get; set; }

        /// <summary>Gets an http response without any cast.</summary>
        public HttpResponse Http { get; }
    }
}
