/*
 * Resource record returned by id, carrying every field of the shared resource DTO.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseResourceByIdDto : BimcloudResourceDto
    {
    }
}
