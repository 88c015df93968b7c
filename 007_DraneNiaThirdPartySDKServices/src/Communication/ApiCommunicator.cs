/*
 * Carries messages over a folder link. Initialize stores the settings, creates the read and write
 * folders, and has a folder monitor pass each matching JSON file in the read folder to
 * MessageReceived. Send writes messages through a file writer under the same name prefix, with
 * their type name. Subclasses supply the two folders; the third-party one takes them from the
 * settings and throws if asked before Initialize. Dispose stops only the monitor.
 */
using System;
using System.IO;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Communication;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Utils;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// The third party's end of the message link with the connector.
    /// </summary>
    public interface IThirdPartyApiCommunicator : IDisposable
    {
        event ApiCommunicatorMessageReceivedHandler MessageReceived;

        void Initialize(ApiCommunicatorSettings settings);

        void Send(IApiMessage message);

        void Send(IApiMessage message, string targetFolder);
    }

    /// <summary>
    /// One side of a message link: the messages written to ReadFolder (with their type) are raised as
    /// MessageReceived, and Send writes a message to WriteFolder or to another folder.
    /// </summary>
    public abstract class ApiCommunicator : IDisposable
    {
        /// <summary>
        /// The same prefix and extension name the files written and filter the files read, so a
        /// file written by one communicator matches the filter of another that reads that folder.
        /// </summary>
        private const string FilePrefix = "api_message_";
        private const string Extension = ".json";
        private readonly IFolderMonitor readFolderWatcher;
        private readonly IApiFileWriter writer;
        private readonly IApiLogger logger;
        /// <summary>
        /// This is null until Initialize, and being set is what marks the instance as initialized.
        /// Subclasses read their folders from it.
        /// </summary>
        protected ApiCommunicatorSettings configuration;

        protected ApiCommunicator(IFolderMonitor readFolderWatcher, IApiFileWriter writer, IApiLogger logger)
        {
            this.readFolderWatcher = readFolderWatcher;
            this.writer = writer;
            this.logger = logger;
        }

        public event ApiCommunicatorMessageReceivedHandler MessageReceived;

        protected abstract string ReadFolder { get; }

        protected abstract string WriteFolder { get; }

        /// <summary>
        /// May be called once; both folders are created.
        /// </summary>
        public void Initialize(ApiCommunicatorSettings settings)
        {
            // A second call throws before anything changes, so the settings and the monitor stay
            // fixed for the life of the instance.
            if (configuration != null)
            {
                throw new InvalidOperationException($"{GetType().Name} is initialized already.");
            }

            // The settings are stored before the folders are read, because the subclass takes
            // ReadFolder and WriteFolder from them. A null argument throws and leaves the instance
            // uninitialized.
            configuration = settings ?? throw new ArgumentNullException(nameof(settings));
            Directory.CreateDirectory(ReadFolder);
            Directory.CreateDirectory(WriteFolder);
            // Monitoring starts only once both folders exist.
            readFolderWatcher.MonitorFolder<IApiMessage>(new FolderMonitorSettings(new DirectoryInfo(ReadFolder), FilePrefix, Extension), OnMessage);
        }

        public void Send(IApiMessage message)
        {
            // In the third-party subclass, WriteFolder throws NotSupportedException until
            // Initialize has run.
            Send(message, WriteFolder);
        }

        public void Send(IApiMessage message, string targetFolder)
        {
            logger.Debug($"Sending {message} to {targetFolder}");
            // The type name is written into the file because the reading side deserializes into
            // the IApiMessage interface.
            writer.Write(targetFolder, message, new ApiFileWriterSettings { Prefix = FilePrefix, Extension = Extension, ShouldIncludeTypeName = true });
        }

        private void OnMessage(IApiMessage message)
        {
            // A message that arrives while no handler is attached reaches no one.
            MessageReceived?.Invoke(this, message);
        }

        public void Dispose()
        {
            // Only the watching stops; the folders and any files in them are left as they are.
            readFolderWatcher.Dispose();
        }
    }

    internal sealed class ApiCommunicatorForThirdPartyWithConnector : ApiCommunicator, IThirdPartyApiCommunicator
    {
        public ApiCommunicatorForThirdPartyWithConnector(IFolderMonitor readFolderWatcher, IApiFileWriter writer, IApiLogger logger)
            : base(readFolderWatcher, writer, logger)
        {
        }

        /// <summary>
        /// configuration is null only before Initialize, so these throw until then. Initialize sets
        /// configuration before it reads them.
        /// </summary>
        protected override string ReadFolder => configuration?.ReadFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForThirdPartyWithConnector)} is not initialized.");

        protected override string WriteFolder => configuration?.WriteFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForThirdPartyWithConnector)} is not initialized.");
    }
}
