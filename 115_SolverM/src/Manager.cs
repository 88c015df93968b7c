/*
 * Starts and runs the solver manager process from command-line arguments.
 * ManagerInput.CreateManagerInput reads the folders and input file and sets up the Serilog file
 * log. The Manager constructor turns the -caller, -set, address and task options into the system
 * choice and the set bit mask. Run starts a communication thread that gets the actions and
 * manager_actions queues, waits until it reports ready, then either runs a section calculation on
 * the working folder or loads the input and runs the master and minor tasks. CalcTask starts one
 * external solver process, waits for it to exit and reads its result files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.File;
using SolverM.Worker;
using SolverMc;
using static System.Net.Mime.MediaTypeNames;

namespace SolverM
{
    /// <summary>
    /// Holds the options for one solver run and drives it from start to end. The constructor must
    /// finish before Run is called, because Run relies on set, system, serverAddress and the
    /// folders it fills.
    /// </summary>
    [Serializable]
    public class Manager
    {
        /// <summary>
        /// The constructor only ever assigns RFEM, TORTETRA or FEM; the other members are not set
        /// in this class.
        /// </summary>
        public enum e_system { RFEM, TORTETRA, FEM, lfem, nlfem }
        public e_system system { get; private set; }
        /// <summary>
        /// Maps a system to the name used in log messages. TORTETRA gives one of two names
        /// depending on forSolver, and every other system, FEM included, gives the RFEM string.
        /// </summary>
        public static string GetSystemProString(e_system s, bool forSolver)
        {
            return s switch
            {
                e_system.TORTETRA => forSolver != true ? "NORDEVAN" : "ESA",
                _ => "RFEM",
            };
        }
        /// <summary>
        /// True only when the caller was VACATKO; Run then skips the OS and CPU lines in the log.
        /// </summary>
        public bool vacatko { get; private set; }

        /// <summary>
        /// Each member's numeric value is a bit index into the int set, used through
        /// Functions.BitSet, BitClear and BitIsSet. For example ShowUi is index 0 and Debug is
        /// index 5. Adding a member in the middle changes the index of every member after it and so
        /// changes the meaning of the -set numbers passed in.
        /// </summary>
        public enum e_set
        {
            ShowUi,
            ConnectToExternalClient,
            ConnectToServer,
            StartServer,
            ExeCall,
            Debug,
            SilentDebug,
            ScriptJS,
            CopyInputFile,
            ManualStart,
            RFemX,
            _32bit,
            Vacatko,
            DoNotShowUi,
            SplitCalculationFolders,
            debugFiles,
            noSymbolicLinks,
            writeArgumentsToWindow,
            delete_writing_mesh,
        }

        /// <summary>
        /// Stays at the enum default unless the arguments contain tasks:sequential or
        /// tasks:parallel.
        /// </summary>
        public VelkaData.parallelism_level tasks_parallelism_level { get; private set; }

        public string Name;
        public bool FemBaseSectionCall;
        public bool ManagerSectionCall;
        public string filePath { get; private set; } = string.Empty;
        public string WorkingFolder
        {
            get
            {
                return this.workingFolder;
            }
            set
            {
                this.workingFolder = value;
            }
        }
        private string workingFolder = string.Empty;
        public string debugOutput = string.Empty;
        public string ProgramFolder { get; private set; } = string.Empty;
        /// <summary>
        /// Bit mask built from the -set argument and then changed by the constructor; it is passed
        /// on to the communication layer, to MasterTasks and to CalcTask.
        /// </summary>
        public int set { get; set; }

        /// <summary>
        /// Both queues are handed to NewCommunication. This class enqueues log text and commands
        /// into actions, and ReadQueue drains manager_actions.
        /// </summary>
        public NewCommunication.MyQueue<NewCommunication.Action> actions { get; private set; } = new();
        public NewCommunication.MyQueue<NewCommunication.Action> manager_actions { get; private set; } = new();

        /// <summary>
        /// Replaced by the token source given to the constructor when that is not null; Run and
        /// ReadQueue both check it for cancellation.
        /// </summary>
        private CancellationTokenSource cts { get; set; } = new();

        public Communication.Address serverAddress { get; private set; }
        private MasterTasks masterTasks { get; set; }
        private MinorTasks minorTasks { get; set; }

        private System.Collections.Concurrent.ConcurrentDictionary<Guid, VelkaData> velkaDataD = new();

        /// <summary>
        /// server request id, task id
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<Guid, int> tasksGuidId = new();
        private System.Collections.Concurrent.ConcurrentDictionary<Guid, Guid> tasksGuidVd = new();
        /// <summary>
        /// Manual-reset handle passed to the communication thread's StartProcessing; Run blocks on
        /// it until communication signals it is ready.
        /// </summary>
        private EventWaitHandle _WorkerStarted = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Throws when -caller is missing or unknown, when the input file name has spaces, or when
        /// a section call has no input file. In debug or manual-start mode it may return early if
        /// the user declines to clear the working folder. The managerInput folders must already be
        /// resolved, normally by ManagerInput.CreateManagerInput.
        /// </summary>
        public Manager(CancellationTokenSource? cts, ManagerInput managerInput, List<string> args)
        {
       
            this.filePath = managerInput.filePath;
            this.ProgramFolder = managerInput.programFolder;
            this.WorkingFolder = managerInput.workingFolder;

            if (cts != null)
            {
                this.cts = cts;
            }

            // A -set value that is not an integer is ignored and set stays 0.
            string setAsString = GetInputFromArgs("-set", args);
            if (setAsString != string.Empty)
            {
                int setAsInt;
                if (int.TryParse(setAsString, out setAsInt))
                {
                    this.set = setAsInt;
                }
            }

            this.FemBaseSectionCall = args.Contains("-fem_base_section");
            this.ManagerSectionCall = args.Contains("-manager_section");

            string caller = GetInputFromArgs("-caller", args);
            if (caller == string.Empty)
            {
                // The Notify pop-up only appears when Debug is on and SilentDebug is off; the
                // exception is thrown in every case.
                if (Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug))
                {
                    Ui.Notify("Missing -caller Identification");
                }

                throw new Exception("Missing -caller Identification");
            }
            switch (caller)
            {
                case "FEM":
                    this.system = e_system.FEM;
                    break;
                case "Profiler":
                    this.system = e_system.FEM;
                    break;
                case "VACATKO":
                    // VACATKO is not its own e_system, so it is recorded as the Vacatko bit plus
                    // the vacatko property. The system is then taken from the argument that
                    // follows the VACATKO token.
                    this.set = Functions.BitSet(set, (int)Manager.e_set.Vacatko); //we don'use e_system TORTETRA nor RFEM, that why we use BitSet for vacatko
                    string sys = GetInputFromArgs("VACATKO", args);
                    if (!string.IsNullOrEmpty(sys))
                    {
                        // Any value other than TORTETRA, including RFEM, maps to FEM.
                        system = sys switch
                        {
                            "RFEM" => e_system.FEM,
                            "TORTETRA" => e_system.TORTETRA,
                            _ => e_system.FEM,
                        };
                    }
                    else
                    {
                        system = e_system.FEM;
                    }
                    vacatko = true;

                    // The bare token _32bit, not a -key value pair, turns on the _32bit bit.
                    if (args.Contains("_32bit"))
                    {
                        this.set = Functions.BitSet(set, (int)Manager.e_set._32bit);
                    }
                    break;
                case "RFEM":
                    this.system = e_system.RFEM;
                    break;
                case "TORTETRA":
                    this.system = e_system.TORTETRA;
                    break;
                default:
                    if (Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug))
                    {
                        Ui.Notify("Unknown -caller.");
                    }

                    throw new Exception("Unknown -caller.");
            }

            // A section call connects to an existing server; every other call starts its own
            // server.
            if (this.FemBaseSectionCall || this.ManagerSectionCall)
            {
                this.set = Functions.BitSet(set, (int)Manager.e_set.ConnectToServer);
            }
            else
            {
                this.set = Functions.BitSet(set, (int)Manager.e_set.StartServer);
            }

            // ResolveShowUi decides the ShowUi bit. It either sets or clears it, so an incoming
            // ShowUi bit only survives where ResolveShowUi keeps it.
            this.set = ResolveShowUi(this.set, caller, args) ? Functions.BitSet(this.set, (int)Manager.e_set.ShowUi) : Functions.BitClear(this.set, (int)Manager.e_set.ShowUi);

            // Under a debugger, or in non-silent debug mode, the user may still turn the progress
            // window on, but never off here.
            if (Debugger.IsAttached || (Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug)))
            {
                if (!Functions.BitIsSet(set, (int)Manager.e_set.ShowUi) && Ui.Show("Do You want to Show ProgressWindow?", "Solver Manager: Debug.", UiButtons.YesNo) == UiResult.Yes)
                {
                    this.set = Functions.BitSet(set, (int)Manager.e_set.ShowUi);
                }
            }

            string ip_address = GetInputFromArgs("-ipaddress", args);
            string port_number = GetInputFromArgs("-port", args);

            // Built from -ipaddress and -port. When they are missing, the result can be null and
            // is then handled below.
            this.serverAddress = Communication.Address.ConvertToAddress(ip_address, port_number);

            //alternative N+1 and C:/path/to/aaa.in for linux server (but works in windows too)
            string socket = GetInputFromArgs("-set_socket", args);
            if (socket != string.Empty)
            {
                // A non-empty -set_socket replaces the address from -ipaddress and -port.
                this.serverAddress = Communication.Address.ConvertToAddress(socket);
            }

            // Only RFEM and TORTETRA callers wait for an external client, and only when an address was
            // given. FEM and Vacatko callers with an address just connect or serve on it.
            if (this.serverAddress != null)
            {
                // Only the RFEM and TORTETRA callers wait for an external client, and only when an
                // address was given. FEM and Vacatko callers with an address just connect or serve
                // on it.
                if (!this.vacatko && (this.system == e_system.RFEM || this.system == e_system.TORTETRA))
                {
                    this.set = Functions.BitSet(set, (int)Manager.e_set.ConnectToExternalClient);
                }
            }
            else if (Functions.BitIsSet(set, (int)Manager.e_set.StartServer))
            {
                // A server with no given address gets a default Address, so Run always passes a
                // non-null address when StartServer is set.
                this.serverAddress = new Communication.Address();
            }

            // Both tokens are checked in turn, so if both are present the later check wins and the
            // level is Parallel.
            if (args.Contains("tasks:sequential"))
            {
                this.tasks_parallelism_level = VelkaData.parallelism_level.Sequential;
            }

            if (args.Contains("tasks:parallel"))
            {
                this.tasks_parallelism_level = VelkaData.parallelism_level.Parallel;
            }

            if (this.filePath != string.Empty)
            {
                this.Name = Path.GetFileNameWithoutExtension(this.filePath);

                // A space in the file name stops the run, because the name is later used to build
                // file names and arguments.
                if (Name.Contains(' '))
                {
                    if (Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug))
                    {
                        Ui.Notify("Name of file \"" + Name + "\" contains spaces!");
                    }

                    throw new Exception("Name of file \"" + Name + "\" contains spaces!");
                }
            }
            else if (FemBaseSectionCall || ManagerSectionCall)
            {
                Ui.Notify("Missing -input_file!");
                throw new Exception("Missing -input_file!");
            }

            // Runs only for non-section calls in non-silent debug or manual-start mode. The user
            // may empty the working folder before the run, and declining returns from the
            // constructor at once.
            if ((Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug) || Functions.BitIsSet(set, (int)Manager.e_set.ManualStart)) && (!FemBaseSectionCall && !ManagerSectionCall))
            {
                while (true)
                {
                    if (Ui.Show("Delete content of Working folder:\"" + WorkingFolder, "Question - Debug", UiButtons.YesNo, UiIcon.Question, UiResult.Yes) != UiResult.Yes) return;
 
                    // The log file can sit in the working folder, so the logger is closed and
                    // flushed before the folder is emptied; otherwise deleting that file could
                    // fail.
                    Log.CloseAndFlush();
                    try
                    {
                        //delete files and folders in workingFolder
                        DirectoryInfo di = new System.IO.DirectoryInfo(WorkingFolder);

                        foreach (FileInfo file in di.GetFiles())
                        {
                            file.Delete();
                        }
                        foreach (DirectoryInfo dir in di.GetDirectories())
                        {
                            dir.Delete(true);
                        }
                    }
                    catch (Exception e)
                    {
                        var msg = "Could not delete content of folder " + WorkingFolder + "!" + Environment.NewLine + e.ToString();

                        // Answering Yes repeats the whole delete attempt; answering No writes the
                        // message to the console and throws.
                        if (Ui.Show(msg, "Question - Debug - Try Again?", UiButtons.YesNo, UiIcon.Question, UiResult.Yes) == UiResult.Yes)
                            continue;

                        Console.WriteLine(msg);
                        throw new Exception(msg);
                    }
                    break;
                }
                // Rebuilds the logger after the folder was emptied; the returned ManagerInput is
                // not used.
                ManagerInput.CreateManagerInput(args);
            }
        }

        /// <summary>
        /// Prefers the entry assembly's Location. That is empty in single-file deployments, so it
        /// falls back to Environment.ProcessPath.
        /// </summary>
        internal static string GetProcessExePath()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            string exePath = assembly != null ? assembly.Location : null;
            if (string.IsNullOrEmpty(exePath))
            {
                exePath = Environment.ProcessPath;
            }
            return exePath;
        }

        /// <summary>
        /// Reads OS and CPU text from the machine_info element inside settings in the input XML. It
        /// skips tasks subtrees and stops at the first other element that is not settings. It
        /// returns null when nothing usable is found, and (null, cpu) when only the CPU attribute
        /// is present.
        /// </summary>
        private static (string? operatingSystem, string? centralProcessingUnits)? GetMachineInfoFromXML(string filePath)
        {
            (string? operatingSystem, string? centralProcessingUnits)? info = null;

            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {
                using (System.Xml.XmlReader xReader = System.Xml.XmlReader.Create(filePath))
                {
                    // MoveToContent stops on the root element, and the Read in the loop condition
                    // moves past it, so only elements below the root are checked.
                    xReader.MoveToContent();
                    while (xReader.Read())
                    {
                        if (xReader.NodeType == XmlNodeType.Element)
                        {
                            if (xReader.Name == "tasks")
                            {
                                xReader.Skip();
                                continue;
                            }

                            if (xReader.Name != "settings")
                            {
                                break;
                            }

                            if (!xReader.ReadToDescendant("machine_info")) break;

                            if (xReader.MoveToAttribute("operating_system"))
                            {
                                if (!string.IsNullOrWhiteSpace(xReader.Value))
                                {
                                    info = (xReader.Value, null);
                                }

                                // Goes back to the element so the next MoveToAttribute looks at
                                // machine_info's attributes.
                                xReader.MoveToElement();
                            }

                            // A missing or blank central_processing_units attribute ends the scan
                            // but keeps any OS value already found.
                            if (!xReader.MoveToAttribute("central_processing_units")) break;

                            if (string.IsNullOrWhiteSpace(xReader.Value)) break;

                            info = (info?.operatingSystem, xReader.Value);

                            break;
                        }
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Returns ERROR with text unless the whole sequence finishes, then Ok or Abort. The order
        /// matters: communication must signal ready before the queue reader starts and before any
        /// action that needs the server. The external libraries load before any calculation, and
        /// masterTasks exists before minorTasks, which receives it. Exceptions are caught here and
        /// turned into the result, never rethrown.
        /// </summary>
        public async Task<NewCommunication.Quit> Run()
        {
            NewCommunication.Quit managerResult = new NewCommunication.Quit(NewCommunication.Quit.e_result.ERROR, "Error in Manager.Run()!");

            string build = FileVersionInfo.GetVersionInfo(GetProcessExePath()!).ProductVersion;
            Log.Information("Manager start. (" + build + ")");
            this.actions.EnqueueMy(new NewCommunication.AddTextToLog("Manager start. (" + build + ")" + Environment.NewLine));

            try
            {
                // Machine details are only logged for full runs, not section calls; OS and CPU are
                // also skipped for vacatko.
                if (!FemBaseSectionCall && !ManagerSectionCall)
                {
                    if (!vacatko)
                    {
                        (string? operatingSystem, string? centralProcessingUnits)? machine_info = GetMachineInfoFromXML(this.filePath);
                        string? os = machine_info?.operatingSystem;
                        // Values from the input file win; Functions.OsInfo is only asked when the
                        // file gave no OS text.
                        if (!string.IsNullOrWhiteSpace(os) || Functions.OsInfo(out os))
                        {
                            Log.Information("OS>> {@osInfo}", os);
                            this.actions.EnqueueMy(new NewCommunication.AddTextToLog("OS>> " + os + Environment.NewLine));
                        }

                        string? cpu = machine_info?.centralProcessingUnits;
                        if (!string.IsNullOrWhiteSpace(cpu) || Functions.CpuInfo(out cpu))
                        {
                            Log.Information("CPU>> {@cpuInfo}", cpu);
                            this.actions.EnqueueMy(new NewCommunication.AddTextToLog("CPU>> " + cpu + Environment.NewLine));
                        }
                    }
                    if (Functions.RamInfo(out string? ram)){
                        Log.Information("RAM>> {@ramInfo}", ram);
                        this.actions.EnqueueMy(new NewCommunication.AddTextToLog("RAM>> " + ram + Environment.NewLine));
                    }
                }

                // Communication runs on its own background thread with en-US culture, so it does
                // not keep the process alive and formats numbers the same on every machine.
                new Thread(() => //communication sets event signal when it is ready
                {
                    NewCommunication comm = new NewCommunication(this.cts, this.actions, this.manager_actions, this.serverAddress, this.system, this.set, this.workingFolder);
                    var _ = comm.StartProcessing(this._WorkerStarted).ConfigureAwait(false);
                })
                { IsBackground = true, CurrentCulture = new System.Globalization.CultureInfo("en-US", false), Name = "Communication Thread" }.Start();

                // Five seconds for communication to start, or no limit under a debugger so that
                // breakpoints don't cause a timeout.
                int timeout = 5000;
                if (Debugger.IsAttached)
                {
                    timeout = -1;
                }

                if (!this._WorkerStarted.WaitOne(timeout)) // predavani promenych pres thead je trochu zmatecne, tak to tady
                                                           //prenasim pres communication - zmizely problemy s pretypovanim
                {

                    throw new Exception("Problem with Server, it was not initiated in time.");
                }

                // Communication can signal ready after a failed start; cancellation is the sign of
                // that failure.
                if (this.cts.IsCancellationRequested)
                {
                    throw new Exception("Communication initialization failed (UI did not start?), see previous errors in log.");
                }

                // Starts the reader for manager_actions on a long-running task tied to cts, so
                // GetTaskId, LoadInput and MinorTaskEnd requests from communication are handled
                // while Run awaits its own tasks.
                _ = Task.Factory.StartNew(() =>
                {
                    Thread.CurrentThread.Name = "Manager Communication Thread";
                    this.StartReadQueue();
                }, this.cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).ConfigureAwait(false);

                Log.Information("Server started.");

                //urcuju fem base path a nahraju dll (normalizace path se dela v callu)
                FortranFunctions.LoadFortranFunctions(this.ProgramFolder);
                SolverMc.FemPnLin.LoadFunctions(this.ProgramFolder);
                Serilog.Log.Debug("External functions loaded.");

                AutoResetEvent ignalClient = new AutoResetEvent(false);
                // Waits up to 125 s, 5 s longer than the 120 passed to LoadExternalClient, so the
                // handle is signalled or the wait ends after that limit. A timeout logs the
                // problem to both log streams and throws.
                if (Functions.BitIsSet(this.set, (int)e_set.ConnectToExternalClient))
                {
                    Log.Information("Listening to external client.");
                    this.actions.EnqueueMy(new NewCommunication.LoadExternalClient(ignalClient, 120));
                    if (!ignalClient.WaitOne(125 * 1000))
                    {
                        this.actions.EnqueueMy(new NewCommunication.AddTextToLog(GetSystemProString(this.system, false) + " did not connect." + Environment.NewLine));
                        this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr(GetSystemProString(this.system, false) + " did not connect." + Environment.NewLine));
                        throw new Exception(GetSystemProString(system, false) + " did not connect.");
                    }
                    else //external client connected
                    {
                        Log.Information(GetSystemProString(this.system, false) + " connected.");
                        this.actions.EnqueueMy(new NewCommunication.AddTextToLog(GetSystemProString(this.system, false) + " connected." + Environment.NewLine));
                        this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr(GetSystemProString(this.system, false) + " connected." + Environment.NewLine));
                    }
                }
                else
                {
                    Log.Information("Listening to clients.");
                    this.actions.EnqueueMy(new NewCommunication.StartAcceptingClientsOnServer());
                }

                this.actions.EnqueueMy(new NewCommunication.AddTextToLog("Server started." + Environment.NewLine));

                // Called with the working folder before any task runs; the log line after it
                // reports whether symbolic links are in use.
                Mlink.SetMlink(this.WorkingFolder);

                Log.Information(  SolverMc.Mlink.useSymbolicLink ? "Using symbolic links." : "Not able to use symbolic links.");

                // A section call only runs FemTors.CallWithFile on the working folder and is
                // skipped when that folder does not exist. A false result is only logged, while an
                // exception is stored in the result and rethrown.
                if (FemBaseSectionCall || ManagerSectionCall)
                {
                    if (Directory.Exists(this.WorkingFolder))
                    {
                        try
                        {
                            if (! await FemTors.CallWithFile(WorkingFolder, ProgramFolder, Name).ConfigureAwait(false))
                            {
                                Log.Error("Internal Error in: SectionCall -> FemTors.CallWithFile in dir:{@WorkingFolder}", this.WorkingFolder);
                                this.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Some error in SectionCall -> see error log" + Environment.NewLine));
                                this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Internal Error in: SectionCall -> FemTors.CallWithFile!" + Environment.NewLine));

                            }
                        }
                        catch (Exception e)
                        {
                            string message = "Exception in FemTors.CallWithFile!" + Environment.NewLine + e.ToString();
                            Log.Error(e, "Exception in FemTors.CallWithFile in dir:{@WorkingFolder}", this.WorkingFolder);
                            this.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Some error in SectionCall -> see error log" + Environment.NewLine));
                            this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Internal Error in: SectionCall -> "  + message + Environment.NewLine));

                            managerResult.info = message;
                            throw new Exception("Exception in FemTors.CallWithFile!", e);
                        }
                    }
                } else
                {
                    SolverMc.AnalysesInfo.AnInfo? ai;
                    // Writes the version information only when it cannot be loaded from the
                    // working folder.
                    if( ! SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(this.WorkingFolder, SolverMc.AnalysesInfo.e_type.Version, this.Name, null, out ai))                    
                        AnalysesInfo.WriteVersion(this.Name, this.WorkingFolder);

                    this.masterTasks = new MasterTasks(this.actions, this.WorkingFolder, this.ProgramFolder, this.set);
                    // The last argument tells MinorTasks that no input file was given, so input
                    // has to come later, for example through a LoadInput action.
                    this.minorTasks = new MinorTasks(this, this.masterTasks, this.filePath == string.Empty);

                    if (this.filePath != string.Empty)
                    {
                        Task t = this.masterTasks.LoadInput(new NewCommunication.LoadInput(this.filePath));
                        await t.ConfigureAwait(false);
                        // Awaiting a faulted task throws already, and the catch below handles it;
                        // the status check wraps the fault in a message that names the step.
                        if (t.Status == TaskStatus.Faulted)
                            throw new Exception("Exception in masterTasks.LoadInput()!", t.Exception);
                    }

                    Task tt = this.minorTasks.Run(this.cts.Token);
                    await tt.ConfigureAwait(false);
                    if (tt.Status == TaskStatus.Faulted)
                        throw new Exception("Exception in minorTasks.Run()!", tt.Exception);
                }
                // A run that ended because cts was cancelled is reported as Abort, not Ok.
                if (this.cts.IsCancellationRequested)
                    managerResult.SetAbort("Abort requested.");
                else
                    managerResult.SetOk();
            }
            catch (Exception e)
            {
                managerResult.result = NewCommunication.Quit.e_result.ERROR;
                // PathTooLongException gets error id 10990 so the caller can tell it apart from
                // other errors.
                if (e is PathTooLongException)
                    managerResult.error_id = 10990;

                managerResult.info = e.ToString();
                Log.Error(e.ToString());
            }
            finally
            {
                // masterTasks is only created for non-section calls, so it may be null here.
                if (this.masterTasks != null)
                {
                    this.masterTasks.Dispose();
                }

                this.actions.EnqueueMy(new NewCommunication.AddTextToLog("Manager end." + Environment.NewLine));
            }

            return managerResult;
        }

        /// <summary>
        /// Blocks its thread on itemAdded while the queue is empty, then handles one action at a
        /// time in the order dequeued. Cancellation is only checked between actions, so a reader
        /// waiting on an empty queue stays blocked until something is enqueued. An exception from
        /// ProcessActionAsync ends the loop.
        /// </summary>
        private async Task ReadQueue()
        {
            while (!this.cts.IsCancellationRequested)
            {
                // wait for next item to be enqueued:
                while (this.manager_actions.IsEmpty)
                {
                    this.manager_actions.itemAdded.WaitOne();
                }
                if (this.manager_actions.TryDequeue(out NewCommunication.Action? action))
                {
                    await ProcessActionAsync(action).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Swallows the exception from ReadQueue and reports a faulted reader in the Serilog log
        /// and in both log streams sent to communication.
        /// </summary>
        private async Task StartReadQueue()
        {
            Task t = this.ReadQueue();
            try { await t.ConfigureAwait(false); } catch (Exception) { }
            if (t.Status == TaskStatus.Faulted)
            {
                Log.Error(t.Exception, "StartReadQueue failed!");
                this.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING!   StartReadQueue failed, see error log." + Environment.NewLine));
                this.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("StartReadQueue failed, exception: " + t.Exception.ToString() + Environment.NewLine));
            }
        }

        /// <summary>
        /// Handles one action from manager_actions. Quit does nothing here, and other action types
        /// are ignored. An exception from LoadInput ends ReadQueue.
        /// </summary>
        private async Task ProcessActionAsync(NewCommunication.Action action)
        {
            if (action is NewCommunication.Quit)
            {
            }
            else if (action is NewCommunication.GetTaskId)
            {
                NewCommunication.GetTaskId getTaskId = (NewCommunication.GetTaskId)action;
                int taskId;
                if (this.minorTasks.TryGetMinorTaskId(getTaskId.guid, out taskId))
                {
                    getTaskId.SetId(taskId);
                }
                else
                {
                    // The event is set even without an id, so whoever waits on it is released for
                    // a minor task that was already removed.
                    getTaskId.idSetEvent.Set(); //for working minorTasks that were already removed (i.e. async method that ended when solver was already cancelled)    
                }
            }
            else if (action is NewCommunication.GetTaskAndAnalysisId)
            {
                NewCommunication.GetTaskAndAnalysisId getTaskAndAnalysisId = (NewCommunication.GetTaskAndAnalysisId)action;
                int taskId;
                int? analysisId;
                if (this.minorTasks.TryGetMinorTaskAndAnalysisIds(getTaskAndAnalysisId.guid, out taskId, out analysisId))
                {
                    getTaskAndAnalysisId.SetIds(taskId, analysisId);
                }
                else
                {
                    getTaskAndAnalysisId.idSetEvent.Set();
                }
            }
            else if (action is NewCommunication.LoadInput)
            {
                NewCommunication.LoadInput loadInput = (NewCommunication.LoadInput)action;
                // LoadInput is dropped silently when masterTasks does not exist yet or when this
                // is a section call.
                if (this.masterTasks != null)
                {
                    Task t = this.masterTasks.LoadInput(loadInput);
                    await t.ConfigureAwait(false);
                    if (t.Status == TaskStatus.Faulted)
                        throw new Exception("Exception in masterTasks.LoadInput() [ProcessActionAsync()]!", t.Exception);
                }
            }
            else if (action is NewCommunication.MinorTaskEnd)
            {
                NewCommunication.MinorTaskEnd minorTaskEnd = (NewCommunication.MinorTaskEnd)action;
                if (this.minorTasks != null)
                {
                    this.minorTasks.MinorTaskEnd(minorTaskEnd);
                }
            }
        }

        private static EventWaitHandle _communicationReady = new AutoResetEvent(false);

        /// <summary>
        /// Folder and file options resolved from the command line before a Manager is built.
        /// </summary>
        public class ManagerInput
        {
            public string programFolder;
            public string workingFolder;
            public string filePath;
            public string name;

            /// <summary>
            /// Also replaces the global Serilog logger, so it should run before anything logs. It
            /// throws when neither -working_folder nor -input_file is given, after pointing the log
            /// at sm_.log next to the executable so the failure is recorded.
            /// </summary>
            public static ManagerInput CreateManagerInput(List<string> args)
            {
                ManagerInput managerInput = new ManagerInput();
                LogEventLevel logLevel = LogEventLevel.Information;
                int xcomand;
                if (int.TryParse(Manager.GetInputFromArgs("-set", args), out xcomand))
                {
                    if (Functions.BitIsSet(xcomand, (int)e_set.Debug))
                    {
                        logLevel = LogEventLevel.Debug;
                    }
                }

                managerInput.filePath = Manager.GetInputFromArgs("-input_file", args);
                string log = "sm_.log";
                if (!string.IsNullOrWhiteSpace(managerInput.filePath))
                {
                    // The log is named after the input file, for example model.in gives
                    // model.sm_log; without an input file it is sm_.log.
                    log = Path.GetFileNameWithoutExtension(managerInput.filePath) + ".sm_log";
                }

                managerInput.programFolder = Manager.GetInputFromArgs("-program_folder", args);
                managerInput.workingFolder = Manager.GetInputFromArgs("-working_folder", args);
                if (managerInput.programFolder == string.Empty)
                {
                    managerInput.programFolder = Path.GetDirectoryName(GetProcessExePath());
                }

                // Without -working_folder the input file's directory is used, for example
                // C:/calc/model.in gives C:/calc.
                if (managerInput.workingFolder == string.Empty && managerInput.filePath != string.Empty)
                {

                    managerInput.workingFolder = Path.GetDirectoryName(managerInput.filePath);
                }
                else if (managerInput.workingFolder == string.Empty)
                {
                    //this scenario may be valid, but flags are checked later, and not report as Log.Information >>exceptions for no working folder are not correctly logged...

                    Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.Is(logLevel)
                    .WriteTo.Async(a => a.File(Path.Combine(Path.GetDirectoryName(GetProcessExePath()), "sm_.log"),
                        outputTemplate: "{Timestamp:yyyy/MM/dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 10 * 1024 * 1024,
                        retainedFileCountLimit: 5,
                        shared: true, encoding: System.Text.Encoding.Unicode, rollOnFileSizeLimit: true))
                    .CreateLogger();

                    throw new Exception("Unable to define working directory! " + string.Join(" ", args));
                
                }

                // Async file sink in the working folder with a Debug or Information minimum. It
                // rolls at 10 MB, keeps 10 files and is shared so other processes can write to the
                // same log.
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.Is(logLevel)
                    .WriteTo.Async(a => a.File(Path.Combine(managerInput.workingFolder, log),
                        outputTemplate: "{Timestamp:yyyy/MM/dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 10 * 1024 * 1024,
                        retainedFileCountLimit: 10,
                        shared: true, encoding: System.Text.Encoding.Unicode, rollOnFileSizeLimit: true))
                    .CreateLogger();

                return managerInput;
            }
        }

        /// <summary>
        /// Returns the value after key, or an empty string when the key is missing.
        /// </summary>
        public static string GetInputFromArgs(string key, List<string> args)
        {
            return GetInputFromArgs(key, args, out _);
        }

        /// <summary>
        /// Finds the first occurrence of key and returns the argument after it, with ix set to that
        /// argument's index. The loop stops before the last element, so a key that is last, or a
        /// null list, gives an empty string and ix -1. Example: ["-set","5","-caller","FEM"] with
        /// -caller gives "FEM" and ix 3.
        /// </summary>
        public static string GetInputFromArgs(string key, List<string> args, out int ix)
        {
            string value = string.Empty;
            ix = -1;
            if (args != null)
            {
                for (int i = args.Count - 1, j = 0; j < i; j++)
                {
                    if (args[j] == key)
                    {
                        value = args[j + 1];
                        ix = j + 1;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Later rules override earlier ones: first the caller default, then section arguments
        /// force false, then -show_progress_window forces true, and finally the DoNotShowUi bit
        /// forces false. Example: caller FEM with DoNotShowUi set gives false.
        /// </summary>
        public static bool ResolveShowUi(int set, string caller, List<string> args)
        {
            var showUi = Functions.BitIsSet(set, (int)Manager.e_set.ShowUi);

            switch (caller)
            {
                case "FEM":
                    showUi = true;
                    break;
                case "Profiler":
                case "VACATKO":
                case "RFEM":
                    showUi = false;
                    break;
                // TORTETRA and any other caller keep whatever ShowUi bit set already carried.
                default:
                    break;
            }
            //works for the manager (MasterTsk/MinorTsk) too, as we use Serilog to log  
            if (args.Contains("-fem_base_section") || args.Contains("-manager_section"))
            {
                showUi = false;
            }

            if (args.Contains("-show_progress_window"))
            {
                showUi = true;
            }

            if (Functions.BitIsSet(set, (int)e_set.DoNotShowUi))
            {
                showUi = false;
            }

            return showUi;
        }
    }

    /// <summary>
    /// One external process run, either the plain solver or another SolverM, with the files used to
    /// judge its outcome.
    /// </summary>
    public class CalcTask
    {
        public enum process_type { None, Solver, SolverM }

        public process_type type;
        public string line_file_name;
        public string line_arguments, working_directory;
        public string file_name_E__;
        public string? file_name_BatLog;
        private readonly string task_name;
        public ProcessMonitor processMonitor;

        public ProcessProperties processProperties;

        public CalcTask(process_type type, string p_line_file_name, string p_line_arguments, MinorTask.TaskInfo ti)
        {
            this.type = type;
            this.line_file_name = p_line_file_name;
            this.line_arguments = p_line_arguments;
            this.working_directory = ti.WorkingFolder;
            this.task_name = ti.name;
            // The solver's termination code file, read after the process exits.
            this.file_name_E__ = Path.Combine(this.working_directory, ti.name + ".E$$");

            // A batch log file is tracked only for Probat merge tasks whose arguments contain
            // -spec solver; otherwise file_name_BatLog stays null.
            if (ti.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && p_line_arguments.Contains("-spec solver"))
            {
                this.file_name_BatLog = Path.Combine(this.working_directory, ti.name + ".LOGBAT" + ti.ext);
            }


            this.processProperties = new ProcessProperties(this.file_name_BatLog);
            // The monitor shows debug behaviour only when Debug is set and SilentDebug is not.
            this.processMonitor = new ProcessMonitor(Functions.BitIsSet(ti.set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(ti.set, (int)Manager.e_set.SilentDebug), this.processProperties);
        }

        /// <summary>
        /// Variant without TaskInfo; it never tracks a batch log.
        /// </summary>
        public CalcTask(process_type type, string p_line_file_name, string p_line_arguments, string p_working_directory, string p_task_info_name, int set)
        {
            this.type = type;
            this.line_file_name = p_line_file_name;
            this.line_arguments = p_line_arguments;
            this.working_directory = p_working_directory;
            this.task_name = p_task_info_name;
            this.file_name_E__ = Path.Combine(p_working_directory, p_task_info_name + ".E$$");
            this.processProperties = new ProcessProperties(null);
            this.processMonitor = new ProcessMonitor(Functions.BitIsSet(set, (int)Manager.e_set.Debug) && !Functions.BitIsSet(set, (int)Manager.e_set.SilentDebug), this.processProperties);
        }

        /// <summary>
        /// returns true if Solver or SolverM was correctly finished
        /// </summary>
        public async Task<bool> RunProcess()
        {
            // A worker result left from an earlier run is deleted first, so it cannot be read as
            // this run's result.
            if (this.type == CalcTask.process_type.SolverM)
            {
                SolverM.Worker.WorkerResultFile.DeleteStale(this.working_directory, this.task_name);
            }

            processMonitor.CreateProcess(line_file_name, line_arguments, working_directory, type == process_type.SolverM);
            // The monitor returns new process properties, which replace the ones made in the
            // constructor before the result files are loaded into them.
            var pp = await this.processMonitor.ProcessWaitForExit(ProcessMonitor.eProcessType.PARENT).ConfigureAwait(false); //SM solver is in another thread
            processProperties = pp;

            this.processProperties.LoadSolverTerminationCode(this.file_name_E__);
            if (this.type == CalcTask.process_type.SolverM)
            {
                this.processProperties.LoadWorkerResult( SolverM.Worker.WorkerResultFile.GetPath(working_directory, task_name));
            }

            return this.processProperties.GetResult();
        }

        /// <summary>
        /// Launch line, arguments and working directory, each on its own line, followed by a blank
        /// line.
        /// </summary>
        public string ToText()
        {
            return this.line_file_name + Environment.NewLine +
                   this.line_arguments + Environment.NewLine +
                   this.working_directory + Environment.NewLine +
                   Environment.NewLine;
        }
    }
    /// <summary>
    /// Holds the CalcTask runs that make up one manager task.
    /// </summary>
    public class ManagerTask
    {
        public List<CalcTask> list;

        public ManagerTask()
        {
            this.list = new List<CalcTask>();
        }
    }
}
