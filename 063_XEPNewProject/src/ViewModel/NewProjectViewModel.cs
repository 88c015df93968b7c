/*
 * View models for the new-project page and the project browser tabs. NewProjectViewModel polls the
 * connection behind _esaAtlConnection for supported project GUIDs and viewer status. It rebuilds
 * the list of project types while keeping the current selection, publishes each selection change,
 * and creates a new file through its command. The browser classes derive from
 * DirectoryBrowserViewModel and override InitDirectories. They fill Directories from a
 * registry-defined folder, from recent-file registry lists, or from folders under the executable
 * directory. Two of them widen _supportetExtension when NordevanStartedEvent arrives and rebuild
 * their list if it grew.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using XEP_Common;
using XEP_Interfaces;
using XEP_NewProject.Model;
using System.Windows.Resources;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;
using XEP_PM_Events;

namespace XEP_NewProject.ViewModel
{
    /// <summary>
    ///     View model vytvherani projektu
    /// </summary>
    [Export(typeof(NewProjectViewModel))]
    public class NewProjectViewModel : NotifyPropertyChangedImpl
    {
        /// <summary>
        /// Exposed through OpenSelectedProjectCommand and runs OpenSelectedProject.
        /// </summary>
        private readonly DelegateCommand _openSelectedProjectCommand;
        private readonly XEP_IOpenEsaProject _openEsaProject;
        private readonly XEP_IEsaAtlConnection _esaAtlConnection;
        private readonly XEP_IDialogService _dialogService;
        /// <summary>
        /// InitializeProjectTypes clears and refills this same instance instead of replacing it, so
        /// existing bindings keep watching it.
        /// </summary>
        private ObservableCollection<NewProjectType> _newProjectTypes = new ObservableCollection<NewProjectType>();
        private NewProjectType _selectedProjectType;
        private bool _isNewProjectPossible = true;

        /// <summary>
        /// Kept in a field so the timer object stays referenced for the life of the view model and
        /// keeps firing.
        /// </summary>
        private Timer _refreshTimer;
        /// <summary>
        /// Fixed GUID compared against the IDs reported by the connection, parsed again on each
        /// read. ProjectStructural below works the same way.
        /// </summary>
        private static Guid ProjectAnalysis
        {
            get
            {
                return Guid.Parse("8844F383-848C-11D4-9F7C-00104BC3B443");
            }
        }

        private static Guid ProjectStructural
        {
            get
            {
                return Guid.Parse(
                    "1CCDFEF6-2D7C-4966-93D6-86822882198B");
            }
        }

        /// <summary>
        /// Event agregator
        /// </summary>
        private readonly IEventAggregator _eventAgregator;

        /// <summary>
        ///     Konstruktor
        /// </summary>
        [ImportingConstructor]
        public NewProjectViewModel(XEP_IOpenEsaProject openEsaProject, XEP_IEsaAtlConnection esaConnection, XEP_IDialogService dialogService, IEventAggregator eventAgregator, XEP_IRunModeInfo runInfoModel)
        {
            _openEsaProject = openEsaProject;
            _esaAtlConnection = esaConnection;
            _dialogService = dialogService;
            _eventAgregator = eventAgregator;
            // The first tick comes after 1000 ms. A period of 0 makes System.Threading.Timer fire
            // only once, so a child-mode instance refreshes once instead of every second.
            int perioid = 1000;
            if(runInfoModel != null && runInfoModel.IsStartedAsChild)
            {
                perioid = 0;
            }
            // The timer callback runs on a thread-pool thread, which is why TimerFired marshals
            // the list rebuild to the dispatcher.
            _refreshTimer = new Timer(TimerFired, null, 1000, perioid);
            _openSelectedProjectCommand = new DelegateCommand(OpenSelectedProject);

            if (_eventAgregator != null)
            {
                // Prism delivers these on the UI thread. Passing true keeps a strong reference to
                // this subscriber, so the handlers are not dropped while the view model lives.
                _eventAgregator.GetEvent<NordevanStartedEvent>().Subscribe(EsaStarted, ThreadOption.UIThread, true);
                _eventAgregator.GetEvent<SelectedFileEvent>().Subscribe(FileSelected, ThreadOption.UIThread, true);
                _eventAgregator.GetEvent<NordevanProjectTypeMenuChangedEvent>().Subscribe(NordevanProjectTypeMenuChanged, ThreadOption.UIThread, true);
            }
        }

        /// <summary>
        /// Refreshes at once when the start event arrives, without waiting for the next tick.
        /// </summary>
        private void EsaStarted(object obj)
        {
            TimerFired(obj);
        }

        /// <summary>
        /// Shared by the timer, the start event and the project-type menu event. The project list
        /// is rebuilt only when GetSupportedProjectsAsyncWait succeeds, while IsNewProjectPossible
        /// is updated on every call.
        /// </summary>
        private void TimerFired(object obj)
        {
            if(Application.Current == null)
            {
                return;
            }

            if(_esaAtlConnection == null)
            {
                return;
            }

            List<Guid> projectIds;
            if(_esaAtlConnection.GetSupportedProjectsAsyncWait(out projectIds))
            {
                // Dispatcher.Invoke blocks the caller until the rebuild has run on the UI thread,
                // which owns the bound collection.
                Application.Current.Dispatcher.Invoke(() => InitializeProjectTypes(projectIds));
            }

            // Turns new-project creation off when the connection reports viewer mode.
            IsNewProjectPossible = !_esaAtlConnection.IsViewerAsyncWait();
           
        }


        /// <summary>
        /// Rebuilds the list with at most two entries, Analysis first and then Structural. The
        /// selected GUID is read before Clear because the old objects are discarded. Reselecting a
        /// matching new entry goes through the setter, so SelectNewProjectTypeEvent is published
        /// again.
        /// </summary>
        private void InitializeProjectTypes(List<Guid> projectIds)
        {
            Guid selectedGuid = _selectedProjectType == null ? Guid.Empty : _selectedProjectType.ProjectGuid;
            _newProjectTypes.Clear();
            if (projectIds.Any(s => s == ProjectAnalysis))
            {
                // If this icon resource cannot be found, the Analysis type is left out entirely,
                // even when it is supported.
                var res = Application.GetResourceStream(new Uri("/XEP_ProjectManager.CommonResources;component/Images/idr_main.ico", UriKind.Relative));
                if (res != null)
                {

                    var img = IconToImageSource(new System.Drawing.Icon(res.Stream));
                    AddProjectType(ResTrans.Resources.Analysis, ProjectAnalysis, img);
                }
            }
            if (projectIds.Any(s => s == ProjectStructural))
            {
                // Unlike Analysis, this image is loaded directly as a BitmapImage without a null
                // check on the resource.
                AddProjectType(ResTrans.Resources.StructuralEdition, ProjectStructural, new BitmapImage(new Uri("/XEP_NewProject;component/Pictures/ProjectEsaCAD.ico", UriKind.RelativeOrAbsolute)));

            }
            // Raised after the refill so views re-read the collection even though the instance is
            // unchanged.
            NotifyPropertyChanged("NewProjectTypes");
            var restored = _newProjectTypes.FirstOrDefault(s => s.ProjectGuid == selectedGuid);
            // If the previously selected type is no longer supported, no reselection happens here.
            if (selectedGuid != Guid.Empty && restored != null)
            {
                SelectedProjectType = restored;
            }
        }

        /// <summary>
        /// Builds a WPF BitmapSource from the native icon handle, covering the icon's full width
        /// and height.
        /// </summary>
        private ImageSource IconToImageSource(Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(
                            icon.Handle,
                            new Int32Rect(0, 0, icon.Width, icon.Height),
                            BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Adds an entry only when no entry with the same GUID exists yet. The return value is true
        /// in every case.
        /// </summary>
        private bool AddProjectType(string name, Guid projectGuid, ImageSource image)
        {
            if (!_newProjectTypes.Any(s => s.ProjectGuid == projectGuid))
                _newProjectTypes.Add(new NewProjectType
                {
                    Name = name,
                    ProjectGuid = projectGuid,
                    Image = image
                });

            return true;
        }
        
        /// <summary>
        ///     Typ noveho projektu
        /// </summary>
        public ObservableCollection<NewProjectType> NewProjectTypes
        {
            get
            {
                return _newProjectTypes;
            }
            set
            {
                _newProjectTypes = value;
                NotifyPropertyChanged("NewProjectTypes");
            }
        }

        /// <summary>
        ///     Typ noveho projektu
        /// </summary>
        public NewProjectType SelectedProjectType
        {
            get
            {
                return _selectedProjectType;
            }
            // Publishes the new GUID, or Guid.Empty for a null selection, before the property
            // notification.
            set
            {
                _selectedProjectType = value;

                if (_eventAgregator != null)
                {
                    _eventAgregator.GetEvent<SelectNewProjectTypeEvent>().Publish(_selectedProjectType == null ? Guid.Empty : _selectedProjectType.ProjectGuid);
                }

                NotifyPropertyChanged("SelectedProjectType");
            }
        }

        /// <summary>
        ///     Prikaz, pro vytvoreni noveho projektu
        /// </summary>
        public ICommand OpenSelectedProjectCommand
        {
            get
            {
                return _openSelectedProjectCommand;
            }
        }

        /// <summary>
        /// Does nothing without a selection. When no project opener was injected, it shows
        /// InternalProblem through the dialog service, if one exists, instead of creating a file.
        /// </summary>
        private void OpenSelectedProject()
        {
            if (SelectedProjectType == null)
            {
                return;
            }
            if (_openEsaProject == null)
            {
                if (_dialogService != null)
                {
                    _dialogService.ShowError(ResTrans.Resources.InternalProblem, default(XEP_DialogDisplayState));
                }
                return;
            }
            _openEsaProject.NewEsaFile(SelectedProjectType.ProjectGuid);
        }

        /// <summary>
        /// Je Ze propusten novy projekt
        /// </summary>
        public bool IsNewProjectPossible
        {
            get
            {
                return _isNewProjectPossible;
            }
            // IsNotNewProjectPossible is derived from this value, so both names are raised
            // together.
            set
            {
                _isNewProjectPossible = value;
                NotifyPropertyChanged("IsNewProjectPossible");
                NotifyPropertyChanged("IsNotNewProjectPossible");
            }
        }

        public bool IsNotNewProjectPossible
        {
            get
            {
                return !IsNewProjectPossible;
            }
        }
        
        /// <summary>
        /// Vykonane pri selectnuti souboru
        /// </summary>
        /// <param name="fileInfo"></param>
        private void FileSelected(SelectedFileInfo fileInfo)
        {
            // Writes the field directly, bypassing the setter, so choosing a file clears the
            // selection without publishing SelectNewProjectTypeEvent.
            _selectedProjectType = null;
            NotifyPropertyChanged("SelectedProjectType");
        }

        private void NordevanProjectTypeMenuChanged(NordevanProjectTypeMenu projectType)
        {
            // Only a switch to the new-project menu forces a refresh; other menu values are
            // ignored.
            if(NordevanProjectTypeMenu.eNewProjectMenu != projectType)
            {
                return;
            }
            TimerFired(null);
        }
    }

    /// <summary>
    /// Browser tab for the project folder named in the registry (Admin, DIR, PROJECT). It opens the
    /// chosen item with OpenEsaFile.
    /// </summary>
    [Export(typeof(ProjectsDirectoryBrowserViewModel))]
    public class ProjectsDirectoryBrowserViewModel : DirectoryBrowserViewModel
    {
        private readonly XEP_IEsaAtlConnection _esaAtlConnection;

        [ImportingConstructor]
        public ProjectsDirectoryBrowserViewModel(XEP_IUserSettings userSettings, XEP_IOpenEsaProject openEsaProject, XEP_IDialogService dialogService, IEventAggregator eventAgregator,XEP_IEsaAtlConnection esaAtlConnection)
            : base(userSettings, openEsaProject, dialogService, eventAgregator)
        {
            _esaAtlConnection = esaAtlConnection;
            Title = XEP_ProjectManager.CommonResources.ResTrans.Resources.BrowseProject;
            if(eventAgregator != null)
            {
                eventAgregator.GetEvent<NordevanStartedEvent>().Subscribe(EsaStarted, ThreadOption.UIThread, true);
            }
            NordevanProjectType = NordevanProjectTypeMenu.eUserProjectMenu;
        }

        /// <summary>
        /// Adds the demo and viewer filter extensions according to the connection's student and
        /// viewer flags. Directories are rebuilt only when at least one extension was added, judged
        /// by comparing counts.
        /// </summary>
        private void EsaStarted(object obj)
        {
            int count = _supportetExtension.Count;
            if (_esaAtlConnection.IsStudentAsyncWait())
            {
                _supportetExtension.Add(EsaExtension.EsaDemoFilterExtensionEnd);
            }

            if (_esaAtlConnection.IsViewerAsyncWait())
            {
                _supportetExtension.Add(EsaExtension.EsaViewerFilterExtension);
            }

            if (_supportetExtension.Count != count)
            {
                InitDirectories();
            }
        }

        /// <summary>
        /// Inicializace adresare
        /// metoda pro rozdedne projekty
        /// </summary>
        protected override void InitDirectories()
        {
            // Cleared first so a rebuild after new extensions does not stack roots.
            Directories.Clear();
            AddRootFromRegistry(ResTrans.Resources.ProjectFromProjectDir, "Admin", "DIR", "PROJECT");
        }

        protected override void Open()
        {
            OpenEsaFile();
        }
    }

    /// <summary>
    /// Recent projetc
    /// </summary>
    [Export(typeof(RecentProjectBrowserViewModel))]
    public class RecentProjectBrowserViewModel : DirectoryBrowserViewModel
    {
        /// <summary>
        /// maximalni pocet polozek v Recent v registry
        /// </summary>
        private const int _MAX_ITEM_IN_RECENT = 15;

        /// <summary>
        /// Maximalni pocet prvku v SAI
        /// </summary>
        private const int _MAX_ITEM_IN_ESA_RECENT_LIST = 15;
        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// esa atl connection
        /// </summary>
        private readonly XEP_IEsaAtlConnection _esaAtlConnection;
        /// <summary>
        /// Kontruktor
        /// </summary>
        /// <param name="userSettings"></param>
        /// 
        [ImportingConstructor]
        public RecentProjectBrowserViewModel(XEP_IUserSettings userSettings, ILoggerFacade logger, XEP_IOpenEsaProject openEsaProject, XEP_IDialogService dialogService, IEventAggregator eventAgregator, XEP_IEsaAtlConnection esaAtlConnection)
            : base(userSettings, openEsaProject, dialogService, eventAgregator)
        {
            _esaAtlConnection = esaAtlConnection;
            Title = XEP_ProjectManager.CommonResources.ResTrans.Resources.RecentProjects;
            _logger = logger;
            NordevanProjectType = NordevanProjectTypeMenu.eRecentProjectMenu;
            if (eventAgregator != null)
            {
                eventAgregator.GetEvent<NordevanStartedEvent>().Subscribe(EsaStarted, ThreadOption.UIThread, true);
            }
        }


        /// <summary>
        /// If the current-version key path is empty, it logs a warning and leaves Directories as
        /// they are. If the current version yields 6 files and other versions yield 20, the 9
        /// newest of those 20 not already listed are added, giving 15.
        /// </summary>
        private void InicializeRecentFiles()
        {
            string esaRegPath = ESADependencies.GetEsaRegKeyCurrentVersion();
            if (string.IsNullOrEmpty(esaRegPath))
            {
                _logger.Log("Wrong Esa version", Category.Warn, Priority.Medium);
                return;
            }

            Directories.Clear();
            //Priority last open in current version
            AddRecentForRegKeyVersion(esaRegPath, _MAX_ITEM_IN_RECENT, Directories);
            // The other versions are read only when the current list has not already filled all
            // places.
            if(_MAX_ITEM_IN_RECENT > Directories.Count)
            {
                List<Item> tempIetem = new List<Item>();
                IterateAllRecenFiles(tempIetem);
                //sort
                foreach (Item item in tempIetem.OrderByDescending(t => t.DateTime))
                {
                    if (_MAX_ITEM_IN_RECENT <= Directories.Count)
                    {
                        break;
                    }

                    // Duplicates are matched by exact, case-sensitive path comparison.
                    if (!Directories.Any(t => t.Path == item.Path))
                    {
                        Directories.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda pro vploneni recent esa souboru pro timtoru registry
        /// </summary>
        /// <param name="esaRegPath"></param>
        /// <param name="maxItemInRecent"></param>
        /// <param name="recentFiles"></param>
        private void AddRecentForRegKeyVersion(string esaRegPath, int maxItemInRecent, ICollection<Item> recentFiles)
        {
            // The caller's path must end with a backslash for this subkey to join correctly;
            // IterateAllRecenFiles appends one for that reason.
            esaRegPath += "Workspace\\Recent File List";
            using (RegistryHelper registrHelper = new RegistryHelper())
            {
                if (!registrHelper.OpenKey(esaRegPath))
                {
                    return;
                }

                // Reads the values File1 to File15 in order.
                for (int counter = 1; counter < (_MAX_ITEM_IN_ESA_RECENT_LIST + 1); counter++)
                {
                    // The stop check compares against Directories.Count, not the target
                    // collection. A maxItemInRecent of 0 turns it off, as in the calls from
                    // IterateAllRecenFiles.
                    if (maxItemInRecent > 0 && maxItemInRecent == Directories.Count)
                    {
                        break;
                    }


                    string esaFile = (string)registrHelper.GetValue("File" + (counter).ToString(), string.Empty);
                    if (string.IsNullOrEmpty(esaFile))
                    {
                        continue;
                    }
                    // Keeps only files that exist and whose name ends, case-insensitively, with
                    // one of the supported extensions. Missing files drop out silently.
                    if (!(File.Exists(esaFile) && _supportetExtension.Any(x => esaFile.ToLower().EndsWith(x.ToLower()))))
                    {
                        continue;
                    }
                    FileInfo fileInfo = new FileInfo(esaFile);
                    FileItem fi = new FileItem
                    {
                        Name = fileInfo.Name,
                        Path = fileInfo.FullName,
                        DateTime = fileInfo.LastWriteTime,
                        Size = fileInfo.Length
                    };
                    recentFiles.Add(fi);
                }
            }
        }


        /// <summary>
        /// Walks every version subkey under the root key, skipping the one named like
        /// GetEsaDisplayVersion's result. All matching files from each version are collected with
        /// no cap, and the caller sorts and limits them.
        /// </summary>
        private void IterateAllRecenFiles(ICollection<Item> recentFiles)
        {
            using (RegistryHelper registrHelper = new RegistryHelper())
            {
                string esaRegkey = ESADependencies.GetEsaRegKey();
                if (!registrHelper.OpenKey(esaRegkey))
                {
                    return;
                }
                string esaVersion = ESADependencies.GetEsaDisplayVersion();
                string[] versionSubKeys = registrHelper.GetSubKeyNames();

                if (versionSubKeys == null)
                {
                    return;
                }

                foreach (string key in versionSubKeys)
                {
                    if (key == esaVersion)
                    {
                        continue;
                    }
                    AddRecentForRegKeyVersion(esaRegkey + key + "\\", 0, recentFiles);
                }
            }
        }

        /// <summary>
        /// Same extension update as in ProjectsDirectoryBrowserViewModel, rebuilding the recent
        /// list only when the extension count changed.
        /// </summary>
        private void EsaStarted(object obj)
        {
            int count = _supportetExtension.Count;
            if (_esaAtlConnection.IsStudentAsyncWait())
            {
                _supportetExtension.Add(EsaExtension.EsaDemoFilterExtensionEnd);
            }

            if (_esaAtlConnection.IsViewerAsyncWait())
            {
                _supportetExtension.Add(EsaExtension.EsaViewerFilterExtension);
            }

            if(_supportetExtension.Count != count)
            {
                InitDirectories();
            }
        }
         
        /// <summary>
        /// Inicializace adresare
        /// metoda pro rozdedne projekty
        /// </summary>
        protected override void InitDirectories()
        {
            Directories.Clear();
            // InicializeRecentFiles clears Directories again once the registry path is found, so
            // no old entries survive a rebuild.
            InicializeRecentFiles();
        }

        protected override void Open()
        {
            OpenEsaFile();
        }

        /// <summary>
        /// Reports true for this browser; the other browsers in this file keep the base value.
        /// </summary>
        protected override bool ReloadAfterActivated
        {
            get
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Browser tab for the "Sample Projects" folder under the executable directory, shown under the
    /// StartUp title.
    /// </summary>
    [Export(typeof(StartUpDirectoryBrowserViewModel))]
    public class StartUpDirectoryBrowserViewModel : DirectoryBrowserViewModel
    {
        /// <summary>
        /// Kontruktor
        /// </summary>
        /// <param name="userSettings"></param>
        [ImportingConstructor]
        public StartUpDirectoryBrowserViewModel(XEP_IUserSettings userSettings, XEP_IOpenEsaProject openEsaProject, XEP_IDialogService dialogService, IEventAggregator eventAgregator)
            : base(userSettings, openEsaProject, dialogService, eventAgregator)
        {
            Title = XEP_ProjectManager.CommonResources.ResTrans.Resources.StartUp;
            NordevanProjectType = NordevanProjectTypeMenu.eDemoProjectMenu;
        }
        
        /// <summary>
        /// Inicializace adresare
        /// metoda pro rozdedne projekty
        /// </summary>
        protected override void InitDirectories()
        {
            Directories.Clear();            
            string projectDir = ESADependencies.GetCurrentExecutingDirectory();

            // Without an executable directory, the tab stays empty.
            if (string.IsNullOrEmpty(projectDir))
            {
                return;
            }

            projectDir += "\\Sample Projects";
            AddRoot(XEP_ProjectManager.CommonResources.ResTrans.Resources.StartUp, projectDir);
        }
    }

    /// <summary>
    /// Browser tab for templates, marked with ProjectType.Template. It adds three roots in order:
    /// user templates from the registry, the system template folder under the executable directory,
    /// and drawing templates from the registry.
    /// </summary>
    [Export(typeof(TemplatesDirectoryBrowserViewModel))]
    public class TemplatesDirectoryBrowserViewModel : DirectoryBrowserViewModel
    {
        /// <summary>
        /// Kontruktor
        /// </summary>
        /// <param name="userSettings"></param>
        [ImportingConstructor]
        public TemplatesDirectoryBrowserViewModel(XEP_IUserSettings userSettings, XEP_IOpenEsaProject openEsaProject, XEP_IDialogService dialogService, IEventAggregator eventAgregator)
            : base(userSettings, openEsaProject, dialogService, eventAgregator)
        {
            ProjectType = ProjectType.Template;
            Title = ResTrans.Resources.NewProjectfromTemplate;
        }
        
        /// <summary>
        /// Inicializace
        /// </summary>
        protected override void InitDirectories()
        {
            Directories.Clear();

            string projectDir = ESADependencies.GetCurrentExecutingDirectory();
            // Returning here also skips both registry-based roots, so an unknown executable
            // directory leaves the tab with no roots at all.
            if (string.IsNullOrEmpty(projectDir))
            {
                return;
            }
            projectDir += "\\Project Templates\\";
            AddRootFromRegistry(ResTrans.Resources.UserTemplates, "Admin", "DIR", "TEMPLATES");
            AddRoot(ResTrans.Resources.SystemTemplates, projectDir);
            AddRootFromRegistry(ResTrans.Resources.DrawingTemplates, "Workspace", "SETTINGSPP_OVERVIEWDRAWINGS", "SystemTemplateDir");
        }
    }
}
