/*
 * Holds the settings the exchange tool reads while it runs: the host's input, the BIM+ connection
 * setting and the export setting. Until InitializeContext stores the application context,
 * UserSetting hands back a new empty input on every read, and SetUserSetting needs that context to
 * exist. InitializeContext also points the connection helper at the shared folder. The path
 * getters join the input's working directory with a file name from the input or the constants. The
 * export setting lives in memory and is written as JSON into the working directory.
 */
using System.IO;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Contracts.Infrastructure;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Infrastructure;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using GarveNor.CodeContracts;

namespace DraneNia.BimExchange.Core.Implementation.Application
{
    /// <summary>
    /// The host's input and the user's BIM+ connection (kept in the shared folder) and export setting (kept in
    /// the working folder).
    /// </summary>
    internal sealed class BimExchangeSetting : IBimExchangeSettingInternal
    {
        /// <summary>
        /// Connection-setting helper; its working directory is set by InitializeContext, and its
        /// BimPlusConnectionSetting is read again on each access.
        /// </summary>
        private readonly IBimPlusConnectionSettingHelper bimPlusSetting;
        private readonly IEasyJsonMaker<ExportSetting> exportSettingJson;
        private readonly IBimExchangeConstants constants;
        /// <summary>
        /// Null until InitializeContext runs; IsSharedReady reports exactly this.
        /// </summary>
        private BimExchangeApplicationContext context;

        public BimExchangeSetting(IIocAdapter<IBimPlusConnectionSettingHelper> bimPlusSetting, IIocAdapter<IEasyJsonMaker<ExportSetting>> exportSettingJson, IBimExchangeConstants constants)
        {
            this.bimPlusSetting = Guard.IsNotNull(bimPlusSetting, nameof(bimPlusSetting)).GetServiceProxy();
            this.exportSettingJson = Guard.IsNotNull(exportSettingJson, nameof(exportSettingJson)).GetServiceProxy();
            this.constants = Guard.IsNotNull(constants, nameof(constants));
        }

        /// <summary>
        /// With no context, or no UserSetting in it, each read gives a fresh default object, so
        /// changes made to it are not kept.
        /// </summary>
        public BimExchangeInputJsonCore UserSetting => context?.UserSetting ?? new BimExchangeInputJsonCore();

        public BimPlusConnectionSetting BimPlusSettings => bimPlusSetting.BimPlusConnectionSetting;

        /// <summary>
        /// Starts as a default ExportSetting and is replaced only by
        /// WriteJsonTortetraExchangeExportSetting; nothing here reads it from disk.
        /// </summary>
        public ExportSetting BimPlusExportSettings { get; private set; } = new ExportSetting();

        public string OutputJsonFileName => constants.OutputJsonFileName;

        public void InitializeContext(BimExchangeApplicationContext applicationContext)
        {
            // The context must be assigned before the next line, because UserSetting reads through
            // it.
            context = Guard.IsNotNull(applicationContext, nameof(applicationContext));
            // The helper works in the shared folder (WorkingSharedDirectory), not in the working
            // folder used by the path getters below.
            bimPlusSetting.SetWorkingDirectory(UserSetting.Shared.WorkingSharedDirectory);
        }

        public void SetUserSetting(BimExchangeInputJsonCore userSetting) => context.UserSetting = Guard.IsNotNull(userSetting, nameof(userSetting));

        public bool IsSharedReady() => context != null;

        /// <summary>
        /// The BIM+ setting stays as the tool keeps it: it was read at the start and the tool writes each change.
        /// </summary>
        public void IsModelWriteStatusChangedCallBack()
        {
        }

        /// <summary>
        /// A reload keeps the user's BIM+ setting and export setting.
        /// </summary>
        public void PrepareForReLoad()
        {
        }

        public string GetWorkingDirectoryFullPath() => UserSetting.Shared.WorkingDirectory;

        public ApplicationBimMode GetBimMode() => UserSetting.Shared.BimMode;

        /// <summary>
        /// Connected mode comes from the BIM+ connection setting, not from the host's input.
        /// </summary>
        public bool IsConnectedMode() => BimPlusSettings.Shared.TortetraFileBimPlusConnectionState == TortetraFileBimPlusConnectionState.Connected;

        public bool IsShowInTaskBar() => UserSetting.Shared.IsShowInTaskBar;

        public bool CanUserClose() => UserSetting.Shared.CanUserClose;

        public bool AreResultsAvailable() => UserSetting.Shared.AreResultsAvailable;

        /// <summary>
        /// For a working directory "work" and a model file name "model.json", the result is
        /// "work/model.json", using the platform's separator.
        /// </summary>
        public string GetModelInFullPath() => Path.Combine(GetWorkingDirectoryFullPath(), UserSetting.Shared.ModelDataIn.ModelFileName);

        public string GetErrorFileFullPath() => Path.Combine(GetWorkingDirectoryFullPath(), constants.TortetraExchangeErrorFileName);

        public void WriteJsonBimPlusConnectionSetting() => bimPlusSetting.WriteJson();

        public void WriteJsonTortetraExchangeExportSetting(ExportSetting setting)
        {
            // The in-memory setting is replaced before the file is written, so it keeps the new
            // value even if the write throws.
            BimPlusExportSettings = Guard.IsNotNull(setting, nameof(setting));
            exportSettingJson.WriteJson(Path.Combine(GetWorkingDirectoryFullPath(), constants.ExportSettingFileName), setting);
        }
    }
}
