/*
 * Adds Bimcloud-specific file operations to the generic application file reader/writer. It reads
 * the exported model JSON into an exchange result and writes the current exchange model to an
 * Excel SAF file in the configured SAF version. It also loads files fully into memory streams and
 * saves streams to disk. Every read of Bimcloud state goes through the query worker obtained from
 * the base class, so results reflect the store at call time.
 */
using System;
using System.IO;

using GarveNor.CodeContracts;

using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Files;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.Application.Files;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

namespace DraneNia.Bimcloud.Core.Implementation.Files
{
    internal sealed class BimcloudFileReaderWriter : ApplicationFileReaderWriterBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>, IBimcloudFileReaderWriter
    {
        /// <summary>
        /// Looked up through GetWorker on every access rather than cached, so it always reflects
        /// the worker the base currently holds.
        /// </summary>
        private IBimcloudApplicationQuery QueryBimcloud => GetWorker<IBimcloudApplicationQuery>();
        private readonly ICoreToExcelFileService coreToExcelFileService;
        private readonly IJsonToCoreFileService jsonToCoreFileService;

        public BimcloudFileReaderWriter(IBimcloudApplicationQuery query,
            IIocAdapter<IEasyJsonMaker<BimcloudInputJsonCore>> jsonMakerIn,
            IIocAdapter<IEasyJsonMaker<BimcloudOutputJsonCore>> jsonMakerOut,
            IIocAdapter<IEasyJsonMaker<BimcloudApplicationShared>> jsonMakerShared,
            IIocAdapter<IUntilConditionWorker> conditionWorker,
            IIocAdapter<IJsonToCoreFileService> jsonToCoreFileService,
            IIocAdapter<ICoreToExcelFileService> coreToExcelFileService) : base(query, jsonMakerIn.GetServiceProxy(), jsonMakerOut.GetServiceProxy(), jsonMakerShared.GetServiceProxy(), conditionWorker.GetServiceProxy())
        {
            // Each adapter is null-checked before its proxy is taken, so a missing registration
            // fails at construction rather than at first use.
            this.coreToExcelFileService = Guard.IsNotNull(coreToExcelFileService, nameof(coreToExcelFileService)).GetServiceProxy();
            this.jsonToCoreFileService = Guard.IsNotNull(jsonToCoreFileService, nameof(jsonToCoreFileService)).GetServiceProxy();
        }
        /// <summary>
        /// Returns an empty ExchangeCoreResult unless the export info reports IsOk. Only then is
        /// the export file at AdmTortetraExportFileFullPath parsed.
        /// </summary>
        public override ExchangeCoreResult ReadAdmJsonOutputModelFile()
        {
            var ret = new ExchangeCoreResult();
            if (QueryBimcloud.TortetraModelExportInfo.IsOk)
            {
                ret = jsonToCoreFileService.ReadJson(QueryBimcloud.AdmTortetraExportFileFullPath);
            }
            return ret;
        }

        /// <summary>
        /// Checks run in order: file name, then target directory, then exchange validity. Bad input
        /// yields status Error, while an invalid exchange yields NotOk, so callers can tell the two
        /// apart. For example, a valid path with IsExchangeOk false returns NotOk and writes
        /// nothing.
        /// </summary>
        public ExchangeResult CreateSafFromOutputModelFile(FileInfo safFile)
        {
            if (string.IsNullOrWhiteSpace(safFile.Name))
            {
                return new ExchangeResult() { Exception = new Exception("File has invalid name !"), Status = Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Error };
            }
            if (!Directory.Exists(safFile.DirectoryName))
            {
                return new ExchangeResult() { Exception = new Exception("Directory does not exist !"), Status = Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Error };
            }
            if (!QueryBimcloud.IsExchangeOk)
            {
                return new ExchangeResult() { Exception = new Exception("Adm file is invalid !"), Status = Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.NotOk };
            }

            return coreToExcelFileService.WriteExcelInVersion(QueryBimcloud.Exchange.Model, safFile.FullName, QueryBimcloud.SafVersion);
        }

        /// <summary>
        /// Copies the whole file into memory, so the returned stream holds no file handle. Missing
        /// files and other IOExceptions return null. Exceptions outside IOException, such as
        /// UnauthorizedAccessException, propagate.
        /// </summary>
        public Stream ReadFileStream(string fileFullPath)
        {
            try
            {
                return new MemoryStream(File.ReadAllBytes(fileFullPath));
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Rewinds seekable streams so the full content is copied; a non-seekable stream is copied
        /// from its current position. File.Create overwrites an existing file, and the caller keeps
        /// ownership of the stream, which is not disposed here.
        /// </summary>
        public void SaveStreamAsFile(string directory, Stream stream, string fileName)
        {
            Guard.IsNotNull(stream, nameof(stream));
            if (stream.CanSeek) stream.Position = 0;
            using (var file = File.Create(Path.Combine(directory, fileName)))
            {
                stream.CopyTo(file);
            }
        }
    }
}
