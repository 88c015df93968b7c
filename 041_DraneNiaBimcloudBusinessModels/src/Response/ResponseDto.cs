/*
 * Typed response holding the raw HTTP reply plus a DTO. The new() constraint lets that DTO start
 * as a fresh instance.
 */
using DraneNia.Bimcloud.Business.Models.Http;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseDto<TDto> : ResponseBase where TDto : class, new()
    {
        public TDto Dto { get; set; } = new TDto();

        public ResponseDto(HttpResponse http) : base(http)
        {

        }

    }
}
