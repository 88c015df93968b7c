/*
 * Turns the raw web API client into higher-level operations: opening and closing a session
 * context, listing a folder's contents, fetching one folder, downloading a file, reading a file's
 * revision history and uploading a file. Each blob operation first copies the incoming context and
 * opens a blob session on the copy through CreateBlobSessionAsync, which runs a model server
 * lookup, a ticket request and session creation; later calls then use the blob setting and session
 * held on that copy. A failed HTTP step is reported by writing "StepName -> message" into the
 * result's Message and returning early. Upload runs three phases in order: start, data and finish.
 * The Read region maps response DTOs to folder, file and revision models.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Contracts.Manager;
using DraneNia.Bimcloud.Business.Implementation.Setting;
using DraneNia.Bimcloud.Business.Implementation.WebApi;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Implementation.Manager
{
  internal class BimcloudWebApiManager : IBimcloudWebApiManager
  {
    /// <summary>
    /// webApi makes every HTTP call; constantsService supplies the root folder id, the criterion
    /// names and the resource type strings used for filtering.
    /// </summary>
    private readonly IBimcloudWebApi webApi;
    private readonly IBimcloudConstantsService constantsService;
    public BimcloudWebApiManager(
      IBimcloudWebApi webApi,
      IBimcloudConstantsService constants)
    {
      this.webApi = webApi;
      this.constantsService = constants;
    }
    /// <summary>
    /// Creates the session and wraps the setting and the returned session DTO in a new context; the
    /// user is then fetched with that same context.
    /// </summary>
    public async Task<WebApiSessionContext> CreateContextAsync(BimcloudWebApiSetting webApiSetting, SessionRequest request)
    {
      var dto = await webApi.CreateSessionAsync(webApiSetting, request).ConfigureAwait(false);

      var context = new WebApiSessionContext(webApiSetting, dto.Dto);
      // The user request is only made when the session id is non-blank, so a failed login returns
      // a context whose User was never assigned here.
      if(!string.IsNullOrWhiteSpace( context.Session.SessionId))
      {
        var userDto = await webApi.GetUserAsync(context);
        context.User = userDto.Dto;
      }
      return context;
    }
    public async Task CloseContextAsync(WebApiSessionContext context)
    {
      await webApi.CloseSessionAsync(context).ConfigureAwait(false);
    }
    public async Task<BimcloudFolderContent> GetRootFolderContentAsync(WebApiSessionContext context)
    {
      // The root listing is the ordinary folder listing applied to the root folder id constant.
      var item = await GetFolderContentAsync(context, constantsService.Content.rootFolderId).ConfigureAwait(false);
      return item;
    }
    public async Task<BimcloudFolderContent> GetFolderContentAsync(WebApiSessionContext context, string folderId)
    {
      // Queries by the parent-id criterion constant with folderId as its value, and Read then
      // splits the matches into folders and files.
      var request = new ResourcesByCriterionRequest(folderId, constantsService.Criterion.parentId);
      var dto = await webApi.GetResourcesByCriterionAsync(context, request).ConfigureAwait(false);
      // An invalid response yields an empty content object, so callers see the same result for an
      // HTTP error as for an empty folder.
      if(dto.Http.IsValid == false)
      {        
        return new BimcloudFolderContent();
      }
      return Read(dto.Dto);    
    }
    public async Task<BimcloudFolder> GetFolderAsync(WebApiSessionContext context, string folderId)
    {
      // Same query as GetFolderContentAsync but by the id criterion; only folder-type matches are
      // kept.
      var request = new ResourcesByCriterionRequest(folderId, constantsService.Criterion.id);
      var dto = await webApi.GetResourcesByCriterionAsync(context, request).ConfigureAwait(false);
      if (dto.Http.IsValid == false)
      {
        return new BimcloudFolder();
      }
      var items = dto.Dto.Where(item => item.Type == constantsService.Content.folderType).ToList();
      // Returns a new empty folder when no folder-type resource matches, for example when folderId
      // names a file.
      if (items.Any() == false)
      {
        return new BimcloudFolder();
      }
      // Every match is mapped, and the first one is returned.
      return items.Select(ReadFolder).ToList().First();
    }
    public async Task<BimcloudFileStream> DownloadFileAsync(WebApiSessionContext contextIn, BimcloudFileDownloadRequest request)
    {
      // The blob setting and blob session are assigned to this new context object rather than to
      // contextIn.
      var webContext = new WebApiSessionContext(contextIn);
      var result = new BimcloudFileStream();
      var resultSession = await CreateBlobSessionAsync(webContext, request.File.ModelServerId, result);
      if(!resultSession)
      {
        return result;
      }
      // The requested revision is passed with the file id to pick which version's content is
      // returned.
      var blobRequest = new GetBlobContentRequest(request.File.Id) { Revision = request.Revision };
      var blobDto = await webApi.GetBlobContentAsync(webContext, blobRequest);
      if(blobDto.Http.IsValid == false)
      {
        result.Message = "GetBlobContentAsync -> " + blobDto.Http.Msg;
        return result;
      }
      result.Stream = blobDto.Dto;
      // The close result is not inspected, so the stream is returned whatever the close call
      // reports.
      await webApi.CloseBlobSessionAsync(webContext, webContext.GetBlobSession.BlobSessionId());
      return result;
    }
    public async Task<BimcloudBlobHistory> GetBlobHistoryAsync(WebApiSessionContext contextIn, BimcloudContentBase content)
    {
      var webContext = new WebApiSessionContext(contextIn);
      // The history request below uses result.BlobId from this object, which is built from
      // content.Id.
      var result = new BimcloudBlobHistory(content.Id);
      var resultSession = await CreateBlobSessionAsync(webContext, content.ModelServerId, result);
      if (!resultSession)
      {
        return result;
      }
      var revisionDto = await webApi.GetBlobHistoryAsync(webContext, new GetBlobHistoryRequest(result.BlobId));
      if (revisionDto.Http.IsValid == false)
      {
        result.Message = "GetBlobHistoryAsync -> " + revisionDto.Http.Msg;
        return result;
      }
      // Revisions are filled before the blob session is closed; as with download, the close result
      // is not checked.
      ReadBlobHistory(revisionDto.Dto, result);
      await webApi.CloseBlobSessionAsync(webContext, webContext.GetBlobSession.BlobSessionId());
      return result;
    }
    /// <summary>
    /// Opens a blob session on webContext in three dependent steps: the model server lookup yields
    /// the data API URL for the blob setting, the ticket is requested for that server's id, and the
    /// ticket opens the session. It returns false with Message set at the first failing step.
    /// </summary>
    private async Task<bool> CreateBlobSessionAsync(WebApiSessionContext webContext, string modelServerId, BimcloudResultBase result)
    {
      var modelServerDto = await webApi.GetModelServerAsync(webContext, new GetModelServerRequest(modelServerId));
      if (modelServerDto.Http.IsValid == false)
      {
        result.Message = "GetModelServerAsync -> " + modelServerDto.Http.Msg;
        return false;
      }
      // The blob setting is assigned before the ticket and session calls, both of which receive
      // this context.
      webContext.BlobSetting = new BimcloudBlobWebApiSetting(modelServerDto.Dto.DataWebApiUrl());
      var ticketDto = await webApi.GetTicketAsync(webContext, new GetTicketRequest(modelServerDto.Dto.Id));
      if (ticketDto.Http.IsValid == false)
      {
        result.Message = "GetTicketAsync -> " + ticketDto.Http.Msg;
        return false;
      }
      var blobSessionIn = await webApi.CreateBlobSessionAsync(webContext, new BlobSessionRequest(ticketDto.Dto));
      // BlobSession is assigned before the validity check, so the context holds whatever DTO came
      // back even when creation failed.
      webContext.BlobSession = blobSessionIn.Dto;
      if (blobSessionIn.Http.IsValid == false)
      {
        result.Message = "CreateBlobSessionAsync -> " + blobSessionIn.Http.Msg;
        return false;
      }
      return true;
    }
    public async Task<BimcloudFileUploadResult> UploadFileAsync(WebApiSessionContext contextIn, BimcloudFileUploadRequest input)
    {
      // Name is set first because UploadDataAsync uses result.Name as the uploaded file name.
      var result = new BimcloudFileUploadResult() { Name = input.FileName };
      var webContext = new WebApiSessionContext(contextIn);
      var resultSession = await StartUploadAsync(webContext, input.Destination, result);
      if (!resultSession)
      {
        return result;
      }
      // UploadDataAsync reports failure only through result.Message, so that field is checked
      // here, not the returned DTOs.
      var (batchDto, beginDto) = await UploadDataAsync(webContext, input.Destination, input.Stream, result);
      if (!string.IsNullOrWhiteSpace(result.Message))
      {
        return result;
      }
      await FinishUploadAsync(webContext, beginDto.UploadSessionId(), batchDto.BatchNameSpace(), input, result);
      return result;
    }

    /// <summary>
    /// Opens the blob session on the destination folder's inherited default blob server, using that
    /// id as the model server id.
    /// </summary>
    private async Task<bool> StartUploadAsync(WebApiSessionContext webContext, BimcloudFolder destination, BimcloudResultBase result)
    {
      var serverRequest = new GetInheritedDefaultBlobServerIdRequest(destination.Id); 
      var serverHttp = await webApi.GetInheritedDefaultBlobServerIdAsync(webContext, serverRequest).ConfigureAwait(false);
      if (serverHttp.Http.IsValid == false)
      {
        result.Message = "GetInheritedDefaultBlobServerIdAsync -> " + serverHttp.Http.Msg;
        return false;
      }
      var blobResult = await CreateBlobSessionAsync(webContext, serverHttp.Dto, result);
      if (!blobResult)
      {
        return false;
      }
      return true;

    }
    /// <summary>
    /// Returns both DTOs so FinishUploadAsync can use the upload session id and the batch
    /// namespace; if the batch step fails, an empty begin-upload DTO is returned alongside it.
    /// </summary>
    private async Task<(Models.Response.ResponseBeginBatchUploadDto, Models.Response.ResponseBeginUploadDto)> UploadDataAsync(WebApiSessionContext webContext, BimcloudFolder destination, Stream stream, BimcloudFileUploadResult result)
    {
      var batchRequest = new BeginBatchUploadRequest(); 
      var batchUploadHttp = await webApi.BeginBatchUploadAsync(webContext, batchRequest).ConfigureAwait(false);
      if (batchUploadHttp.Http.IsValid == false)
      {
        result.Message = "BeginBatchUploadAsync -> " + batchUploadHttp.Http.Msg; 
        return (batchUploadHttp.Dto, new Models.Response.ResponseBeginUploadDto());
      }

      // The upload is started at the destination path with the file name and the batch namespace,
      // tying it to the batch just opened.
      var beginRequest = new BeginUploadRequest(destination.Path, result.Name, batchUploadHttp.Dto.BatchNameSpace());
      var beginUploadHttp = await webApi.BeginUploadAsync(webContext, beginRequest).ConfigureAwait(false);
      if (beginUploadHttp.Http.IsValid == false)
      {
        result.Message = "BeginUploadAsync -> " + beginUploadHttp.Http.Msg;
        return (batchUploadHttp.Dto, beginUploadHttp.Dto);
      }
      // The whole stream is sent as one content part under the upload session id.
      var partRequest = new PutBlobContentPartRequest(
        beginUploadHttp.Dto.UploadSessionId(),
        result.Name,
        stream);
      var partHttp = await webApi.PutBlobContentPartAsync(webContext, partRequest).ConfigureAwait(false);
      if (partHttp.Http.IsValid == false)
      {
        result.Message = "PutBlobContentPartAsync -> " + partHttp.Http.Msg; 
        return (batchUploadHttp.Dto, beginUploadHttp.Dto);
      }
      return (batchUploadHttp.Dto, beginUploadHttp.Dto);
    }
    /// <summary>
    /// Commits the single upload, then the batch, reads the new blob id from the batch response,
    /// and closes the blob session, stopping with Message set at the first failure.
    /// </summary>
    private async Task FinishUploadAsync(WebApiSessionContext webContext, string uploadSessionId, string batchNameSpace, BimcloudFileUploadRequest input, BimcloudFileUploadResult result)
    {
      var commitRequest = new CommitUploadRequest(uploadSessionId); 
      var commitUploadHttp = await webApi.CommitUploadAsync(webContext, commitRequest).ConfigureAwait(false);
      if (commitUploadHttp.Http.IsValid == false)
      {
        result.Message = "CommitUploadAsync -> " + commitUploadHttp.Http.Msg; 
        return;
      }
      var commitBatchRequest = new CommitBatchUploadRequest(batchNameSpace);
      var commitBatchHttp = await webApi.CommitBatchUploadAsync(webContext, commitBatchRequest).ConfigureAwait(false);
      if (commitBatchHttp.Http.IsValid == false)
      {
        result.Message = "CommitBatchUploadAsync -> " + commitBatchHttp.Http.Msg; 
        return;
      }

      // The id comes from the first entry of the batch response; an empty Data list or a null
      // metadata or BlobId gives "", which the next check reports.
      result.Id = commitBatchHttp.Dto.Data.FirstOrDefault()?.StandardMetadata?.BlobId ?? "";
      if (string.IsNullOrWhiteSpace(result.Id))
      {
        result.Message = "No valid Id in response of CommitBatchUploadAsync";
        return;
      }
      var closeHttp = await webApi.CloseBlobSessionAsync(webContext, webContext.GetBlobSession.BlobSessionId()).ConfigureAwait(false);
      // CloseBlobSessionAsync returns the HTTP status object directly, so IsValid and Msg are read
      // without the .Http step used elsewhere.
      if (closeHttp.IsValid == false)
      {
        result.Message = "CloseBlobSessionAsync -> " + closeHttp.Msg; 
        return;
      }

      // IsValid becomes true only when every step succeeded and the id is non-blank, and only then
      // is Destination copied from the input.
      result.IsValid = string.IsNullOrWhiteSpace(result.Id) == false;
      if (result.IsValid)
      {
        result.Destination = input.Destination;
      }
    }

    #region Read
    public BimcloudFolderContent Read(Models.Response.ResponseResourcesByCriterionDto dto)
    {
      // Resources whose type is neither the folder nor the file constant are left out of both
      // lists.
      var item = new BimcloudFolderContent()
      {
        Folders = dto.Where(resource => resource.Type == constantsService.Content.folderType).Select(ReadFolder).ToList(),
        Files = dto.Where(resource => resource.Type == constantsService.Content.fileType).Select(ReadBlob).ToList(),
      };
      return item;      
    }
    public BimcloudFolder ReadFolder(Models.Response.ResourceByCriterionDto criterionDto)
    {
      var item = new BimcloudFolder()
      {
        Id = criterionDto.Id,
        Name = criterionDto.Name,
        ParentName = criterionDto.ParentName,
        ParentId = criterionDto.ParentId,
        Path = criterionDto.Path,
        Children = criterionDto.FoldersId.ToList(),
        ModelServerId = criterionDto.ModelServerId,
      };
      return item;
    }
    public BimcloudFile ReadBlob(Models.Response.ResourceByCriterionDto criterionDto)
    {
      var item = new BimcloudFile()
      {
        Id = criterionDto.Id,
        Name = criterionDto.Name,
        ParentName = criterionDto.ParentName,
        ParentId = criterionDto.ParentId,
        FileSize = GetFileSize(criterionDto.Size),
        Revision = "(r.c." + (criterionDto.CurrentRevision.Split(':').FirstOrDefault() ?? "0") + ")",
        ModelServerId = criterionDto.ModelServerId,
      };

      return item;
    }
    /// <summary>
    /// Divides by 1000 rather than 1024, e.g. 2500 gives "2.5 kB", with the decimal separator taken
    /// from the current culture.
    /// </summary>
    public string GetFileSize(long size)
    {
      return string.Format("{0} kB", size / 1000.0);
    }
    /// <summary>
    /// The size parameter holds the revision text; "7:x" gives "7".
    /// </summary>
    public string GetRevision(string size)
    {
      return size.Split(':').FirstOrDefault() ?? "0"; 
    }
    /// <summary>
    /// unixDate is milliseconds since the Unix epoch in UTC, converted to the machine's local time;
    /// 86400000 is one day after the epoch.
    /// </summary>
    public DateTime GetDateTime(long unixDate)
    {
      var dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
      var item = dt.AddMilliseconds(unixDate).ToLocalTime();
      return item;
    }
    public void ReadBlobHistory(Models.Response.ResponseGetBlobHistoryDto dto, BimcloudBlobHistory target)
    {
      // Replaces target.Revisions with one mapped revision per Data entry, in response order.
      target.Revisions = dto.Data.Select(ReadBlobHistoryData).ToList();
    }
    public BimcloudBlobRevision ReadBlobHistoryData(Models.Response.ResponseGetBlobHistoryDataDto dto)
    {
      // Size, creation time and revision use the same helpers as the file listing, so both views
      // format them alike.
      var item = new BimcloudBlobRevision()
      {
        Size = GetFileSize(dto.Size),
        Created = GetDateTime(dto.Created),
        CreatedByUserName = dto.CreatedByUserName,
        Modification = dto.Modification,
        Revision = GetRevision(dto.Revision),
      };
      return item;
    }

    #endregion
  }
}
