using System.IO;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Events;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;

namespace DraneNia.Bimcloud.Core.Implementation.Application
{
    /// <summary>
    /// The tool's context: its start, the link to the host, and the file dialogs it asks for.
    /// </summary>
    public interface IBimcloudApplicationContextService : IApplicationContextServiceWpf<BimcloudInputJsonCore>
    {
        string SafFileFilter { get; }

        string AllFilesFilter { get; }

        void UserCallSafExport();

        void InitializeContext(ApplicationContext<BimcloudInputJsonCore> context);

        Task<ApplicationContext<BimcloudInputJsonCore>> InitializeContextAsync();

        FileInfo GetUserFileForExport();

        OpenFileEventResult OpenFile(string userSafFileName);

        string AskUserForSaveFilePath(string userSafFileName);

        string SafFileGeneralUser();
    }

    /// <summary>
    /// Reloads the tool: clears the model info and the BIMcloud session.
    /// </summary>
    public interface IBimcloudApplicationLoader : IApplicationLoaderWpf
    {
        new Task ApplicationReloadAsync();
    }

    public interface IBimcloudEventConnector : IApplicationEventConnector
    {
    }
}

namespace DraneNia.Bimcloud.Core.Implementation.Files
{
    using DraneNia.Kernel.Common.Contracts.Application.Files;
    using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

    /// <summary>
    /// The files of the tool: input, output, shared data, the host's ADM export, the SAF file written from it.
    /// </summary>
    public interface IBimcloudFileReaderWriter : IApplicationFileReaderWriter<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>
    {
        ExchangeResult CreateSafFromOutputModelFile(FileInfo safFile);

        /// <summary>
        /// The file's content in memory, or null when it cannot be read.
        /// </summary>
        Stream ReadFileStream(string fileFullPath);

        /// <summary>
        /// Writes the stream, from its start, as the file of that name in the directory.
        /// </summary>
        void SaveStreamAsFile(string directory, Stream stream, string fileName);
    }
}

namespace DraneNia.Bimcloud.Core.Implementation.Navigation
{
    using DraneNia.Kernel.MvvmCross.Contracts.Navigation;

    public interface IBimcloudNavigation : IMvxNavigationServiceWrapper
    {
    }
}
