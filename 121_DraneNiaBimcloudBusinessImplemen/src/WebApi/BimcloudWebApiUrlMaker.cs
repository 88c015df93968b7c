/*
 * Builds query strings and full request URLs for two back ends: the web API, and the blob API.
 * Each *Uri method asks the injected concatenator for a base URL and sets the query on a
 * UriBuilder. The query comes from a *ToQuery helper or the parameter helpers, and the method
 * returns the resulting URI as a string. Web API methods pass context.WebApiSetting and read ids
 * from context.Session. Blob methods pass context.GetBlobSetting and read the blob session id from
 * context.GetBlobSession. Each query is made of "name=value" pairs joined with "&".
 */
using System;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    internal sealed class BimcloudWebApiUrlMaker : IBimcloudWebApiUrlMaker
    {
        /// <summary>
        /// Supplies the base endpoint URL for each operation; this class only adds the query part.
        /// </summary>
        private readonly IBimcloudWebApiUrlConcatenator uriConcatenator;

        public BimcloudWebApiUrlMaker(IBimcloudWebApiUrlConcatenator uriConcatenator)
        {
            this.uriConcatenator = uriConcatenator;
        }

        /// <summary>
        /// Copies the client id from the configured setting and the user name and password from the
        /// request into the login DTO; no URL is built here.
        /// </summary>
        public SessionRequestDto ConvertSessionRequest(BimcloudWebApiSetting webApiSetting, SessionRequest request)
        {
            return new SessionRequestDto()
            {
                ClientId = webApiSetting.ClientId,
                Password = request.Password,
                UserName = request.UserName,
            };
        }

        /// <summary>
        /// Each wrapper fixes the parameter name for one kind of id, e.g.
        /// GetSessionIdUrlParam("abc") returns "session-id=abc".
        /// </summary>
        public string GetSessionIdUrlParam(string data) => GetUrlParam("session-id", data);
        public string GetUploadSessionIdUrlParam(string data) => GetUrlParam("upload-session-id", data);
        public string GetBatchUploadSessionIdUrlParam(string data) => GetUrlParam("batch-upload-session-id", data);
        public string GetResourceIdUrlParam(string data) => GetUrlParam("resource-id", data);
        public string GetUserIdUrlParam(string data) => GetUrlParam("user-id", data);
        public string GetModelServerIdUrlParam(string data) => GetUrlParam("model-server-id", data);
        public string GetBlobIdUrlParam(string data) => GetUrlParam("blob-id", data);
        public string GetBlobNameUrlParam(string data) => GetUrlParam("blob-name", data);
        public string GetNameSpaceNameUrlParam(string data) => GetUrlParam("namespace-name", data);
        public string GetResourceGroupIdUrlParam(string data) => GetUrlParam("resource-group-id", data);
        public string GetRevisionUrlParam(string data) => GetUrlParam("revision", data);

        /// <summary>
        /// Plain concatenation with no escaping and no null check; a null data yields "name="
        /// because C# string concatenation treats null as empty.
        /// </summary>
        public string GetUrlParam(string paramName, string data) => paramName + "=" + data;

        /// <summary>
        /// Web API query for one resource, e.g. session "S" and resource "R" give
        /// "session-id=S&amp;resource-id=R".
        /// </summary>
        public string GetResourceByIdToQuery(SessionResponseDto session, ResourceByIdRequest resourceByIdRequest)
        {
            return GetSessionIdUrlParam(session.SessionId)
                + "&" + GetResourceIdUrlParam(resourceByIdRequest.ResourceId);
        }

        /// <summary>
        /// Joins BlobPath and BloName with "/", prefixes "blob-name=", strips "Project Root" and
        /// escapes the pair. For example, path "Project Root/Docs" and name "a b.txt" give
        /// "blob-name=/Docs/a%20b.txt", since EscapeUriString leaves "=" and "/" unchanged. The
        /// namespace name is added without escaping.
        /// </summary>
        public string BeginUploadRequestToQuery(WebApiSessionContext context, BeginUploadRequest request)
        {
            var sessionUrlPart = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId());
            var combinePath = request.BlobPath + "/" + request.BloName;
            // Removal has to run before escaping: once escaped, the space would read "%20" and
            // "Project Root" would no longer match.
            var bloPath = Uri.EscapeUriString(RemoveProjectRoot(GetBlobNameUrlParam(combinePath)));
            var nameSpaceName = GetNameSpaceNameUrlParam(request.NameSpaceName);

            return sessionUrlPart + "&" + bloPath + "&" + nameSpaceName;
        }

        /// <summary>
        /// The offset is fixed at "0" whatever the request holds; only the length varies. For
        /// example, Length 4096 gives
        /// "session-id=B&amp;upload-session-id=U&amp;offset=0&amp;length=4096".
        /// </summary>
        public string PutBlobContentPartToQuery(WebApiSessionContext context, PutBlobContentPartRequest request)
        {
            var sessionUrlPart = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId());
            var uploadSessionUrlPart = GetUploadSessionIdUrlParam(request.UploadSessionId);
            var offset = GetUrlParam("offset", "0");
            var length = GetUrlParam("length", request.Length.ToString());
            return sessionUrlPart + "&" + uploadSessionUrlPart + "&" + offset
                + "&" + length;
        }

        /// <summary>
        /// Commit query pairs the blob session id with the upload session id returned by the
        /// earlier begin-upload call.
        /// </summary>
        public string CommitUploadToQuery(WebApiSessionContext context, CommitUploadRequest request)
        {
            var sessionUrlPart = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId());
            var uploadSessionUrlPart = GetUploadSessionIdUrlParam(request.UploadSessionId);

            return sessionUrlPart
                   + "&" + uploadSessionUrlPart;
        }

        /// <summary>
        /// Always adds "conflict-behavior=overwrite", so every batch commit built here asks the
        /// server to overwrite existing blobs.
        /// </summary>
        public string CommitBatchUploadToQuery(WebApiSessionContext context, CommitBatchUploadRequest request)
        {
            var sessionUrlPart = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId());
            var batchUploadSessionUrlPart = GetBatchUploadSessionIdUrlParam(request.BatchUploadSessionId);

            return sessionUrlPart
                   + "&" + batchUploadSessionUrlPart
                   + "&" + GetUrlParam("conflict-behavior", "overwrite");
        }

        /// <summary>
        /// History query names the blob by id within the current blob session.
        /// </summary>
        public string GetBlobHistoryToQuery(WebApiSessionContext context, GetBlobHistoryRequest request)
        {
            var sessionUrlPart = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId());
            var blobUrlPart = GetBlobIdUrlParam(request.BlobId);

            return sessionUrlPart + "&" + blobUrlPart;
        }

        public string SessionToQuery(SessionResponseDto session)
        {
            // A null SessionId still yields "session-id=", not null.
            return GetSessionIdUrlParam(session.SessionId) ?? "";
        }

        /// <summary>
        /// Takes the blob session id directly instead of reading a context, so callers must resolve
        /// it first.
        /// </summary>
        public string GetBlobContentRequestToQuery(string blobSessionId, GetBlobContentRequest request)
        {
            // Revision is optional: a null, empty or whitespace value adds nothing; otherwise ":1"
            // is appended, e.g. Revision "7" gives "&revision=7:1".
            var str = string.IsNullOrWhiteSpace(request.Revision) ? string.Empty : "&" + GetRevisionUrlParam(request.Revision) + ":1";
            return GetSessionIdUrlParam(blobSessionId) + "&" + GetBlobIdUrlParam(request.BlobId) + str;
        }

        public string GetModelServerToQuery(SessionResponseDto session, GetModelServerRequest request)
        {
            return GetSessionIdUrlParam(session.SessionId) +
                   "&" + GetModelServerIdUrlParam(request.ModelServerId);
        }

        /// <summary>
        /// The base URL comes from the web API setting, while the query comes from the login
        /// session plus the model server id.
        /// </summary>
        public string GetModelServerUri(WebApiSessionContext context, GetModelServerRequest request)
        {
            var webApiUri = uriConcatenator.GetModelServerUrl(context.WebApiSetting);
            UriBuilder webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = GetModelServerToQuery(context.Session, request),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// Query carries the login session id and the resource group id from the request.
        /// </summary>
        public string GetInheritedDefaultBlobServerIdUri(WebApiSessionContext context, GetInheritedDefaultBlobServerIdRequest request)
        {

            UriBuilder webApiBuilder = new UriBuilder(uriConcatenator.GetInheritedDefaultBlobServerIdUrl(context.WebApiSetting))
            {
                Query = GetSessionIdUrlParam(context.Session.SessionId) + "&" + GetResourceGroupIdUrlParam(request.ResourceGroupId),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        public string CreateBlobSessionUri(WebApiSessionContext context, BlobSessionRequest request)
        {
            Guard.IsNotNull(context.BlobSetting, nameof(context.BlobSetting));
            UriBuilder webApiBuilder = new UriBuilder(uriConcatenator.CreateBlobSessionUrl(context.BlobSetting ?? new BimcloudBlobWebApiSetting("https://blob-data.example")))
            {
                // The session id parameter is sent with an empty value, giving "session-id="; no
                // id from the context is used here.
                Query = GetSessionIdUrlParam(""),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// The blob session id to close arrives as an argument rather than being read from the
        /// context.
        /// </summary>
        public string CloseBlobSessionUri(WebApiSessionContext context, string blobSessionId)
        {
            Guard.IsNotNull(context.BlobSetting, nameof(context.BlobSetting));
            UriBuilder webApiBuilder = new UriBuilder(uriConcatenator.CloseBlobSessionUrl(context.BlobSetting ?? new BimcloudBlobWebApiSetting("https://blob-data.example")))
            {
                Query = GetSessionIdUrlParam(blobSessionId),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// Both the session id and the user id come from context.Session, so the URL always targets
        /// the logged-in user.
        /// </summary>
        public string GetUserUri(WebApiSessionContext context)
        {
            var webApiUri = uriConcatenator.GetUserUrl(context.WebApiSetting);
            UriBuilder webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = GetSessionIdUrlParam(context.Session.SessionId) +
                        "&" + GetUserIdUrlParam(context.Session.UserId),
            };

            return GetUriFromBuilder(webApiBuilder);

        }

        /// <summary>
        /// Base URL from the blob setting; the query adds the context's blob session id, the blob
        /// id and the optional revision.
        /// </summary>
        public string GetBlobContentUri(WebApiSessionContext context, GetBlobContentRequest request)
        {
            var blobContentUri = uriConcatenator.GetBlobContentUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobContentUri)
            {
                Query = GetBlobContentRequestToQuery(context.GetBlobSession.BlobSessionId(), request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// Query holds the blob session id and the request's description, inserted as given by
        /// GetUrlParam.
        /// </summary>
        public string BeginBatchUploadUri(WebApiSessionContext context, BeginBatchUploadRequest request)
        {
            var blobWebApiUri = uriConcatenator.BeginBatchUploadUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = GetSessionIdUrlParam(context.GetBlobSession.BlobSessionId())
                    + "&" + GetUrlParam("description", request.Description),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// The blob upload steps from here on share one shape: blob base URL from
        /// context.GetBlobSetting plus the matching *ToQuery string. The steps run in the order
        /// begin, put parts, then commit.
        /// </summary>
        public string BeginUploadUri(WebApiSessionContext context, BeginUploadRequest request)
        {
            var blobWebApiUri = uriConcatenator.BeginUploadUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = BeginUploadRequestToQuery(context, request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// Each content part gets its own URL carrying the upload session id from the begin step.
        /// </summary>
        public string PutBlobContentPartUri(WebApiSessionContext context, PutBlobContentPartRequest request)
        {
            var blobWebApiUri = uriConcatenator.PutBlobContentPartUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = PutBlobContentPartToQuery(context, request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// Finishes a single upload identified by its upload session id.
        /// </summary>
        public string CommitUploadUri(WebApiSessionContext context, CommitUploadRequest request)
        {
            var blobWebApiUri = uriConcatenator.CommitUploadUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = CommitUploadToQuery(context, request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// Finishes a batch upload; the overwrite behaviour is fixed by CommitBatchUploadToQuery.
        /// </summary>
        public string CommitBatchUploadUri(WebApiSessionContext context, CommitBatchUploadRequest request)
        {
            var blobWebApiUri = uriConcatenator.CommitBatchUploadUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = CommitBatchUploadToQuery(context, request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// Looks up the revision history of one blob within the blob session.
        /// </summary>
        public string GetBlobHistoryUri(WebApiSessionContext context, GetBlobHistoryRequest request)
        {
            var blobWebApiUri = uriConcatenator.GetBlobHistoryUrl(context.GetBlobSetting);
            UriBuilder blobBuilder = new UriBuilder(blobWebApiUri)
            {
                Query = GetBlobHistoryToQuery(context, request),
            };

            return GetUriFromBuilder(blobBuilder);
        }

        /// <summary>
        /// The query holds only the login session id from context.Session.
        /// </summary>
        public string GetTicketUri(WebApiSessionContext context, GetTicketRequest request)
        {
            var webApiUri = uriConcatenator.GetTicketUrl(context.WebApiSetting);
            var webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = SessionToQuery(context.Session),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// The query carries only the session id; no criterion values go into the URL.
        /// </summary>
        public string GetResourcesByCriterionUri(WebApiSessionContext context, ResourcesByCriterionRequest request)
        {
            var webApiUri = uriConcatenator.GetResourcesByCriterionUrl(context.WebApiSetting);
            var webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = SessionToQuery(context.Session),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// Combines the resource URL with the session id and the requested resource id.
        /// </summary>
        public string GetResourceByIdUri(WebApiSessionContext context, ResourceByIdRequest request)
        {
            var webApiUri = uriConcatenator.GetResourceUrl(context.WebApiSetting);
            var webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = GetResourceByIdToQuery(context.Session, request),
            };

            return GetUriFromBuilder(webApiBuilder);
        }


        /// <summary>
        /// Targets the close endpoint with the current login session id.
        /// </summary>
        public string CloseSessionUri(WebApiSessionContext context)
        {
            var webApiUri = uriConcatenator.CloseSessionUrl(context.WebApiSetting);
            var webApiBuilder = new UriBuilder(webApiUri)
            {
                Query = SessionToQuery(context.Session),
            };

            return GetUriFromBuilder(webApiBuilder);
        }

        /// <summary>
        /// builder.Uri assembles scheme, host, port, path and query into a System.Uri and throws
        /// UriFormatException if they do not form a valid URI. ToString then returns that Uri's
        /// canonical display form.
        /// </summary>
        private string GetUriFromBuilder(UriBuilder builder)
        {
            return builder.Uri.ToString();
        }

        /// <summary>
        /// Replace is ordinal and case-sensitive and removes every occurrence anywhere in the
        /// string, leaving any following "/" in place.
        /// </summary>
        private string RemoveProjectRoot(string uri)
        {
            // This gets added when selecting a folder in CX, its not desired
            uri = uri.Replace("Project Root", "");
            return uri;
        }
    }
}
