/*
 * Contracts built around one BimPlusConnectionSetting. The settings helper holds it and writes it.
 * The info creator and the link maker turn it into connection info and portal links. The
 * repository starts from it together with an IBimPlusClient. The light HTTP client stands apart
 * and takes a BimPlusClientLightConnection instead of the setting.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using ModelExchanger.BimPlus.Client.Contracts;
using ModelExchanger.BimPlus.Client.Models;

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus
{
    /// <summary>
    /// Makes the BIM+ connection of the user's setting.
    /// </summary>
    public interface IBimPlusApiConnectionInfoCreator
    {
        BimPlusApiConnectionInfo CreateBimPlusApiConnectionInfo(BimPlusConnectionSetting settings);

        BimPlusApiConnectionInfo CreateBimPlusApiConnectionForExport(BimPlusConnectionSetting settings);
    }

    /// <summary>
    /// Asks BIM+ about a token and its user.
    /// </summary>
    public interface IBimPlusHttpClientLight
    {
        /// <summary>
        /// Each token and user query comes in a plain form and a NoException form, and both forms
        /// of a pair return the same response type.
        /// </summary>
        Task<BimPlusTokenInformationResponse> GetTokenInformationAsync(BimPlusClientLightConnection clientLightConnection);

        Task<BimPlusTokenInformationResponse> GetTokenInformationNoExceptionAsync(BimPlusClientLightConnection clientLightConnection);

        Task<bool> IsTokenValidNoExceptionAsync(BimPlusClientLightConnection clientLightConnection);

        /// <summary>
        /// Returns BimPlusTokenInformation, not the response type of the calls above; that is
        /// exactly the type GetUserInformationNoExceptionAsync takes, so the two calls can be
        /// chained.
        /// </summary>
        Task<BimPlusTokenInformation> GetTokenInformationWithValidityNoExceptionAsync(BimPlusClientLightConnection clientLightConnection);

        Task<BimPlusUserInformationResponse> GetUserInformationResponseAsync(BimPlusClientLightConnection clientLightConnection, string userId);

        Task<BimPlusUserInformationResponse> GetUserInformationResponseNoExceptionAsync(BimPlusClientLightConnection clientLightConnection, string userId);

        Task<BimPlusUserInformation> GetUserInformationNoExceptionAsync(BimPlusTokenInformation tokenInformation);
    }

    /// <summary>
    /// Links to the BIM+ portal.
    /// </summary>
    public interface IBimPlusLinkMaker
    {
        string GetBimPlusLink(BimPlusConnectionSetting settings);

        /// <summary>
        /// Works from a bare URL string, so no full setting is needed.
        /// </summary>
        string GetPortalAddress(string bimPlusUrl);

        IList<string> AvailableApiUrls { get; }
    }

    /// <summary>
    /// The teams, projects, divisions and revisions offered, and the chosen ones.
    /// </summary>
    public interface IBimPlusRepository
    {
        /// <summary>
        /// The repository exposes getters only, so callers change the selections through the Set
        /// methods. The team, project and division setters are asynchronous; the revision setter is
        /// not.
        /// </summary>
        IList<BimPlusApiTeam> Teams { get; }

        IList<BimPlusApiProject> Projects { get; }

        IList<BimPlusApiDivision> Divisions { get; }

        IList<BimPlusApiRevision> Revisions { get; }

        BimPlusApiTeam SelectedTeam { get; }

        BimPlusApiProject SelectedProject { get; }

        BimPlusApiDivision SelectedDivision { get; }

        BimPlusApiRevision SelectedRevision { get; }

        Task InitializeAsync(IBimPlusClient bimClient, BimPlusConnectionSetting bimSettings);

        Task SetSelectedTeamAsync(BimPlusApiTeam selection);

        Task SetSelectedProjectAsync(BimPlusApiProject selection);

        Task SetSelectedDivisionAsync(BimPlusApiDivision selection);

        void SetSelectedRevision(BimPlusApiRevision selection);

        bool ContainModelValidDisciplines(IReadOnlyList<BimPlusApiDiscipline> disciplines);
    }

    /// <summary>
    /// The connection setting, kept in a JSON file of the working directory.
    /// </summary>
    public interface IBimPlusConnectionSettingHelper
    {
        void SetWorkingDirectory(string userWorkingDirectory);

        BimPlusConnectionSetting BimPlusConnectionSetting { get; set; }

        /// <summary>
        /// Takes no arguments, so it writes whatever setting the BimPlusConnectionSetting property
        /// holds at the time of the call.
        /// </summary>
        void WriteJson();

        string GetSettingFileFullPath();
    }
}
