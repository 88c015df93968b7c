/*
 * View model for the startup window, built by MEF with its services injected. It exposes commands
 * for opening projects, links and licence settings, plus bindable window geometry, selection
 * indexes and status-bar items. Geometry, panel width and selection indexes are loaded from user
 * settings in InitializeUserSettings and kept on screen by MoveIntoView. The property setters
 * write them back through SetUserValue. A timer and the started event both poll the connection for
 * open, viewer and student state and hand the results to the UI thread, where the setters update
 * status-bar items and the open commands re-check CanExecute. Detection of security products runs
 * once on a background worker and adds its own status-bar items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using XEP_Common;
using XEP_DialogService;
using XEP_Interfaces;
using System.Threading;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Linq;
using XEP_PM_Events;
using System.Windows;
using Tortetra.Win32.IO;

namespace StartUpScreen.ViewModel
{
    [Export(typeof(MainWindowViewModel))]
    public class MainWindowViewModel : PersistentModel
    {
        /// <summary>
        /// Defaults used when no user value is stored: a window at (10,10), 900 wide and 650 high,
        /// and an info panel 350 pixels wide. The same constants seed the window fields before any
        /// settings are read.
        /// </summary>
        private const int _standardWindowTop = 10;
        private const int _standardWindowLeft = 10;
        private const int _standardWindowHeight = 650;
        private const int _standardWindowWidth = 900;
        private const int _standardInfoPanelWidth = 350;

        #region private fields

        private XEP_IOpenEsaProject _openEsaProject;
        /// <summary>
        /// Folder the open dialog starts in. It is read from the registry at construction and
        /// replaced by the folder of each opened file, but it is only kept in memory here.
        /// </summary>
        private string _actualProjectDir;
        private XEP_IDialogService _dialogService;
        private XEP_IEsaAtlConnection _esaAtlConnection;
        private XEP_IGUIBusyIndicator _guiBusyIndicator;
        private XEP_IStatusBarService _statusBarService;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAgregator;

        // commands
        private readonly DelegateCommand _openProjectCommand;
        private readonly DelegateCommand _openBlankProjectCommand;
        private readonly DelegateCommand _openProtectionCommand;
        private readonly DelegateCommand<string> _openHtmlLinkCommand;
        private readonly DelegateCommand<string> _openHtmlLinkUpdateCommand;
        private readonly DelegateCommand _exitCommand;
        private readonly DelegateCommand<object> _sizeChanged;
        private readonly DelegateCommand<object> _locationChanged;

        private readonly DelegateCommand _busyIndicatorCancelCommand;
        private readonly DelegateCommand _busyIndicatorShowSECommand;

        private readonly DelegateCommand _openNordevanCommand;
        private readonly DelegateCommand _openHtmlWhatsNewCommand;

        /// <summary>
        /// Kept in a field so the timer stays referenced, because an unreferenced
        /// System.Threading.Timer can be collected and stop firing.
        /// </summary>
        private Timer _refreshTimer;

        #endregion

        /// <summary>
        /// MEF supplies every parameter from exported parts. The code below still checks several of
        /// the services for null before using them.
        /// </summary>
        [ImportingConstructor]
        public MainWindowViewModel(XEP_IUserSettings userSettings, XEP_IOpenEsaProject openEsaProject, XEP_IDialogService dialogService, 
            XEP_IEsaAtlConnection esaAtlConnection, XEP_IGUIBusyIndicator guiBusyIndicator,
            XEP_IStatusBarService statusBarService,
            Microsoft.Practices.Prism.Events.IEventAggregator eventAgregator,
            Microsoft.Practices.Prism.Regions.IRegionManager regionManager,
            XEP_IRunModeInfo runInfoModel)
            : base(userSettings)
        {
            _openEsaProject = openEsaProject;
            _dialogService = dialogService;
            _esaAtlConnection = esaAtlConnection;
            _guiBusyIndicator = guiBusyIndicator;
            _statusBarService = statusBarService;
            _regionManager = regionManager;
            _eventAgregator = eventAgregator;
            _runInfoModel = runInfoModel;

            // Both open commands share CanOpenProject, so they are enabled and disabled together.
            // TimerFired re-raises CanExecuteChanged on both.
            _openProjectCommand = new DelegateCommand(OpenProject, CanOpenProject);
            _openBlankProjectCommand = new DelegateCommand(OpenBlankProject, CanOpenProject);
            _openProtectionCommand = new DelegateCommand(OpenProtection);
            _openHtmlLinkCommand = new DelegateCommand<string>(OpenHtmlLink);
            _openHtmlLinkUpdateCommand = new DelegateCommand<string>(OpenUpdateHtmlLink);

            _exitCommand = new DelegateCommand(Exit);

            _sizeChanged = new DelegateCommand<object>(SizeChanged);
            _locationChanged = new DelegateCommand<object>(LocationChanged);

            _busyIndicatorCancelCommand = new DelegateCommand(BusyIndicatorCancel);
            _busyIndicatorShowSECommand = new DelegateCommand(BusyIndicatorShowSE);

            _openNordevanCommand = new DelegateCommand(OpenNordevan);

            _openHtmlWhatsNewCommand = new DelegateCommand(OpenHtmlWhatsNew);

            // The first poll comes 1000 ms after construction and the next ones every 500 ms after
            // that. The callbacks run on thread-pool threads, not on the UI thread.
            _refreshTimer = new Timer(TimerFired, null, 1000, 500);

            // In child mode the window fields are zeroed so the window has no visible area.
            // InitializeUserSettings skips loading stored geometry in the same mode, so these
            // zeros are not replaced from settings.
            if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
            {
                //hide the window
                _windowTop = 0;
                _windowLeft = 0;
                _windowHeight = 0;
                _windowWidth = 0;
            }  
            if (_eventAgregator != null)
            {
                // The subscription uses ThreadOption.UIThread with a strong reference. EsaStarted
                // therefore runs on the UI thread and forces an immediate poll instead of waiting
                // for the next timer tick.
                _eventAgregator.GetEvent<XEP_PM_Events.NordevanStartedEvent>().Subscribe(EsaStarted, ThreadOption.UIThread, true);
            }
            // Seeds _actualProjectDir so the first open dialog can start in the stored project
            // folder.
            SetActualProjectDir();

            // Antivir and Firewall StatusBar items
            // this can cuase an UI lag within time of startup
            // best do this in background
            InitializeStatusBarForAntivirAndFirewall();
        }

        /// <summary>
        /// DoWork runs on a thread-pool thread, so the constructor returns without waiting for
        /// detection. No RunWorkerCompleted handler is attached, so an exception thrown during
        /// detection stays inside the worker's completion arguments and is never shown.
        /// </summary>
        private void InitializeStatusBarForAntivirAndFirewall()
        {
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                var security = new PrilaTo.SecurityDetection();
                InitAntivirusStatusBar(security);
                InitFirewallStatusBar(security);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Joins the names of active antivirus products with newlines. For example, A active, B
        /// inactive and C active give "A" newline "C". When no product is active, no status-bar
        /// item is added. The item is left-aligned and uses default colors.
        /// </summary>
        private void InitAntivirusStatusBar(PrilaTo.SecurityDetection security)
        {
            string strAntivirString = string.Empty;
            foreach (PrilaTo.ProductInfo productInfo in security.Antiviruses)
            {
                if (productInfo.IsActive == false)
                    continue;
                // The newline goes in only between names, never before the first one or after the
                // last.
                if (string.IsNullOrEmpty(strAntivirString) == false)
                {
                    strAntivirString += Environment.NewLine;
                }
                strAntivirString += productInfo.Name;
            }
            if (string.IsNullOrEmpty(strAntivirString) == false)
            {
                XEP_StatusBarTextItem textItem = CreateStatusBarTextItem(ResTrans.Resources.AntivirusActive, strAntivirString, string.Empty, string.Empty, false);
                _statusBarService.Add(textItem);
            }
        }

        /// <summary>
        /// Works like InitAntivirusStatusBar over the firewall list, then appends the built-in
        /// Windows firewall text when that firewall is reported on.
        /// </summary>
        private void InitFirewallStatusBar(PrilaTo.SecurityDetection security)
        {
            string strFirewallString = string.Empty;
            foreach (PrilaTo.ProductInfo productInfo in security.Firewalls)
            {
                if (productInfo.IsActive == false)
                    continue;
                if (string.IsNullOrEmpty(strFirewallString) == false)
                {
                    strFirewallString += Environment.NewLine;
                }
                strFirewallString += productInfo.Name;
            }
            // This text is added even when no listed product is active. With no active products
            // and the flag set, the tooltip is just the Windows firewall text.
            if (security.IsWindowsFirewall == true)
            {
                if (strFirewallString.Length != 0)
                {
                    strFirewallString += Environment.NewLine;
                }
                strFirewallString += ResTrans.Resources.WindowsFirewall;
            }
            if (string.IsNullOrEmpty(strFirewallString) == false)
            {
                XEP_StatusBarTextItem textItem = CreateStatusBarTextItem(ResTrans.Resources.FirewallActive, strFirewallString, string.Empty, string.Empty, false);
                _statusBarService.Add(textItem);
            }
        }

        /// <summary>
        /// Parses the stored strings into the fields and returns false on the first value that
        /// fails to parse. Fields assigned before the failure keep their new values, and the later
        /// ones keep their defaults. The finally block runs MoveIntoView in both cases, before
        /// either return value is handed back.
        /// </summary>
        protected override bool InitializeUserSettings()
        {
            try
            {
                if (_runInfoModel == null || !_runInfoModel.IsStartedAsChild)
                {
                    // Each value is stored as text, and its default is the constant's text, for
                    // example "650" for the height.
                    _windowTop = Double.Parse(GetUserValue("WindowTop", _standardWindowTop.ToString()));
                    _windowLeft = Double.Parse(GetUserValue("WindowLeft", _standardWindowLeft.ToString()));
                    _windowHeight = Double.Parse(GetUserValue("WindowHeight", _standardWindowHeight.ToString()));
                    _windowWidth = Double.Parse(GetUserValue("WindowWidth", _standardWindowWidth.ToString()));
                }

                // The indexes are assigned to the fields, not to the properties. Loading them
                // therefore neither writes them back nor publishes the project-menu event.
                _selectedItemIndex = int.Parse(GetUserValue("SelectedItemIndex", 0.ToString()));
                _selectedThemeItemIndex = int.Parse(GetUserValue("SelectedThemeItemIndex", 0.ToString()));

                GridLengthConverter converter = new GridLengthConverter();
                // GridLengthConverter reads a plain number such as "350" as a pixel width, and
                // also accepts forms such as "Auto".
                _infoPanelWidth = (GridLength)converter.ConvertFromString(GetUserValue("InfoPanelWidth", _standardInfoPanelWidth.ToString()));
            }
            catch
            {
                return false;
            }
            finally
            {
                MoveIntoView();
            }
            return true;
        }

        /// <summary>
        /// if (WindowTop + _windowHeight / 2) > System.Windows.SystemParameters.VirtualScreenHeight.
        /// for example /2: VirtualScreenHeight = 2048, WindowTop = 1070, WindowHeight = 2000, 1070 + 2000 / 2 > 2048, set top to 48. height 2000 so can bottom is at 2048
        /// </summary>
        public void MoveIntoView()
        {
            // Each axis is tested against the window's midpoint. For example, with a screen width
            // of 1920, left at 1500 and width 900, 1500 + 450 exceeds 1920, so left becomes 1020.
            // The far edge is handled first and the negative clamp second, so a window larger than
            // the screen ends at 0: width 2500 and left 100 first give -580, then 0. Only the
            // fields change, so no PropertyChanged is raised and nothing is written to user
            // settings.
            if (_windowTop + _windowHeight / 2 > SystemParameters.VirtualScreenHeight)
            {
                _windowTop = SystemParameters.VirtualScreenHeight - _windowHeight;
            }
            if (_windowLeft + _windowWidth / 2 > SystemParameters.VirtualScreenWidth)
            {
                _windowLeft = SystemParameters.VirtualScreenWidth - _windowWidth;
            }
            if (_windowTop < 0)
            {
                _windowTop = 0;
            }
            if (_windowLeft < 0)
            {
                _windowLeft = 0;
            }
        }

        #region ICommand implementations

        public ICommand OpenProjectCommand
        {
            get
            {
                return _openProjectCommand;
            }
        }

        public ICommand OpenBlankProjectCommand
        {
            get
            {
                return _openBlankProjectCommand;
            }
        }

        public ICommand OpenProtectionCommand
        {
            get
            {
                return _openProtectionCommand;
            }
        }

        public ICommand OpenHtmlLinkCommand
        {
            get
            {
                return _openHtmlLinkCommand;
            }
        }

        public ICommand OpenHtmlLinkUpdateCommand
        {
            get
            {
                return _openHtmlLinkUpdateCommand;
            }
        }

        public ICommand ExitCommand
        {
            get
            {
                return _exitCommand;
            }
        }

        /// <summary>
        /// Shuts down the whole WPF application, not just this window.
        /// </summary>
        private void Exit()
        {
            Application.Current.Shutdown();
        }

        #endregion

        #region Command handling methods

        /// <summary>
        /// Opens the chosen file through _openEsaProject and remembers its folder for the next
        /// dialog.
        /// </summary>
        public void OpenProject()
        {
            string strFilter = ResTrans.Resources.EsaFiles;
            // The viewer check runs after the student check, so when both report true, the viewer
            // filter wins.
            if (_esaAtlConnection.IsStudentAsyncWait())
            {
                strFilter = ResTrans.Resources.EsaFilesDemo;
            }
            if (_esaAtlConnection.IsViewerAsyncWait())
            {
                strFilter = ResTrans.Resources.EsaFilesViewer;
            }
            // Define the dialog
            OpenFileDialog dialog = new OpenFileDialog();
            // The pieces are joined with '|', the separator of the OpenFileDialog filter syntax.
            // Each resource must therefore already consist of complete description|pattern pairs,
            // or setting Filter throws.
            string allFilter = strFilter + "|";
            allFilter += ResTrans.Resources.XmlEsaFiles + "|"; // insert the file types
            allFilter += ResTrans.Resources.RevitFiles + "|";
            allFilter += ResTrans.Resources.TeklaFiles + "|";
            allFilter += ResTrans.Resources.ETABSFiles + "|";
            allFilter += ResTrans.Resources.SNDFFiles + "|";
            allFilter += ResTrans.Resources.DatabaseFiles + "|";
            allFilter += ResTrans.Resources.StepSteelFiles + "|";
            allFilter += ResTrans.Resources.ProSteelFiles + "|";
            allFilter += ResTrans.Resources.IFCFiles;
            dialog.Filter = allFilter;
            // With all three checks turned off, the dialog returns any typed name, even for files
            // or folders that do not exist. OpenEsaFile receives such names unchecked.
            dialog.CheckFileExists = false;
            dialog.CheckPathExists = false;
            dialog.ValidateNames = false;
            // The initial folder is used only when it is non-empty and still exists. Otherwise the
            // dialog falls back to its own default.
            if (string.IsNullOrEmpty(_actualProjectDir) == false)
            {
                if (Directory.Exists(_actualProjectDir))
                {
                    dialog.InitialDirectory = _actualProjectDir;
                }
            }
            bool? retVal = dialog.ShowDialog(Application.Current.MainWindow); //displays the dialog
            // Cancelling returns without opening anything, and the remembered folder stays
            // unchanged.
            if (retVal == false || _openEsaProject == null)
            {
                // pressed ESC or not configured
                return;
            }
            _openEsaProject.OpenEsaFile(dialog.FileName);
            // The folder is updated only after OpenEsaFile returns. If that call throws, the
            // previous folder is kept.
            _actualProjectDir = Path.GetDirectoryName(dialog.FileName);
        }

        private bool CanOpenProject()
        {
            // Without a project opener both open commands stay disabled. Without a busy indicator
            // they stay enabled.
            if (_openEsaProject == null)
            {
                return false;
            }
            if (_guiBusyIndicator == null)
            {
                return true;
            }
            // Opening is disabled while busy. The open commands re-raise CanExecute on every
            // state poll, so a change of IsBusy shows within one poll.
            return !_guiBusyIndicator.IsBusy;
        }

        /// <summary>
        /// Starts a new project of the type identified by ProjectAnalysis. When no opener is
        /// available, it does nothing.
        /// </summary>
        public void OpenBlankProject()
        {
            if (_openEsaProject == null)
            {
                return;
            }
            _openEsaProject.NewEsaFile(ProjectAnalysis);
        }

        /// <summary>
        /// Also bound as the click command of the viewer status-bar item created in the IsViewer
        /// setter.
        /// </summary>
        private void OpenProtection()
        {
            _esaAtlConnection.RunLicenceSettings();
        }

        /// <summary>
        /// A ProcessStartInfo with only a file name uses shell execution on .NET Framework, so a
        /// URL opens in the default browser. Any failure, including a null link, is swallowed
        /// without a message.
        /// </summary>
        private void OpenHtmlLink(string link)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(link));
            }
            catch { }
        }

        private void OpenUpdateHtmlLink(string link)
        {
            try
            {
                // The version is appended directly to the given link, followed by a lang
                // parameter. The link must therefore end where a version value belongs. For
                // example, "…?v=" becomes "…?v=" followed by the version, then "&lang=" and the
                // language code name.
                link += XEP_Common.ESADependencies.GetEsaVersionFull();
                link += "&lang=" + XEP_LanguageInitializer.LanguageDefinitions.GetEsaCodeName(XEP_LanguageInitializer.LanguageInitializer.GetLanguageNumber(9));

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(link));
            }
            catch { }
        }
        #endregion

        private void LockManClosed(object sender, EventArgs e)
        {
            // Resets the resource culture first, so the messages below appear in the current
            // language.
            ResTrans.Resources.Culture = XEP_LanguageInitializer.LanguageInitializer.GetCurrentCultureInfo();
            // In child mode the user only sees a message box, and no close or restart is
            // attempted.
            if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
            {
                System.Windows.MessageBox.Show(ResTrans.Resources.LockManClosed);
                return;
            }
            if (_esaAtlConnection == null)
            {
                return;
            }
            bool isNordevanClosing;
            bool isRestartNeeded;
            bool isEsaOpen = _esaAtlConnection.IsEsaOpenAsyncWait(out isNordevanClosing, out isRestartNeeded);
            // if ESA is closing
            // if there is no application open and restart is needed
            // or during opening or closing so we have to wait
            if ((isEsaOpen && !isRestartNeeded) || (isNordevanClosing && isEsaOpen && isRestartNeeded))
            {
                if (_dialogService != null)
                {
                    _dialogService.ShowInform(ResTrans.Resources.LockManClosed, XEP_DialogDisplayState.eShowDefault);
                }
                return;
            }
            // If closing fails, no new instance is started.
            if (_esaAtlConnection.CloseEsaAsyncWait() == false)
            {
                return;
            }
            // Blocks the calling thread for 3000 ms before starting an invisible instance with no
            // callback.
            System.Threading.Thread.Sleep(3000);
            _esaAtlConnection.RunEsaInvisibleAsync(null);
        }

        private void SetActualProjectDir()
        {
            // Returns an empty string when the registry value is missing, which leaves the dialog
            // on its default folder.
            _actualProjectDir = EsaRegistryHelper.GetRegistryString("Admin", "DIR", "PROJECT", string.Empty);
        }

        #region Display options

        private string _protectionInfo = ResTrans.Resources.ProtectionInfo;
        /// <summary>
        /// Called on every poll. The viewer item is created once and reused, and
        /// StatusBarService.Add ignores an item already in the list, so repeated true values add it
        /// only once. When false, Remove returns false if the item is absent, so repeated false
        /// values change nothing.
        /// </summary>
        public bool IsViewer
        {
            get
            {
                return _isViewer;
            }
            set
            {
                _isViewer = value;
                NotifyPropertyChanged("IsViewer");
                // add status bar item
                if (_isViewer == true)
                {
                    ProtectionInfo = ResTrans.Resources.ViewerModeProtection;
                    if (_statusBarService != null)
                    {
                        if (_statusBarViewerItem == null)
                        {
                            // The item is red, right-aligned and clickable, and a click runs
                            // OpenProtectionCommand to open the licence settings.
                            _statusBarViewerItem = CreateStatusBarHtmlLinkItem(ResTrans.Resources.EsaViewer, ResTrans.Resources.EsaViewerDescription, "Red", string.Empty, true, OpenProtectionCommand);
                        }
                        _statusBarService.Add(_statusBarViewerItem);
                    }
                }
                else
                {
                    ProtectionInfo = ResTrans.Resources.ProtectionInfo;
                    _statusBarService.Remove(_statusBarViewerItem);
                }
            }
        }

        private XEP_StatusBarTextItem CreateStatusBarHtmlLinkItem(string content, string tooltip, string foreground, string background, bool rightAlignment, ICommand command)
        {
            // Builds the link variant but returns it as its XEP_StatusBarTextItem base type, so
            // both factory methods can be used in the same places.
            XEP_StatusBarTextItem textItem = new XEP_StatusBarHtmlLinkItem()
            {
                Content = content,
                Info = tooltip,
                Foreground = foreground,
                Background = background,
                RightAlignment = rightAlignment,
                HtmlCommand = command
            };
            return textItem;
        }

        private XEP_StatusBarTextItem CreateStatusBarTextItem(string content, string tooltip, string foreground, string background, bool rightAlignment)
        {
            XEP_StatusBarTextItem textItem = new XEP_StatusBarTextItem() { Content = content, Info = tooltip, Foreground = foreground, Background = background, RightAlignment = rightAlignment };
            return textItem;
        }



        /// <summary>
        /// Follows the same add-once, remove-if-present pattern as IsViewer on every poll, but
        /// leaves ProtectionInfo unchanged.
        /// </summary>
        public bool IsStudent
        {
            get
            {
                return _isStudent;
            }
            set
            {
                _isStudent = value;
                NotifyPropertyChanged("IsStudent");
                // add status bar item
                if (_isStudent == true)
                {
                    if (_statusBarService != null)
                    {
                        if (_statusBarStudentItem == null)
                        {
                            // Content and tooltip use the same text. The item has a light blue
                            // background and is right-aligned.
                            _statusBarStudentItem = CreateStatusBarTextItem(ResTrans.Resources.EsaStudent, ResTrans.Resources.EsaStudent, string.Empty, "LightBlue", true);
                        }
                        _statusBarService.Add(_statusBarStudentItem);
                    }
                }
                else
                {
                    _statusBarService.Remove(_statusBarStudentItem);
                }
            }
        }

        /// <summary>
        /// Protection Info text
        /// </summary>
        public string ProtectionInfo
        {
            get
            {
                return _protectionInfo;
            }
            set
            {
                _protectionInfo = value;
                NotifyPropertyChanged("ProtectionInfo");
            }
        }

        #endregion

        private void EsaStarted(object obj)
        {
            // The subscription already runs this on the UI thread, so the Dispatcher.Invoke inside
            // TimerFired runs synchronously on that same thread.
            TimerFired(obj);
        }

        private void TimerFired(object obj)
        {
            // Returns when no WPF application exists, for example after shutdown, because the
            // dispatcher is reached through Application.Current.
            if (Application.Current == null)
            {
                return;
            }
            bool isStudent;
            bool isViewer;
            bool isNordevanClosing;
            // The three queries block the thread that runs the poll, and only their results are
            // passed to the dispatcher. From this call only the return value is used, because
            // isViewer is taken from IsViewerAsyncWait on the next line.
            bool isEsaOpen = _esaAtlConnection.IsEsaOpenAsyncWait(out isViewer, out isNordevanClosing);
            isViewer = _esaAtlConnection.IsViewerAsyncWait();
            isStudent = _esaAtlConnection.IsStudentAsyncWait();

            // run invoke because TimerFired runs in own thread but properties should be changed in Wpf-Thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                IsViewer = isViewer;
                IsStudent = isStudent;
                IsNordevanOpen = isEsaOpen;
                // Makes bound buttons call CanOpenProject again, so a change of busy state shows
                // in the UI within one poll.
                _openProjectCommand.RaiseCanExecuteChanged();
                _openBlankProjectCommand.RaiseCanExecuteChanged();
            }));
        }

        #region windows size and position

        /// <summary>
        /// window top
        /// </summary>
        public double WindowTop
        {
            get
            {
                return _windowTop;
            }
            set
            {
                // A new value is persisted only when it differs from the current one, but
                // PropertyChanged is raised on every assignment. The same pattern is used for
                // left, height and width.
                if (value != _windowTop)
                {
                    _windowTop = value;
                    SetUserValue("WindowTop", value);
                }
                NotifyPropertyChanged("WindowTop");
            }
        }

        /// <summary>
        /// window left
        /// </summary>
        public double WindowLeft
        {
            get
            {
                return _windowLeft;
            }
            set
            {
                if (value != _windowLeft)
                {
                    _windowLeft = value;
                    SetUserValue("WindowLeft", value);
                }
                NotifyPropertyChanged("WindowLeft");
            }
        }

        /// <summary>
        /// window height
        /// </summary>
        public double WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                if (value != _windowHeight)
                {
                    _windowHeight = value;
                    SetUserValue("WindowHeight", value);
                }
                NotifyPropertyChanged("WindowHeight");
            }
        }

        /// <summary>
        /// window width
        /// </summary>
        public double WindowWidth
        {
            get
            {
                return _windowWidth;
            }
            set
            {
                if (value != _windowWidth)
                {
                    _windowWidth = value;
                    SetUserValue("WindowWidth", value);
                }
                NotifyPropertyChanged("WindowWidth");
            }
        }

        /// <summary>
        /// Start at the defaults. The constructor replaces them in child mode, and
        /// InitializeUserSettings replaces them otherwise.
        /// </summary>
        private double _windowTop = _standardWindowTop;
        private double _windowLeft = _standardWindowLeft;
        private double _windowHeight = _standardWindowHeight;
        private double _windowWidth = _standardWindowWidth;

        /// <summary>
        /// command if size changed
        /// </summary>
        public ICommand SizeChangedCommand
        {
            get
            {
                return _sizeChanged;
            }
        }

        /// <summary>
        /// command if location changed
        /// </summary>
        public ICommand LocationChangedCommand
        {
            get
            {
                return _locationChanged;
            }
        }

        private void SizeChanged(object obj)
        {
            // Only a MainWindow is accepted, because StretchBackstageItems is called on it. Any
            // other argument is ignored.
            MainWindow window = obj as MainWindow;
            if (window == null)
            {
                return;
            }
            // The new size is stored before the backstage items are stretched.
            WindowHeight = window.Height;
            WindowWidth = window.Width;
            window.StretchBackstageItems();
        }

        private void LocationChanged(object obj)
        {
            // Accepts any Window, since only Top and Left are read.
            Window window = obj as Window;
            if (window == null)
            {
                return;
            }
            WindowTop = window.Top;
            WindowLeft = window.Left;
        }

        #endregion

        /// <summary>
        /// esaversion to display
        /// </summary>
        public string EsaVersion
        {
            get
            {
                // Read afresh on each get, and no change notification is ever raised for it.
                return XEP_Common.ESADependencies.GetEsaVersionFull();
            }
        }

        /// <summary>
        /// busy indicator, this is used from main frame to display startup-state.
        /// </summary>
        public XEP_IGUIBusyIndicator GUIBusyIndicator
        {
            get
            {
                return _guiBusyIndicator;
            }
        }

        public ICommand BusyIndicatorCancelCommand
        {
            get
            {
                return _busyIndicatorCancelCommand;
            }
        }

        public ICommand BusyIndicatorShowSECommand
        {
            get
            {
                return _busyIndicatorShowSECommand;
            }
        }

        /// <summary>
        /// With the exported GUIBusyIndicator, setting Canceling to true swaps the busy text to the
        /// canceling message and hides the cancel and SE buttons. When no indicator is available,
        /// nothing happens.
        /// </summary>
        public void BusyIndicatorCancel()
        {
            if (_guiBusyIndicator == null)
            {
                return;
            }
            _guiBusyIndicator.Canceling = true;
        }

        public void BusyIndicatorShowSE()
        {
            if (_esaAtlConnection == null)
            {
                return;
            }
            _esaAtlConnection.ShowEsaAsync();
        }

        public void SelectItemIndex(int index)
        {
            // Goes through the property, so the index is persisted and the menu-changed event is
            // published.
            SelectedItemIndex = index;
        }

        /// <summary>
        /// project id of startup-frame
        /// </summary>
        private static Guid ProjectAnalysis
        {
            get
            {
                // Each get returns a new Guid with the same fixed value.
                return new Guid("8844F383-848C-11D4-9F7C-00104BC3B443");
            }
        }

        #region startup frame properties

        int _selectedItemIndex = 0;
        private bool _isViewer = false;
        private bool _isStudent = false;

        /// <summary>
        /// selected item in middle window index.
        /// NOTE: MUST be in sync with active view
        /// </summary>
        public int SelectedItemIndex
        {
            get
            {
                return _selectedItemIndex;
            }
            set
            {
                // No equality check is made, so the same index is persisted again and the event
                // published again. It is stored as a double, which matches the other SetUserValue
                // calls.
                _selectedItemIndex = value;
                SetUserValue("SelectedItemIndex", (double)value);
                NotifyPropertyChanged("SelectedItemIndex");
                InformActivatedView(_selectedItemIndex);
            }
        }

        private void InformActivatedView(int selectedItemIndex)
        {
            NordevanProjectTypeMenu projectType = NordevanProjectTypeMenu.eNotDefined;
            // Maps the selected tab to a menu type. For example, index 2 gives eRecentProjectMenu,
            // and any index outside 0 to 3 gives eNotDefined.
            switch (selectedItemIndex)
            {
                case 0:
                    projectType = NordevanProjectTypeMenu.eNewProjectMenu;
                    break;
                case 1:
                    projectType = NordevanProjectTypeMenu.eUserProjectMenu;
                    break;
                case 2:
                    projectType = NordevanProjectTypeMenu.eRecentProjectMenu;
                    break;
                case 3:
                    projectType = NordevanProjectTypeMenu.eDemoProjectMenu;
                    break;
                default:
                    projectType = NordevanProjectTypeMenu.eNotDefined;
                    break;
            }
            // Nothing is published for an unmapped index or when no aggregator was injected.
            if (_eventAgregator != null && projectType != NordevanProjectTypeMenu.eNotDefined)
            {
                _eventAgregator.GetEvent<NordevanProjectTypeMenuChangedEvent>().Publish(projectType);
            }
        }

        /// <summary>
        /// selected theme index
        /// </summary>
        public int SelectedThemeItemIndex
        {
            get
            {
                return _selectedThemeItemIndex;
            }
            set
            {
                // Persisted only when the value changes, but PropertyChanged is raised every time.
                if (value != _selectedThemeItemIndex)
                {
                    _selectedThemeItemIndex = value;
                    SetUserValue("SelectedThemeItemIndex", (double)value);
                }
                NotifyPropertyChanged("SelectedThemeItemIndex");
            }
        }
        int _selectedThemeItemIndex = 0;

        /// <summary>
        /// Items in StatusBar
        /// </summary>  
        public ObservableCollection<XEP_StatusBarBasicItem> StatusBarItems
        {
            get
            {
                // Returns the service's own collection instance, so items added or removed through
                // the service appear in the binding without a notification for this property.
                return _statusBarService.Items;
            }
        }

        public ICommand OpenNordevanCommand
        {
            get
            {
                return _openNordevanCommand;
            }
        }


        public void OpenNordevan()
        {
            // Starts a visible instance asynchronously and brings it forward through EsaCallBack
            // when it succeeds.
            _esaAtlConnection.RunEsaVisibleAsync(EsaCallBack);
        }

        private void EsaCallBack(bool succedeed, string esaStr)
        {
            // When the start fails, nothing happens. The string argument is not used.
            if (succedeed)
            {
                _esaAtlConnection.ShowEsaAsync();
            }
        }

        /// <summary>
        /// is b.I. - workspace is open
        /// </summary>
        public bool IsNordevanOpen
        {
            get
            {
                return _isNordevanOpen;
            }
            set
            {
                _isNordevanOpen = value;
                NotifyPropertyChanged("IsNordevanOpen");
            }
        }
        /// <summary>
        /// Starts as true, so the UI shows the open state until the first poll, about one second
        /// after construction.
        /// </summary>
        bool _isNordevanOpen = true;

        /// <summary>
        /// get or set loaded infopanel width
        /// </summary>
        public GridLength InfoPanelWidth
        {
            get
            {
                return _infoPanelWidth;
            }
            set
            {
                // GridLength equality compares both the number and the unit. Only the number is
                // stored, and on the next load GridLengthConverter reads it back as a pixel width.
                if (value == _infoPanelWidth)
                {
                    return;
                }
                _infoPanelWidth = value;
                SetUserValue("InfoPanelWidth", _infoPanelWidth.Value);
                NotifyPropertyChanged("InfoPanelWidth");
            }
        }
        GridLength _infoPanelWidth = new GridLength(_standardInfoPanelWidth, GridUnitType.Pixel);
        private XEP_IRunModeInfo _runInfoModel;
        private const string _cLockManExe = "\\lockman.exe";
        /// <summary>
        /// Cached so the same instances are added and removed on every poll.
        /// </summary>
        private XEP_StatusBarBasicItem _statusBarViewerItem;
        private XEP_StatusBarBasicItem _statusBarStudentItem;

        /// <summary>
        /// Visibility for all Items in Child Mode
        /// hides Startup View 
        /// Used for 'instance of cs-Calc' mode
        /// </summary>
        public Visibility VisibilityOfItem
        {
            get
            {
                // Evaluated on each get, with no change notification. In child mode all bound
                // items collapse, which hides the startup view.
                if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public ICommand OpenHtmlWhatsNewCommand
        {
            get
            {
                return _openHtmlWhatsNewCommand;
            }
        }
        public void OpenHtmlWhatsNew()
        {
            // Unlike OpenHtmlLink, this handler does not catch a failure to start the process, so
            // the exception reaches the command's caller.
            string link = ResTrans.Resources.URI_TortetraWhatsNew;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(link));
        }

        #endregion
    }
}
