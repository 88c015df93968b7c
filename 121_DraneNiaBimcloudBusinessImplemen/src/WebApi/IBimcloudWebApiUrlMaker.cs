/*
 * Declares how typed request objects become addresses for calls made within a session.
 * ConvertSessionRequest is the one member that takes the settings rather than a
 * WebApiSessionContext, and it yields a SessionRequestDto instead of a string. Every other member
 * takes a WebApiSessionContext and returns an address string, most of them together with one
 * request object. CloseSessionUri and GetUserUri need only the context, and CloseBlobSessionUri
 * takes the blob session id as a plain string rather than a request object.
 */
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    internal interface IBimcloudWebApiUrlMaker
    {
        SessionRequestDto ConvertSessionRequest(BimcloudWebApiSetting webApiSetting, SessionRequest request);

        string CloseSessionUri(WebApiSessionContext context);

        string GetResourceByIdUri(WebApiSessionContext context, ResourceByIdRequest request);

        string GetResourcesByCriterionUri(WebApiSessionContext context, ResourcesByCriterionRequest request);

        string GetTicketUri(WebApiSessionContext context, GetTicketRequest request);

        string GetBlobContentUri(WebApiSessionContext context, GetBlobContentRequest request);

        string GetModelServerUri(WebApiSessionContext context, GetModelServerRequest request);

        string CreateBlobSessionUri(WebApiSessionContext context, BlobSessionRequest request);

        string CloseBlobSessionUri(WebApiSessionContext context, string blobSessionId);

        string GetInheritedDefaultBlobServerIdUri(WebApiSessionContext context, GetInheritedDefaultBlobServerIdRequest request);

        string BeginBatchUploadUri(WebApiSessionContext context, BeginBatchUploadRequest request);

        string BeginUploadUri(WebApiSessionContext context, BeginUploadRequest request);

        string PutBlobContentPartUri(WebApiSessionContext context, PutBlobContentPartRequest request);

        string CommitUploadUri(WebApiSessionContext context, CommitUploadRequest request);

        string CommitBatchUploadUri(WebApiSessionContext context, CommitBatchUploadRequest request);

        string GetBlobHistoryUri(WebApiSessionContext context, GetBlobHistoryRequest request);

        string GetUserUri(WebApiSessionContext context);
    }
}
