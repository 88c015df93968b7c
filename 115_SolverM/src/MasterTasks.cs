/*
 * Keeps every loaded MasterTask by its data guid, plus two flat maps spanning all of them: task
 * guid to id, and task guid to the guid of its master. LoadInput and ReloadMasterTask copy a
 * master's tasksId into these maps and then raise event_MasterTaskLoaded, while the removal
 * methods take entries back out. Changes run under zamek_mTasks, which is static and so shared by
 * every MasterTasks instance.
 */
using static SolverM.NewCommunication;
using System.Collections.Concurrent;
using System.Xml.XPath;
using static SolverM.VelkaData;
using Action = SolverM.NewCommunication.Action;

namespace SolverM
{
    public class MasterTasks
    {
        public event EventHandler<MasterTask>? event_MasterTaskLoaded;

        private static readonly object zamek_mTasks = new();
        public int set { get; set; }

        public string workingFolder { get; private set; }
        public string programFolder { get; private set; }
        public MyQueue<Action> actions { get; private set; }

        public ConcurrentDictionary<Guid, int> tasksId = [];
        public ConcurrentDictionary<Guid, Guid> tasksMTasks = [];
        public ConcurrentDictionary<Guid, MasterTask> mTasks = [];


        public MasterTasks(
            MyQueue<Action> actions,
            string workingFolder,
            string programFolder,
            int set
            )
        {
            this.actions = actions;
            this.workingFolder = workingFolder;
            this.programFolder = programFolder;
            this.set = set;
        }

        public async Task<bool> LoadInput(LoadInput a)
        {
            bool result = false;
            string file_path = a.filePath;
            if (MasterTask.TryCreate(actions, file_path, workingFolder, programFolder, set, out MasterTask? task))
            {
                lock (zamek_mTasks)
                {
                    // A guid already present keeps its earlier MasterTask in mTasks. The tasks of
                    // the new one are still merged in, and the call reports success.
                    if (mTasks.TryAdd(task.vd.vd.guid, task) || mTasks.ContainsKey(task.vd.vd.guid))
                    {
                        LoadTasks(task);
                        result = true;
                    }
                }
                // Raised outside the lock, whenever TryCreate succeeded.
                event_MasterTaskLoaded?.Invoke(this, task);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the master's own task maps from its data and re-adds them. LoadTasks uses
        /// TryAdd, so guids still present keep their entries and only missing ones come back.
        /// Returns false for an unknown guid.
        /// </summary>
        public bool ReloadMasterTask(Guid guid)
        {
            bool result = false;
            if (mTasks.TryGetValue(guid, out MasterTask? mt))
            {
                mt.TryReloadFromVd();
                LoadTasks(mt);
                result = true;
                event_MasterTaskLoaded?.Invoke(this, mt);
            }
            return result;
        }

        private void LoadTasks(MasterTask mt)
        {
            lock (zamek_mTasks)
            {
                foreach (var task in mt.tasksId)
                {
                    tasksId.TryAdd(task.Key, task.Value);
                    tasksMTasks.TryAdd(task.Key, mt.vd.vd.guid);
                }
            }
        }

        /// <summary>
        /// Each task guid is also entered in mTasks, pointing at mt. The loop stops at the first
        /// guid already there and returns false, leaving earlier additions in place; an empty list
        /// also returns false.
        /// </summary>
        public async Task<bool> AddTasks(MasterTask mt, List<VelkaData.Task> tasks)
        {
            bool result = false;
            lock (zamek_mTasks)
            {
                foreach (var task in tasks)
                {
                    if (mTasks.TryAdd(task.guid, mt))
                    {
                        mt.tasksId.TryAdd(task.guid, task.id);
                        tasksId.TryAdd(task.guid, task.id);
                        tasksMTasks.TryAdd(task.guid, mt.vd.vd.guid);
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        private static bool HasGuid(string filePath, out Guid guid)
        {
            bool result = false;
            guid = Guid.Empty;
            var doc = new XPathDocument(filePath);
            var nav = doc.CreateNavigator();
            var mi_guid = nav.Select("/solver_input/settings/uuid128");
            return result;
        }

        /// <summary>
        /// Two lookups: task guid to master guid through tasksMTasks, then master guid to
        /// MasterTask through mTasks.
        /// </summary>
        public bool TryGetMasterTaskByMinorTask(Guid guid, out MasterTask? t)
        {
            bool result = false;
            t = null;
            if (tasksMTasks.TryGetValue(guid, out Guid m_guid))
            {
                result = mTasks.TryGetValue(m_guid, out t);
            }
            return result;
        }

        public void Dispose()
        {
            foreach (KeyValuePair<Guid, MasterTask> pair in mTasks)
            {
                pair.Value.Dispose();
            }
        }

        public async System.Threading.Tasks.Task MinorTaskEnd(MinorTaskEnd a)
        {
            await RemoveTask(a.guid);
        }

        /// <summary>
        /// Removal cascades: the global entries go only if the master still held the guid, and
        /// tasksMTasks only if tasksId held it.
        /// </summary>
        public async System.Threading.Tasks.Task RemoveTask(Guid guid)
        {
            lock (zamek_mTasks)
            {
                if (TryGetMasterTaskByMinorTask(guid, out MasterTask? mt))
                {
                    if (mt.tasksId.TryRemove(guid, out _))
                    {
                        if (tasksId.TryRemove(guid, out _))
                        {
                            tasksMTasks.TryRemove(guid, out _);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the master's keys and removes them from the two global maps only;
        /// the master's own tasksId and its mTasks entry stay.
        /// </summary>
        public async System.Threading.Tasks.Task RemoveAllTasksOfMasterTask(Guid guid)
        {
            lock (zamek_mTasks)
            {
                if (mTasks.TryGetValue(guid, out MasterTask? mt))
                {
                    foreach (Guid g in mt.tasksId.Keys.ToList())
                    {
                        if (tasksId.TryRemove(g, out _))
                        {
                            tasksMTasks.TryRemove(g, out _);
                        }
                    }
                }
            }
        }

    }
}
