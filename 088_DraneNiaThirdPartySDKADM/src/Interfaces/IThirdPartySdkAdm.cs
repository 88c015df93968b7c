/*
 * Declares the contracts through which a third party exchanges a structural model with the
 * analysis program as an AnalysisModel, and runs project, calculation and report commands there.
 * The public wrapper and model service are the outside face. Inside, the signatures chain into two
 * paths. On reading, ISENToSAFService returns a SAF FileInfo and ISAFToADMService turns that file
 * into an AnalysisModel. On writing, IADMToSAFService writes an AnalysisModel as a SAF file in a
 * temp folder and ISAFToNORDEVANService takes that FileInfo. The read and write services each also
 * take a ThirdPartySdkAdmConfiguration.
 */
using System;
using System.IO;
using System.Threading;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Implementation;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Commands.Providers;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.ThirdParty.SDK.ADM.Interfaces
{
    /// <summary>
    /// A third party's access to the analysis program's model as an analysis model, and to its project,
    /// calculation and reports.
    /// </summary>
    public interface IThirdPartySdkAnalysisDataModelWrapper : IDisposable
    {
        Guid ApplicationIdentifier { get; }

        /// <summary>
        /// Reads the whole model, while the next method reads only the objects selected in the
        /// program; the same whole-or-selection split runs through Read/ReadSelection and
        /// GetSAFFromJalvaVex/GetSelectionAsSAFFromJalvaVex.
        /// </summary>
        AnalysisModel GetAnalysisModelFromJalvaVex();

        AnalysisModel GetSelectedObjectsFromJalvaVex();

        bool SendAnalysisModelToJalvaVex(AnalysisModel model);

        /// <summary>
        /// The partial send lines up with WriteSelection and HasSentPartialSafFileToJalvaVex, the
        /// full send with Write and HasSentSafFileToJalvaVex.
        /// </summary>
        bool SendPartialAnalysisModelToJalvaVex(AnalysisModel analysisModel);

        /// <summary>
        /// saveBehavior is a flags value of None, SaveCurrentProject or SaveCurrentProjectAs;
        /// saveCurrentProjectAs is the other name that goes with the SaveCurrentProjectAs case. The
        /// same pair recurs in the close, open and save calls.
        /// </summary>
        bool ShutdownJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs);

        bool CloseProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs);

        bool OpenProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs, string absolutePathOfProjectToOpen);

        bool SaveProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs);

        bool ConfigureCalculationsInJalvaVex(CalculationSettingsProvider settingsProvider);

        /// <summary>
        /// Each long-running command comes in two overloads, one of them with
        /// timeoutInMilliseconds, the same kind of int timeout that
        /// IThirdPartySdkCommandService.SendCommand takes.
        /// </summary>
        bool StartCalculationInJalvaVex(CalculationType calculationType, string[] loadCases, string[] nonlinearLoadCombinations);

        bool StartCalculationInJalvaVex(CalculationType calculationType, string[] loadCases, string[] nonlinearLoadCombinations, int timeoutInMilliseconds);

        bool GenerateEngineeringReportInJalvaVex(string reportName);

        bool GenerateEngineeringReportInJalvaVex(string reportName, int timeoutInMilliseconds);

        bool ExportEngineeringReportFromJalvaVex(string reportName, EngineeringReportExportFormat fileFormat, string exportAs);

        bool ExportEngineeringReportFromJalvaVex(string reportName, EngineeringReportExportFormat fileFormat, string exportAs, int timeoutInMilliseconds);

        /// <summary>
        /// The callback has the OnLogEventHandler type, the same one as the model service's
        /// OnLogEvent, so it receives the SDK's LogEvent values.
        /// </summary>
        void EnableLogging(OnLogEventHandler callback);

        void DisableLogging();
    }

    /// <summary>
    /// Builds the model service, either from a configuration alone (GetService) or by registering
    /// with a RegisterCommand and the program's temp folder. LaunchJalvaVex starts the program from
    /// its executable path with a project.
    /// </summary>
    internal interface IThirdPartySdkAdmBootstrapper : IDisposable
    {
        IFileService FileService { get; }

        IScopedServiceProvider Scope { get; }

        IThirdPartySdkAnalysisModelService GetService(ThirdPartySdkAdmConfiguration configuration);

        IThirdPartySdkAnalysisModelService RegisterApplication(RegisterCommand registerCommand, string jalvaVexTempFolderPath, ThirdPartySdkAdmConfiguration configuration);

        void LaunchJalvaVex(string jalvaVexTempFolder, string tortetraExecutablePath, string esaProject);
    }

    /// <summary>
    /// Unlike the wrapper, it offers a generic SendCommandToJalvaVex for any class implementing
    /// IApiMessage, and an Initialize that takes both the ADM configuration and the communicator
    /// settings.
    /// </summary>
    public interface IThirdPartySdkAnalysisModelService : IDisposable
    {
        event OnLogEventHandler OnLogEvent;

        bool IsServiceInitialized { get; }

        void Initialize(ThirdPartySdkAdmConfiguration configuration, ApiCommunicatorSettings thirdPartySdkConfiguration);

        AnalysisModel GetAnalysisModelFromJalvaVex();

        AnalysisModel GetSelectedObjectsFromJalvaVex();

        bool SendAnalysisModelToJalvaVex(AnalysisModel model);

        bool SendPartialAnalysisModelToJalvaVex(AnalysisModel model);

        bool SendCommandToJalvaVex<TCommand>(TCommand command) where TCommand : class, IApiMessage;

        bool SendCommandToJalvaVex<TCommand>(TCommand command, int timeoutInMilliseconds) where TCommand : class, IApiMessage;
    }

    /// <summary>
    /// Copies the ADM configuration onto the communicator's result and export settings, which are
    /// passed in and changed in place.
    /// </summary>
    internal interface IThirdPartySdkAdmConfigurationProcessor
    {
        void ApplyConfigurationToApiResultSetting(ApiResultSetting apiResultSetting, ThirdPartySdkAdmConfiguration configuration);

        void ApplyConfigurationToApiExportSetting(ApiExportSetting apiExportSetting, ThirdPartySdkAdmConfiguration configuration);
    }

    internal interface IThirdPartySdkAdmReadService : IDisposable
    {
        AnalysisModel Read(ApiCommunicatorSettings thirdPartySdkConfigation, ThirdPartySdkAdmConfiguration configuration);

        AnalysisModel ReadSelection(ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration);
    }

    /// <summary>
    /// Has the analysis program write its model, or its selection, as a SAF file.
    /// </summary>
    internal interface ISENToSAFService
    {
        /// <summary>
        /// The ManualResetEvent belongs to the caller, so the wait for the running command is
        /// shared with whoever passes it in.
        /// </summary>
        FileInfo GetSAFFromJalvaVex(ManualResetEvent waitForRunningCommandEvent, ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration);

        FileInfo GetSelectionAsSAFFromJalvaVex(ManualResetEvent waitForRunningCommandEvent, ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration);
    }

    internal interface ISAFToADMService
    {
        AnalysisModel ReadSafFile(FileInfo safFile);
    }

    internal interface IThirdPartySdkAdmWriteService : IDisposable
    {
        bool Write(AnalysisModel analyisModel, string tempFolder, ThirdPartySdkAdmConfiguration configuration);

        bool WriteSelection(AnalysisModel analysisModel, string tempFolder, ThirdPartySdkAdmConfiguration configuration);
    }

    internal interface IADMToSAFService
    {
        /// <summary>
        /// Writes into the given temp folder and returns the file, the FileInfo that
        /// ISAFToNORDEVANService takes.
        /// </summary>
        FileInfo WriteSafFile(AnalysisModel model, string tempFolder);
    }

    /// <summary>
    /// Has the analysis program read a SAF file into its model.
    /// </summary>
    internal interface ISAFToNORDEVANService
    {
        bool HasSentSafFileToJalvaVex(FileInfo safFile, ManualResetEvent waitForRunningCommandEvent, ThirdPartySdkAdmConfiguration configuration);

        bool HasSentPartialSafFileToJalvaVex(FileInfo safFile, ManualResetEvent waitForRunningCommandEvent, ThirdPartySdkAdmConfiguration configuration);
    }

    internal interface IThirdPartySdkCommandService
    {
        /// <summary>
        /// Returns a TCommand, a message of the same type as the one sent.
        /// </summary>
        TCommand SendCommand<TCommand>(TCommand command, int timeout) where TCommand : class, IApiMessage;
    }
}
