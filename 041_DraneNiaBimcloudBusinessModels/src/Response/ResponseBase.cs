/*
 * Base for responses; it keeps the raw HTTP response given at construction.
 */
using DraneNia.Bimcloud.Business.Models.Http;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseBase
    {
        public ResponseBase(HttpResponse http)
        {
            Http = http;
        }

        public HttpResponse Http { get; }

    }
}
