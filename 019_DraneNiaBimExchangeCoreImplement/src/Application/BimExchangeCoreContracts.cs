using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Contracts.Navigation;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.BimPlus.Client.Contracts;

namespace DraneNia.BimExchange.Core.Implementation.Application
{
    /// <summary>
    /// Shows the screen of the tool's BIM mode, or the sign-in.
    /// </summary>
    public interface IBimExchangeStartService : IStartService
    {
    }

    /// <summary>
    /// Reads the BIM+ access token that the host shares in the shared folder.
    /// </summary>
    public interface IShareAccessTokenReader
    {
        string ReadAccessToken(string workingSharedDirectory);
    }
}

namespace DraneNia.BimExchange.Core.Implementation.Authentication
{
    /// <summary>
    /// Navigation of the tool; a screen that needs BIM+ shows the sign-in while the user is not signed in.
    /// </summary>
    public interface IBimExchangeNavigation : IMvxNavigationServiceWrapper
    {
        void SetIsAuthenticatedCrossTokenCallBack(Func<bool> callback);
    }

    /// <summary>
    /// Sign-in to BIM+ with the user's setting, and the screen of the tool's BIM mode.
    /// </summary>
    public interface IBimExchangeAuthenticationService
    {
        void InitializeContext(Func<BimPlusConnectionSetting> getter);

        string AuthenticateStatus { get; }

        IBimExchangeNavigation Navigation { get; }

        IList<string> AvailableApiUrls { get; }

        IBimPlusClient BimPlusClient { get; }

        bool IsAuthenticated { get; }

        string GetBimPlusLink();

        Task AuthenticateFromSettingAsync();

        Task LogOutAsync();

        Task LogOutNoNavigationAsync();

        Task NavigateToApplicationBimModeAsync(ApplicationBimMode bimMode);

        Task<bool> IsAccessTokenValidAsync();

        Task<BimPlusTokenInformation> GetAccessTokenInformationAsync();

        bool CanAuthenticateForPassword();
    }
}

namespace DraneNia.BimExchange.Core.Implementation.CoreModel
{
    /// <summary>
    /// The host's model in the tool: read from the model file the host writes, prepared for an export, or
    /// imported from BIM+ and written for the host.
    /// </summary>
    public interface ICoreModelService
    {
        ExportSetting ExportSetting { get; }

        string InputModelAsString { get; }

        string ModelPath { get; }

        ModelWriteStatus ModelWriteStatus { get; }

        ExchangeCoreResult ActualExportModel { get; }

        string ModelStatus { get; }

        /// <summary>
        /// The model prepared for the export.
        /// </summary>
        AnalysisModel Result { get; }

        BimPlusExportAdmModelInfo GetExportModelBusyInfo();

        bool CanResultsBeExported();

        bool AreResultsReadyForBimExchangeUpdate();

        bool IsActualExportModelPending();

        bool IsActualExportModelOk();

        string ModelFileSize();

        bool AreResults();

        AnalysisModel GetModelForExport();

        string SetDownloadedModelFromBimPlus(AnalysisModel coreModel);

        void InvokeCoreModelExportChanged();

        void DisconnectModel();

        void DisconnectModelResultExport();
    }
}
