/*
 * Response whose body is kept as a plain string, starting empty, next to the raw HTTP reply.
 */
using DraneNia.Bimcloud.Business.Models.Http;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseStringDto : ResponseBase
    {
        public string Dto { get; set; } = "";
        public ResponseStringDto(HttpResponse http) : base(http)
        {

        }

    }
}
