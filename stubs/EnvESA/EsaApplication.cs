// Stand-in for the host engineering application behind its automation library (EnvESA80): the application
// object and its secured pipe. It keeps its open projects in memory, records the commands it is given (it has
// no solver and no mesher: results are the ones that a project's folder holds) and runs without a licence, that
// is in viewer mode: it opens and shows projects, but makes, imports, updates and saves none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using EnvESA80;

namespace EsaHost
{
    public sealed partial class EsaApplication : EnvESAApp, IConnectionPointContainer
    {
        /// <summary>The project types that can be created (analysis model, cross-section, ... in their order).</summary>
        internal static readonly Guid[] ProjectTypes = Enumerable.Range(1, 10)
            .Select(i => new Guid(string.Format("00000000-0000-0000-0000-{0:X2}00475C612E", i))).ToArray();

        private readonly ConnectionPoint<_IEnvESAAppEvents> events;
        private readonly Dictionary<Guid, EsaProject> projects = new Dictionary<Guid, EsaProject>();
        private readonly List<string> recentProjects = new List<string>();

        /// <summary>The one application that runs in this process, or null.</summary>
        internal static EsaApplication Running { get; set; }

        internal EsaApplication(string esaPath)
        {
            EsaPath = LocalPath(esaPath);
            TempDir = Path.Combine(EsaPath, "Temp");
            events = new ConnectionPoint<_IEnvESAAppEvents>(this);
        }

        internal string EsaPath { get; }

        internal string TempDir { get; set; }

        internal TEnvESAApp_ShowWindow WindowState { get; private set; }

        /// <summary>The commands given to the application, as "command parameters", in their order.</summary>
        internal List<string> Commands { get; } = new List<string>();

        /// <summary>A path as this machine writes it: the application's callers join folders with backslashes.</summary>
        internal static string LocalPath(string path) =>
            Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);

        public Guid ActiveProjectID { get; private set; }

        /// <summary>The active project of the application that runs, or null.</summary>
        public static EsaProject ActiveProject => (EsaProject)Running?.get_ProjectByID(Running.ActiveProjectID);

        public bool IsStudent => false;

        /// <summary>Without a licence the application runs as a viewer.</summary>
        public bool IsViewer => true;

        public IEnvESAProject get_ProjectByID(Guid ProjectID)
        {
            lock (projects)
                return projects.TryGetValue(ProjectID, out var project) ? project : null;
        }

        internal void Quit()
        {
            StopAdmService();
            lock (typeof(EsaApplication))
                if (Running == this)
                    Running = null;
        }

        void IEnvESAApp.Quit()
        {
            CloseAllProjects(TEnvESAApp_SaveChanges.eEPSaveChangesNo);
            Quit();
        }

        public void Visible(TEnvESAApp_ShowWindow State) => WindowState = State;

        private TEnvESAApp_Errors Add(EsaProject project, out Guid projectId)
        {
            projectId = Guid.Empty;
            if (project == null)
                return TEnvESAApp_Errors.eErrFail;
            lock (projects)
                projects[project.Id] = project;
            projectId = ActiveProjectID = project.Id;
            if (project.FilePath != null)
                recentProjects.Insert(0, project.FilePath);
            var id = project.Id;
            events.Fire(sink => sink.OnOpenProject(ref id));
            OnOpenProject?.Invoke(ref id);
            return TEnvESAApp_Errors.eSucceeded;
        }

        public TEnvESAApp_Errors OpenProject(string bsProjectPath, out Guid pProjectID) =>
            Add(EsaProject.Open(this, LocalPath(bsProjectPath)), out pProjectID);

        // A viewer makes, imports and updates no project: each is refused (eErrFail, no project id).
        public TEnvESAApp_Errors NewProjectFromTemplate(string bsTemplatePath, out Guid pProjectID) => Add(null, out pProjectID);

        public TEnvESAApp_Errors ImportProjectFromFile(string bsProjectPath, out Guid pProjectID) => Add(null, out pProjectID);

        public TEnvESAApp_Errors CreateProject(Guid projectTypeID, out Guid pProjectID) => Add(null, out pProjectID);

        public TEnvESAApp_Errors CreateProjectNoUI(Guid projectTypeID, out Guid pProjectID) => CreateProject(projectTypeID, out pProjectID);

        public TEnvESAApp_Errors UpdateProject(Guid UpdateType, string bsUpdateFilePath, Guid ProjectIDToUpdate) => TEnvESAApp_Errors.eErrFail;

        /// <summary>A viewer saves nothing: a close that would save is refused and the project stays open.</summary>
        public TEnvESAApp_Errors CloseProject(TEnvESAApp_SaveChanges SaveChanges, Guid ProjectID)
        {
            EsaProject project;
            lock (projects)
            {
                if (!projects.TryGetValue(ProjectID, out project) || SaveChanges == TEnvESAApp_SaveChanges.eEPSaveChangesYes)
                    return TEnvESAApp_Errors.eErrFail;
                projects.Remove(ProjectID);
                if (ActiveProjectID == ProjectID)
                    ActiveProjectID = projects.Keys.LastOrDefault();
            }
            project.Close();
            events.Fire(sink => sink.OnCloseProject(ref ProjectID));
            OnCloseProject?.Invoke(ref ProjectID);
            return TEnvESAApp_Errors.eSucceeded;
        }

        public TEnvESAApp_Errors CloseAllProjects(TEnvESAApp_SaveChanges SaveChanges)
        {
            Guid[] ids;
            lock (projects)
                ids = projects.Keys.ToArray();
            var result = TEnvESAApp_Errors.eSucceeded;
            foreach (var id in ids)
                if (CloseProject(SaveChanges, id) != TEnvESAApp_Errors.eSucceeded)
                    result = TEnvESAApp_Errors.eErrFail;
            return result;
        }

        /// <summary>A command is run on the active project; it is recorded there, and answered with nothing.</summary>
        public TEnvESAApp_Errors ExecuteCommandString(string bsCommandId, string bsParameters, out string pbsRetrieves)
        {
            pbsRetrieves = string.Empty;
            var project = (EsaProject)get_ProjectByID(ActiveProjectID);
            if (project == null)
                return TEnvESAApp_Errors.eErrFail;
            lock (Commands)
                Commands.Add((bsCommandId + " " + bsParameters).Trim());
            project.Commands.Add((bsCommandId + " " + bsParameters).Trim());
            return TEnvESAApp_Errors.eSucceeded;
        }

        public TEnvESAApp_Errors ExecuteCommandString_Hide(string bsCommandId, string bsParameters, out string pbsRetrieves) =>
            ExecuteCommandString(bsCommandId, bsParameters, out pbsRetrieves);

        public TEnvESAApp_Errors ExecuteCommandClsid(Guid CommandId, string bsParameters, out string pbsRetrieves) =>
            ExecuteCommandString(CommandId.ToString("B").ToUpperInvariant(), bsParameters, out pbsRetrieves);

        public string get_AppDirTypePath(string bsDirType) =>
            string.Equals(bsDirType, "TEMP", StringComparison.OrdinalIgnoreCase) ? TempDir : EsaPath;

        public string get_RecentProjectPath(int lIdx) => lIdx >= 0 && lIdx < recentProjects.Count ? recentProjects[lIdx] : string.Empty;

        /// <summary>The open projects one after the other, starting with Guid.Empty; Guid.Empty after the last.</summary>
        public Guid get_NextProjectID(Guid PrevProjectID)
        {
            lock (projects)
            {
                var ids = projects.Keys.ToList();
                int next = PrevProjectID == Guid.Empty ? 0 : ids.IndexOf(PrevProjectID) + 1;
                return next > 0 || PrevProjectID == Guid.Empty ? ids.ElementAtOrDefault(next) : Guid.Empty;
            }
        }

        public TEnvESAApp_Errors DisconnectProjectID(Guid ProjectID) =>
            get_ProjectByID(ProjectID) != null ? TEnvESAApp_Errors.eSucceeded : TEnvESAApp_Errors.eErrFail;

        public TEnvESAApp_Errors GetAllowedProjectTypes(out IEP_GUIDArray ppProjectTypesIDs)
        {
            ppProjectTypesIDs = new GuidArray(ProjectTypes);
            return TEnvESAApp_Errors.eSucceeded;
        }

        public void TbEventTrack(string group, string customText)
        {
            lock (Commands)
                Commands.Add("TRACK " + group + " " + customText);
        }

        /// <summary>The licence settings are the licence server's: there is none, so nothing changes.</summary>
        public TEnvESAApp_Errors RunLicenceSettings() => TEnvESAApp_Errors.eErrFail;

        public TEnvESAApp_Errors RunPlugIn(TEnvESAApp_RunFilterType PlugInType, Guid PlugInId, string bsFilePath) => TEnvESAApp_Errors.eErrFail;

        public void LoadPluginID(Guid guidAppID, out Guid pPluginID) => throw new NotSupportedException("The application has no plug-ins.");

        public TEnvESAApp_Errors OpenProjectFromStorage(Guid storage_Id, Guid ProjectID, out Guid pProjectID)
        {
            pProjectID = Guid.Empty;
            return TEnvESAApp_Errors.eErrFail;
        }

        public event _IEnvESAAppEvents_OnOpenProjectEventHandler OnOpenProject;
        public event _IEnvESAAppEvents_OnCloseProjectEventHandler OnCloseProject;
        public event _IEnvESAAppEvents_OnProjectViewOpenEventHandler OnProjectViewOpen;
        public event _IEnvESAAppEvents_OnProjectViewCloseEventHandler OnProjectViewClose;
        public event _IEnvESAAppEvents_OnChangeAppSkinEventHandler OnChangeAppSkin;

        /// <summary>
        /// An interface id other than that of the application events throws ArgumentException,
        /// which COM callers receive as E_INVALIDARG, whereas the IConnectionPointContainer
        /// contract answers an id it has no connection point for with CONNECT_E_NOCONNECTION.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IEnvESAAppEvents).GUID)
                throw new ArgumentException("No connection point for " + riid, nameof(riid));
            ppCP = events;
        }

        /// <summary>
        /// Enumerating throws NotSupportedException, which COM callers receive as a failed result,
        /// whereas IConnectionPointContainer normally hands back an enumerator of its connection
        /// points; the events are reachable here only through FindConnectionPoint.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
    }

    /// <summary>The secured pipe: the calls of the application, and starting and closing it.</summary>
    public sealed class EsaAppPipe : EnvESAAppPipe
    {
        private readonly EsaEnvironment environment;

        internal EsaAppPipe(EsaEnvironment environment)
        {
            this.environment = environment;
        }

        private EsaApplication App => environment.Application;

        private TEnvESAApp_Errors Call(Func<EsaApplication, TEnvESAApp_Errors> call) => App == null ? TEnvESAApp_Errors.eErrFail : call(App);

        /// <summary>The folder set here is the application's Temp folder; an empty one keeps it.</summary>
        public string TempDir
        {
            get => App?.TempDir ?? string.Empty;
            set
            {
                if (App != null && !string.IsNullOrEmpty(value))
                    App.TempDir = EsaApplication.LocalPath(value);
            }
        }

        public bool IsViewer => App?.IsViewer ?? false;

        public bool IsStudent => App?.IsStudent ?? false;

        public TEnvESAApp_Errors IsResponding(out int pIsResponding)
        {
            pIsResponding = App != null ? 1 : 0;
            return App != null ? TEnvESAApp_Errors.eSucceeded : TEnvESAApp_Errors.eErrFail;
        }

        public TEnvESAApp_Errors IsJalvaVexOpen(out int pIsOpen, out int pIsVisible, out int pIsMyEsaInstance)
        {
            pIsOpen = App != null ? 1 : 0;
            pIsVisible = App != null && App.WindowState != TEnvESAApp_ShowWindow.eEPShowWindowHide ? 1 : 0;
            pIsMyEsaInstance = environment.IsESAAppOpenedFromThis() ? 1 : 0;
            return TEnvESAApp_Errors.eSucceeded;
        }

        public TEnvESAApp_Errors OpenJalvaVex(TEnvESAApp_ShowWindow State, out int pProcessID)
        {
            pProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;
            return environment.ESAAppOpen(State);
        }

        public TEnvESAApp_Errors CloseJalvaVex() => environment.ESAAppQuit(TEnvESAApp_SaveChanges.eEPSaveChangesNo);

        public TEnvESAApp_Errors Visible(TEnvESAApp_ShowWindow State) => Call(app => { app.Visible(State); return TEnvESAApp_Errors.eSucceeded; });

        public TEnvESAApp_Errors OpenProject(string bsProjectPath, out Guid pProjectID)
        {
            Guid id = Guid.Empty;
            var result = Call(app => app.OpenProject(bsProjectPath, out id));
            pProjectID = id;
            return result;
        }

        public TEnvESAApp_Errors PostOpenProject(string bsProjectPath) => OpenProject(bsProjectPath, out _);

        public TEnvESAApp_Errors NewProjectFromTemplate(string bsTemplatePath, out Guid pProjectID)
        {
            Guid id = Guid.Empty;
            var result = Call(app => app.NewProjectFromTemplate(bsTemplatePath, out id));
            pProjectID = id;
            return result;
        }

        public TEnvESAApp_Errors PostNewProjectFromTemplate(string bsTemplatePath) => NewProjectFromTemplate(bsTemplatePath, out _);

        public TEnvESAApp_Errors ImportProjectFromFile(string bsProjectPath, out Guid pProjectID)
        {
            Guid id = Guid.Empty;
            var result = Call(app => app.ImportProjectFromFile(bsProjectPath, out id));
            pProjectID = id;
            return result;
        }

        public TEnvESAApp_Errors PostImportProjectFromFile(string bsProjectPath) => ImportProjectFromFile(bsProjectPath, out _);

        public TEnvESAApp_Errors CreateProject(Guid projectTypeID, out Guid pProjectID)
        {
            Guid id = Guid.Empty;
            var result = Call(app => app.CreateProject(projectTypeID, out id));
            pProjectID = id;
            return result;
        }

        public TEnvESAApp_Errors CreateProjectNoUI(Guid projectTypeID, out Guid pProjectID) => CreateProject(projectTypeID, out pProjectID);

        public TEnvESAApp_Errors PostCreateProject(Guid projectTypeID) => CreateProject(projectTypeID, out _);

        public TEnvESAApp_Errors GetAllowedProjectTypes(out IEP_GUIDArray ppProjectTypesIDs)
        {
            ppProjectTypesIDs = new GuidArray(EsaApplication.ProjectTypes);
            return App != null ? TEnvESAApp_Errors.eSucceeded : TEnvESAApp_Errors.eErrFail;
        }

        public TEnvESAApp_Errors RunLicenceSettings() => Call(app => app.RunLicenceSettings());
    }

    internal sealed class GuidArray : IEP_GUIDArray
    {
        private readonly Guid[] items;

        public GuidArray(Guid[] items)
        {
            this.items = items;
        }

        public ulong Count => (ulong)items.Length;

        public Guid Item(ulong lIdx) => items[lIdx];
    }
}
