using System;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Infrastructure;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.BimExchange.Core.Contracts.Application
{
    /// <summary>
    /// The tool's context: its setting, its events, and the output JSON that tells the host what happened.
    /// </summary>
    public interface IBimExchangeApplicationContextService : IBimExchangeInitialization
    {
        IBimExchangeSetting Setting { get; }

        IBimExchangeApplicationEventHandlers EventHandlers { get; }

        /// <summary>
        /// The folder the tool runs from.
        /// </summary>
        string StartDirectory { get; }

        string GetModelOutFullPath();

        void HideApplication();

        void WriteModelImport(ModelWriteStatus status);

        void WriteExportResults();

        void WriteErrorBimOperation(string msg);

        void ShowErrorBimExport();

        void WriteDisconnectBimPlus();

        void WriteConnectionBimPlus();
    }

    /// <summary>
    /// The start of the context.
    /// </summary>
    public interface IBimExchangeInitialization
    {
        void InitializeContext(BimExchangeApplicationContext context);

        void WriteFrameWorkReady();

        void PrepareForReLoad();
    }

    public interface IBimExchangeApplicationEventHandlers : IApplicationEventHandlers
    {
    }

    public interface IBimExchangeApplicationStateExporter
    {
        BimExchangeOutputJsonCore PrepareOkState(ApplicationViewState viewState);

        BimExchangeOutputJsonCore PrepareNotStartedState(Exception exception);
    }

    /// <summary>
    /// The input of the host and the BIM+ and export settings of the user, with their files.
    /// </summary>
    public interface IBimExchangeSetting
    {
        BimExchangeInputJsonCore UserSetting { get; }

        BimPlusConnectionSetting BimPlusSettings { get; }

        ExportSetting BimPlusExportSettings { get; }

        ApplicationBimMode GetBimMode();

        bool IsConnectedMode();

        bool IsShowInTaskBar();

        bool CanUserClose();

        bool AreResultsAvailable();

        string GetModelInFullPath();

        string GetErrorFileFullPath();

        void WriteJsonBimPlusConnectionSetting();

        void WriteJsonTortetraExchangeExportSetting(ExportSetting setting);
    }

    /// <summary>
    /// The setting as the context changes it.
    /// </summary>
    public interface IBimExchangeSettingInternal : IBimExchangeSetting
    {
        string OutputJsonFileName { get; }

        void InitializeContext(BimExchangeApplicationContext context);

        void SetUserSetting(BimExchangeInputJsonCore userSetting);

        bool IsSharedReady();

        /// <summary>
        /// The host wrote its model again.
        /// </summary>
        void IsModelWriteStatusChangedCallBack();

        void PrepareForReLoad();

        string GetWorkingDirectoryFullPath();
    }
}

namespace DraneNia.BimExchange.Core.Contracts.Infrastructure
{
    public interface IBimExchangeConstants
    {
        string ExportSettingFileName { get; }

        string TortetraExchangeErrorFileName { get; }

        string InputJsonFileName { get; }

        string OutputJsonFileName { get; }
    }
}
