/*
 * Keeps one lazily created connector that ties an IntegrationBase session, a native wrapper loaded
 * from the assembly's folder and a static issues window to a shared access token. Login tries the
 * shared token or a login dialog on the UI dispatcher, publishes the new token and then resolves
 * the project. ProjectChangedInternal looks the project up by the id from BimPlusSettings on a
 * worker thread, then selects its team and raises the project-changed event on the dispatcher.
 * ReloadTaskManagerWorker brings the session back in line with the shared token. DeInitBimPlus
 * releases everything and clears the singleton, so the next Instance access builds a new one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using BimPlus.Client;
using BimPlus.Client.Integration;
using BimPlus.LightCaseClient;
using BimPlusNORDEVANSettings;
using DraneNia.Kernel.Common.Models.AccessToken;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Services;
using TalvoMex.Helpers;
using TalvoMex.Views;
using IntegrationBase = BimPlus.Client.Integration.IntegrationBase;

namespace TalvoMex
{
    public class BimPlusConnector
    {
        /// <summary>
        /// Read only by InitBimPlus, so it must be set before the first Instance access; values of
        /// three characters or fewer, such as "C:\", turn logging off.
        /// </summary>
        public static string LoggerDirectory;

        public IAccessTokenHelpInfo AccessToken => accessTokenHelp;

        private StreamWriter _streamWriter;

        /// <summary>
        /// Static, so the window built by BimIssueSelection is shared across instances and outlives
        /// a DeInitBimPlus only as a null reference.
        /// </summary>
        private static NordevanIssuesWindow _issueSelection;
        private static BimPlusConnector _instance;

        private NordevanWrapper _externalConnection;
        private IAccessTokenTortetra accessTokenHelp = new AccessTokenTortetra();

        private const string _externalConnectionDll = "NORDEVAN_NET_Wraper.dll";
        private IntegrationBase _integrationBase;

        /// <summary>
        /// Set on first creation; DeInitBimPlus clears _instance but leaves this flag unchanged.
        /// </summary>
        public static bool IsAlive { get; private set; }

        public static BimPlusConnector Instance
        {
            get
            {
                if (_instance != null) return _instance;

                // _instance is assigned before InitBimPlus runs, so IsAlive is already true while
                // initialization is still in progress.
                _instance = new BimPlusConnector();
                IsAlive = true;
                _instance.InitBimPlus();
                return _instance;
            }
        }

        private void InitBimPlus()
        {
            // When logging is off, _streamWriter stays null and null is handed to IntegrationBase.
            if (LoggerDirectory != null && LoggerDirectory.Length > 3)
            {
                var loggerDirectory = LoggerDirectory + @"\bimplus\logs";
                if (!Directory.Exists(loggerDirectory))
                    Directory.CreateDirectory(loggerDirectory);
                // Append mode keeps earlier log contents across sessions.
                var fs = new FileStream(loggerDirectory + @"\IntegrationBase.Log", FileMode.Append);
                _streamWriter = new StreamWriter(fs);
                accessTokenHelp.InitBimPlus(LoggerDirectory);
            }

            var apiGuid = new Guid("BCDCEED5EC41466B94EA4D331EC07B21");

            _integrationBase = new IntegrationBase(apiGuid, _streamWriter, false);
            UpdateExternalConnection();
        }

        /// <summary>
        /// Closes the log, marks the issues window disconnected and detaches its IssuesControl,
        /// destroys the native wrapper and clears the singleton.
        /// </summary>
        public void DeInitBimPlus()
        {
            _streamWriter?.Close();

            _issueSelection?.ProjectDisconected();
            if (_issueSelection != null)
                _issueSelection.IssuesControl = null;
            _issueSelection = null;

            _integrationBase = null;
            _streamWriter = null;
            _externalConnection?.NordevanWrapperDestroy();
            _externalConnection = null;

            _instance = null;
        }

        /// <summary>
        /// LogInAsync gets two callbacks, one for the login dialog and one for an existing token id
        /// with a server name. Both marshal onto the dispatcher; with a null dispatcher they return
        /// false.
        /// </summary>
        public async Task<bool> Login(Dispatcher dispatcher)
        {
            var ret = await accessTokenHelp.LogInAsync(
                () =>
                {
                    bool result = false;
                    dispatcher?.Invoke(() => result = _integrationBase.ConnectWithLoginDialog());
                    return result;
                }, (id, serverName) =>
                {
                    bool result = false;
                    dispatcher?.Invoke(() => result = _integrationBase.ConnectWithAccessTokenAndServerName(
                        id,
                        serverName));
                    return result;
                });

            // The login dialog is the fallback whenever the token path leaves no user session.
            if (!IsUserLoggedIn())
            {
                dispatcher?.Invoke(() => ret = _integrationBase.ConnectWithLoginDialog());
            }

            var apiCore = _integrationBase.ApiCore;
            var user = apiCore.GetUserInfo();

            // The client-connected event and the token write run off the UI thread, and the
            // project is resolved only after both finish.
            if (user != null && ret)
            {
                await Task.Run(() =>
                {
                    _integrationBase.EventHandlerCore.OnClientConnected(
                        new BimPlusEventArgs { Id = user.Id });
                    accessTokenHelp.WriteAccessToken(CreateApplicationAccessConnection());
                });

                return await ProjectChangedInternal(dispatcher);
            }

            return ret;
        }

        /// <summary>
        /// The expiry is local time plus ExpiresIn, so a value of 3600 gives one hour from now.
        /// </summary>
        public ApplicationShareAccessToken CreateApplicationAccessConnection()
        {
            var accessToken = _integrationBase.ApiCore.AccessToken();
            var expireTimeSeconds = _integrationBase.ApiCore.GetTokenInfo().ExpiresIn;

            var share = new ApplicationShareAccessToken()
            {
                IsLogOut = false,
                AccessToken = accessToken.ToString(),
                AccessTokenExpiresOn = DateTime.Now.AddSeconds(expireTimeSeconds),
                ApiUrl = _integrationBase.ServerName,
            };

            return share;
        }

        public bool Logout()
        {
            return LogoutInternal(true);
        }

        public bool LogoutNoAccessToken()
        {
            return LogoutInternal(false);
        }

        /// <summary>
        /// Succeeds only on HTTP 200 from Disconnect. Passing false keeps the shared access token,
        /// so other applications stay logged in.
        /// </summary>
        private bool LogoutInternal(bool accessTokenLogOut)
        {
            var ret = _integrationBase.Disconnect();

            _issueSelection.ProjectDisconected();
            if (accessTokenLogOut)
            {
                accessTokenHelp.LogOut();
            }

            return ret == System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// Each call builds a new window that replaces the static one, and the current theme is
        /// merged into its resources.
        /// </summary>
        public NordevanIssuesWindow BimIssueSelection()
        {
            _issueSelection = new NordevanIssuesWindow(_externalConnection, _integrationBase);
            NordevanThemeManager.ApplyCurrentTheme(_issueSelection.Resources.MergedDictionaries);
            return _issueSelection;
        }

        /// <summary>
        /// Set by ReloadTaskManager and consumed by ProjectChanged.
        /// </summary>
        private bool oneTimeProjectChangedGuard = false;

        public async Task<bool> ProjectChanged()
        {
            if (oneTimeProjectChangedGuard)
            {
                // When reloadNeeded is visible, the guard is cleared and project resolution is
                // skipped once. When it is collapsed, the guard stays set and the project is
                // resolved.
                if (!(_issueSelection.reloadNeeded.Visibility == Visibility.Collapsed))
                {
                    oneTimeProjectChangedGuard = false;
                    return await Task.FromResult(true);
                }
            }
            return await ProjectChangedInternal(_issueSelection.Dispatcher);
        }

        public async Task<bool> ProjectChangedInternal(Dispatcher dispatcher)
        {
            // FindProject does a network lookup, so it runs on the thread pool; the team and event
            // work needs the dispatcher.
            var nordevanProjectId = BimPlusSettings.GetProjectId();
            try
            {
                BimPlus.Sdk.Data.TenantDto.DtoShortProject project = null;
                await Task.Run(() => { project = FindProject(nordevanProjectId); });

                Action worker = () =>
                {
                    if (project != null && Guid.Empty != project.Id)
                    {
                        var teams = _integrationBase.ApiCore.GetTeams();
                        if (teams == null || !teams.Any())
                        {
                            _issueSelection.ProjectDisconected();
                            return;
                        }

                        // The team is chosen by matching its slug to the project's TeamSlug.
                        var teamId = teams.First(x => x.Slug == project.TeamSlug).Id;
                        _integrationBase.SetTeam(teamId.ToString());
                        _integrationBase.EventHandlerCore.OnProjectChanged(new BimPlusEventArgs
                        {
                            Id = project.Id
                        });
                    }
                    else
                    {
                        _issueSelection.ProjectDisconected();
                    }
                };

                dispatcher.Invoke(worker);
            }
            catch (Exception ex)
            {
                _issueSelection.ProjectDisconected();
                MessageBox.Show(ResTrans.Resources.CannotFindProject + " " + nordevanProjectId + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }

        private BimPlus.Sdk.Data.TenantDto.DtoShortProject FindProject(Guid projectId)
        {
            // No user name or an empty id yields null, which the caller treats as disconnected.
            if (String.IsNullOrEmpty(_integrationBase.UserName) || Guid.Empty == projectId)
            {
                return null;
            }

            // Fetches the whole project list for the server and picks the entry with the matching
            // id.
            string getProject = $"{_integrationBase.ServerName}/v2/projects";
            var data = GenericProxies.RestGet<System.Collections.Generic.List<BimPlus.Sdk.Data.TenantDto.DtoShortProject>>(getProject, _integrationBase.ClientConfiguration);


            return data.FirstOrDefault(q => q.Id == projectId);
        }

        private void UpdateExternalConnection()
        {
            // The native wrapper DLL is expected in the same folder as the executing assembly.
            var path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                       System.IO.Path.DirectorySeparatorChar + _externalConnectionDll;
            _externalConnection = new NordevanWrapper(path);
        }

        public static void SetNordevanTheme(int nordevanSkin, int nordevanSkinStyle)
        {
            NordevanThemeManager.SetNordevanTheme(nordevanSkin, nordevanSkinStyle);
        }

        /// <summary>
        /// Sets the guard so that the next ProjectChanged can skip reloading while the view still
        /// shows that a reload is needed.
        /// </summary>
        public void ReloadTaskManager()
        {
            _issueSelection.AdaptViewAfterBimExchange();
            oneTimeProjectChangedGuard = true;
        }

        /// <summary>
        /// Every path returns false. A shared logout logs out locally, an invalid token while not
        /// logged in triggers a new login, and a token mismatch forces a local logout and a new
        /// login; otherwise the project is resolved again.
        /// </summary>
        public async Task<bool> ReloadTaskManagerWorker(Dispatcher dispatcher)
        {
            if (accessTokenHelp.IsLogOut())
            {
                dispatcher?.Invoke(LogoutNoAccessToken);
                return await Task.FromResult(false);
            }

            var res = !IsUserLoggedIn();
            if (res)
            {
                var checkToken = await accessTokenHelp.IsAccessTokenValidAsync();
                if (!checkToken)
                {
                    await Login(dispatcher);
                    return await Task.FromResult(false);
                }
            }

            var accessTokenId = await accessTokenHelp.AccessTokenIdAsync();

            // Compares the session's token with the shared token id; any difference means another
            // application changed the login.
            if (_integrationBase?.ApiCore?.AccessToken() != accessTokenId)
            {
                LogoutNoAccessToken();
                await Login(dispatcher);
                return await Task.FromResult(false);
            }

            await ProjectChangedInternal(dispatcher);
            return await Task.FromResult(false);
        }

        /// <summary>
        /// Any exception from GetUserInfo counts as not logged in.
        /// </summary>
        private bool IsUserLoggedIn()
        {
            try
            {
                return _integrationBase?.ApiCore?.GetUserInfo() != null;
            }
            catch (Exception)
            {
                // ignored
            }

            return false;
        }
    }
}
