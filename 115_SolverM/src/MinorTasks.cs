using static SolverM.Communication;
using Newtonsoft.Json;
using Serilog;
using SolverMc;
using SolverMi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using static SolverM.VelkaData;
using static SolverMc.AnalysesInfo;
using static SolverMc.Functions;
using Task = System.Threading.Tasks.Task;
using Functions = SolverMc.Functions;
namespace SolverM
{
    /// <summary>
    /// One instance is built per Manager. The lock objects here are static, so they, and zamek in
    /// particular, are shared by every instance in the process.
    /// </summary>
    public class MinorTasks
    {
        #region vlastnosti
        /// <summary>
        /// Taken around PostCalcCopy and DeleteFiles, so result copying and cleaning of working
        /// folders never run at the same time, even when they come from different runs or
        /// instances.
        /// </summary>
        private static object zamek = new object();//klic pro vstup kriticke sekce
        private static object minorTask_lock = new object();//klic pro vstup kriticke sekce
        /// <summary>
        /// Guards the six guid sets. Where a task's preList_lock is also needed, it is taken inside
        /// this lock. Monitor locks are reentrant, so PostCalc can call ReloadDataFromMasterTask
        /// and LoadTasksFromMasterTask, which lock it again, on the same thread.
        /// </summary>
        private static object taskSets_lock = new object();//klic pro vstup kriticke sekce
        /// <summary>
        /// Guards merged_tasks. The three Merged_Tasks helpers are the only code here that touches
        /// the counter.
        /// </summary>
        private static object merged_tasks_lock = new object();//klic pro vstup kriticke sekce
        /// <summary>
        /// Public and static; every change to free_resources in this class is made while holding
        /// it.
        /// </summary>
        public static object free_resources_lock = new object();//klic pro vstup kriticke sekce
        /// <summary>
        /// Guards writes of last_start in TryGetSomeReadyTask.
        /// </summary>
        public static object last_start_lock = new object();//klic pro vstup kriticke sekce
        private static object tasks_lock = new object();//klic pro vstup kriticke sekce
        private MasterTasks masterTasks { get; set; }
        /// <summary>
        /// Taken from the Manager, so every log line, status change and progress message enqueued
        /// here lands in the Manager's queue.
        /// </summary>
        public NewCommunication.MyQueue<NewCommunication.Action> actions { get; private set; }
        /// <summary>
        /// Sequential awaits each picked task in turn. Parallel starts picked tasks without
        /// awaiting them. Any other level makes Run throw.
        /// </summary>
        public VelkaData.parallelism_level tasks_parallelism_level { get; private set; }
        public VelkaData.parallelism_level file_export_parallelism_level { get; private set; }

        //parametry pro výpočet
        public int tasksCount { get; set; }
        /// <summary>
        /// Root under which task working folders are built; the constructor creates it if it does
        /// not exist.
        /// </summary>
        public String WorkingFolder { get; set; }
        public String ProgramFolder { get; set; }
        public Communication.Address serverAddress { get; set; }
        public Manager.e_system system { get; private set; }
        /// <summary>
        /// When true, ProcessingStatus reports Wait instead of Done once nothing is ready or
        /// running, so SequentialRun keeps polling for tasks added later.
        /// </summary>
        private bool ipc;
        public bool vacatko { get; private set; }
        /// <summary>
        /// Bit flags copied from the Manager. Bit 14 turns off merging in TryGetSomeReadyTask, and
        /// every picked MinorTask receives this value as its own set.
        /// </summary>
        public int set { get; set; }
        /// <summary>
        /// Count of MinorTask runs started by TryGetSomeReadyTask and not yet finished in
        /// RunPickAndRunTask. While it is below one, a pick may go ahead even when the pool shows
        /// no free CPU.
        /// </summary>
        public int merged_tasks { get; private set; }
        /// <summary>
        /// Maps the guid of a task's main VelkaData task to its MinorTask. The guid sets below
        /// refer into this dictionary by key.
        /// </summary>
        public ConcurrentDictionary<Guid, MinorTask> tasks { get; private set; } = new ConcurrentDictionary<Guid, MinorTask>();
        /// <summary>
        /// Guids not yet started. A ready guid is also kept here, which is why the progress formula
        /// counts ready work through this set.
        /// </summary>
        public HashSet<Guid> todoTasks { get; private set; } = new HashSet<Guid>();
        /// <summary>
        /// Guids whose predecessors are all in doneTasks; TryGetSomeReadyTask picks from here.
        /// </summary>
        public HashSet<Guid> readyTasks { get; private set; } = new HashSet<Guid>();
        /// <summary>
        /// Guids picked and currently running; PostCalc removes them when their run ends.
        /// </summary>
        public HashSet<Guid> procesTasks { get; private set; } = new HashSet<Guid>();
        /// <summary>
        /// Completed guids; FillHashSets prunes preLists against it and readiness is decided by
        /// comparing preLists with it.
        /// </summary>
        public HashSet<Guid> doneTasks { get; private set; } = new HashSet<Guid>();
        /// <summary>
        /// Failed guids. FillHashSets refuses any new task with a predecessor in this set.
        /// </summary>
        public HashSet<Guid> errorTasks { get; private set; } = new HashSet<Guid>();
        /// <summary>
        /// Guids failed because a predecessor failed or could no longer become ready.
        /// </summary>
        public HashSet<Guid> errorByDependencyTasks { get; private set; } = new HashSet<Guid>();

        /// <summary>
        /// Logical processor count, used in Parallel mode to cap the cores a picked task may use.
        /// </summary>
        public int pc_cpu_count { get; private set; }

        /// <summary>
        /// CPU and RAM not reserved by running tasks. TryGetSomeReadyTask subtracts each picked
        /// task's reservation, and RunPickAndRunTask adds it back when the run ends.
        /// </summary>
        public Resources free_resources { get; private set; } = new Resources();

        /// <summary>
        /// Time of the latest successful pick. Once more than five minutes have passed since then,
        /// free RAM is read from the system again at the next pick.
        /// </summary>
        public DateTime last_start { get; set; }

        /// <summary>
        /// A CPU and RAM amount, used both for the shared pool and for the reservation of a single
        /// MinorTask.
        /// </summary>
        [Serializable]
        public class Resources
        {
            /// <summary>
            /// Null until first set. While it is null, Add and Remove leave it null, because C#
            /// lifted arithmetic with a null operand yields null.
            /// </summary>
            private long? _ram { get; set; }
            /// <summary>
            /// The setter keeps the highest value ever held in maxFreeRamHistory; for example,
            /// setting 6 GB, then 8 GB, then 4 GB leaves the history at 8 GB.
            /// </summary>
            public long? ram
            {
                get
                {
                    return _ram;
                }
                private set
                {
                    _ram = value;
                    // A null value compares false, so it never lowers or clears the history.
                    if (_ram > maxFreeRamHistory)
                        maxFreeRamHistory = (long)_ram;
                }
            }
            public int cpu { get; private set; }
            /// <summary>
            /// True after the first SetCpu. TryGetSomeReadyTask sizes the pool's CPU count only
            /// while this is false, so the first pick fixes the pool size.
            /// </summary>
            public bool cpuSeted { get; private set; }
            /// <summary>
            /// Peak free RAM seen. TryGetSomeReadyTask derives mem_divider_double from it to decide
            /// how many tasks could share memory and whether a batch runs with limitedRam.
            /// </summary>
            public long maxFreeRamHistory { get; private set; }
            public Resources() { }

            public void SetRam(long ram)
            {
                this.ram = ram;
            }

            public void SetCpu(int cpu)
            {
                this.cpu = cpu;
                cpuSeted = true;
            }

            /// <summary>
            /// Both overloads go through the ram setter, so returning a task's RAM to the pool can
            /// raise maxFreeRamHistory.
            /// </summary>
            public void Add(long ram, int cpu)
            {
                this.ram += ram;
                this.cpu += cpu;
            }

            public void Add(Resources res)
            {
                ram += res.ram;
                cpu += res.cpu;
            }
            /// <summary>
            /// No lower bound is applied. A CPU count driven to zero or below is read by
            /// TryGetSomeReadyTask as no free CPU.
            /// </summary>
            public void Remove(long ram, int cpu)
            {
                this.ram -= ram;
                this.cpu -= cpu;
            }

            public void Remove(Resources res)
            {
                ram -= res.ram;
                cpu -= res.cpu;
            }
        }
        #endregion

        /// <summary>
        /// Copies settings from the Manager, creates the working folder if needed and subscribes to
        /// event_MasterTaskLoaded. The handler turns into MinorTasks only those master tasks that
        /// are loaded after this subscription.
        /// </summary>
        public MinorTasks(Manager M, MasterTasks masterTasks, bool ipc)
        {
            this.ipc = ipc;
            this.set = M.set;
            actions = M.actions;
            serverAddress = M.serverAddress;
            this.masterTasks = masterTasks;
            WorkingFolder = masterTasks.workingFolder;
            if (!Directory.Exists(WorkingFolder))
            {
                Directory.CreateDirectory(WorkingFolder);
            }
            ProgramFolder = M.ProgramFolder;
            this.system = M.system;
            pc_cpu_count = Environment.ProcessorCount;
            tasks_parallelism_level = M.tasks_parallelism_level;
            vacatko = M.vacatko;
            this.masterTasks.event_MasterTaskLoaded += LoadAllTasksFromMasterTask;
        }
        /// <summary>
        /// Event handler that builds one MinorTask for each entry of the master task's tasksId and
        /// registers it. A task refused by AddTask, because of a duplicate guid or a failed
        /// predecessor, is removed from the master task again. Creation runs under the master
        /// task's zamek_vd lock, and the removal runs after that lock is released.
        /// </summary>
        private void LoadAllTasksFromMasterTask(object sender, MasterTask mt)
        {
            bool cs = false;
            foreach (KeyValuePair<Guid, int> task in mt.tasksId)
            {

                cs = false;
                Guid g = task.Key;
                lock (mt.zamek_vd)
                {
                    MinorTask t = MinorTask.CreateMinorTask(mt, g);
                    cs = AddTask(t);
                }
                if (!cs)
                {
                    masterTasks.RemoveTask(g);
                }
            }
        }

        /// <summary>
        /// Registers the given VelkaData tasks of a master task as MinorTasks while holding
        /// taskSets_lock. At the first refused task it removes that task from the master, logs it
        /// and stops, so later tasks in the list are not added and false is returned. It is used
        /// for section interpolation tasks and for the CleanTask of an adaptive-mesh iteration.
        /// </summary>
        private bool LoadTasksFromMasterTask(object sender, (MasterTask mt, List<VelkaData.Task> tasks) xx)
        {
            bool ok = true;
            lock (taskSets_lock)
            {
                foreach (VelkaData.Task task in xx.tasks)
                {
                    lock (xx.mt.zamek_vd)
                    {
                        MinorTask t = new MinorTask(task, xx.mt.vd);
                        ok = AddTask(t);
                    }
                    if (!ok)
                    {
                        masterTasks.RemoveTask(task.guid);
                        actions.EnqueueMy(new NewCommunication.AddTextToLogErr("LoadTasksFromMasterTask error for task: " + JsonConvert.SerializeObject(task, Formatting.None) + Environment.NewLine));
                        break;
                    }

                }
            }
            return ok;
        }

        /// <summary>
        /// The task is announced with AddTaskToList before it is registered, so the message goes
        /// out even if registration fails. Returns false when the guid is already in tasks, or when
        /// FillHashSets refuses it; in that case the MinorTask stays in the dictionary.
        /// </summary>
        public bool AddTask(MinorTask t)
        {
            bool ok = false;
            actions.EnqueueMy(new NewCommunication.AddTaskToList(t.Task));
            if (TryAddMinorTask(t.Task.guid, t))
            {
                ok = FillHashSets(t);
            }
            return ok;
        }

        /// <summary>
        /// Drops every task of the master task with this guid from the sets and from tasks, then
        /// asks masterTasks to reload that master task. Returns true when no master task matches
        /// the guid.
        /// </summary>
        private bool ReloadDataFromMasterTask(Guid guid)
        {
            bool ok = true;
            lock (taskSets_lock)
            {
                {
                    if (masterTasks.mTasks.TryGetValue(guid, out MasterTask m))
                    {
                        List<Guid> tt = m.vd.vd.tasks.task.Select(x => x.guid).ToList();
                        foreach (Guid t in tt)
                            RemoveFromSets(tt);
                        ok = masterTasks.ReloadMasterTask(guid);
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Both supported levels go through SequentialRun, which branches on the level itself. The
        /// returned flag keeps its initial false on every path.
        /// </summary>
        public async Task<bool> Run(CancellationToken ct)
        {
            bool ven = false;
            switch (tasks_parallelism_level)
            {
                case VelkaData.parallelism_level.Sequential:
                case VelkaData.parallelism_level.Parallel:
                    await SequentialRun(ct).ConfigureAwait(false); break;
                default:
                    throw new Exception("Unknown/unsupported parallelism level \"" + tasks_parallelism_level.ToString() + "\".");
            }

            return ven;
        }

        /// <summary>
        /// Forgets a finished task by removing it from tasks and from the done, error and
        /// dependency-error sets; an unknown guid changes nothing. There is no await in the body,
        /// so the returned Task is already complete.
        /// </summary>
        public async Task MinorTaskEnd(NewCommunication.MinorTaskEnd a)
        {
            if (TryRemoveMinorTask(a.guid, out MinorTask t))
            {
                lock (taskSets_lock)
                {
                    doneTasks.Remove(a.guid);
                    errorTasks.Remove(a.guid);
                    errorByDependencyTasks.Remove(a.guid);
                }
            }
        }

        /// <summary>
        /// On a miss it returns false and sets id to 0.
        /// </summary>
        public bool TryGetMinorTaskId(Guid guid, out int id)
        {
            bool ok = false;
            id = 0;
            if (TryGetMinorTask(guid, out MinorTask t))
            {
                id = t.Task.id;
                ok = true;

            }
            return ok;
        }

        /// <summary>
        /// On a miss it returns false, with id 0 and analysis_id null. A found task can also yield
        /// a null analysis_id, since GetAnalysisId returns a nullable value.
        /// </summary>
        public bool TryGetMinorTaskAndAnalysisIds(Guid guid, out int id, out int? analysis_id)
        {
            bool ok = false;
            id = 0;
            analysis_id = null;
            if (TryGetMinorTask(guid, out MinorTask t))
            {
                id = t.Task.id;
                analysis_id = t.Task.GetAnalysisId();
                ok = true;
            }
            return ok;
        }
        /// <summary>
        /// The three wrappers below rely on ConcurrentDictionary's own synchronization, so they are
        /// called both inside and outside taskSets_lock.
        /// </summary>
        public bool TryGetMinorTask(Guid guid, out MinorTask t)
        {
            return tasks.TryGetValue(guid, out t);
        }

        public bool TryRemoveMinorTask(Guid guid, out MinorTask t)
        {
            return tasks.TryRemove(guid, out t);
        }

        public bool TryAddMinorTask(Guid guid, MinorTask t)
        {
            return tasks.TryAdd(guid, t);
        }

        /// <summary>
        /// Scheduler loop. It returns on Done, sleeps 100 ms on Wait, and on Ready asks
        /// TryGetSomeReadyTask for a batch and runs it. Cancellation is checked only at the top of
        /// each pass.
        /// </summary>
        public async Task SequentialRun(CancellationToken ct)
        {
            while (true)
            {
                if (ct.IsCancellationRequested)
                    break;
                switch (ProcessingStatus())
                {
                    case e_task_processing.Done:
                        return;
                    case e_task_processing.Wait:
                        await Task.Delay(100).ConfigureAwait(false);
                        continue;
                    case e_task_processing.Ready:
                        break;
                    default:
                        throw new Exception("Unknown ProcessingStatus!");
                }

                // In Sequential mode sequential=true keeps the core count at one, so the first
                // pick fixes the pool's CPU count at one.
                if (TryGetSomeReadyTask(out var mtList, tasks_parallelism_level == VelkaData.parallelism_level.Sequential))
                {
                    switch (tasks_parallelism_level)
                    {
                        case VelkaData.parallelism_level.Sequential:
                            for (int i = 0; i < mtList.Count; i++)
                            {
                                // Waits for the run or for cancellation, whichever comes first.
                                // When ct fires, the infinite delay completes as cancelled and
                                // releases this wait, but the started run is not stopped by it.
                                var xx = await Task.WhenAny(RunPickAndRunTask(mtList[i]), Task.Delay(Timeout.Infinite, ct)).ConfigureAwait(false);
                            }
                            break;
                        case VelkaData.parallelism_level.Parallel:
                            {
                                for (int i = 0; i < mtList.Count; i++)
                                {
                                    var gtt = mtList[i].Task.guid;
                                    // Not awaited, so the loop returns straight to
                                    // ProcessingStatus and can pick more ready tasks while this
                                    // one runs. StartNew with an async lambda yields a Task<Task>
                                    // whose outer task ends at the first await. The MinorTask is
                                    // looked up by guid when the delegate runs.
                                    var xxx = Task.Factory.StartNew(async () =>
                                    {
                                        await RunPickAndRunTask(tasks[gtt]).ConfigureAwait(false);
                                    }, ct, TaskCreationOptions.LongRunning, TaskScheduler.Default).ConfigureAwait(false);
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
        }

        private async Task AddGlobalProgressToActions()
        {
            lock (taskSets_lock)
            {
                double globalProgressInPercent = 100.0 * (doneTasks.Count + errorTasks.Count) / (todoTasks.Count + procesTasks.Count + doneTasks.Count + errorTasks.Count);
                actions.EnqueueMy(new NewCommunication.Message(new GlobalProgress(globalProgressInPercent)));
            }
        }

        /// <summary>
        /// Runs PickAndRunTask and then, whatever the outcome, decrements the running count,
        /// returns the task's reserved CPU and RAM to free_resources and reports global progress. A
        /// fault that escapes PickAndRunTask is logged, and every subtask is marked Error.
        /// </summary>
        private async Task RunPickAndRunTask(MinorTask t)
        {
            var xnm = PickAndRunTask(t);
            try
            {
                await xnm.ConfigureAwait(false);
            }
            catch
            {
                // The faulted status is handled below.
            }
            // The Task object is inspected instead of the caught exception, so xnm.Exception
            // carries the AggregateException that wraps the original error.
            if (xnm.Status == TaskStatus.Faulted)
            {
                foreach (VelkaData.Task task in t.task)
                {
                    Log.Error(xnm.Exception, $"Task id {task.id} exception.");
                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(task.guid, e_task_public_status.Error));
                    actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Task id " + task.id + " exception: " + xnm.Exception + Environment.NewLine));
                }
            }
            // Must run once for every picked MinorTask, because TryGetSomeReadyTask counted each
            // one into merged_tasks.
            Merged_Tasks_Subt(1);
            lock (free_resources_lock)
            {
                // Gives back exactly the amounts TryGetSomeReadyTask removed from the pool for
                // this task.
                free_resources.Add(t.resources);
            }
            await AddGlobalProgressToActions().ConfigureAwait(false);
        }

        /// <summary>
        /// Executes one MinorTask, which may hold several merged subtasks, from start to end. It
        /// sends start messages, runs a pass loop that repeats for bisection steps, does the
        /// type-specific calculation, then finishes with AnalysesInfo.PostCalc, PostCalc and the
        /// end messages for each subtask. cRun holds one success flag per entry of t.task, and it
        /// is what PostCalc and the end messages read. An exception inside a pass is caught and
        /// turns every flag false.
        /// </summary>
        private async Task PickAndRunTask(MinorTask t)
        {
            DateTime startt = DateTime.Now;
            string errorMessage = null;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            bool ok = false;
            // One flag per subtask; each stays false until a calculation succeeds and its results
            // are taken over.
            List<bool> cRun = new List<bool>(t.task.Count);
            for (int i = 0; i < t.task.Count; i++)
            {
                cRun.Add(false);
            }

            //POMOCNÁ struktura na název threadu
            if (Thread.CurrentThread.Name == null)
            {
                // For example, subtasks with ids 4 and 9 name the thread "Task 4 9".
                string taskIds = "Task";
                foreach (var task in t.task)
                {
                    taskIds += " " + task.id;
                }
                Thread.CurrentThread.Name = taskIds;
            }

            Log.Information(MinorTask.TaskInfo.LogLineStart(t.task) + " start");
            foreach (var task in t.task)
            {
                actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(task) + " start." + Environment.NewLine));
                actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(task.guid, e_task_public_status.Started));
                // Subtasks with an id of zero or below get no TaskStart. TryCreateTaskStart also
                // returns false for Clean tasks, whose operation list is empty.
                if (task.id > 0 && TryCreateTaskStart(CreateE_task(task), task.id, out TaskStart? taskStart))
                    actions.EnqueueMy(new NewCommunication.Message(taskStart));
                if (ListOfOperations(CreateE_task(task)).Contains(e_task_operation.INPUT_PROCESS))
                    actions.EnqueueMy(new NewCommunication.Message(new TaskOperation(task.id, Enum.GetName(typeof(e_task_operation), e_task_operation.INPUT_PROCESS))));
            }
            // The merged-start message is sent only when CreateMergedTaskStart produces one.
            if (NewCommunication.MergedTaskStart.CreateMergedTaskStart(t, out var mergedTaskStart))
                actions.EnqueueMy(mergedTaskStart);

            // Pass counter: 0 on the first pass and raised before each bisection rerun. It chooses
            // between first-pass setup and reuse of newWf, and DeleteAtTheStartOfTask reads it to
            // clean up later bisection passes.
            int mt_hack = -1;
            // Working folder chosen on the first pass; later bisection passes switch back to it.
            string newWf = string.Empty;
            MinorTask.TaskInfo taskInfo = null;
            MinorTask.TaskInfo.BasicInfo basicInfo;
            bool nextBisectionStep;
            // Each pass rebuilds basicInfo and reapplies t.Modify. Only a bisection step that
            // prepared new factors sets nextBisectionStep and repeats the loop.
            do
            {
                nextBisectionStep = false;
                mt_hack++;
                basicInfo = new MinorTask.TaskInfo.BasicInfo(t, t.vd.vd, WorkingFolder, ProgramFolder, t.vd.vd.globalStructureSettings.nDigits, actions, t.set);
                try
                {
                    string modificationTime;
                    // modificationTime is logged further down when it is not blank.
                    t.Modify(basicInfo, out modificationTime);

                    // Built on the first pass only. Later passes keep its name, logger and folders
                    // and only pass the fresh basicInfo to Modify.
                    taskInfo = taskInfo ?? new MinorTask.TaskInfo(t, t.vd.vd, WorkingFolder, ProgramFolder, system, t.vd.vd.globalStructureSettings.nDigits, serverAddress, tasks_parallelism_level, vacatko, actions, t.set, basicInfo);
                    // Runs before the working folder is set for this pass, removing stale output
                    // of this task.
                    DeleteAtTheStartOfTask(taskInfo, t, mt_hack);

                    // On every bisection pass, each subtask with a positive id reports its
                    // GetAnalysisLambda value as progress. A value above 100 is reported as 100,
                    // and a warning goes to both logs.
                    if (taskInfo.task == e_task.Analysis && BitIsSet(taskInfo.spec, 13))
                    {
                        foreach (var task in t.task.Where(x => x.id > 0))
                        {
                            if (task.GetAnalysisLambda() is double lambda)
                            {
                                if (lambda <= 100)
                                    taskInfo.actions.EnqueueMy(new NewCommunication.Message(new TaskProgress(task.guid, task.id, lambda)));
                                else
                                {
                                    actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING: error_during_message_receiving -> See Errors!!!" + Environment.NewLine));
                                    actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Task " + task.id + " has progress \"" + lambda + "\", which is over 100! Value \"100\" was passed instead!" + Environment.NewLine));
                                    taskInfo.actions.EnqueueMy(new NewCommunication.Message(new TaskProgress(task.guid, task.id, 100)));
                                }
                            }
                        }
                    }

                    // First pass: message suppression is switched on for bisection subtasks, the
                    // working folder is chosen, and AnalysesInfo.Write creates the info whose log
                    // becomes the task's log. Later passes only switch the folder back to newWf.
                    if (mt_hack < 1)
                    {
                        if (taskInfo.task == e_task.Analysis && BitIsSet(taskInfo.spec, 13))
                        {
                            t.task.ForEach(x => { taskInfo.actions.EnqueueMy(new NewCommunication.SetSupressEWMsgs(x.guid, NewCommunication.SetSupressEWMsgs.e_typ.Set)); });
                        }
                        taskInfo.SetWorkingFolder(t.task);
                        newWf = taskInfo.WorkingFolder;
                        AnalysesInfo.Write(taskInfo.name, taskInfo.RootWorkingFolder, taskInfo.WorkingFolder, t, out var log);
                        taskInfo.SetLog(log);

                    }
                    else
                    {
                        taskInfo.SetWorkingFolder(newWf, MinorTask.TaskInfo.e_WF_call.change, e_task.Analysis);
                    }

                    if (!String.IsNullOrWhiteSpace(modificationTime))
                    {
                        taskInfo.logger?.ForEach(lg => lg.Information("Modification took " + modificationTime));
                    }

                    // Records which analysis ids the working folder holds. GetAnalysisId().Value
                    // throws if any subtask of an Analysis run carries no analysis id.
                    if (taskInfo.task == e_task.Analysis)
                    {
                        DirTaskInfo.WriteDirTaskInfo(taskInfo.WorkingFolder, taskInfo.name,
                            t.task.Select(x => x.GetAnalysisId().Value).ToList()
                        );
                    }

                    switch (taskInfo.task)
                    {
                        case e_task.Analysis:
                        case e_task.Mesh:
                        case e_task.Section:
                        case e_task.Discontinuity:
                        case e_task.CuttingPattern:
                        case e_task.GeotechnicalSurfaces:
                        case e_task.SubStructure:
                            {
                                // Null until the section geometry has been transformed once; a
                                // value here marks the second section run.
                                double? scale_x_for_section = default;
                                List<bool> calcResult;
                                // Calculation loop. It reruns Calc for the GeotechnicalSurfaces
                                // step from bit 5 to bit 6 and for the section transform step;
                                // every other path leaves after one run.
                                while (true)
                                {
                                    (ok, calcResult) = await Calc(taskInfo, t).ConfigureAwait(false);
                                    // ModifyMinorTask_Bisection returns true when at least one
                                    // factor was set for another step. The rest of this pass is
                                    // then skipped and the outer loop starts the next step.
                                    if (taskInfo.task == e_task.Analysis && BitIsSet(taskInfo.spec, 13) && ModifyMinorTask_Bisection(t, calcResult, taskInfo, mt_hack))
                                    {
                                        nextBisectionStep = true;
                                        break;
                                    }

                                    // Mesh independence for a successful Mesh task with bit 11
                                    // set. If independent_mesh refinement is configured, Calc
                                    // reruns with bit 14 added. On failure, the failed output is
                                    // saved to Mesh_independent_err, the folder is restored from
                                    // Mesh_org (which must exist, or an exception is thrown), and
                                    // the run counts as successful.
                                    if (ok && BitIsSet(taskInfo.spec, 11) && taskInfo.task == e_task.Mesh)
                                    {
                                        if (t.vd.vd.meshSettings.independent_mesh?.refinement?.IsEmpty() == false)
                                        {
                                            int spec = BitSet(taskInfo.spec, 14);
                                            taskInfo.SetSpec(spec);
                                            (ok, _) = await Calc(taskInfo, t).ConfigureAwait(false);

                                            if (!ok)
                                            {
                                                string outputFolder2 = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_org);
                                                if (!Directory.Exists(outputFolder2)) throw new Exception("Missing directory " + outputFolder2 + "!");

                                                Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_independent_err), SearchOption.TopDirectoryOnly);
                                                Directory.Delete(taskInfo.WorkingFolder, true);

                                                Mlink.CopyContentOfFolder(outputFolder2, taskInfo.WorkingFolder, SearchOption.TopDirectoryOnly);
                                                Directory.Delete(outputFolder2, true);
                                                ok = true;
                                            }
                                        }
                                        // When IndependentMeshSettings.Control returns false, bits
                                        // 14 and 11 are cleared, bit 15 is set and Calc runs
                                        // again; its results replace ok and calcResult.
                                        if (!IndependentMeshSettings.Control(t.vd.vd, taskInfo))//for second and further iterations of mesh independency
                                        {
                                            int spec = BitClear(taskInfo.spec, 14);
                                            spec = BitClear(spec, 11);
                                            taskInfo.SetSpec(spec);

                                            spec = BitSet(spec, 15);
                                            taskInfo.SetSpec(spec);

                                            (ok, calcResult) = await Calc(taskInfo, t).ConfigureAwait(false);
                                        }
                                    }

                                    // Bit 12: when CreateMinorTask_ArtifitialDef builds a second
                                    // MinorTask, it is calculated in an ADC subfolder of the
                                    // current folder. A PARADC input is created for each of its
                                    // subtasks that succeeded, and the folder is switched back. ok
                                    // then reflects that second run, while calcResult keeps the
                                    // first run's flags.
                                    if (ok && BitIsSet(taskInfo.spec, 12))
                                    {
                                        if (MinorTask.CreateMinorTask_ArtifitialDef(t, calcResult, out MinorTask artMinorTask, out List<int> filesCalced))
                                        {
                                            string workingFolderNoADC = taskInfo.WorkingFolder;
                                            string workingFolderADC = Path.Combine(taskInfo.WorkingFolder, "ADC");

                                            taskInfo.SetWorkingFolder(workingFolderADC, MinorTask.TaskInfo.e_WF_call.change, e_task.Analysis);

                                            Directory.CreateDirectory(workingFolderADC);
                                            List<bool> artResult;
                                            (ok, artResult) = await Calc(taskInfo, artMinorTask).ConfigureAwait(false);

                                            for (int i = 0; i < artMinorTask.task.Count; i++)
                                            {
                                                if (artResult[i])
                                                {
                                                    AnalysisTask artTask = (AnalysisTask)artMinorTask.task[i];
                                                    Input.CreatePARADC(artTask.analysis.artificial_shape_for_visualization, artMinorTask.vd.vd.mesh, taskInfo.nDigitsFormat, taskInfo.RootWorkingFolder, workingFolderADC, workingFolderNoADC, taskInfo.name, artTask.analysis.id, GlobalStructureSettings.GetDOF(artMinorTask.vd.vd.globalStructureSettings.model_real));
                                                }
                                            }

                                            taskInfo.SetWorkingFolder(workingFolderNoADC, MinorTask.TaskInfo.e_WF_call.change, e_task.Analysis);
                                        }
                                    }

                                    // GeotechnicalSurfaces with bit 5: after success, bit 5 is
                                    // replaced by bit 6 and Calc runs once more. The second run
                                    // has bit 5 cleared, so it ends here.
                                    if (ok && taskInfo.task == e_task.GeotechnicalSurfaces && BitIsSet(taskInfo.spec, 5))
                                    {
                                        taskInfo.SetSpec(BitClear(taskInfo.spec, 5));
                                        taskInfo.SetSpec(BitSet(taskInfo.spec, 6));
                                        continue;
                                    }
                                    // Section: on the first success, if Transform reports a scale,
                                    // the results move into ORG, the scale is kept and Calc runs
                                    // again. After that second run, the kept scale is written into
                                    // the FemTors output file. If Transform returns false, the
                                    // loop ends after one run.
                                    if (ok && taskInfo.task == e_task.Section)
                                    {
                                        SectionTask sTask = (SectionTask)t.Task;
                                        if (scale_x_for_section is not null)
                                        {
                                            string femTorsName = Path.Combine(taskInfo.WorkingFolder, sTask.sectionGeometry.CreateFemTorsName());
                                            FemTors.IData.CreateIData(femTorsName, FemTors.IData.e_file.Output, out FemTors.IData dat);
                                            dat.SetTransformation(scale_x_for_section);
                                            dat.WriteToFile(femTorsName, FemTors.IData.e_file.Output);
                                        }
                                        else if (sTask.sectionGeometry.Transform(taskInfo.WorkingFolder, out double scale_x_fors_sect))
                                        {
                                            // Created on demand; MoveContentOfFolder moves only
                                            // the top-level files into it.
                                            string outputFolder3 = Path.Combine(taskInfo.WorkingFolder, "ORG");

                                            if (!Directory.Exists(outputFolder3))
                                            {
                                                Directory.CreateDirectory(outputFolder3);
                                            }
                                            Mlink.MoveContentOfFolder(taskInfo.WorkingFolder, outputFolder3, SearchOption.TopDirectoryOnly);
                                            scale_x_for_section = scale_x_fors_sect;
                                            continue;
                                        }
                                    }
                                    break;
                                }
                                // A bisection step leaves the case at once, so PostCalcCopy does
                                // not run between steps.
                                if (nextBisectionStep)
                                    break;

                                taskInfo.logger?.ForEach(lg => lg.Information(MinorTask.TaskInfo.LogLineStart(t.task) + " calculation done."));
                                // Bit 5 of taskInfo.set also echoes the done line of each subtask
                                // to the actions log.
                                if (BitIsSet(taskInfo.set, 5))
                                {
                                    foreach (var task in t.task)
                                    {
                                        actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(task) + " calculation done." + Environment.NewLine));
                                    }
                                }

                                // For nonlinear stability analyses that save each increment and
                                // whose AnInfo has femBaseType 16, a zero-length RNC file turns
                                // that subtask into an error with code 10126. ok then stays true
                                // only if another subtask still succeeded. For example, flags
                                // [true, true] with an empty file for the first become [false,
                                // true], and ok stays true.
                                if (ok && taskInfo.task == e_task.Analysis)
                                {
                                    int nn = -1;
                                    foreach (AnalysisTask at in t.task)
                                    {
                                        nn++;
                                        if (calcResult[nn])
                                        {
                                            if (at.analysis.settings is NonlinearStabilityAnalysis nsa && nsa.save_each_increment
                                                && AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, e_type.Analysis, taskInfo.name, at.analysis.id, out AnInfo anInfoNSA, false)
                                                && anInfoNSA.femBaseType == 16)
                                            {
                                                string rncFile = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".RNC" + at.analysis.id.ToString(taskInfo.nDigitsFormat));
                                                if (File.Exists(rncFile) && new FileInfo(rncFile).Length == 0)
                                                {
                                                    calcResult[nn] = false;
                                                    ok = ok && calcResult.Any(x => x);
                                                    actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Some error in " + taskInfo.logLineStart + " -> see error log" + Environment.NewLine));
                                                    string sss = Path.GetFileName(rncFile) + " size == 0";
                                                    actions.EnqueueMy(new NewCommunication.AddTextToLogErr(sss + " : " + taskInfo.logLineStart + Environment.NewLine));
                                                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(at.guid, e_task_public_status.Error, sss + "!", NewCommunication.EditTaskStatusGuid.e_error_type.SpecificNumber, 10126));
                                                }
                                            }
                                        }
                                    }
                                }
                                // cRun takes calcResult only on overall success. Otherwise every
                                // flag stays false, even for subtasks that returned true.
                                if (ok)
                                    cRun = calcResult;

                                // Uses the static zamek, so PostCalcCopy and DeleteFiles do not
                                // overlap with each other.
                                lock (MinorTasks.zamek)
                                {
                                    PostCalcCopy(t, taskInfo, cRun);
                                }
                            }
                            break;
                        case e_task.TransMatrices:
                        case e_task.NodalConstraints:
                        case e_task.CurveFitting:
                            {
                                // For TransMatrices, interpolation tasks for section geometry are
                                // created, plus a SectionTask with id -1 for each missing section.
                                // They are added to the master task first and then loaded into
                                // this scheduler; a failure at either step throws and fails this
                                // task.
                                if (taskInfo.task == e_task.TransMatrices)
                                {
                                    var interpoletionTasks = t.vd.vd.sections.CreateSectionGeometryInterpolationTasks(taskInfo, t.Task.postList.ToList());

                                    foreach (var missingTask in t.vd.vd.sections.TakeSectionsMissingTasks())
                                    {
                                        SectionTask dumMiss = new SectionTask(missingTask, -1);

                                        // Copying this task's successors into each new task's
                                        // postList makes those successors wait for it too, because
                                        // FillHashSets adds the new guid to each successor's
                                        // preList.
                                        t.Task.postList.ToList().ForEach(x => { dumMiss.postList.Add(x); });

                                        interpoletionTasks.Add(dumMiss);
                                    }
                                    if (interpoletionTasks.Count > 0)
                                    {
                                        masterTasks.TryGetMasterTaskByMinorTask(taskInfo.guid, out MasterTask mt);
                                        if (!await masterTasks.AddTasks(mt, interpoletionTasks))
                                        {
                                            actions.EnqueueMy(new NewCommunication.AddTextToLogErr("SectionGeometryInterpolationTasks was not added for the calculation!"));
                                            throw new Exception("Unable to add SectionGeometryInterpolationTasks to the calculation: " + JsonConvert.SerializeObject(interpoletionTasks, Formatting.None));
                                        }
                                        if (!LoadTasksFromMasterTask(this, (mt, interpoletionTasks)))
                                            throw new Exception("Unable to load SectionGeometryInterpolationTasks to MinorTasks for the calculation! " + JsonConvert.SerializeObject(interpoletionTasks, Formatting.None));
                                    }
                                }

                                // For these types a single InputTask.Run does the whole job, and
                                // success marks every subtask as done.
                                ok = await InputTask.Run(taskInfo, t.task, t.vd.vd).ConfigureAwait(false);
                                if (ok)
                                {
                                    for (int i = 0; i < cRun.Count; i++)
                                    {
                                        cRun[i] = true;
                                    }
                                }
                            }
                            break;
                        // Clean runs under the static zamek and counts as successful unless
                        // DeleteFiles throws.
                        case e_task.Clean:
                            lock (MinorTasks.zamek)
                            {
                                DeleteFiles(t.task, taskInfo);
                                for (int i = 0; i < cRun.Count; i++)
                                {
                                    cRun[i] = true;
                                }
                                ok = true;
                            }
                            break;
                        default:
                            taskInfo.logger?.ForEach(lg => lg.Error("Unknown Task: {@task}", taskInfo.task));
                            throw new Exception("Unknown Task!");
                    }

                    // In a do-while, continue jumps to the condition, which is true here, so the
                    // next bisection pass starts.
                    if (nextBisectionStep)
                        continue;

                    if (ok)
                    {
                        // CallAtTheEnd runs only after a successful pass.
                        t.CallAtTheEnd();
                    }
                }
                catch (Exception e)
                {
                    // Any exception fails every subtask. errorMessage carries the text into the
                    // Error statuses sent later, except for long-path and full-disk errors, which
                    // send their own message and clear it.
                    ok = false;
                    for (int i = 0; i < cRun.Count; i++)
                    {
                        cRun[i] = false;
                    }
                    errorMessage = e.ToString();
                    bool taskInfoExisted = taskInfo != null;
                    if (taskInfo != null && taskInfo.logger != null)
                    {
                        taskInfo.logger?.ForEach(lg => lg.Error(e, "Task exception!"));
                    }
                    Log.Error(e, MinorTask.TaskInfo.LogLineStart(t.task) + " exception!");
                    foreach (VelkaData.Task task in t.task)
                    {
                        if (VelkaData.PathTooLong(e, task.guid, out SolverTaskError error))
                        {
                            actions.EnqueueMy(new NewCommunication.Message(error));
                            errorMessage = string.Empty;
                        }
                        else if (VelkaData.IsDiskFull(e, task.guid, out error))
                        {
                            // A full disk fails every waiting and running task through
                            // PostCalcFullDisk. For analyses whose TaskInfo already existed, it
                            // also empties the working folder, keeping only SlopeStabilityBackup.
                            PostCalcFullDisk();
                            actions.EnqueueMy(new NewCommunication.Message(error));
                            errorMessage = string.Empty;
                            if (taskInfoExisted && task.type == e_task.Analysis)
                                ClearWorkingFolder(taskInfo.WorkingFolder);
                        }
                        actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Task id " + task.id + " exception: " + e + Environment.NewLine));
                        // Without a task logger, the exception is appended to the _ERR file next
                        // to the task's AnInfo when that info is flagged as an error; a TaskInfo
                        // is built first if none exists. Failures while doing this are reported
                        // only when they are long-path or full-disk errors.
                        if (taskInfo == null || taskInfo.logger == null)
                        {
                            if (taskInfo == null)
                                taskInfo = new MinorTask.TaskInfo(t, t.vd.vd, WorkingFolder, ProgramFolder, system, t.vd.vd.globalStructureSettings.nDigits, serverAddress, tasks_parallelism_level, vacatko, actions, t.set, basicInfo);
                            try
                            {
                                if (AnalysesInfo.TryGetAnInfoType(task, out var anInfoType)
                                    && AnInfo.TryLoadAnInfo(Path.Combine(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.GetInfoFolderName(false)), anInfoType, taskInfo.name, task.GetInternalId(), out AnInfo anInfo, false)
                                    && anInfo.error)
                                {
                                    Functions.WriteAllText(anInfo.filePath + "_ERR", DateTime.Now.ToString("HH:mm:ss.ff") + "\tERROR: Task id " + task.id + " exception: " + e + Environment.NewLine, System.Text.Encoding.Unicode, 256, FileMode.Append, FileShare.ReadWrite);
                                }
                            }
                            catch (Exception e2)
                            {
                                if (VelkaData.PathTooLong(e2, task.guid, out SolverTaskError error2))
                                {
                                    actions.EnqueueMy(new NewCommunication.Message(error2));
                                }
                                else if (VelkaData.IsDiskFull(e2, task.guid, out error2))
                                {
                                    PostCalcFullDisk();
                                    actions.EnqueueMy(new NewCommunication.Message(error2));
                                    if (taskInfoExisted && task.type == e_task.Analysis)
                                        ClearWorkingFolder(taskInfo.WorkingFolder);
                                }
                            }
                        }
                    }
                }
            } while (nextBisectionStep);

            // Final reporting runs once, after the last pass, whether the passes succeeded or
            // threw.
            string endTimespan = "NotInitialized!";
            int taskIndex = 0;
            string bBool = ResultText();
            // Snapshots of cRun taken before each post-calculation step let the code tell flags
            // set false by PostCalc apart from failed calculations.
            List<bool> cRunBeforePostCalc = cRun.ToList();
            try
            {
                endTimespan = DateTime.Now.Subtract(startt).ToString();
                if (taskInfo != null && taskInfo.logger != null)
                {
                    taskInfo.logger?.ForEach(lg => lg.Information($"{MinorTask.TaskInfo.LogLineStart(t.task)} ended {bBool}. Timespan: {endTimespan}"));
                    taskInfo.logger?.ForEach(lg => lg.Dispose());
                }
                cRunBeforePostCalc = cRun.ToList();
                // AnalysesInfo.PostCalc may change cRun; a returned error text is logged with the
                // updated result text. Its last argument is true when no TaskInfo exists or bit 5
                // of set is on.
                string postCalcError = AnalysesInfo.PostCalc(taskInfo.name, taskInfo.RootWorkingFolder, t, cRun, taskInfo == null || BitIsSet(taskInfo.set, 5));
                if (!string.IsNullOrEmpty(postCalcError))
                {
                    bBool = ResultText();
                    Log.Error($"{MinorTask.TaskInfo.LogLineStart(t.task)} ended {bBool}: {postCalcError}");
                }
                cRunBeforePostCalc = cRun.ToList();
                // PostCalc moves the guids into the done or error sets and may set flags false for
                // an adaptive-mesh iteration; bBool then notes the adaptive mesh when bit 9 is
                // set.
                PostCalc(t.task, cRun, taskInfo);
                if (!Functions.CompareTwoLists(cRunBeforePostCalc, cRun))
                {
                    bBool = ResultText();
                    if (BitIsSet(taskInfo.spec, 9))
                        bBool += " due to the Adaptive Mesh";
                }
                for (taskIndex = 0; taskIndex < cRun.Count; taskIndex++)
                {
                    actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(t.task[taskIndex]) + " ended " + (cRun[taskIndex] ? "OK" : "with ERROR") + ". Timespan: " + endTimespan + Environment.NewLine));
                    if (cRun[taskIndex])
                    {
                        // Done is withheld when bit 10 is set, or for a Mesh task with bit 9.
                        // Since && binds tighter than ||, bit 10 applies to every task type.
                        if (taskInfo?.task == e_task.Mesh && BitIsSet(taskInfo.spec, 9) || BitIsSet(taskInfo.spec, 10))
                            continue;
                        actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(t.task[taskIndex].guid, e_task_public_status.Done));
                    }
                    else
                    {
                        // An Error status is sent only for subtasks that had already failed before
                        // PostCalc; a subtask that PostCalc turned false gets neither Done nor
                        // Error here.
                        if (!cRunBeforePostCalc[taskIndex])
                            actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(t.task[taskIndex].guid, e_task_public_status.Error, errorMessage, NewCommunication.EditTaskStatusGuid.e_error_type.General));
                        // For a failed subtask whose AnInfo is flagged as an error, an analysis
                        // also writes its SingCheck file, and an end line is appended to the _ERR
                        // file.
                        if (AnalysesInfo.TryGetAnInfoType(t.task[taskIndex], out var anInfoType)
                            && AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, anInfoType, taskInfo.name, t.task[taskIndex].GetInternalId(), out AnInfo anInfo, false)
                            && anInfo.error)
                        {
                            if (anInfoType == SolverMc.AnalysesInfo.e_type.Analysis && taskInfo != null)
                                anInfo.WriteSingCheckFile(taskInfo.nDigitsFormat);
                            Functions.WriteAllText(anInfo.filePath + "_ERR", DateTime.Now.ToString("HH:mm:ss.ff") + "\t" + MinorTask.TaskInfo.LogLineStart(t.task[taskIndex]) + " ended with ERROR. Timespan: " + endTimespan + Environment.NewLine, System.Text.Encoding.Unicode, 256, FileMode.Append, FileShare.ReadWrite);
                        }
                    }
                    // TaskEnd goes only to subtasks with a positive id, matching the TaskStart
                    // rule.
                    if (t.task[taskIndex].id > 0)
                        actions.EnqueueMy(new NewCommunication.Message(new TaskEnd(t.task[taskIndex].id)));
                }
            }
            catch (Exception ex)
            {
                // If reporting throws, every subtask from the one being reported onward is handled
                // as failed. Each gets PostCalc with a false flag, an error log line, an _ERR
                // entry when no logger exists, an Error status and, for a positive id, a TaskEnd.
                // For example, with three subtasks and an exception at the second, only the second
                // and third go through this path.
                List<bool> cRunFailed = cRun.ToList();
                for (int i = taskIndex; i < cRunFailed.Count; i++)
                {
                    cRunFailed[i] = false;
                }
                for (; taskIndex < cRun.Count; taskIndex++)
                {
                    Log.Error(ex, MinorTask.TaskInfo.LogLineStart(t.task[taskIndex]) + " exception!");
                    VelkaData.Task task = t.task[taskIndex];
                    if (VelkaData.PathTooLong(ex, task.guid, out SolverTaskError error))
                    {
                        actions.EnqueueMy(new NewCommunication.Message(error));
                        errorMessage = string.Empty;
                    }
                    else if (VelkaData.IsDiskFull(ex, task.guid, out error))
                    {
                        PostCalcFullDisk();
                        actions.EnqueueMy(new NewCommunication.Message(error));
                        if (taskInfo != null && task.type == e_task.Analysis)
                            ClearWorkingFolder(taskInfo.WorkingFolder);
                    }
                    PostCalc(new List<VelkaData.Task>() { task }, new List<bool>() { cRunFailed[taskIndex] }, taskInfo);
                    actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Task id " + task.id + " exception: " + ex + Environment.NewLine));
                    if (taskInfo == null || taskInfo.logger == null)
                    {
                        try
                        {
                            if (taskInfo == null)
                                taskInfo = new MinorTask.TaskInfo(t, t.vd.vd, WorkingFolder, ProgramFolder, system, t.vd.vd.globalStructureSettings.nDigits, serverAddress, tasks_parallelism_level, vacatko, actions, t.set, basicInfo);
                            if (AnalysesInfo.TryGetAnInfoType(task, out var anInfoType)
                                && AnInfo.TryLoadAnInfo(Path.Combine(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.GetInfoFolderName(false)), anInfoType, taskInfo.name, task.GetInternalId(), out AnInfo anInfo, false)
                                && anInfo.error)
                            {
                                Functions.WriteAllText(anInfo.filePath + "_ERR", DateTime.Now.ToString("HH:mm:ss.ff") + "\tERROR: Task id " + task.id + " exception: " + ex + Environment.NewLine, System.Text.Encoding.Unicode, 256, FileMode.Append, FileShare.ReadWrite);
                            }
                        }
                        catch (Exception ae)
                        {
                            actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Task id " + task.id + " internal exception: " + ae + Environment.NewLine));
                            Log.Error(ae, MinorTask.TaskInfo.LogLineStart(task) + " internal exception!");
                        }
                    }
                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(task.guid, e_task_public_status.Error, errorMessage, NewCommunication.EditTaskStatusGuid.e_error_type.General));
                    if (task.id > 0)
                        actions.EnqueueMy(new NewCommunication.Message(new TaskEnd(task.id)));
                }
            }
            Log.Information($"{MinorTask.TaskInfo.LogLineStart(t.task)} ended {bBool}. Timespan: {endTimespan}");

            // A single subtask gives "OK" or "with ERROR"; several give one digit per flag, so
            // [true, false, true] gives "101".
            string ResultText()
            {
                if (cRun.Count == 1)
                    return cRun[0] ? "OK" : "with ERROR";
                return string.Concat(cRun.Select(x => x ? '1' : '0'));
            }

            // Deletes every top-level file and every subfolder except SlopeStabilityBackup, which
            // ModifyMinorTask_Bisection fills with the last converged state.
            void ClearWorkingFolder(string folder)
            {
                DirectoryInfo directory = new DirectoryInfo(folder);
                foreach (FileInfo fi in directory.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                {
                    File.Delete(fi.FullName);
                }
                foreach (DirectoryInfo di in directory.GetDirectories("*", SearchOption.TopDirectoryOnly))
                {
                    if (di.Name != SolverMc.Manager.WorkingFolders.SlopeStabilityBackup)
                        Directory.Delete(di.FullName, true);
                }
            }
        }

        /// <summary>
        /// Runs input preparation and then the solver, and returns overall success together with
        /// one flag per subtask. The flags start from GetDefaultResult and are replaced by
        /// MinorTask.Run only when input succeeded. Overall success needs both input success and at
        /// least one true flag; for example, input OK with flags [false, true] gives (true, [false,
        /// true]).
        /// </summary>
        private async Task<(bool, List<bool>)> Calc(MinorTask.TaskInfo taskInfo, MinorTask t)
        {
            bool ok = false;
            List<bool> cRun = taskInfo.GetDefaultResult();
            ok = await InputTask.Run(taskInfo, t.task, t.vd.vd).ConfigureAwait(false);
            if (ok)
            {
                foreach (var task in t.task)
                {
                    actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(task) + " input done." + Environment.NewLine));
                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(task.guid, e_task_public_status.Calculation));
                }
                // For a batch marked limitedRam, an analysis run without bit 12 drops its
                // VelkaData and forces a garbage collection, so the model data can be reclaimed
                // before the solver runs.
                if (t.limitedRam && !BitIsSet(taskInfo.spec, 12) && t.task[0] is AnalysisTask)
                {
                    t.SetVd(null);
                    GC.Collect();
                }
                cRun = await MinorTask.Run(taskInfo).ConfigureAwait(false);
            }
            // A run in which every subtask failed counts as a failure even though its input
            // succeeded.
            return (ok && cRun.Any(x => x), cRun);
        }
        /// <summary>
        /// Clears stale files before a pass, with three cases. For SubStructure it deletes the
        /// substructure folder and its Info files. On later bisection passes it empties each
        /// analysis folder. Otherwise ManageFiles deletes the mesh or results for each subtask.
        /// </summary>
        private void DeleteAtTheStartOfTask(MinorTask.TaskInfo ti, MinorTask task, int mt_hack)
        {
            if (ti.task == e_task.SubStructure)
            {
                string folderForSubstrusture = MinorTask.TaskInfo.GetWorkingFolder(ti.task, task.task, ti.WfId);
                string workingFolderSub = Path.Combine(ti.RootWorkingFolder, folderForSubstrusture);
                // The Contains check limits the recursive delete to a path that includes the
                // SubStructure folder name.
                if (workingFolderSub.Contains(SolverMc.Manager.WorkingFolders.SubStructure) && Directory.Exists(workingFolderSub))
                {
                    // A SubStructure task starts from an empty folder on every run.
                    Directory.Delete(workingFolderSub, true);
                }
                foreach (VelkaData.Task t in task.task)
                {
                    if (t is SubStructureTask subTask)
                    {
                        string path = Path.Combine(ti.RootWorkingFolder,
                                    "Info", SolverMc.AnalysesInfo.GetSubStructureInfoFileName(ti.name, subTask.subAnalysisId));
                        // Both the info file and its _ERR companion are removed, so errors from an
                        // earlier run do not carry over.
                        if (File.Exists(path))
                            File.Delete(path);
                        if (File.Exists(path + "_ERR"))
                            File.Delete(path + "_ERR");
                    }
                }
            }
            else if (mt_hack > 0 && ti.task == e_task.Analysis && BitIsSet(ti.spec, 13))
            {
                // Later bisection passes keep only SlopeStabilityBackup in each analysis folder,
                // so the next step starts from clean output while the converged backup survives.
                for (int i = 0; i < task.task.Count; i++)
                {
                    AnalysisTask aTask = (AnalysisTask)task.task[i];
                    if (AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, ti.name, aTask.analysis.id, out AnInfo? anInfo, false) is true)
                    {
                        DirectoryInfo directory = new DirectoryInfo(anInfo!.folder);

                        FileInfo[] files = directory.GetFiles("*.*", SearchOption.TopDirectoryOnly);
                        for (int j = 0; j < files.Length; j++)
                        {
                            File.Delete(files[j].FullName);
                        }

                        DirectoryInfo[] subDirectories = directory.GetDirectories("*", SearchOption.TopDirectoryOnly);
                        for (int j = 0; j < subDirectories.Length; j++)
                        {
                            if (subDirectories[j].Name == SolverMc.Manager.WorkingFolders.SlopeStabilityBackup)
                            {
                                continue;
                            }
                            Directory.Delete(subDirectories[j].FullName, recursive: true);
                        }
                    }
                }
            }
            else if (ti.task != e_task.CurveFitting)
            {
                // CurveFitting and adaptive-mesh Mesh tasks (bit 9) keep their files, and nothing
                // is deleted unless the master task is found.
                if (ti.task != e_task.Mesh || !BitIsSet(ti.spec, 9))
                {
                    if (masterTasks.TryGetMasterTaskByMinorTask(task.Task.guid, out MasterTask mt))
                    {
                        for (int i = 0; i < task.task.Count; i++)
                        {
                            // Mesh-type info gets a mesh deletion, using the NAPRE variant for
                            // CuttingPattern; every other info type gets its results deleted.
                            if (AnalysesInfo.TryGetAnInfoType(task.task[i], out SolverMc.AnalysesInfo.e_type anInfoType))
                                ManageFiles.Run_(ti.RootWorkingFolder, ti.name, anInfoType == SolverMc.AnalysesInfo.e_type.Mesh ? (task.task[i].type == e_task.CuttingPattern ? ManageFiles.e_action.FB_DEL_MESH_NAPRE : ManageFiles.e_action.FB_DEL_MESH) : ManageFiles.e_action.FB_DEL_RESULTS, anInfoType, task.task[i].GetInternalId(), ti.nDigits);
                        }
                    }
                }
            }
        }
        private void ModifyOutputNew(MinorTask.TaskInfo ti, MinorTask task, List<bool> ok)
        {
        }
        private static void ModifyOutput_WriteToFile(MinorTask.TaskInfo ti, VelkaData vd, object zamek_vd)
        {
        }
        private bool FillHashSets(VelkaData.Tasks VDtasks)
        {
            int num = VDtasks.task.Count();
            int i;
            for (i = 0; i < num; i++)
            {
                todoTasks.Add(VDtasks.task[i].guid);
                lock (VDtasks.task[i].preList_lock)
                {
                    if (VDtasks.task[i].preList.Except(doneTasks).Count() == 0)
                    {
                        readyTasks.Add(VDtasks.task[i].guid);
                    }
                }
            }
            return i == num;
        }

        private bool FillHashSets(MinorTask t)
        {
            bool ok = false;
            lock (taskSets_lock)
            {
                lock (t.Task.preList_lock)
                {
                    if (t.Task.preList.Intersect(errorTasks).Count() > 0)
                    {
                        return ok;
                    }
                    // For example, preList {A, B} with A done becomes {B}, so only B still blocks
                    // readiness.
                    t.Task.preList = t.Task.preList.Except(doneTasks).ToHashSet(); //odstraním prvky, které jsou v DoneTask

                    //update postList in t.task.preList
                    foreach (var preTaskGuid in t.Task.preList)
                    {
                        if (TryGetMinorTask(preTaskGuid, out var preMt))
                            preMt.Task.postList.Add(t.Task.guid);
                    }

                    foreach (var postTaskGuid in t.Task.postList)
                    {
                        if (TryGetMinorTask(postTaskGuid, out var postMt))
                        {
                            // A second task's preList_lock is taken while this task's preList_lock
                            // is held.
                            lock (postMt.Task.preList_lock)
                            {
                                postMt.Task.preList.Add(t.Task.guid);
                            }
                        }
                    }
                }
                ok = todoTasks.Add(t.Task.guid);
                lock (t.Task.preList_lock)
                {
                    // if there are no dependencies -> It goes to readyTasks
                    if (ok && t.Task.preList.Count == 0)
                    {
                        ok = readyTasks.Add(t.Task.guid);
                    }
                }
                // Repeats the successor linking after the task has entered the sets. HashSet.Add
                // ignores guids already present, so a successor ends up with this guid only once.
                foreach (var postTaskGuid in t.Task.postList.ToList()) //add to preList all tasks, which have this as dependency
                {
                    if (TryGetMinorTask(postTaskGuid, out var postMt))
                    {
                        lock (postMt.Task.preList_lock)
                            postMt.Task.preList.Add(t.Task.guid);
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// merged_tasks is changed and read only through these three helpers, each under
        /// merged_tasks_lock.
        /// </summary>
        private void Merged_Tasks_Add(int i)
        {
            lock (merged_tasks_lock)
            {
                merged_tasks += i;
            }
        }

        private void Merged_Tasks_Subt(int i)
        {
            lock (merged_tasks_lock)
            {
                merged_tasks -= i;
            }
        }

        private int Merged_Tasks_Get()
        {
            int count = 0;
            lock (merged_tasks_lock)
            {
                count = merged_tasks;
            }
            return count;
        }

        /// <summary>
        /// Lists the operations announced at task start. Each non-Clean case builds its list and
        /// jumps to the Clean case, which returns eOp, so Clean itself returns the empty initial
        /// list. For example, Mesh gives [INPUT_PROCESS, MESH_GENERATION].
        /// </summary>
        public static List<e_task_operation> ListOfOperations(e_task task)
        {
            List<e_task_operation> eOp = new List<e_task_operation>();
            switch (task)
            {
                case e_task.Analysis:
                case e_task.SubStructure:
                    eOp = new List<e_task_operation>()
                {
                    e_task_operation.INPUT_PROCESS,
                    e_task_operation.ASSEMBLE,
                    e_task_operation.SOLVE,
                    e_task_operation.OUTPUT_INTERNAL_FORCES,
                };
                    goto case e_task.Clean;
                case e_task.Mesh:
                case e_task.CuttingPattern:
                    eOp = new List<e_task_operation>()
                {
                    e_task_operation.INPUT_PROCESS,
                    e_task_operation.MESH_GENERATION,
                };
                    goto case e_task.Clean;
                case e_task.Section:
                case e_task.Discontinuity:
                case e_task.TransMatrices:
                case e_task.NodalConstraints:
                case e_task.CurveFitting:
                case e_task.GeotechnicalSurfaces:
                    eOp = new List<e_task_operation>()
                {
                    e_task_operation.INPUT_PROCESS,
                    e_task_operation.SOLVE,
                };
                    goto case e_task.Clean;
                case e_task.Clean:
                    return eOp;
                default:
                    throw new Exception("Unknown task type \"" + task.GetType().ToString() + "\" in ListOfOperations().");
            }
        }

        /// <summary>
        /// Maps a task's runtime type to e_task. The checks run in the order shown and the first
        /// match wins; an unmatched type throws with the task id. MinCurvatureTask maps to
        /// GeotechnicalSurfaces.
        /// </summary>
        public static e_task CreateE_task(VelkaData.Task task)
        {
            e_task s;
            if (task is SubStructureTask)
                s = e_task.SubStructure;
            else if (task is AnalysisTask)
                s = e_task.Analysis;
            else if (task is MeshTask)
                s = e_task.Mesh;
            else if (task is CuttingPatternTask)
                s = e_task.CuttingPattern;
            else if (task is SectionTask)
                s = e_task.Section;
            else if (task is CleanTask)
                s = e_task.Clean;
            else if (task is DiscontinuityTask)
                s = e_task.Discontinuity;
            else if (task is TransMatricesTask)
                s = e_task.TransMatrices;
            else if (task is NodalConstraintsTask)
                s = e_task.NodalConstraints;
            else if (task is CurveFittingTask)
                s = e_task.CurveFitting;
            else if (task is MinCurvatureTask)
                s = e_task.GeotechnicalSurfaces;
            else throw new Exception("Unknown task type \"" + task.GetType().ToString() + "\" in task id:\"" + task.id + "\".");
            return s;
        }

        private VelkaData.Task[] CreateTaskArray(VelkaData.Task VDtask)
        {
            return new VelkaData.Task[] { VDtask };
        }

        /// <summary>
        /// method is for copying result files or remove them in  finall output wf;
        /// </summary>
        /// <param name="t">minor task</param>
        /// <param name="taskInfo">TaskInfo</param>
        /// <param name="ok">List of calc. ok result</param>
        private void PostCalcCopy(MinorTask t, MinorTask.TaskInfo taskInfo, List<bool> ok)
        {
            // Nothing is copied or removed unless at least one subtask succeeded.
            if (ok.Any(x => x))
            {
                // Section results are read into the model's Section_geometry. On success, SetGuid
                // is called with true while keeping guid_info.Item2.
                if (taskInfo.task == e_task.Section)
                {
                    SectionTask st = (SectionTask)t.Task;
                    Section_geometry sg = (Section_geometry)t.vd.vd.sections.GetMemberSectionById(st.sectionGeometry.id);
                    if (Section_geometry.ReadResult(sg, taskInfo.RootWorkingFolder))
                    {
                        sg.SetGuid(true, sg.guid_info.Item2);
                    }
                }

                // Type-specific work runs only when the task has its own working folder distinct
                // from the root, and only if that folder exists.
                if (taskInfo.WorkingFolder != taskInfo.RootWorkingFolder)
                {
                    if (Directory.Exists(taskInfo.WorkingFolder))
                        switch (taskInfo.task)
                        {
                            case e_task.CuttingPattern:
                            case e_task.Discontinuity:
                            case e_task.TransMatrices:
                            case e_task.Clean:
                            case e_task.GeotechnicalSurfaces:
                                break;
                            case e_task.Mesh:
                                // RelMacr data is added, then the mesh written in the folder is
                                // loaded into t.vd.vd, replacing the one held there.
                                VelkaData.Mesh.RelmacrTable.AddDataToRelMacr(taskInfo.WorkingFolder, taskInfo.name, t.vd.vd);
                                t.vd.vd.mesh = VelkaData.Mesh.LoadMesh(taskInfo.WorkingFolder, taskInfo.name);
                                break;
                            case e_task.Section:
                                // The FemTors subfolder is deleted after the section results have
                                // been read above.
                                string temp1 = Path.Combine(taskInfo.WorkingFolder, "FemTors");
                                if (Directory.Exists(temp1))
                                {
                                    Directory.Delete(temp1, true);
                                }
                                break;
                            case e_task.Analysis:
                            case e_task.SubStructure:
                                // Graph CSV files are renamed to GRF names before any substructure
                                // or spectral handling.
                                RenameGraphFile(taskInfo, t.task.Select(x => x.GetAnalysisId().Value).ToList());
                                foreach (VelkaData.Task av in t.task)
                                {
                                    if (av is SubStructureTask ssl)
                                    {
                                        if (ssl.substructure != null)
                                        {
                                            taskInfo.logger?.ForEach(lg => lg.Debug("     Schur jed - start."));
                                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Schur jed - start." + Environment.NewLine));
                                            // The substructure is created through
                                            // TryCreateSubstructure, with its result discarded and
                                            // start and end log lines around it.
                                            _ = Substructure.TryCreateSubstructure(new() { ssl.substructure }, t.vd.vd.mesh, taskInfo.WorkingFolder, taskInfo.name);
                                            taskInfo.logger?.ForEach(lg => lg.Debug("     Schur jed - start."));
                                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Schur jed - end." + Environment.NewLine));
                                        }
                                    }
                                    else if (av is AnalysisTask at)
                                    {
                                        // For spectral analyses whose PRO file has an EIGEN line
                                        // containing REDUCT, the reduct inputs of the first
                                        // dependency analysis, both indexed by its id and
                                        // unindexed, are copied into a name.reduct folder. This
                                        // analysis's FemDynam results are gathered into the same
                                        // folder.
                                        if (at.analysis.type == analysis_type.Spectral)
                                        {
                                            string num4d3 = at.analysis.id.ToString(taskInfo.nDigitsFormat);
                                            string proFileName = taskInfo.name + ".PRO" + num4d3;
                                            if (Functions.TryGetProLine(Path.Combine(taskInfo.WorkingFolder, proFileName), "EIGEN", out string eigen) && eigen.Contains("REDUCT"))
                                            {
                                                if (AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, at.analysis.dependency.First().GetAnInfoType(), taskInfo.name, at.analysis.dependency.First().analysisId.Select(x => (int?)x.analysis).ToList(), out var anInfo))
                                                {
                                                    var thisDyciIndex = at.analysis.dependency.First().analysisId.First().analysis.ToString(taskInfo.nDigitsFormat);
                                                    string reductFirstKeyName = taskInfo.name + ".reduct";
                                                    string reductFirstKeyPath = Path.Combine(taskInfo.WorkingFolder, reductFirstKeyName);
                                                    string reductSecondKeyPath = Path.Combine(anInfo!.First().folder, reductFirstKeyName);

                                                    Directory.CreateDirectory(reductFirstKeyPath);
                                                    Mlink.CopyFiles(SolverMc.Manager.Files.AE.Input, thisDyciIndex, "reduct", reductSecondKeyPath, reductFirstKeyPath);
                                                    Mlink.CopyFiles(SolverMc.Manager.Files.AE.Input, string.Empty, "reduct", reductSecondKeyPath, reductFirstKeyPath);
                                                    reductSecondKeyPath = taskInfo.WorkingFolder;
                                                    Mlink.CopyFiles(SolverMc.Manager.Files.FemDynam.Result, num4d3, taskInfo.name, reductSecondKeyPath, reductFirstKeyPath, "reduct");
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            default:
                                // Any other task type is reported to both logs with a stack trace,
                                // and then an exception is thrown.
                                taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> Some error in " + taskInfo.logLineStart + " -> see error log" + Environment.NewLine));
                                taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Unknown task: " + taskInfo.logLineStart + Environment.NewLine + new StackTrace().ToString() + Environment.NewLine));
                                throw new Exception("Some error in " + taskInfo.logLineStart + Environment.NewLine);
                        }
                }
            }
        }

        /// <summary>
        /// Renames each subtask's graph file from name_k.csv, or else name.csv_k, to name.GRF
        /// followed by its id, where k counts from 1. For example, with ids [3, 7] and a "000"
        /// format, name_1.csv becomes name.GRF003 and name_2.csv becomes name.GRF007. A null list
        /// does nothing.
        /// </summary>
        private void RenameGraphFile(MinorTask.TaskInfo taskInfo, List<int> ids)
        {
            if (ids == null)
                return;
            int count = ids.Count;
            for (int i = 0; i < count; i++)
            {
                string ttemp2 = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_" + (i + 1) + ".csv");
                string ttemp1 = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".GRF" + ids[i].ToString(taskInfo.nDigitsFormat));
                if (File.Exists(ttemp2))
                {
                    File.Move(ttemp2, ttemp1);
                }
                else
                {
                    ttemp2 = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".csv_" + (i + 1));
                    if (File.Exists(ttemp2))
                    {
                        File.Move(ttemp2, ttemp1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a TaskStart listing the operation names. For example, Section gives TaskStart(id,
        /// [INPUT_PROCESS, SOLVE]); Clean gives false and null.
        /// </summary>
        private static bool TryCreateTaskStart(e_task task, int id, out TaskStart? task_start)
        {
            bool ok = false;
            task_start = null;
            List<string> eOp = new List<string>();
            List<e_task_operation> lEop = ListOfOperations(task);
            ok = lEop.Count > 0;
            for (int k = 0; k < lEop.Count; k++)
            {
                eOp.Add(Enum.GetName(typeof(e_task_operation), lEop[k])!);
            }
            if (ok)
                task_start = new TaskStart(id, eOp);
            return ok;
        }

        /// <summary>
        /// Only the first task is checked. When it is a CleanTask its clean mode decides what is
        /// removed; for any other type nothing is removed.
        /// </summary>
        public void DeleteFiles(List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo)
        {
            if (tasks[0] is CleanTask ct)
            {
                if (ct.clean == CleanTask.Clean.All)
                {
                    // All empties the root working folder of every file and subfolder, but the
                    // root folder itself stays.
                    string path = Path.Combine(taskInfo.RootWorkingFolder);
                    System.IO.DirectoryInfo di = new DirectoryInfo(path);
                    if (System.IO.Directory.Exists(path))
                    {
                        foreach (FileInfo file in di.GetFiles())
                        {
                            file.Delete();
                        }
                        foreach (DirectoryInfo dir in di.GetDirectories())
                        {
                            dir.Delete(true);
                        }
                    }
                }

                // AllResults deletes results for seven info types, each call made with a null id.
                if (ct.clean == CleanTask.Clean.AllResults)
                {
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.Analysis, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.CurveFitting, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.Discontinuity, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.GeotechnicSurfaces, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.Section, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.TransMatrices, null, taskInfo.nDigits);
                    ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.NodalConstraints, null, taskInfo.nDigits);
                }

                // Some deletes the mesh folder, the Genex output files and the mesh info when mesh
                // is set, then the results of each listed analysis, then each listed section's
                // folder and info file.
                if (ct.clean == CleanTask.Clean.Some)
                {
                    if (ct.mesh)
                    {
                        string path = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh);
                        if (System.IO.Directory.Exists(path))
                            System.IO.Directory.Delete(path, true);
                        // Genex outputs lie in the root folder as name.extension, one file per
                        // entry of the output list.
                        for (int i = 0; i < SolverMc.Manager.Files.Genex.Output.Count; i++)
                        {
                            path = taskInfo.name + "." + SolverMc.Manager.Files.Genex.Output[i];
                            string path2 = Path.Combine(taskInfo.RootWorkingFolder, path);
                            if (System.IO.File.Exists(path2))
                                System.IO.File.Delete(path2);
                        }
                        path = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.GetRelativeMeshInfoFilePath(taskInfo.name));
                        if (System.IO.File.Exists(path))
                            System.IO.File.Delete(path);
                    }
                    for (int i = 0; i < ct.analyses.Count; i++)
                    {
                        ManageFiles.Run_(taskInfo.RootWorkingFolder, taskInfo.name, ManageFiles.e_action.FB_DEL_RESULTS, SolverMc.AnalysesInfo.e_type.Analysis, ct.analyses[i], taskInfo.nDigits);
                    }
                    for (int i = 0; i < ct.sections.Count; i++)
                    {
                        // A section's folder name is the Section folder name with the section
                        // number appended directly; for example, section 3 gives that name
                        // followed by "3".
                        string path = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Section + ct.sections[i].ToString());
                        if (System.IO.Directory.Exists(path))
                            System.IO.Directory.Delete(path, true);
                        path = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.GetRelativeSectionInfoFilePath(taskInfo.name, ct.sections[i]));
                        if (System.IO.File.Exists(path))
                            System.IO.File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the scheduling sets after a run, using one flag per task. Each task leaves
        /// procesTasks. A failure goes to errorTasks and fails its direct successors. A success
        /// goes to doneTasks, may start another adaptive-mesh iteration, and makes ready any
        /// successor whose predecessors are now all done.
        /// </summary>
        private void PostCalc(List<VelkaData.Task> tasks, List<bool> ok, MinorTask.TaskInfo taskInfo)
        {
            lock (taskSets_lock)
            {
                for (int i = 0; i < tasks.Count; i++)
                {
                    procesTasks.Remove(tasks[i].guid);
                    if (!ok[i])
                    {
                        if (BitIsSet(taskInfo.spec, 9))
                        {
                            if (tasks.First() is AnalysisTask at)
                            {
                                foreach (var tas in at.analysis.adaptiveMesh?.slave_tasks!)
                                {

                                    if (taskInfo != null)
                                    {
                                        if (tasks[i].id > 0)
                                            actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(tas.Item1, e_task_public_status.Error));
                                        else
                                            actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(tas.Item1, e_task_public_status.Error, taskInfo.logLineStart, NewCommunication.EditTaskStatusGuid.e_error_type.InternalDependency));
                                    }
                                    else
                                    {
                                        actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(tas.Item1, e_task_public_status.Error, "TaskInfo missing.", NewCommunication.EditTaskStatusGuid.e_error_type.Dependency));
                                    }
                                    todoTasks.Remove(tas.Item1);
                                    errorByDependencyTasks.Add(tas.Item1);
                                    errorTasks.Add(tas.Item1);
                                }
                            }
                        }
                        errorTasks.Add(tasks[i].guid);

                        foreach (var postTask in tasks[i].postList)
                        {
                            if (taskInfo != null)
                            {
                                if (tasks[i].id > 0)
                                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(postTask, e_task_public_status.Error, MinorTask.TaskInfo.LogLineStart(tasks[i]), NewCommunication.EditTaskStatusGuid.e_error_type.Dependency, tasks[i].id));
                                else
                                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(postTask, e_task_public_status.Error, taskInfo.logLineStart, NewCommunication.EditTaskStatusGuid.e_error_type.InternalDependency));
                            }
                            else
                            {
                                actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(postTask, e_task_public_status.Error, "TaskInfo missing.", NewCommunication.EditTaskStatusGuid.e_error_type.Dependency));
                            }
                            todoTasks.Remove(postTask);
                            errorByDependencyTasks.Add(postTask);
                        }

                        continue;
                    }
                    doneTasks.Add(tasks[i].guid);

                    // Adaptive mesh with bit 9: after a success the iteration count rises and
                    // SolveAdaptivity runs. When it returns false and the count is still below
                    // max_iterations, another mesh-and-analysis round is scheduled instead of
                    // finishing.
                    if (BitIsSet(taskInfo.spec, 9))
                    {
                        if (tasks.First() is AnalysisTask at)
                        {
                            if (!AnalysesInfo.TryGetAnInfoType(at, out SolverMc.AnalysesInfo.e_type anInfoType) || !AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, anInfoType, taskInfo.name, at.GetInternalId(), out AnInfo? anInfo))
                                throw new Exception("Missing AnalysisInfo for AutoadaptiveMesh!");

                            at.analysis.adaptiveMesh!.SetIteration(at.analysis.adaptiveMesh.iteration + 1);
                            if (!FemBase.SolveAdaptivity(taskInfo.WorkingFolder, taskInfo.name, new List<(int, double)>() { (at.analysis.id, 1) }, new List<int>() { anInfo!.femBaseType }, Convert.ToSingle(at.analysis.adaptiveMesh.target_error), Convert.ToSingle(at.analysis.adaptiveMesh.min_elements_length)) && at.analysis.adaptiveMesh.iteration < at.analysis.adaptiveMesh.max_iterations)
                            {
                                // The flag turns false, so the caller sends neither Done nor Error
                                // for this task.
                                ok[i] = false;
                                if (masterTasks.TryGetMasterTaskByMinorTask(taskInfo.guid, out MasterTask mt)
                                    && AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Mesh, taskInfo.name, new List<int?>() { null }, out List<AnInfo> anInfos))
                                {
                                    // The new iteration number is written into the master task's
                                    // own copies of this analysis task and of its mesh task; a
                                    // missing copy throws.
                                    Guid guid = mt.vd.vd.guid;

                                    int ind = mt.vd.vd.tasks.task.FindIndex(x => x.guid == taskInfo.guid);
                                    if (ind < 0 || mt.vd.vd.tasks.task[ind] is not AnalysisTask t)
                                        throw new Exception("Missing corresponding task guid in VelkaData!");
                                    t.analysis.adaptiveMesh!.SetIteration(at.analysis.adaptiveMesh.iteration);

                                    ind = mt.vd.vd.tasks.task.FindIndex(x => x.type == e_task.Mesh);
                                    if (ind < 0 || mt.vd.vd.tasks.task[ind] is not MeshTask mT)
                                        throw new Exception("Missing corresponding mesh task in VelkaData!");
                                    mT.adaptiveMesh!.SetIteration(at.analysis.adaptiveMesh.iteration);

                                    // A CleanTask for all results becomes a predecessor of every
                                    // task of the master task, and all of them become its
                                    // successors, so every task of the master waits for the clean.
                                    CleanTask cT = new CleanTask(0, -1, CleanTask.Clean.AllResults);
                                    cT.postList = mt.vd.vd.tasks.task.Select(x => x.guid).ToHashSet();
                                    for (int i2 = 0; i2 < mt.vd.vd.tasks.task.Count; i2++)
                                    {
                                        mt.vd.vd.tasks.task[i2].preList.Add(cT.guid);
                                    }

                                    // The GARB file must exist; it is copied into the mesh info
                                    // folder for the next round.
                                    string fileFrom = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".GARB");
                                    if (!File.Exists(fileFrom))
                                        throw new Exception("Missing file fileFrom!");
                                    Mlink.CopyFile_HardCopy(fileFrom, Path.Combine(anInfos.First().folder, taskInfo.name + ".GARB"));

                                    // taskSets_lock is already held here, and reentrancy lets the
                                    // reload and the load lock it again on this thread.
                                    lock (taskSets_lock)
                                    {
                                        ReloadDataFromMasterTask(guid);
                                        if (!LoadTasksFromMasterTask(this, (mt, new List<VelkaData.Task>() { cT })))
                                            throw new Exception("Unable to load CleanTasks to MinorTasks for the adaptive mesh calculation! " + JsonConvert.SerializeObject(cT, Formatting.None));
                                        foreach (VelkaData.Task tA in tasks)
                                        {
                                            Log.Information(MinorTask.TaskInfo.LogLineStart(tA) + " Adaptive mesh -> next iteration!");
                                            actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(tA) + " Adaptive mesh -> next iteration!" + Environment.NewLine));
                                        }
                                    }
                                    // Returns at once, so any further tasks passed to this call
                                    // are not processed.
                                    return;
                                }
                                throw new Exception("Missing MasterTask!");
                            }
                            // When the adaptivity rounds end, every slave task is reported Done
                            // and receives its TaskEnd.
                            foreach (var tas in at.analysis.adaptiveMesh?.slave_tasks!)
                            {
                                actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(tas.Item1, e_task_public_status.Done));
                                actions.EnqueueMy(new NewCommunication.Message(new TaskEnd(tas.Item2)));
                            }
                        }
                    }

                    // For example, a successor C with preList {A, B} becomes ready when B succeeds
                    // after A is already done.
                    if (ok[i])
                    {
                        foreach (var postTask in tasks[i].postList) //aktualizace hash setu readyTasks a todoTasks!!
                        {
                            if (TryGetMinorTask(postTask, out var mt))
                            {
                                lock (mt.Task.preList_lock)
                                {
                                    if (mt.Task.preList.Except(doneTasks).Count() == 0)
                                    {
                                        readyTasks.Add(postTask);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void PostCalcFullDisk()
        {
            lock (taskSets_lock)
            {
                List<Guid> tt = todoTasks.ToList();
                tt.AddRange(procesTasks);
                todoTasks.Clear();
                readyTasks.Clear();
                for (int i = 0; i < tt.Count; i++)
                {
                    Guid t = tt[i];
                    actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(t, e_task_public_status.Error, null, NewCommunication.EditTaskStatusGuid.e_error_type.SpecificNumber, 10053));//Disk was full.
                    errorTasks.Add(t);
                    procesTasks.Remove(t);
                }
            }
        }

        public e_task_processing ProcessingStatus()
        {
            e_task_processing down;
            lock (taskSets_lock)
            {
                if (readyTasks.Count == 0 && procesTasks.Count == 0)
                {
                    if (todoTasks.Count > 0) //pokud todoTasks uz nejlou pak hlasi chybu
                    {
                        List<Guid> te = todoTasks.ToList();
                        for (int i = 0; i < te.Count; i++)
                        {
                            errorTasks.Add(te[i]);
                            if (tasks.TryGetValue(te[i], out MinorTask? t))
                            {
                                t.Task.GetInternalId();
                            }
                            actions.EnqueueMy(new NewCommunication.EditTaskStatusGuid(te[i], e_task_public_status.Error, null, NewCommunication.EditTaskStatusGuid.e_error_type.Dependency));
                            todoTasks.Remove(te[i]);
                            errorByDependencyTasks.Add(te[i]);
                        }
                    }
                    down = ipc ? e_task_processing.Wait : e_task_processing.Done;
                }
                else
                    down = readyTasks.Count > 0 ? e_task_processing.Ready : e_task_processing.Wait;
            }
            return down;
        }

        /// <summary>
        /// Busy-waits by repeating blocks of ten million Math.Log calls until at least t
        /// milliseconds have elapsed. The clock is read only between blocks, so the wait can exceed
        /// t by up to one block. Returns true.
        /// </summary>
        public static bool TD(long t)
        {
            bool f = false;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            long s = sw.ElapsedMilliseconds;
            while (!f)
            {
                double ss = 6;
                for (int i = 0; i < 10000000; i++)
                {
                    double e = Math.Log(ss);
                }
                f = t <= sw.ElapsedMilliseconds;
            }
            return f;
        }

        /// <summary>
        /// Starts a one-shot System.Timers.Timer with the given interval and no Elapsed handler,
        /// and returns true at once without waiting.
        /// </summary>
        public static bool TimerDelay(long time)
        {
            System.Timers.Timer t = new System.Timers.Timer() { Interval = time, AutoReset = false };
            t.Start();
            return true;
        }

        #region pomocne metody
        private void RemoveFromSets(List<Guid> guids)
        {
            lock (taskSets_lock)
                foreach (var guid in guids)
                {
                    if (!todoTasks.Remove(guid))
                        if (!readyTasks.Remove(guid))
                            if (!procesTasks.Remove(guid))
                                if (!doneTasks.Remove(guid))
                                    if (!errorTasks.Remove(guid))
                                        errorByDependencyTasks.Remove(guid);
                    tasks.TryRemove(guid, out _);
                }
        }

        /// <summary>
        /// Locked form of MoveReadyTodoGuidToProcesTask.
        /// </summary>
        private bool TryMoveTaskFromReadyTodo_to_Process(Guid guid)
        {
            bool ok = false;
            lock (taskSets_lock)
            {
                ok = procesTasks.Add(guid) && readyTasks.Remove(guid) && todoTasks.Remove(guid);
            }
            return ok;
        }
        private bool TryGetTask(out MinorTask t)
        {
            bool ok = false;
            t = null;
            lock (taskSets_lock)
            {
                if (readyTasks.Count == 0 && procesTasks.Count == 0 && todoTasks.Count == 0)
                {
                    return ok;
                }
            }

            Guid temp = readyTasks.Last();
            if (TryMoveTaskFromReadyTodo_to_Process(temp))
            {
                ok = TryGetMinorTask(temp, out t);
            }
            return ok;
        }

        private bool TryGetSomeReadyTask(out List<MinorTask> t, bool sequential = false)
        {
            bool ok = false;
            t = new List<MinorTask>();
            Guid[] temp_Guid = new Guid[1];

            List<Guid> TempProcessedGuid = new List<Guid>(1);
            lock (taskSets_lock)
            {
                (int cpu, long ram)? spec = default;
                int numOfTasksCalcedInParalelInThisProcess = 1;
                long mem_divider = 1;
                double mem_divider_double = mem_divider;
                // SequentialRun calls this only after ProcessingStatus reported Ready, so
                // readyTasks then holds at least one guid.
                if (readyTasks.Count == 0 && procesTasks.Count == 0 && todoTasks.Count == 0)
                    return ok;
                else
                {
                    // Copies the first guid in readyTasks' enumeration order; HashSet gives no
                    // other ordering.
                    readyTasks.CopyTo(temp_Guid, 0, 1);
                    TempProcessedGuid.Add(temp_Guid[0]);

                    if (MoveReadyTodoGuidToProcesTask(TempProcessedGuid[0]))
                    {
                        ok = TryGetMinorTask(TempProcessedGuid[0], out var mit);
                        if (ok)
                        {
                            t.Add(mit);
                            // Parallel mode sizes the process core count from
                            // CalcSet.number_of_cores, capped by the processor count; a value that
                            // is not positive means the processor count. For example, 4 requested
                            // on a 16-thread machine gives 4, and 0 gives 16.
                            if (!sequential)
                            {
                                int pc_ncu_not_optimized = pc_cpu_count;
                                int nolen_priv = mit.vd.vd.CalcSet.number_of_cores;
                                if (spec.HasValue)
                                    nolen_priv = spec.Value.cpu;

                                if (nolen_priv > 0)
                                {
                                    numOfTasksCalcedInParalelInThisProcess = Math.Min(nolen_priv, pc_ncu_not_optimized);
                                }
                                else
                                    numOfTasksCalcedInParalelInThisProcess = pc_ncu_not_optimized;
                            }

                            lock (free_resources_lock)
                            {
                                // Only the first pick sets the pool's CPU count. After that it
                                // changes only through reservations and returns.
                                if (!free_resources.cpuSeted)
                                    free_resources.SetCpu(numOfTasksCalcedInParalelInThisProcess);
                                ok = free_resources.cpu > 0;
                            }

                            // With no free CPU, a pick still goes ahead when no MinorTask is
                            // running, so work continues even if the pool reads zero.
                            if (ok || Merged_Tasks_Get() < 1)
                            {
                                long av_mem = Convert.ToInt64(MemoryStatusNative.AvailablePhysicalMemory);
                                long tot_mem = Convert.ToInt64(MemoryStatusNative.TotalPhysicalMemory);
                                if (spec.HasValue)
                                {
                                    av_mem = spec.Value.ram;
                                    tot_mem = spec.Value.ram;
                                }
                                // The per-task RAM estimate is computed once and cached in
                                // mit.resources. It is RequiredRam, plus the size of vd_buffer for
                                // a modification task that has one.
                                long? min_memory_per_one_thread = mit.resources.ram;
                                if (min_memory_per_one_thread == null)
                                {
                                    min_memory_per_one_thread = MinorTask.RequiredRam(mit.Task, mit.vd.vd);
                                    if (mit.Task.IsModification(mit.vd.vd, new MinorTask.TaskInfo.BasicInfo(mit, mit.vd.vd, mit.vd.vd.GetRootWorkingFolder(WorkingFolder), ProgramFolder, mit.vd.vd.globalStructureSettings.nDigits, null, mit.set)) && mit.vd.vd_buffer != null)
                                        min_memory_per_one_thread += Functions.GetMemorySize(mit.vd.vd_buffer);

                                    mit.resources.SetRam((long)min_memory_per_one_thread);
                                    Serilog.Log.Information("{start} RAM assumption: {val}", MinorTask.TaskInfo.LogLineStart(mit.task), Functions.Size.SizeWithSuffix((long)min_memory_per_one_thread));
                                    actions.EnqueueMy(new NewCommunication.AddTextToLog(MinorTask.TaskInfo.LogLineStart(mit.Task) + " RAM assumption: " + Functions.Size.SizeWithSuffix((long)min_memory_per_one_thread) + Environment.NewLine));
                                }
                                lock (free_resources_lock)
                                {
                                    // Free RAM is re-read from the system when at most one task is
                                    // processing (this pick included), when it was never set, when
                                    // the system reports less than the pool holds, or when the
                                    // last start was over five minutes ago.
                                    if (procesTasks.Count <= 1 || free_resources.ram == null || av_mem < free_resources.ram || (DateTime.Now - last_start).TotalMinutes > 5)
                                    {
                                        free_resources.SetRam(av_mem);
                                        Serilog.Log.Information("Recalculation of free ram: {ram}", Functions.Size.SizeWithSuffix((long)free_resources.ram!));
                                    }

                                    const long leaveFreeRAM = 10485760; //10MB of ram navrch
                                    // Counts how many tasks of this size fit into free RAM,
                                    // keeping back the smaller of 10 MB and 1/16 of total RAM. For
                                    // example, 8 GiB free, 16 GiB total and 2 GiB per task give
                                    // (8192 − 10) MiB / 2048 MiB = 3 with integer division.
                                    mem_divider = (((long)free_resources.ram!) - Math.Min(leaveFreeRAM, tot_mem / 16)) / Math.Max(1, (long)min_memory_per_one_thread);
                                    // Same count from the peak free RAM, kept fractional; a value
                                    // below 1 later marks the batch limitedRam.
                                    mem_divider_double = (Convert.ToDouble(free_resources.maxFreeRamHistory - Math.Min(leaveFreeRAM, tot_mem / 16))) / Convert.ToDouble(Math.Max(1, (long)min_memory_per_one_thread));
                                    // The pick goes ahead when at least one more task fits in RAM,
                                    // or when this is the only task processing.
                                    ok = mem_divider > 0 || procesTasks.Count <= 1;
                                }

                                if (ok)
                                {
                                    // Merging is tried only for tasks with a Merge_calc_set. The
                                    // limitedRam and useAllCores settings below also apply only to
                                    // such tasks.
                                    if (mit.Task.Merge_calc_set != default)
                                    {
                                        bool isRunMerged = false;

                                        if (masterTasks.TryGetMasterTaskByMinorTask(mit.Task.guid, out var tasksMT) &&
                                            tasksMT.MergeableAnalysesTasks.TryGetValue(mit.Task.Merge_calc_set.Value, out var mergeableTasks))
                                        {
                                            // Candidates are the ready members of the same merge
                                            // set plus the picked task itself, which has already
                                            // left readyTasks. Bit 14 of set reduces the
                                            // candidates to the picked task alone.
                                            HashSet<Guid> taskGuids = new HashSet<Guid>(mergeableTasks);
                                            taskGuids.IntersectWith(readyTasks);

                                            if (BitIsSet(set, 14))
                                                taskGuids.Clear();

                                            taskGuids.Add(mit.Task.guid);

                                            long numOfParallelTasks;
                                            long potential_count;
                                            lock (free_resources_lock)
                                            {
                                                // numOfParallelTasks is the number of groups that
                                                // may run now: the smallest of free CPU, candidate
                                                // count and RAM capacity, at least 1.
                                                // potential_count is the number of groups the
                                                // process could run, from the process core count,
                                                // candidate count and peak-RAM capacity.
                                                numOfParallelTasks = Math.Min((long)Math.Min(free_resources.cpu, taskGuids.Count), Math.Max(mem_divider, 1));
                                                potential_count = Math.Min((long)Math.Min(numOfTasksCalcedInParalelInThisProcess, taskGuids.Count), Math.Max(Convert.ToInt64(Math.Floor(mem_divider_double)), 1));

                                                int nn = taskGuids.Count;

                                                // ln is all ready work, this task plus the rest of
                                                // readyTasks. When other ready tasks compete, the
                                                // groups shrink to the candidates' share; for
                                                // example, numOfParallelTasks 4, nn 3 and ln 6 give
                                                // 4 × 3 / 6 = 2.
                                                int ln = readyTasks.Count + 1;
                                                if (ln > nn)
                                                {
                                                    numOfParallelTasks = Math.Min(Math.Max(Convert.ToInt32(Convert.ToDouble(numOfParallelTasks * nn) / Convert.ToDouble(ln)), 1), numOfParallelTasks);
                                                    potential_count = numOfParallelTasks;
                                                }
                                                else if (ln == nn || nn == todoTasks.Count + 1)
                                                {
                                                    potential_count = numOfParallelTasks;
                                                }
                                                else if (Convert.ToInt32(0.8 * Convert.ToDouble(numOfTasksCalcedInParalelInThisProcess)) < free_resources.cpu)
                                                {
                                                    // The same applies when free CPU exceeds 80 % of the
                                                    // process core count, rounded; for example, with 16
                                                    // cores the free CPU must be above 13.
                                                    potential_count = numOfParallelTasks;
                                                }

                                                // When even one task does not fit in peak RAM, the
                                                // batch is marked limitedRam, so Calc can release
                                                // model data before solving.
                                                if (mem_divider_double < 1)
                                                    isRunMerged = true;
                                            }

                                            // Candidates are dealt round-robin into
                                            // potential_count groups, and each group becomes one
                                            // MinorTask. For example, five guids with
                                            // potential_count 2 give groups holding indices {0, 2,
                                            // 4} and {1, 3}.
                                            var ml = taskGuids
                                                .Select((s, i) => new { s, i })
                                                .GroupBy(x => x.i % potential_count)
                                                .Select(g => g.Select(x => x.s)
                                                .ToList())
                                                .ToList();
                                            // If more groups were formed than can run now,
                                            // trailing groups beyond numOfParallelTasks are
                                            // dropped. If that removed the picked task, it
                                            // replaces the first guid of the first group, and
                                            // taskGuids is rebuilt from what remains. Dropped
                                            // guids were never moved, so they stay ready.
                                            if (potential_count > numOfParallelTasks && numOfParallelTasks > 0)
                                            {
                                                for (int y = ml.Count - 1; y > -1; y--)
                                                {
                                                    if (y < numOfParallelTasks)
                                                        break;
                                                    ml.RemoveAt(y);
                                                }
                                                if (!ml.Any(x => x.Contains(mit.Task.guid)))
                                                {
                                                    ml[0][0] = mit.Task.guid;
                                                }
                                                taskGuids.Clear();
                                                for (int yy = 0; yy < ml.Count; yy++)
                                                {
                                                    for (int yx = 0; yx < ml[yy].Count; yx++)
                                                    {
                                                        taskGuids.Add(ml[yy][yx]);
                                                    }
                                                }
                                            }

                                            TempProcessedGuid.Clear();
                                            TempProcessedGuid.AddRange(taskGuids);
                                            t.Clear();
                                            bool breakSave = true;
                                            // The first guid of each group becomes a new entry in
                                            // t, and the later guids are merged into it with
                                            // TryAddAditionalTask. Every guid except the picked
                                            // one must first move into processing. A failed move,
                                            // lookup or merge stops both loops.
                                            for (int y = 0; y < ml.Count; y++)
                                            {
                                                for (int x = 0; x < ml[y].Count; x++)
                                                {
                                                    Guid gg = ml[y][x];
                                                    if (mit.Task.guid == gg || MoveReadyTodoGuidToProcesTask(gg)) //move task from ready to proc evrywhere
                                                    {
                                                        if (TryGetMinorTask(gg, out var test))
                                                        {
                                                            // A merged task without its own RAM estimate takes
                                                            // the picked task's estimate.
                                                            if (test.resources.ram == null)
                                                                test.resources.SetRam((long)mit.resources.ram!);
                                                            if (x == 0)
                                                            {
                                                                t.Add(test);
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                if (t[y].TryAddAditionalTask(test))
                                                                    continue;
                                                            }
                                                        }
                                                    }

                                                    breakSave = false;
                                                    break;
                                                }
                                                if (!breakSave)
                                                    break;
                                            }

                                            if (!breakSave)
                                            {
                                                t.Clear();
                                                t.Add(mit);
                                                foreach (Guid gActualyRuned in taskGuids)
                                                {
                                                    if (TryGetMinorTask(gActualyRuned, out var mergedTask))
                                                        mergedTask.ReverseMerging();
                                                }
                                                taskGuids.Remove(mit.Task.guid);
                                                foreach (Guid gNotRun in taskGuids)
                                                    MoveProcesTaskGuidToReadyTodo(gNotRun);
                                            }
                                        }

                                        if (isRunMerged)
                                        {
                                            for (int i = 0; i < t.Count; i++)
                                            {
                                                t[i].limitedRam = isRunMerged;
                                            }
                                        }

                                        if (!sequential && t.Count == 1)
                                        {
                                            if (todoTasks.Count == 0 || t[0].Task.postList.Count > 0 && t[0].Task.postList.Except(todoTasks).Count() == 0)
                                            {
                                                for (int i = 0; i < t.Count; i++)
                                                {
                                                    t[i].useAllCores = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (ok)
                {
                    // Each returned MinorTask counts once, and RunPickAndRunTask subtracts one for
                    // each when it ends.
                    Merged_Tasks_Add(t.Count);

                    lock (free_resources_lock)
                    {
                        int getl = t.Count;
                        // Cores for each returned task; the default is 1, before any split and
                        // limits.
                        List<int> da = new List<int>(getl);
                        for (int i = 0; i < t.Count; i++)
                        {
                            da.Add(1);
                        }

                        if (t.Count > 0 && t[0].Task.type == e_task.Analysis)
                        {
                            if (mem_divider <= getl && free_resources.cpu > getl || todoTasks.Count == 0 || t[0].Task.postList.Count > 0 && t[0].Task.postList.Except(todoTasks).Count() == 0)
                            {
                                int countWithReadyTasks = getl + readyTasks.Count;
                                long countOfPossRunnTasks = Math.Min(Math.Max(1, mem_divider), countWithReadyTasks);
                                var ml = new byte[free_resources.cpu]
                                    .Select((s, i) => new { s, i })
                                    .GroupBy(x => x.i % countOfPossRunnTasks)
                                    .Select(g => g.Select(x => x.s)
                                    .ToList())
                                    .ToList();
                                int ml_c = Math.Min(da.Count, ml.Count);
                                for (int i = 0; i < ml_c; i++)
                                {
                                    da[i] = Math.Max(1, ml[i].Count);
                                }
                            }
                        }

                        for (int i = 0; i < t.Count; i++)
                        {
                            t[i].set = set;
                            // Limits apply only to tasks that would use more than one core or all
                            // cores.
                            if (da[i] > 1 || t[i].useAllCores)
                            {
                                if (t[i].Task is AnalysisTask at)
                                {
                                    // Nonlinear time-dependent analyses are held to one core.
                                    if (at.analysis.timeDependent?.typ == TimeDependent.e_type.nonlinear)
                                    {
                                        Serilog.Log.Error("CPU is limited due to the TDA from {cpuOrg} to 1 for {start}.", free_resources.cpu, MinorTask.TaskInfo.LogLineStart(t[i].task));
                                        t[i].useAllCores = false;
                                        da[i] = 1;
                                    }
                                    else if (at.analysis.settings.max_ncpu.HasValue)
                                    {
                                        // max_ncpu caps either the all-cores request or the split
                                        // share. For example, 8 free CPUs with max_ncpu 2 give 2,
                                        // and all-cores is dropped.
                                        if (t[i].useAllCores)
                                        {
                                            if (free_resources.cpu > at.analysis.settings.max_ncpu.Value)
                                            {
                                                Serilog.Log.Error("CPU is limited due to the analysis setting from {cpuOrg} to {max_ncpu} for {start}.", free_resources.cpu, at.analysis.settings.max_ncpu, MinorTask.TaskInfo.LogLineStart(t[i].task));
                                                t[i].useAllCores = false;
                                                da[i] = at.analysis.settings.max_ncpu.Value;
                                            }
                                        }
                                        else if (da[i] > at.analysis.settings.max_ncpu.Value)
                                        {
                                            Serilog.Log.Error("CPU is limited due to the analysis setting from {cpuOrg} to {max_ncpu} for {start}.", da[i], at.analysis.settings.max_ncpu, MinorTask.TaskInfo.LogLineStart(t[i].task));
                                            t[i].useAllCores = false;
                                            da[i] = at.analysis.settings.max_ncpu.Value;
                                        }
                                    }
                                }
                            }

                            // An all-cores task reserves the whole current free count. The next
                            // pick then sees no free CPU, and it proceeds only if no MinorTask is
                            // running.
                            if (t[i].useAllCores)
                            {
                                t[i].resources.SetCpu(free_resources.cpu);
                            }
                            else
                                t[i].resources.SetCpu(da[i]);
                            // The reservation is subtracted here and added back by
                            // RunPickAndRunTask.
                            free_resources.Remove(t[i].resources);
                        }

                        t.ForEach(x => { Serilog.Log.Information("{start} resources CPU: {cpu} RAM: {ram}", MinorTask.TaskInfo.LogLineStart(x.task), x.resources.cpu, Functions.Size.SizeWithSuffix((long)x.resources.ram!)); });
                        Serilog.Log.Information("Free CPU: {cpu} RAM: {ram}", free_resources.cpu, Functions.Size.SizeWithSuffix((long)free_resources.ram!));
                        actions.EnqueueMy(new NewCommunication.AddTextToLog("Free RAM: " + Functions.Size.SizeWithSuffix((long)free_resources.ram!) + Environment.NewLine));
                    }
                    lock (last_start_lock)
                    {
                        last_start = DateTime.Now;
                    }
                }
                else
                {
                    t.Clear();
                    for (int i = 0; i < TempProcessedGuid.Count; i++)
                    {
                        MoveProcesTaskGuidToReadyTodo(TempProcessedGuid[i]);
                    }
                }
            }
            return ok;
        }

        private bool MoveReadyTodoGuidToProcesTask(Guid guid)
        {
            return procesTasks.Add(guid) && readyTasks.Remove(guid) && todoTasks.Remove(guid);
        }
        /// <summary>
        /// Reverse move with the same short-circuit rule; the caller must hold taskSets_lock.
        /// </summary>
        private bool MoveProcesTaskGuidToReadyTodo(Guid guid)
        {
            return procesTasks.Remove(guid) && readyTasks.Add(guid) && todoTasks.Add(guid);
        }

        /// <summary>
        /// Evaluates one bisection step for each analysis subtask that has bisection data and
        /// prepares the next one if needed. It returns true when at least one solid or surface
        /// factor received a new lambda, which tells PickAndRunTask to run another pass.
        /// </summary>
        private bool ModifyMinorTask_Bisection(MinorTask mt, List<bool> cRun, MinorTask.TaskInfo taskInfo, int step)
        {
            bool ok = false;
            for (int t = 0; t < mt.task.Count; t++)
            {
                VelkaData.Task task = mt.task[t];
                if (task.type == e_task.Analysis)
                {
                    if (task is AnalysisTask at && at.analysis.bisection != null)
                    {
                        double lambda = at.analysis.bisection.lambda;
                        string path = Path.Combine(taskInfo.WorkingFolder, SolverMc.Manager.WorkingFolders.SlopeStabilityBackup);
                        // A step counts as converged only if the run succeeded and its info
                        // reports more than zero iterations. Missing analysis info throws.
                        bool convergence = cRun[t];
                        if (AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, e_type.Analysis, taskInfo.name, at.analysis.id, out AnInfo anInfo))
                        {
                            int increment = anInfo!.GetIterNum(taskInfo.nDigitsFormat);
                            convergence = convergence && increment > 0;
                        }
                        else
                            throw new Exception("Working folder problem (analysis info) at Bisection calculation!");
                        bool c4 = false;

                        actions.EnqueueMy(new NewCommunication.AddTextToLog(taskInfo.logLineStart + $" bisection step {step} factor {at.analysis.bisection.lambda} ended {(convergence ? "✓" : "✗")}." + Environment.NewLine));
                        taskInfo.logger?.ForEach(lg => lg.Information(taskInfo.logLineStart + $" bisection step {step} factor {at.analysis.bisection.lambda} ended {(convergence ? "✓" : "✗")}."));
                        // A converged step with a positive id reports the factor as
                        // SafetyFactorInfo and appends a row with external work and maximum
                        // translation to the FOS graph.
                        if (convergence && task.id > 0 && anInfo is not null)
                        {
                            double? externalWork = anInfo.GetExternalWork(taskInfo.nDigitsFormat);
                            double? maxTranslationDeformation = anInfo.GetMaxTranslationDeformation(taskInfo.nDigitsFormat);
                            actions.EnqueueMy(new NewCommunication.Message(new SafetyFactorInfo(task.guid, task.id, lambda, null, null)));
                            anInfo.AppendFosGrfRow(taskInfo.nDigitsFormat, lambda, externalWork, maxTranslationDeformation);
                        }

                        // at.analysis.bisection.Pokracovat(convergence) decides whether another
                        // step follows; c4 records its answer.
                        if (at.analysis.bisection.Pokracovat(convergence))
                        {
                            c4 = true;

                            MasterTask mt1;
                            if (!masterTasks.TryGetMasterTaskByMinorTask(mt.Task.guid, out mt1))
                                throw new Exception("Missing master task for " + at.GetTypeAndId() + "!");
                            // The VelkaData is taken from the master task again, since Calc may
                            // have released it for a limitedRam run and the next pass reads
                            // t.vd.vd at its start.
                            mt.SetVd(mt1.vd);
                            // modification is replaced by the result of VelkaData.DeepClone before
                            // the new lambda is written into its solids and surfaces.
                            at.analysis.modification = VelkaData.DeepClone(at.analysis.modification!, false);
                            if (at.analysis.modification.solids?.Count > 0)
                            {
                                for (int i = 0; i < at.analysis.modification!.solids.Count; i++)
                                {
                                    if (at.analysis.modification.solids[i].factor_bisection.HasValue)
                                    {
                                        at.analysis.modification.solids[i].SetLambda(at.analysis.bisection.lambda); //toto je modifikace materialu
                                        // ok turns true only when some solid or surface has
                                        // factor_bisection, so bisection data without such factors
                                        // ends the loop.
                                        ok = true;
                                    }
                                }
                            }
                            if (at.analysis.modification.surfaces?.Count > 0)
                            {
                                for (int i = 0; i < at.analysis.modification.surfaces.Count; i++)
                                {
                                    if (at.analysis.modification.surfaces[i].factor_bisection.HasValue)
                                    {
                                        at.analysis.modification.surfaces[i].SetLambda(at.analysis.bisection.lambda);
                                        ok = true;
                                    }
                                }
                            }
                        }
                        if (c4)
                        {
                            if (convergence)
                            {
                                if (anInfo != null)
                                {
                                    // A converged step records its lambda and replaces the
                                    // SlopeStabilityBackup copy with the current working folder.
                                    // Without info, an exception is thrown.
                                    anInfo.SetFincrTot(Convert.ToSingle(lambda), taskInfo.nDigitsFormat);
                                    if (Directory.Exists(path))
                                        Directory.Delete(path, true);
                                    Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, path, SearchOption.AllDirectories);
                                }
                                else
                                    throw new Exception("Working folder problem at Bisection calculation!");
                            }
                        }
                        else
                        {
                            // Final step: message suppression is cleared. If the last step
                            // converged, its lambda is stored and the type becomes
                            // ClearAndConsume. Otherwise the last converged backup is moved back
                            // into the working folder. The backup folder is then removed.
                            var msgType = NewCommunication.SetSupressEWMsgs.e_typ.Clear;
                            if (convergence)
                            {
                                if (anInfo != null)
                                {
                                    anInfo.SetFincrTot(Convert.ToSingle(lambda), taskInfo.nDigitsFormat);
                                }
                                else
                                    throw new Exception("Working folder problem at Bisection calculation!");
                                msgType = NewCommunication.SetSupressEWMsgs.e_typ.ClearAndConsume;
                            }
                            else if (Directory.Exists(path))
                            {
                                Mlink.MoveContentOfFolder(path, taskInfo.WorkingFolder, SearchOption.AllDirectories);
                            }
                            if (Directory.Exists(path))
                                Directory.Delete(path, true);
                            taskInfo.actions.EnqueueMy(new NewCommunication.SetSupressEWMsgs(task.guid, msgType));
                        }
                    }
                }
            }
            return ok;
        }

        #endregion
    }
}
