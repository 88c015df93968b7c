using System;
using System.IO;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Communication;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Utils;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// One side of a file link: reads the TRead files that appear in ReadFolder and writes TWrite files to
    /// WriteFolder.
    /// </summary>
    public interface IApiCommunicator<TRead, TWrite> : IDisposable
    {
        string ReadFolder { get; }

        string WriteFolder { get; }

        void Init(ApiCommunicatorSettings configurationInput, Action<TRead> userCallback);

        void Execute(TWrite data);
    }

    /// <summary>
    /// The third party's end of the command link: writes commands, reads the responses.
    /// </summary>
    public interface IApiCommunicator3RdParty : IApiCommunicator<ApiResponse, ApiCommand>
    {
    }

    /// <summary>
    /// The connector's end of the command link with a third party: reads its commands, writes the responses.
    /// </summary>
    public interface IApiCommunicatorEndPoint : IApiCommunicator<ApiCommand, ApiResponse>
    {
    }

    /// <summary>
    /// A file link whose folders and file name starts the subclass gives. Init creates both folders and starts
    /// watching the read folder; files that were there before are not read.
    /// </summary>
    public abstract class ApiCommunicatorBase<TRead, TWrite> : IApiCommunicator<TRead, TWrite>
    {
        private const string Extension = ".json";
        private readonly IFolderMonitor folderMonitor;
        private readonly IApiFileWriter writer;
        protected ApiCommunicatorSettings configuration;

        protected ApiCommunicatorBase(IFolderMonitor folderMonitor, IApiFileWriter writer)
        {
            this.folderMonitor = folderMonitor;
            this.writer = writer;
        }

        public abstract string ReadFolder { get; }

        public abstract string WriteFolder { get; }

        protected abstract string ReadFilePrefix { get; }

        protected abstract string WriteFilePrefix { get; }

        public virtual void Init(ApiCommunicatorSettings configurationInput, Action<TRead> userCallback)
        {
            configuration = configurationInput ?? throw new ArgumentNullException(nameof(configurationInput));
            Directory.CreateDirectory(ReadFolder);
            Directory.CreateDirectory(WriteFolder);
            folderMonitor.MonitorFolder(new FolderMonitorSettings(new DirectoryInfo(ReadFolder), ReadFilePrefix, Extension), userCallback);
        }

        public virtual void Execute(TWrite data)
        {
            writer.Write(WriteFolder, data, new ApiFileWriterSettings { Prefix = WriteFilePrefix, Extension = Extension });
        }

        public bool IsInitialized()
        {
            return configuration != null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                folderMonitor.Dispose();
            }
        }
    }

    internal sealed class ApiCommunicator3RdParty : ApiCommunicatorBase<ApiResponse, ApiCommand>, IApiCommunicator3RdParty
    {
        public ApiCommunicator3RdParty(IFolderMonitor folderMonitor, IApiFileWriter writer)
            : base(folderMonitor, writer)
        {
        }

        public override string ReadFolder => configuration?.ReadFolder ?? string.Empty;

        public override string WriteFolder => configuration?.WriteFolder ?? string.Empty;

        protected override string ReadFilePrefix => "api_response_";

        protected override string WriteFilePrefix => "api_command_";

        /// <summary>
        /// Tells the connector at once that this side listens; it holds its responses back until then.
        /// </summary>
        public override void Init(ApiCommunicatorSettings configurationInput, Action<ApiResponse> userCallback)
        {
            base.Init(configurationInput, userCallback);
            Execute(Factory.ApiCommandFactory.CreateThirdPartyReadyApiCommand());
        }
    }

    internal sealed class ApiCommunicatorEndPoint : ApiCommunicatorBase<ApiCommand, ApiResponse>, IApiCommunicatorEndPoint
    {
        public ApiCommunicatorEndPoint(IFolderMonitor folderMonitor, IApiFileWriter writer)
            : base(folderMonitor, writer)
        {
        }

        public override string ReadFolder => configuration?.WriteFolder ?? string.Empty;

        public override string WriteFolder => configuration?.ReadFolder ?? string.Empty;

        protected override string ReadFilePrefix => "api_command_";

        protected override string WriteFilePrefix => "api_response_";
    }
}
