/*
 * Wraps each Bimcloud Web API call in one method. The method gets a URL from the URL maker (or,
 * for session creation, from the concatenator and settings), sends it through the injected HTTP
 * client wrapper with the body that endpoint needs, and turns the reply into a response DTO. JSON
 * replies pass through GetResponseDto, which keeps the HTTP part and always supplies a non-null
 * DTO. String replies pass through GetResponseDtoString, and the blob-server id reply is also
 * stripped of quotes. The class holds no state beyond its three injected collaborators.
 */
using DraneNia.Bimcloud.Business.Implementation.Http;
using DraneNia.Bimcloud.Business.Models.Http;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;
using System;
using System.Threading.Tasks;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    /// <summary>
    /// Access to Bimcloud Web API.
    /// </summary>
    internal sealed class BimcloudWebApi : IBimcloudWebApi
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards; the class keeps no other state.
        /// </summary>
        private readonly IHttpClientWrapper client;
        /// <summary>
        /// Used only by CreateSessionAsync, which builds its URL from settings rather than from a
        /// session context.
        /// </summary>
        private readonly IBimcloudWebApiUrlConcatenator uriConcatenator;
        private readonly IBimcloudWebApiUrlMaker urlMaker;


        public BimcloudWebApi(IHttpClientWrapper client, IBimcloudWebApiUrlConcatenator uriConcatenator, IBimcloudWebApiUrlMaker urlMaker)
        {
            this.client = client;
            this.uriConcatenator = uriConcatenator;
            this.urlMaker = urlMaker;
        }

        public async Task<ResponseDto<SessionResponseDto>> CreateSessionAsync(BimcloudWebApiSetting webApiSetting, SessionRequest request)
        {
            string url = uriConcatenator.CreateSessionUrl(webApiSetting);
            // The URL maker converts the caller's SessionRequest into a SessionRequestDto, which
            // is posted as JSON. ConfigureAwait(false), used in every awaited call here, lets the
            // continuation run without the captured synchronization context.
            HttpResponseJson<SessionResponseDto> response = await client.PostJsonAsync<SessionRequestDto, SessionResponseDto>(url, urlMaker.ConvertSessionRequest(webApiSetting, request)).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<HttpResponse> CloseSessionAsync(WebApiSessionContext context)
        {
            string url = urlMaker.CloseSessionUri(context);
            // Posts with no body and returns the raw HttpResponse unchanged, with no DTO wrapping.
            HttpResponse response = await client.PostUrlAsync(url).ConfigureAwait(false);
            return response;
        }

        public async Task<ResponseDto<ResponseResourceByIdDto>> GetResourceByIdAsync(WebApiSessionContext context, ResourceByIdRequest request)
        {
            string url = urlMaker.GetResourceByIdUri(context, request);
            HttpResponseJson<ResponseResourceByIdDto> response = await client.GetJsonAsync<ResponseResourceByIdDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseResourcesByCriterionDto>> GetResourcesByCriterionAsync(WebApiSessionContext context, ResourcesByCriterionRequest request)
        {
            string url = urlMaker.GetResourcesByCriterionUri(context, request);
            // Only request.Criterion goes into the JSON body; the whole request is also handed to
            // the URL maker.
            HttpResponseJson<ResponseResourcesByCriterionDto> response = await client.PostJsonAsync<ResponseResourcesByCriterionDto>(url, request.Criterion).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseStringDto> GetTicketAsync(WebApiSessionContext context, GetTicketRequest request)
        {
            string url = urlMaker.GetTicketUri(context, request);
            // The body is built from ModelServerId alone and sent through PostNoJsonAsync, and the
            // reply is read as a string rather than deserialized.
            HttpResponseString response = await client.PostNoJsonAsync(url, GetTicketRequestDto.CreateInstance(request.ModelServerId)).ConfigureAwait(false);
            return GetResponseDtoString(response);
        }

        // Model blob API
        public Task<HttpResponseFile> GetBlobContentAsync(WebApiSessionContext context, GetBlobContentRequest request)
        {
            string url = urlMaker.GetBlobContentUri(context, request);
            // Returns the client's task directly without awaiting it, so the file response is not
            // wrapped, and any fault surfaces only when the caller awaits.
            return client.GetFileAsync(url);
        }

        public async Task<ResponseDto<ResponseGetModelServerDto>> GetModelServerAsync(WebApiSessionContext context, GetModelServerRequest request)
        {
            string url = urlMaker.GetModelServerUri(context, request);
            HttpResponseJson<ResponseGetModelServerDto> response = await client.GetJsonAsync<ResponseGetModelServerDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseBlobSessionDto>> CreateBlobSessionAsync(WebApiSessionContext context, BlobSessionRequest request)
        {
            string url = urlMaker.CreateBlobSessionUri(context, request);
            // The body combines the request with the session user's name, so a null context.User
            // throws here. The DTO's Type is passed as a third argument alongside it.
            var requestDto = new BlobSessionRequestDto(request, context.User.UserName);
            HttpResponseJson<ResponseBlobSessionDto> response = await client.PostJsonAsync<BlobSessionRequestDto, ResponseBlobSessionDto>(url, requestDto, requestDto.Type).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<HttpResponse> CloseBlobSessionAsync(WebApiSessionContext context, string blobSessionId)
        {
            string url = urlMaker.CloseBlobSessionUri(context, blobSessionId);
            HttpResponse response = await client.PostUrlAsync(url).ConfigureAwait(false);
            return response;
        }

        public async Task<ResponseStringDto> GetInheritedDefaultBlobServerIdAsync(WebApiSessionContext context, GetInheritedDefaultBlobServerIdRequest request)
        {
            string url = urlMaker.GetInheritedDefaultBlobServerIdUri(context, request);
            HttpResponseString response = await client.GetStringAsync(url).ConfigureAwait(false);
            // A null body first becomes the empty string, so Replace never sees null; then every
            // double quote is removed, turning a reply of "abc" (with quotes) into abc.
            return RemoveQuote(GetResponseDtoString(response));
        }

        public async Task<ResponseDto<ResponseBeginBatchUploadDto>> BeginBatchUploadAsync(WebApiSessionContext context, BeginBatchUploadRequest request)
        {
            string url = urlMaker.BeginBatchUploadUri(context, request);
            // Begin and commit upload calls post no body; the endpoint is addressed by the URL
            // alone.
            HttpResponseJson<ResponseBeginBatchUploadDto> response = await client.PostJsonAsync<ResponseBeginBatchUploadDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseBeginUploadDto>> BeginUploadAsync(WebApiSessionContext context, BeginUploadRequest request)
        {
            string url = urlMaker.BeginUploadUri(context, request);
            HttpResponseJson<ResponseBeginUploadDto> response = await client.PostJsonAsync<ResponseBeginUploadDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponsePutBlobContentPartDto>> PutBlobContentPartAsync(WebApiSessionContext context, PutBlobContentPartRequest request)
        {
            string url = urlMaker.PutBlobContentPartUri(context, request);
            // The raw bytes in request.Data form the body of this part.
            HttpResponseJson<ResponsePutBlobContentPartDto> response = await client.PostByteArrayAsync<ResponsePutBlobContentPartDto>(url, request.Data).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseCommitUploadDto>> CommitUploadAsync(WebApiSessionContext context, CommitUploadRequest request)
        {
            string url = urlMaker.CommitUploadUri(context, request);
            HttpResponseJson<ResponseCommitUploadDto> response = await client.PostJsonAsync<ResponseCommitUploadDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseCommitBatchUploadDto>> CommitBatchUploadAsync(WebApiSessionContext context, CommitBatchUploadRequest request)
        {
            string url = urlMaker.CommitBatchUploadUri(context, request);
            HttpResponseJson<ResponseCommitBatchUploadDto> response = await client.PostJsonAsync<ResponseCommitBatchUploadDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public async Task<ResponseDto<ResponseGetBlobHistoryDto>> GetBlobHistoryAsync(WebApiSessionContext context, GetBlobHistoryRequest request)
        {
            string url = urlMaker.GetBlobHistoryUri(context, request);
            // The JSON body is a freshly constructed GetBlobHistoryRequestDto that takes no fields
            // from request; the request only shapes the URL.
            var requestDto = new GetBlobHistoryRequestDto();
            HttpResponseJson<ResponseGetBlobHistoryDto> response = await client.PostJsonAsync<GetBlobHistoryRequestDto, ResponseGetBlobHistoryDto>(url, requestDto, requestDto.Type).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        // Models web api additional methods
        public async Task<ResponseDto<ResponseGetUserDto>> GetUserAsync(WebApiSessionContext context)
        {
            string url = urlMaker.GetUserUri(context);
            HttpResponseJson<ResponseGetUserDto> response = await client.GetJsonAsync<ResponseGetUserDto>(url).ConfigureAwait(false);
            return GetResponseDto(response);
        }

        public ResponseDto<TResponse> GetResponseDto<TResponse>(HttpResponseJson<TResponse> response) where TResponse : class, new()
        {
            // Keeps response.Http and substitutes a default-constructed TResponse when the body is
            // null, so callers can read Dto without a null check; the new() constraint makes this
            // possible. For example, a reply with no body yields Dto = new TResponse() next to the
            // same response.Http.
            return new ResponseDto<TResponse>(response.Http) { Dto = response.Dto ?? new TResponse() };
        }

        public ResponseStringDto GetResponseDtoString(HttpResponseString response)
        {
            // Same rule for text replies: a null body becomes the empty string.
            return new ResponseStringDto(response.Http) { Dto = response.Dto ?? "" };
        }

        public ResponseStringDto RemoveQuote(ResponseStringDto response)
        {
            // Mutates and returns the same object. Dto must be non-null, which holds for any
            // output of GetResponseDtoString.
            response.Dto = response.Dto.Replace("\"", "");
            return response;
        }
    }
}
