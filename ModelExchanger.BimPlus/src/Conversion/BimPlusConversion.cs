using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using GarveNor.Events;
using GarveNor.Exceptions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.BimPlus.Client.Implementation;
using ModelExchanger.BimPlus.Client.Models;
using ModelExchanger.Json.Conversion.Contracts;

namespace ModelExchanger.BimPlus.Conversion.Contracts
{
    /// <summary>
    /// Sends an analysis model to BIM+, as a new revision of the connection's division (or of a new division
    /// of the connection's project, named after the model).
    /// </summary>
    public interface IBimPlusExportService
    {
        Task ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo connectionInfo);
    }

    /// <summary>
    /// The same, giving the new revision a name and a description.
    /// </summary>
    public interface IBimPlusExportWithRevisionService
    {
        Task ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo connectionInfo, RevisionInfo revisionInfo);
    }

    /// <summary>
    /// Reads the analysis model of the connection's division, in its revision (or the newest).
    /// </summary>
    public interface IBimPlusImportService
    {
        Task<AnalysisModel> ImportAsync(BimPlusApiConnectionInfo connectionInfo);
    }
}

namespace ModelExchanger.BimPlus.Conversion.Implementation
{
    using ModelExchanger.BimPlus.Conversion.Contracts;

    /// <summary>
    /// The model travels in its JSON form; each call signs in with its own client and tells its progress
    /// (ProgressEvent: signed in, model written, uploaded).
    /// </summary>
    public sealed class BimPlusExportService : IBimPlusExportService, IBimPlusExportWithRevisionService
    {
        private readonly IJsonExportService jsonExport;
        private readonly IEventService eventService;

        public BimPlusExportService(IJsonExportService jsonExport, IEventService eventService)
        {
            this.jsonExport = Guard.IsNotNull(jsonExport, nameof(jsonExport));
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
        }

        public Task ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo connectionInfo) => ExportAsync(model, connectionInfo, null);

        public async Task ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo connectionInfo, RevisionInfo revisionInfo)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(connectionInfo, nameof(connectionInfo));
            var client = new BimPlusClient();
            await client.AuthenticateAsync(connectionInfo).ConfigureAwait(false);
            eventService.Publish(new ProgressEvent(10, "Signed in"));
            var divisionId = connectionInfo.DivisionId;
            if (!divisionId.HasValue)
            {
                var project = (await client.GetProjectsAsync().ConfigureAwait(false)).FirstOrDefault(item => item.Id == connectionInfo.ProjectId)
                              ?? throw new ModelExchangerException($"Error communicating with BIM+: the project {connectionInfo.ProjectId} does not exist");
                divisionId = (await client.CreateDivisionAsync(project, model.ModelInformation?.Name ?? "Model").ConfigureAwait(false)).Id;
            }

            var stream = new MemoryStream();
            jsonExport.Export(model, stream);
            eventService.Publish(new ProgressEvent(50, "Model written"));
            await client.UploadModelAsync(divisionId.Value, stream.ToArray(), revisionInfo, CancellationToken.None).ConfigureAwait(false);
            eventService.Publish(new ProgressEvent(100, "Uploaded"));
        }
    }

    public sealed class BimPlusImportService : IBimPlusImportService
    {
        private readonly IJsonImportService jsonImport;

        public BimPlusImportService(IJsonImportService jsonImport)
        {
            this.jsonImport = Guard.IsNotNull(jsonImport, nameof(jsonImport));
        }

        public async Task<AnalysisModel> ImportAsync(BimPlusApiConnectionInfo connectionInfo)
        {
            Guard.IsNotNull(connectionInfo, nameof(connectionInfo));
            if (!connectionInfo.DivisionId.HasValue) throw new ModelExchangerException("Error communicating with BIM+: no division is chosen");
            var client = new BimPlusClient();
            await client.AuthenticateAsync(connectionInfo).ConfigureAwait(false);
            var content = await client.DownloadModelAsync(connectionInfo.DivisionId.Value, connectionInfo.RevisionNumber, CancellationToken.None).ConfigureAwait(false);
            return jsonImport.Import(new MemoryStream(content));
        }
    }
}
