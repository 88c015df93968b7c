/*
 * Builds and keeps current a tree of directories and supported project files for a browser view.
 * Derived classes supply the roots in InitDirectories through AddRoot or AddRootFromRegistry. Each
 * root directory gets a FileSystemWatcher whose create, delete and rename events either reload the
 * whole tree or update matching items in place. Directories holds the tree as built, while
 * GUIDirectories is a separate top-level collection over the same items; it is bound by the view
 * and replaced on each reload or sort. Selecting an item publishes a SelectedFileEvent, and
 * opening passes the selected file to the project opener after CanOpen succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;
using Microsoft.Practices.Prism.Events;
using Tortetra.Win32.IO;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using XEP_Common;
using XEP_Interfaces;
using XEP_NewProject.Model;
using XEP_PM_Events;

namespace XEP_NewProject.ViewModel
{
    public class DirectoryBrowserViewModel: PersistentModel
    {
        #region Variables

        string _searchText;
        /// <summary>
        /// Holds the selection only when it is a FileItem; it is null while a directory or nothing
        /// is selected.
        /// </summary>
        XEP_NewProject.Model.Item _selectedFile = null;
        DelegateCommand<XEP_NewProject.Model.Item> _selectedDirectoryCommand;
        DelegateCommand _openTemplateCommand;
        DelegateCommand _expandAllCommand;
        DelegateCommand _colapseAllCommand;
        DelegateCommand _columnWidthChangedCommand; 

        protected XEP_Interfaces.XEP_IOpenEsaProject _openEsaProject = null;
        protected XEP_Interfaces.XEP_IDialogService _dialogService = null;

        XEP_NewProject.Model.Item _selectedItem = null;
        /// <summary>
        /// Tree as built by InitDirectories; the view binds to a copy of its top level, not to this
        /// collection.
        /// </summary>
        RadObservableCollection<XEP_NewProject.Model.Item> _directoriesObservable = new RadObservableCollection<XEP_NewProject.Model.Item>();
        RadObservableCollection<XEP_NewProject.Model.Item> _guiDirectoriesObservable = new RadObservableCollection<XEP_NewProject.Model.Item>();
        /// <summary>
        /// File names gathered from the tree for search suggestions; a name is skipped if it is
        /// already present, ignoring case.
        /// </summary>
        List<string> _searchList = new List<string>();
        ListViewPersist _listViewPersist = new ListViewPersist();
        /// <summary>
        /// Supported extensions, stored without a leading dot; derived classes may add more. Files
        /// are matched by case-insensitive suffix when listing and by exact extension in
        /// IsSupportedExtension.
        /// </summary>
        protected List<string> _supportetExtension = new List<string> { XEP_Common.EsaExtension.EsaFilterExtensionEnd };

        string _title = string.Empty;
        /// <summary>
        /// One watcher per distinct root path; AddFilter skips a path that is already watched.
        /// </summary>
        List<System.IO.FileSystemWatcher> _filesWatchers = new List<FileSystemWatcher>();
        /// <summary>
        /// Key under which the grid column layout string is stored in user settings.
        /// </summary>
        const string _cGridValueStr = "ListViewValue";
        /// <summary>
        /// Serializes the rebuild of Directories, the search list and the GUIDirectories swap.
        /// </summary>
        object _initDirectoriesLock = new object();
        private IEventAggregator _eventAgregator;
        private ProjectType _projectType = ProjectType.Unknown;
        /// <summary>
        /// Its Elapsed handler reloads the tree; the constructor raises the interval from 200 ms to
        /// 2000 ms.
        /// </summary>
        System.Timers.Timer _reloadDirectoryWaitTimer = new System.Timers.Timer(200);
        #endregion

        #region Constructor
        /// <summary>
        /// Initial loading runs on a background worker, so the constructor returns before the tree
        /// is filled.
        /// </summary>
        public DirectoryBrowserViewModel(XEP_Interfaces.XEP_IUserSettings userSettings,
            XEP_Interfaces.XEP_IOpenEsaProject openEsaProject,
            XEP_Interfaces.XEP_IDialogService dialogService,
            IEventAggregator eventAgregator)
            : base(userSettings)
        {          
            _openEsaProject = openEsaProject;
            _dialogService = dialogService;
            _eventAgregator = eventAgregator;
            
            _selectedDirectoryCommand = new DelegateCommand<Item>(SelectedDirectory);
            _openTemplateCommand = new DelegateCommand(Open);
            _expandAllCommand = new DelegateCommand(ExpandAll);
            _colapseAllCommand = new DelegateCommand(ColapseAll);
            _columnWidthChangedCommand = new DelegateCommand(ColumnWidthChanged);

            //all work must be executed on STA Thread
            var cultureInfo = Thread.CurrentThread.CurrentUICulture;
            // Initialize background worker
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // What to do in the background thread
            backgroundWorker.DoWork += new DoWorkEventHandler((object sender, DoWorkEventArgs e) =>
            {
                // The worker thread gets the constructing thread's UI culture as both culture and
                // UI culture, so formatting and resource strings match the UI.
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Thread.Sleep(100);
                // Safe to call from the worker because the reload marshals itself onto the UI
                // dispatcher.
                ReloadDirectoriesImmediately();
                InitializeUserSettings();
            });
            backgroundWorker.RunWorkerAsync();


            if (_eventAgregator != null)
            {
                // Passing true keeps a strong reference to this view model, so the subscriptions
                // stay alive as long as the aggregator does.
                _eventAgregator.GetEvent<NordevanProjectTypeMenuChangedEvent>().Subscribe(NordevanProjectTypeMenuChanged, ThreadOption.UIThread, true);
                eventAgregator.GetEvent<SelectNewProjectTypeEvent>().Subscribe(NewProjectTypeSelected, ThreadOption.UIThread, true);                
            }

            // Only NordevanProjectTypeMenuChanged events equal to this value are acted on.
            NordevanProjectType = NordevanProjectTypeMenu.eNewProjectMenu;
            
            _reloadDirectoryWaitTimer.Elapsed += (object sender, ElapsedEventArgs args) => ReloadDirectoriesImmediately();
            _reloadDirectoryWaitTimer.Interval = 2000;
        }

        /// <summary>
        /// Applies the stored column layout (an empty string if none is stored) to the grid on the
        /// UI dispatcher; any exception makes it return false.
        /// </summary>
        protected override bool InitializeUserSettings()
        {
            try
            {
                //must be execute on STA thread, that`s why Dispatcher.Invoke(()=>)
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _listViewPersist.SetListViewValue(GetUserValue(_cGridValueStr, ""));
                });
                return true;
            }
            catch
            {
                return false;
            } 
        }
        #endregion

        #region Properties
        protected RadObservableCollection<XEP_NewProject.Model.Item> Directories
        {
            get { return _directoriesObservable; }
            set { _directoriesObservable = value; }
        }

        public RadObservableCollection<XEP_NewProject.Model.Item> GUIDirectories
        {
            get { return _guiDirectoriesObservable; }
            set 
            { 
                _guiDirectoriesObservable = value;
                NotifyPropertyChanged("GUIDirectories");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Derived classes add their roots here; it is called under _initDirectoriesLock on the UI
        /// dispatcher during every reload.
        /// </summary>
        protected virtual void InitDirectories()
        {
        }

        /// <summary>
        /// The registry value may hold several directories separated by semicolons. For example,
        /// "dirA;dirB" with rootDirName "Templates" gives roots "Templates 1" and "Templates 2". A
        /// single directory keeps the name unchanged, and a missing or empty value adds nothing.
        /// </summary>
        protected void AddRootFromRegistry(string rootDirName, string key, string subKey, string keyValue)
        {
            string resultValue = EsaRegistryHelper.GetRegistryString(key, subKey, keyValue, string.Empty);
            if (string.IsNullOrEmpty(resultValue))
                return;

            string[] resultTemplatesDir = resultValue.Split(';');
            //because we have more then one template dir we need to separate it with index number
            for (int i = 0; i < resultTemplatesDir.Length; i++)
            {
                AddRoot(rootDirName + (resultTemplatesDir.Length > 1 ? " " + (i + 1) : ""), resultTemplatesDir[i]);
            }
        }

        /// <summary>
        /// A root is watched as soon as it exists, even when it holds no supported file yet, so a
        /// later file created there triggers a reload. It is shown only if its top level directly
        /// contains a supported file.
        /// </summary>
        protected void AddRoot(string rootDirName, string runDir)
        {
            if (!Tortetra.Win32.IO.Directory.Exists(runDir))
                return;

            //save directoryies for waching
            AddFilter(runDir);

            if (!ExistEsaFile(runDir))
                return;

            Tortetra.Win32.IO.DirectoryInfo di = new Tortetra.Win32.IO.DirectoryInfo(runDir);
            DirectoryItem dirTree = new DirectoryItem();
            dirTree.Path = runDir;
            dirTree.DateTime = di.LastWriteTime;
            //in templates we need to use directory name as view name, also for path icon
            if (!string.IsNullOrEmpty(rootDirName))
            {
                dirTree.Name = rootDirName; 
            }
            else
            {
                dirTree.Name = "Templates";
            }
            // The subtree is built on the calling thread; only the add to Directories is
            // marshalled to the dispatcher.
            dirTree.Items = GetItems(dirTree);
            dirTree.IsExpanded = true;
            //we need to exit from thread to refresh screen after initializing directies
            Application.Current.Dispatcher.Invoke(() =>
            {
                Directories.Add(dirTree);
            });
        }

        /// <summary>
        /// Only Created, Deleted and Renamed are handled, so a plain content change to a file does
        /// not refresh the tree. The handlers run on watcher threads.
        /// </summary>
        private void AddFilter(string runDir)
        {
            //see if the FileSystemWatcher already not exist
            var dirPath = _filesWatchers.Where(q => q.Path == runDir).FirstOrDefault();

            if (dirPath != null)
                return;

            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = runDir;
            watcher.IncludeSubdirectories = true;
            /* Watch for changes in LastAccess and LastWrite times, and
               the renaming of files or directories. */
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName
                                    | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime;

            // Add event handlers.
            watcher.Created += new FileSystemEventHandler(OnChanged);
            watcher.Deleted += new FileSystemEventHandler(OnChanged);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);

            // Begin watching.
            watcher.EnableRaisingEvents = true;

            _filesWatchers.Add(watcher);
        }

        /// <summary>
        /// Looks only at files directly in dir, not in subdirectories. Any exception, such as
        /// denied access, counts as no file.
        /// </summary>
        private bool ExistEsaFile(string dir)
        {
            try
            {
                if (Tortetra.Win32.IO.Directory.GetFiles(dir, XEP_Common.EsaExtension.EsaFilterExtension, Tortetra.Win32.IO.SearchOption.TopDirectoryOnly)
                    .Where(t => _supportetExtension.Any(x => t.ToLower().EndsWith(x.ToLower())))
                    .Any())
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }

        public ICommand SelectedDirectoryCommand
        {
            get { return _selectedDirectoryCommand; }
        }

        /// <summary>
        /// Besides storing the value, the setter mirrors it into SelectedFile and publishes the
        /// selection. The file name sent is empty when a directory or nothing is selected.
        /// </summary>
        public Item SelectedItem
        {
            get { return _selectedItem; }
            set 
            { 
                _selectedItem = value;
               if (value is FileItem)
               {
                   SelectedFile = value;
               }
               else
               {
                   SelectedFile = null;
               }

               //send message that user selected file exxistent in expover
               if (_eventAgregator != null)
               {
                   string fileNameStr = string.Empty;
                   if (SelectedFile != null)
                   {
                       // 260 is the classic Windows MAX_PATH limit; longer paths are sent in their
                       // short form.
                       fileNameStr = SelectedFile.Path.Length > 260 ? SelectedFile.ShortPath : SelectedFile.Path;
                   }
                   _eventAgregator.GetEvent<SelectedFileEvent>().Publish(new SelectedFileInfo()
                   {
                       FileName = fileNameStr,
                       ProjectType = ProjectType
                   });
               }

               NotifyPropertyChanged("SelectedItem");
               NotifyPropertyChanged("ContextMenuVisibility");
            }
        }

        /// <summary>
        /// Updates only SelectedFile; it leaves SelectedItem unchanged and publishes no event.
        /// </summary>
        private void SelectedDirectory(Item dirItem)
        {
            SelectedFile = null;
            if (dirItem == null)
                return;
            if (dirItem is FileItem)
            {
                SelectedFile = dirItem;
            }
        }

        protected Item SelectedFile
        {
            get { return _selectedFile; }
            set
            {
                _selectedFile = value;
                NotifyPropertyChanged("SelectedFile");
            }
        }

        public ICommand OpenTemplateCommand
        {
            get { return _openTemplateCommand; }
        }

        protected virtual void Open()
        {
            OpenTemplate();
        }

        /// <summary>
        /// Checks run in order: no selection fails silently, a missing file shows a default-state
        /// error, and a missing opener shows an error in the always-shown state.
        /// </summary>
        protected bool CanOpen()
        {
            if (SelectedFile == null)
                return false;
            //check if file exist
            if (!Tortetra.Win32.IO.File.Exists(SelectedFile.Path))
            {
                if (_dialogService != null)
                    _dialogService.ShowError(SelectedFile.Path + " " + ResTrans.Resources.FileNotFound, XEP_DialogDisplayState.eShowDefault);
                return false;
            }

            if (_openEsaProject == null)
            {
                if (_dialogService != null)
                    _dialogService.ShowError(ResTrans.Resources.InternalProblem, XEP_DialogDisplayState.eShowAlways);
                return false;
            }
            return true;
        }

        protected void OpenTemplate()
        {
            if (!CanOpen())
                return;
            // Templates are always passed by short path, while OpenEsaFile switches to the short
            // path only above 260 characters.
            _openEsaProject.NewProjectFromTemplate(SelectedFile.ShortPath);
        }

        protected void OpenEsaFile()
        {
            if (!CanOpen())
                return;
            _openEsaProject.OpenEsaFile(SelectedFile.Path.Length > 260 ? SelectedFile.ShortPath : SelectedFile.Path);
        }

        /// <summary>
        /// Builds the children of parent recursively, directories first and then supported files,
        /// each group sorted by name. A subdirectory is kept only if it directly contains a
        /// supported file, so a folder whose supported files sit only deeper is dropped with its
        /// whole subtree.
        /// </summary>
        private RadObservableCollection<Item> GetItems(Item parent)
        {
            RadObservableCollection<Item> items = new RadObservableCollection<Item>();
            Tortetra.Win32.IO.DirectoryInfo parentInfo = new Tortetra.Win32.IO.DirectoryInfo(parent.Path);
            foreach (Tortetra.Win32.IO.DirectoryInfo d in parentInfo.GetDirectories().OrderBy(q=>q.Name))
            {
                if (!ExistEsaFile(d.FullName))
                    continue;

                DirectoryItem fileItem = new DirectoryItem() { Name = d.Name, Path = d.FullName, DateTime = d.LastWriteTime  };
                fileItem.Items = GetItems(fileItem);
                // The parent is marked expanded as soon as it has at least one directory child.
                parent.IsExpanded = true;
                items.Add(fileItem);
            }
            
            foreach (var fi in parentInfo.GetFiles().OrderBy(q => q.Name).Where(t => _supportetExtension.Any(x => t.Name.ToLower().EndsWith(x.ToLower()))))
            {
                FileItem fileItem = new FileItem() { Name = fi.Name, Path = fi.FullName, DateTime = fi.LastWriteTime, Size = fi.Length };
                items.Add(fileItem);
            }

            return items;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value;
            NotifyPropertyChanged("Title");}
        }

        public List<string> SearchList
        {
            get { return _searchList; }
            set 
            { 
                _searchList = value;
                NotifyPropertyChanged("SearchList");
            }
        }

        /// <summary>
        /// Each change expands every top-level item so that matches deeper in the tree become
        /// visible.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set 
            { 
                _searchText = value;
                NotifyPropertyChanged("SearchText");
                foreach (var item in GUIDirectories)
                {
                    item.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Walks the tree recursively and collects file names only, not directory names.
        /// </summary>
        private void InitSearchList(RadObservableCollection<Item> directory)
        {
            foreach (var item in directory)
            {
                if (item is FileItem)
                {
                    if (!_searchList.Contains(item.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        _searchList.Add(item.Name);
                    }
                }
                if (item is DirectoryItem)
                {
                    InitSearchList(((DirectoryItem)item).Items);
                }
            }
        }

        public ICommand ExpandAllCommand
        {
            get { return _expandAllCommand; }
        }

        public ICommand ColapseAllCommand
        {
            get { return _colapseAllCommand; }
        }

        /// <summary>
        /// Acts only when a directory is selected, meaning SelectedFile is null and SelectedItem is
        /// set.
        /// </summary>
        private void ExpandAll()
        {
            if (SelectedFile != null)
                return;
            if (SelectedItem == null)
                return;
            SelectedItem.ExpandAll();
        }

        private void ColapseAll()
        {
            if (SelectedFile != null)
                return;
            if (SelectedItem == null)
                return;
            SelectedItem.ColapseAll();
        }

        public ICommand ColumnWidthChangedCommand
        {
            get { return _columnWidthChangedCommand; }
        }

        public RadTreeListView ListView
        {
            get { return _listViewPersist.ListView; }
            set 
            { 
                _listViewPersist.ListView = value;
                // The custom DirectorySorting handler replaces the grid's own sorting.
                _listViewPersist.ListView.Sorting += new EventHandler<GridViewSortingEventArgs>(DirectorySorting);
            }
        }

        private void ColumnWidthChanged()
        {
            // Stores the grid's current layout string under the same key that
            // InitializeUserSettings reads.
            SetUserValue(_cGridValueStr, _listViewPersist.GetListViewValue());
        }

        protected NordevanProjectTypeMenu NordevanProjectType { get; set; }

        /// <summary>
        /// Ignores menu changes meant for other browsers. Reassigning SelectedItem republishes the
        /// current selection to listeners.
        /// </summary>
        private void NordevanProjectTypeMenuChanged(NordevanProjectTypeMenu projectType)
        {
            if (NordevanProjectType != projectType)
                return;

            SelectedItem = _selectedItem;
            if (ReloadAfterActivated)
            {
                ReloadDirectoriesImmediately();
            }
        }

        /// <summary>
        /// Derived classes return true to rebuild the tree each time their menu is activated.
        /// </summary>
        protected virtual bool ReloadAfterActivated
        {
            get { return false; }
        }

        /// <summary>
        /// Sorting toggles between unsorted and ascending: any previous sort leads to None, and
        /// None leads to Ascending. The tree is sorted here and the grid's own sort is cancelled.
        /// </summary>
        private void DirectorySorting(object sender, GridViewSortingEventArgs e)
        {
            // Keeps a copy of the active filters so they can be applied again after the rebind
            // below.
            FilterDescriptorCollection fdc = new FilterDescriptorCollection();
            fdc.AddRange(ListView.FilterDescriptors);

            if (e.OldSortingState == SortingState.Descending || e.OldSortingState == SortingState.Ascending)
            {
                e.NewSortingState = SortingState.None;
            }
            else
            {
                e.NewSortingState = SortingState.Ascending;
            }

            // The column's data member name is the Item property used as the sort key.
            SortItems(ref _guiDirectoriesObservable, e.NewSortingState == SortingState.Ascending, (e.Column as GridViewDataColumn).GetDataMemberName());

            e.Cancel = true;

            RadObservableCollection<Item> directoriesObservable = GUIDirectories;
            // Setting null and then the same collection makes the view drop and rebind it, so it
            // shows the reordered items.
            GUIDirectories = null;
            GUIDirectories = directoriesObservable;

            // filter after sorting
            if (fdc != null)
            {
                // The static Item.DisableExpanding flag is set while the filters are added back
                // and cleared afterwards.
                DisableExpanding();
                ListView.FilterDescriptors.AddRange(fdc);
                EnableExpanding();
            }
        }


        private void EnableExpanding()
        {
            Item.DisableExpanding = false;
        }

        private void DisableExpanding()
        {
            Item.DisableExpanding = true;
        }

        /// <summary>
        /// Folders always come before files, because false sorts before true. Within each group,
        /// items are ordered by the value of the property named columnName, read by reflection. For
        /// example, sorting by "Name" ascending gives folders a, b and then files x, y. The method
        /// recurses into every directory and replaces each level with a new collection through ref.
        /// </summary>
        private void SortItems(ref RadObservableCollection<Item> items, bool ascending, string columnName)
        {
            if (ascending)
            {
                items = new RadObservableCollection<Item>(items
                .OrderBy(q => q is FileItem).ThenBy(q => q.GetType().GetProperty(columnName).GetValue(q, null)).ToList());
            }
            else
            {
                items = new RadObservableCollection<Item>(items
                .OrderBy(q => q is FileItem).ThenByDescending(q => q.GetType().GetProperty(columnName).GetValue(q, null)).ToList());
            }

            //seek for all childs
            foreach (var item in items)
            {
                if (!(item is DirectoryItem))
                    continue;
                var childItems = ((DirectoryItem)item).Items;
                SortItems(ref childItems, ascending, columnName);
                ((DirectoryItem)item).Items = childItems;
            }
        }

        /// <summary>
        /// Clears the selection through the fields, so no SelectedFileEvent is published.
        /// </summary>
        private void NewProjectTypeSelected(Guid projectType)
        {
            _selectedItem = null;
            SelectedFile = null;
            NotifyPropertyChanged("SelectedItem");
            NotifyPropertyChanged("ContextMenuVisibility");
        }
        #endregion

        #region Event Listeners
        /// <summary>
        /// Runs on a watcher thread. Only paths with a supported extension cause a reload, so a
        /// newly created directory alone is ignored.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            if (!IsSupportedExtension(e.FullPath))
                return;

            ReloadDirectories();
        }

        private bool IsSupportedExtension(string fullPath)
        {
            // Compares the full extension, with its dot, ignoring case. For example, a supported
            // entry "x" matches "a.X" but not "a.xy".
            return _supportetExtension.Any(x => Tortetra.Win32.IO.Path.GetExtension(fullPath).ToLower() == "." + x.ToLower());
        }

        /// <summary>
        /// The rename is handled if either the old or the new name is supported. A change of
        /// extension or a vanished target causes a full reload, and the method still tries to
        /// update matching items in place.
        /// </summary>
        private void OnRenamed(object source, RenamedEventArgs e)
        {
            if (!IsSupportedExtension(e.FullPath) && !IsSupportedExtension(e.OldFullPath))
                return;

            //if the file extension changed than reload directories
            if (Tortetra.Win32.IO.Path.GetExtension(e.FullPath).ToLower() != Tortetra.Win32.IO.Path.GetExtension(e.OldFullPath).ToLower())
            {
                ReloadDirectories();
            }

            //if file not exitst than reload it
            if (!Tortetra.Win32.IO.File.Exists(e.FullPath))
            {
                ReloadDirectories();
            }

            // The old path goes through GetNormalPath before it is matched against the item paths
            // in the tree.
            string oldFileFullName = Tortetra.Win32.IO.Path.GetNormalPath(e.OldFullPath);
            ChangeFileAttributes(oldFileFullName, e.FullPath);
        }

        /// <summary>
        /// Looks up every item whose path equals the old name, ignoring case. If none is found, the
        /// tree is reloaded instead.
        /// </summary>
        private void ChangeFileAttributes(string oldFileFullName, string newFileFullName)
        {
            var file = FindFile(GUIDirectories, oldFileFullName);
            if (file.Count() == 0)
            {
                ReloadDirectories();
                return;
            }
            Tortetra.Win32.IO.FileInfo info = new Tortetra.Win32.IO.FileInfo(newFileFullName);

            AdaptFile(info.FullName, file);
        }
        #endregion

        #region Adapting file attributes
        //creates complete reload of all treeview directories and files
        private void ReloadDirectories()
        {
            ReloadDirectoriesImmediately();
        }

        /// <summary>
        /// Runs synchronously on the UI dispatcher, so callers on any thread wait until the rebuild
        /// is done. GUIDirectories receives a new collection holding the same item objects as
        /// Directories.
        /// </summary>
        private void ReloadDirectoriesImmediately()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                lock (_initDirectoriesLock)
                {
                    InitDirectories();
                    InitSearchList(Directories);
                    NotifyPropertyChanged("SearchList");
                    //when we use DirectoriesObservable directly in GUI then we could not change the IsExpanded in initDirectories.
                    //in aapter step new values IsExpanded is set
                    GUIDirectories = new RadObservableCollection<Item>(_directoriesObservable);
                }
            });
        }

        //change all (file, directory, size, icon) atributs of the file in tree structure ob directories and files
        private void AdaptFile(string newFileFullName, IEnumerable<Item> files)
        {
            Tortetra.Win32.IO.FileInfo fileInfo = new Tortetra.Win32.IO.FileInfo(newFileFullName);
            //must be executed in STAThread
            Application.Current.Dispatcher.Invoke(() =>
            {
                foreach (Item item in files)
                {
                    item.Name = fileInfo.Name;
                    item.Path = fileInfo.FullName;
                    item.DateTime = fileInfo.LastWriteTime;
                    if (item is FileItem)
                    {
                        item.Size = fileInfo.Length;
                    }
                    else if (item is DirectoryItem)
                    {
                        DirectoryItem dirItem = item as DirectoryItem;
                        dirItem.Items = GetItems(dirItem);
                    }
                }
            });
            //this have to be after each GUI change becouse ListView have to be refershed
            NotifyPropertyChanged("GUIDirectories");
        }

        /// <summary>
        /// Compares whole paths ignoring case and recurses into every item that is not a FileItem,
        /// so the same path can be matched at several levels.
        /// </summary>
        private IEnumerable<Item> FindFile(IEnumerable<Item> e, string filePath)
        {
            List<Item> list = new List<Item>();
            foreach (Item item in e)
            {
                if (item.Path.ToLower() == filePath.ToLower())
                {
                    list.Add(item);
                }
                if (item is FileItem)
                    continue;
                list.AddRange(FindFile(((DirectoryItem)item).Items, filePath));
            }
            return list;
        }

        /// <summary>
        /// Sent with each SelectedFileEvent; it stays Unknown unless a derived class sets it.
        /// </summary>
        protected ProjectType ProjectType
        {
            get { return _projectType; }
            set { _projectType = value; }
        }        
        #endregion
    }
}
