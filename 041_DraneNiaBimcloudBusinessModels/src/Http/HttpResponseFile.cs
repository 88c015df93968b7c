namespace DraneNia.Bimcloud.Business.Models.Http
{
    /// <summary>Wraps http response with file data</summary>
    public class HttpResponseFile
    {
        /// <summary>Initializes a new instance.</summary>
        public HttpResponseFile(HttpResponse http) => Http = http;

        /// <summary>Gets a response as stream.</summary>
        public System.IO.Stream? Dto { get; set; }

        /// <summary>Gets an http response without any cast.</summary>
        public HttpResponse Http { get; }
    }
}
