/*
 * Maps the server's web API calls onto asynchronous methods. CreateSessionAsync takes settings and
 * a request, every other call takes a WebApiSessionContext, and CloseSessionAsync ends the
 * session. Replies come as ResponseDto wrappers of typed DTOs, as string results, or as raw HTTP
 * results.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Models.Http;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    internal interface IBimcloudWebApi
    {
        Task<ResponseDto<SessionResponseDto>> CreateSessionAsync(BimcloudWebApiSetting webApiSetting, SessionRequest request);

        Task<HttpResponse> CloseSessionAsync(WebApiSessionContext context);

        Task<ResponseDto<ResponseResourceByIdDto>> GetResourceByIdAsync(WebApiSessionContext context, ResourceByIdRequest request);

        Task<ResponseDto<ResponseResourcesByCriterionDto>> GetResourcesByCriterionAsync(WebApiSessionContext context, ResourcesByCriterionRequest request);

        Task<ResponseStringDto> GetTicketAsync(WebApiSessionContext context, GetTicketRequest request);

        /// <summary>
        /// Blob content comes back as an HttpResponseFile, not wrapped in a ResponseDto.
        /// </summary>
        Task<HttpResponseFile> GetBlobContentAsync(WebApiSessionContext context, GetBlobContentRequest request);

        Task<ResponseDto<ResponseGetModelServerDto>> GetModelServerAsync(WebApiSessionContext context, GetModelServerRequest request);

        Task<ResponseDto<ResponseBlobSessionDto>> CreateBlobSessionAsync(WebApiSessionContext context, BlobSessionRequest request);

        /// <summary>
        /// A blob session is closed by its id alone, passed as a string, and the close returns only
        /// the HTTP result.
        /// </summary>
        Task<HttpResponse> CloseBlobSessionAsync(WebApiSessionContext context, string blobSessionId);

        Task<ResponseStringDto> GetInheritedDefaultBlobServerIdAsync(WebApiSessionContext context, GetInheritedDefaultBlobServerIdRequest request);

        /// <summary>
        /// The upload members pair a begin call with a commit call, both for a batch and for a
        /// single upload, and each takes its own request type.
        /// </summary>
        Task<ResponseDto<ResponseBeginBatchUploadDto>> BeginBatchUploadAsync(WebApiSessionContext context, BeginBatchUploadRequest request);

        Task<ResponseDto<ResponseBeginUploadDto>> BeginUploadAsync(WebApiSessionContext context, BeginUploadRequest request);

        Task<ResponseDto<ResponsePutBlobContentPartDto>> PutBlobContentPartAsync(WebApiSessionContext context, PutBlobContentPartRequest request);

        Task<ResponseDto<ResponseCommitUploadDto>> CommitUploadAsync(WebApiSessionContext context, CommitUploadRequest request);

        Task<ResponseDto<ResponseCommitBatchUploadDto>> CommitBatchUploadAsync(WebApiSessionContext context, CommitBatchUploadRequest request);

        Task<ResponseDto<ResponseGetBlobHistoryDto>> GetBlobHistoryAsync(WebApiSessionContext context, GetBlobHistoryRequest request);

        /// <summary>
        /// Needs only the context, with no request object.
        /// </summary>
        Task<ResponseDto<ResponseGetUserDto>> GetUserAsync(WebApiSessionContext context);
    }
}
