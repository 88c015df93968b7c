namespace DraneNia.Bimcloud.Business.Models.Http
{
    /// <summary>Wraps http response with string data.</summary>
    public class HttpResponseString
    {
        /// <summary>Initializes a new instance.</summary>
        public HttpResponseString(HttpResponse http) => Http = http;

        /// <summary>Gets a response to string.</summary>
        public string Dto { get; set; } = "";

        /// <summary>Gets an http response without any cast.</summary>
        public HttpResponse Http { get; }
    }
}
