/*
 * Builds one master task from an input file. TryCreate validates the paths, loads the data through
 * VelkaData, optionally copies the input file to a fixed folder, and then constructs the object,
 * which registers the tasks found in the data. Tasks with equal merge keys are grouped so each can
 * be told how many calculations share it. Task guids and ids are kept in a concurrent map that
 * other code removes entries from as work finishes, and TryReloadFromVd rebuilds this state.
 */
using static SolverM.NewCommunication;
using Serilog;
using System.Collections.Concurrent;
using static SolverM.VelkaData.VD_data;
using Action = SolverM.NewCommunication.Action;

namespace SolverM
{
    public class MasterTask
    {
        public VelkaData.VD_data vd { get; private set; }
        private string workingFolder { get; set; }
        private string name { get; set; }
        public MyQueue<Action> actions { get; private set; }
        public ConcurrentDictionary<Guid, int> tasksId = [];
        /// <summary>
        /// Groups task guids by their full merge key: only tasks with exactly equal tuples share a
        /// set, and the HashSet counts a repeated guid once.
        /// </summary>
        private ConcurrentDictionary<(VelkaData.analysis_type, int, int?, int?, int?, Guid, Guid, (bool, bool, int?, int?, (int, int)?)), HashSet<Guid>> mergeableAnalysesTasks = [];

        public ConcurrentDictionary<(VelkaData.analysis_type, int, int?, int?, int?, Guid, Guid, (bool, bool, int?, int?, (int, int)?)), HashSet<Guid>> MergeableAnalysesTasks
        {
            get => mergeableAnalysesTasks;
            private set => mergeableAnalysesTasks = value;
        }

        public void Dispose()
        {

        }
        /// <summary>
        /// Lock taken by TryReloadFromVd around DeleteBuffer; it is public, so code touching vd
        /// elsewhere can use the same lock.
        /// </summary>
        public object zamek_vd { get; private set; } = new object();
        /// <summary>
        /// Only reachable through TryCreate; tasks are loaded here, so a new object already has
        /// tasksId filled.
        /// </summary>
        private MasterTask(MyQueue<Action> actions, string workingFolder, string name, VelkaData vd)
        {
            this.actions = actions;
            this.workingFolder = workingFolder;
            this.name = name;
            this.vd = VelkaData.VD_data.CreateVD_dataWithoutBuffer(vd);
            LoadTasksFromVd();
        }

        /// <summary>
        /// Two passes. The first records each task's guid, id and position and groups it by merge
        /// key. The second writes each group's size into merge_calc_count, so three tasks with
        /// equal keys each get 3, and tasks without a key are left untouched. The sort must follow
        /// the second pass because it orders by that count, largest groups first, and
        /// OrderByDescending keeps file order among ties.
        /// </summary>
        private void LoadTasksFromVd()
        {
            var num_task = vd.vd.tasks.task.Count;
            var tasks = new List<(Guid guid, int id, int index)>(num_task);
            for (int i = 0; i < num_task; i++)
            {
                var task = vd.vd.tasks.task[i];
                tasks.Add((task.guid, task.id, i));
                ProcessAnalysisTask(task);
            }

            foreach (var kvp in mergeableAnalysesTasks)
            {
                var guidsList = kvp.Value.ToList();
                var mergeCount = guidsList.Count;
                foreach (var guid in guidsList)
                {
                    vd.vd.tasks.GetTask(guid).merge_calc_count = mergeCount;
                }
            }
            tasks = tasks.OrderByDescending(x => vd.vd.tasks.task[x.index].merge_calc_count).ToList();
            vd.vd.tasks.ReorderTasksPostList();

            tasks.ForEach(x => tasksId.TryAdd(x.guid, x.id));

        }

        public void UpdateVdBuffer()
        {
            vd.UpdateVdBuffer();
        }

        /// <summary>
        /// Tasks whose Merge_calc_set is null are not grouped; otherwise the guid joins the
        /// existing set for that key or starts a new one.
        /// </summary>
        private void ProcessAnalysisTask(VelkaData.Task task)
        {
            var merge_calc_set = task.Merge_calc_set;
            if (merge_calc_set != null)
            {
                if (mergeableAnalysesTasks.TryGetValue(merge_calc_set.Value, out var value))
                {
                    value.Add(task.guid);
                }
                else
                {
                    mergeableAnalysesTasks.TryAdd(merge_calc_set.Value, [task.guid]);
                }
            }
        }

        /// <summary>
        /// Returns false with masterTask null when VelkaData.TryCreate fails, while
        /// ControlInputString throws rather than returning false. programFolder is checked as an
        /// installation folder, which only changes the error number reported.
        /// </summary>
        public static bool TryCreate(MyQueue<Action> actions, string filePath, string workingFolder, string programFolder, int set, out MasterTask? masterTask)
        {
            bool result = false;
            masterTask = null;
            ControlInputString(filePath);
            ControlInputString(workingFolder);
            ControlInputString(programFolder, true);
            if (VelkaData.TryCreate(actions, filePath, workingFolder, programFolder, set, out VelkaData? vd))
            {
                // When bit 8 of set is reported set, the input is also copied into
                // c:\Temp\SM_Input. Any exception during the copy is caught and ignored, so task
                // creation continues.
                if (SolverMc.Functions.BitIsSet(set, 8))
                {
                    try
                    {
                        var dirInputPath = "c:\\Temp\\SM_Input";
                        if (!Directory.Exists(dirInputPath))
                        {
                            Directory.CreateDirectory(dirInputPath);
                        }
                        if (Directory.Exists(dirInputPath))
                        {
                            var extension = Path.GetExtension(filePath);
                            // Folder separators become "]-[", the extension and colons are
                            // removed, and the result is bracketed, so C:\data\in.xml gives
                            // [C]-[data]-[in].xml.
                            var inputDescriptor = "[" + filePath.Replace(Path.DirectorySeparatorChar.ToString(), "]-[").Replace(Path.AltDirectorySeparatorChar.ToString(), "]-[").Replace(extension, "").Replace(":", "") + "]";
                            var newPath = Path.Combine(dirInputPath, inputDescriptor + extension);
                            // On a name clash the number after the last underscore is bumped:
                            // [C]-[data]-[in].xml becomes [C]-[data]-[in]_0.xml, then _1, until a
                            // free name is found.
                            while (File.Exists(newPath))
                            {
                                var info = new FileInfo(newPath);
                                var splitStr = Path.GetFileNameWithoutExtension(newPath).Split('_').ToList();
                                if (splitStr.Count > 0)
                                {
                                    if (int.TryParse(splitStr.Last(), out var last))
                                    {
                                        newPath = Path.Combine(dirInputPath, inputDescriptor + "_" + (last + 1).ToString() + extension);
                                    }
                                    else
                                    {
                                        newPath = Path.Combine(dirInputPath, inputDescriptor + "_" + "0" + extension);
                                    }
                                }
                                else
                                {
                                    newPath = Path.Combine(dirInputPath, inputDescriptor + "_" + "0" + extension);
                                }
                            }
                            File.Copy(filePath, newPath, true);
                            Log.Information("Input file {@filePath} copied to the {@newPath}", filePath, newPath);
                        }
                    }
                    catch (Exception) { }
                }
                masterTask = new MasterTask(actions, workingFolder, vd.name, vd);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Removes each of the minor task's guids from tasksId, stopping at the first one not
        /// present. Removals already made stay, and an empty task list returns false.
        /// </summary>
        public bool TryRemoveMinorTask(MinorTask t)
        {
            bool result = false;
            for (int i = 0; i < t.task.Count; i++)
            {
                result = tasksId.TryRemove(t.task[i].guid, out _);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// The maps are cleared before the lock is taken and refilled after it is released; only
        /// DeleteBuffer runs under zamek_vd.
        /// </summary>
        public void TryReloadFromVd()
        {
            tasksId.Clear();
            mergeableAnalysesTasks.Clear();
            lock (zamek_vd)
            {
                vd.DeleteBuffer();
            }
            LoadTasksFromVd();
        }

        /// <summary>
        /// Runs only on a platform other than Windows NT, or on Windows below major version 10.
        /// There, each character outside the CJK Unified Ideographs (0x4E00–0x9FFF) and Cyrillic
        /// (0x0400–0x04FF) blocks must survive an encode-decode round trip through
        /// Encoding.Default. The first one that fails raises BaseExceptionTask, with the
        /// installation-folder error number when instal_folder is true.
        /// </summary>
        public static void ControlInputString(string input, bool instal_folder = false)
        {
            OperatingSystem os = Environment.OSVersion;
            if ((os.Platform != PlatformID.Win32NT) || (os.Version.Major < 10))
            {
                var enc_deff = System.Text.Encoding.Default;
                foreach (char c in input)
                {
                    if ((c < 0x4e00) || (c > 0x9fff))
                    {
                        if ((c < 0x0400) || (c > 0x04ff))
                        {
                            var bytes = enc_deff.GetBytes([c]);
                            var str_from_chars = enc_deff.GetString(bytes);
                            if (str_from_chars[0] != c)
                            {
                                int err_num = (int)Errors.error_numbers.error_unsupported_character_in_working;
                                if (instal_folder)
                                {
                                    err_num = (int)Errors.error_numbers.error_unsupported_character_in_instalation;
                                }
                                var descript = "Unsupported character in string: " + input + " ! \n Char : " + c + " !";
                                List<int> all_err = new List<int>(1) { err_num };
                                var error = new SolverTaskError(Guid.Empty, err_num, all_err, descript);
                                throw new Errors.BaseExceptionTask(err_num, error, descript);
                            }
                        }
                    }
                }
            }
        }
    }
}
