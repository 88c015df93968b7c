/*
 * Defines the JSON message types exchanged with the solver, serialized with Newtonsoft.Json. Most
 * derive from SolverMessage, which adds a task number and guid to ComMessage, and each carries a
 * constant name string excluded from serialization. RfemFileInput writes a base64 payload into the
 * working folder and is transformed into an RfemFileInputPath message pointing at that file.
 * SolverTaskError describes an analysis failure and holds the static tables that sort error ids
 * into errors or warnings, singularities and ignorable ids; ProcessProperties uses these to judge
 * results.
 */
using Newtonsoft.Json;
using System.Text;

namespace SolverM
{
    /// <summary>
    /// Carries the same task and guid fields as SolverMessage but derives from ComMessage directly,
    /// so it is not a SolverMessage.
    /// </summary>
    public class RfemMessage : ComMessage
    {
        public int task;
        public Guid guid;
        public RfemMessage() { }
    }

    public class RfemAbort : SolverMessage
    {
        [JsonIgnore]
        public const string name = "abort";
        public RfemAbort() { }
    }

    /// <summary>
    /// details carries the file contents in the form named by encoding; only "base64" is ever
    /// written.
    /// </summary>
    public class RfemFileInput : SolverMessage
    {
        [JsonIgnore]
        public const string name = "input_file";
        public string file_name;
        public string details;
        public string encoding;
        public RfemFileInput() { }
        /// <summary>
        /// Runs the decode and write on the thread pool and returns true only if the file was
        /// written. An encoding other than "base64", or a name outside working_folder, returns
        /// false without writing. Exceptions from decoding or writing are caught and also give
        /// false. FileMode.Create overwrites an existing file, and FileShare.None locks it during
        /// the write.
        /// </summary>
        public async Task<bool> SaveToFile(string working_folder)
        {
            bool success = false;
            try
            {
                await Task.Run(() =>
                {
                    if (encoding == "base64" && IsInsideFolder(working_folder, file_name))
                    {
                        SolverMc.Functions.WriteAllText(Path.Combine(working_folder, file_name), SolverMc.Functions.Base64Decode(details), new UTF8Encoding(false), 4096, FileMode.Create, FileShare.None);
                        success = true;
                    }
                }).ConfigureAwait(false);

            }
            catch (Exception) { }
            return success;
        }
        /// <summary>
        /// Resolves both paths with GetFullPath and accepts name only if its path relative to the
        /// folder stays below it. With folder /w, "sub/a.txt" gives "sub/a.txt" and is accepted,
        /// "../x" gives "../x" and is rejected, and a name resolving to the folder itself gives "."
        /// and is rejected. Testing ".." plus the separator, not just "..", keeps names such as
        /// "..data" valid. A rooted relative result, as for another drive on Windows, is rejected
        /// too, and an empty folder means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, name));
            string relative = Path.GetRelativePath(baseFolder, fullPath);
            return relative != "." && relative != ".."
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar)
                && !Path.IsPathRooted(relative);
        }
        /// <summary>
        /// Returns a default RSM when nothing was saved, or one wrapping an RfemFileInputPath with
        /// the combined file path on success. Exceptions become an RSM carrying a Wrong message
        /// with the exception text.
        /// </summary>
        public async Task<Communication.Server.RSM> Transform(string working_folder)
        {
            Communication.Server.RSM rsm = new();
            try
            {
                if (await SaveToFile(working_folder))
                {
                    string file_path = Path.Combine(working_folder, file_name);

                    rsm = new Communication.Server.RSM(true, new RfemFileInputPath(file_path));
                    // The content now lives in the file, so the payload string is replaced and not
                    // kept in the message.
                    details = "deleted during transformation";
                }
            }
            catch (Exception e)
            {
                rsm = new Communication.Server.RSM(true, new Wrong("Exception in RfemFileInput.Transform(): " + e.ToString()));
            }
            return rsm;
        }
    }

    /// <summary>
    /// Sent in place of RfemFileInput once its content has been written to disk.
    /// </summary>
    public class RfemFileInputPath : ComMessage
    {
        [JsonIgnore]
        public const string name = "input_file_path";
        public string file_path;
        public RfemFileInputPath() { }
        public RfemFileInputPath(string file_path)
        {
            this.file_path = file_path;
        }
    }

    /// <summary>
    /// Base of most messages here; task and guid are serialized along with each derived message's
    /// own fields.
    /// </summary>
    public class SolverMessage : ComMessage
    {
        public int task;
        public Guid guid;
        public SolverMessage() { }
    }

    public class SolverLightButton : SolverMessage
    {
        [JsonIgnore]
        public const string name = "light_button";
        public int number { get; set; }
        public SolverLightButton() { }
        
        /// <summary>
        /// Maps the button number to an operation: 1 is INPUT_PROCESS, 2 to 6 are ASSEMBLE, 7 and 8
        /// are SOLVE, and 9 and 11 are OUTPUT_INTERNAL_FORCES. Any other number, including 10,
        /// gives null and false.
        /// </summary>
        public bool TryGetOperationString(out string str)
        {
            bool success = false;
            switch (number)
            {
                case 1:
                    {
                        str = "INPUT_PROCESS";
                        success = true;
                        break;
                    }
                case 2:
                    {
                        str = "ASSEMBLE";
                        success = true;
                        break;
                    }
                case 3:
                    {
                        str = "ASSEMBLE";
                        success = true;
                        break;
                    }
                case 4:
                    {
                        str = "ASSEMBLE";
                        success = true;
                        break;
                    }
                case 5:
                    {
                        str = "ASSEMBLE";
                        success = true;
                        break;
                    }
                case 6:
                    {
                        str = "ASSEMBLE";
                        success = true;
                        break;
                    }
                case 7:
                    {
                        str = "SOLVE";
                        success = true;
                        break;
                    }
                case 8:
                    {
                        str = "SOLVE";
                        success = true;
                        break;
                    }
                case 9:
                    {
                        str = "OUTPUT_INTERNAL_FORCES";
                        success = true;
                        break;
                    }
                case 11:
                    {
                        str = "OUTPUT_INTERNAL_FORCES";//stavy
                        success = true;
                        break;
                    }
                default:
                    str = null;
                    break;
            }
            return success;
        }
    }

    /// <summary>
    /// Progress report of a nonlinear calculation: increment and iteration counters,
    /// force_percentage, and a single Deformation giving a node, a type string and a value.
    /// </summary>
    public class SolverNonlinearCalcProgress : SolverMessage
    {
        public class Deformation
        {
            public int node;
            public string type;
            public double deformation;
            public Deformation() { }
        }
        [JsonIgnore]
        public const string name = "nonlinear_calc_progress";
        public long increment;
        public long iteration;
        public double force_percentage;
        public Deformation deformation;
        public SolverNonlinearCalcProgress() { }
    }

    public class SetMessage : SolverMessage
    {
        [JsonIgnore]
        public const string name = "set_message";
        public string message;
        public SetMessage() { }
    }

    public class SolverTaskState : SolverMessage
    {
        [JsonIgnore]
        public const string name = "calculation_state";
        public SolverTaskState() { }
    }

    public class SolverTaskProgress : SolverMessage
    {
        [JsonIgnore]
        public const string name = "task_progress";
        public int value;
        public SolverTaskProgress() { }
    }
    public class SolverSoilinProgress : SolverMessage
    {
        [JsonIgnore]
        public const string name = "soilin_calc_progress";
        public int iteration;
        public SolverSoilinProgress() { }
    }

    public class SolverTaskErrorOld : SolverMessage
    {
        [JsonIgnore]
        public const string name = "sm_error";
        public int number;
        public string parameters;      
        public SolverTaskErrorOld() { }
    }

    /// <summary>
    /// Carries the id, the ERROR or WARNING type, and the affected nodes, elements, members,
    /// surfaces, solids, lines, directions and analysis ids. materials, internal_text and all are
    /// excluded from JSON and stay local.
    /// </summary>
    public class SolverTaskError : SolverMessage
    {
        [JsonIgnore]
        public const string name = "task_analysis_failure";

        [JsonIgnore]
        public bool all { get; set; }

        /// <summary>
        /// Declared here, so this property hides the task field inherited from SolverMessage.
        /// </summary>
        public int task{ get; set; }
        public int id { get; set; }
        public string type { get; set; }
        public int[] nodes { get; set; }


        /// <summary>
        /// C# names cannot start with a digit, so the underscore-prefixed properties are mapped to
        /// the JSON names 1D_elements, 2D_elements and 3D_elements.
        /// </summary>
        [JsonProperty("1D_elements")]
        public int[] _1D_elements { get; set; }

        [JsonProperty("2D_elements")]
        public int[] _2D_elements { get; set; }

        [JsonProperty("3D_elements")]
        public int[] _3D_elements { get; set; }
        public int[] members { get; set; }
        public int[] surfaces { get; set; }
        public int[] solids { get; set; }
        public int[] lines { get; set; }
        [JsonIgnore]
        string[] _directions { get; set; }
        /// <summary>
        /// The setter keeps the given array and converts its numeric entries to names in place, so
        /// numeric directions in JSON become text: ["1", "6", "Q"] becomes ["X", "fi_Z", "Q"].
        /// Numbers outside 1 to 7 stay unchanged.
        /// </summary>
        public string[] directions
        {
            get { return _directions; }
            set
            {
                _directions = value;
                CheckAndConvertDirections();
            }
        }
        public int[] analysis_ids { get; set; }
        public object[] numbers { get; set; }

        [JsonIgnore]
        public int[] materials { get; set; }
        [JsonIgnore]
        public string internal_text { get; set; }

        /// <summary>
        /// type comes from error_number through GetTypeString, so 58 gives ERROR and 10074 gives
        /// WARNING. numbers is converted only when the list has entries; a null or empty list
        /// leaves it null, and null arrays leave their properties null.
        /// </summary>
        public SolverTaskError(Guid guid, int error_number, List<int> numbers, string internal_text,
            int[] nodes = null, int[] _1D_elements = null, int[] _2D_elements = null, int[] _3D_elements = null, int[] members = null, int[] surfaces = null, int[] solids = null, int[] lines = null, int[] analysis_ids = null, int[] materials = null, bool failureHelp = false)
        {
            this.type = GetTypeString(error_number);
            this.guid = guid;
            this.internal_text = internal_text;
            if (numbers?.Count > 0)
                this.numbers = SolverMc.Functions.ConvertToObjectArray(numbers);
            this.id = error_number;
            if (nodes != null)
                this.nodes = nodes;
            if (_1D_elements != null)
                this._1D_elements = _1D_elements;
            if (_2D_elements != null)
                this._2D_elements = _2D_elements;
            if (_3D_elements != null)
                this._3D_elements = _3D_elements;
            if (members != null)
                this.members = members;
            if (surfaces != null)
                this.surfaces = surfaces;
            if (solids != null)
                this.solids = solids;
            if (lines != null)
                this.lines = lines;
            if (analysis_ids != null)
                this.analysis_ids = analysis_ids;
            if (materials != null)
                this.materials = materials;
        }
        public SolverTaskError() { }
        /// <summary>
        /// Calls TryGetDirectionString without local, so converted names keep their capitals.
        /// </summary>
        private void CheckAndConvertDirections()
        {
            if (this.directions != null)
            {
                for (int i = 0; i < directions.Length; i++)
                {
                    if (int.TryParse(directions[i], out int value))
                    {
                        if (TryGetDirectionString((int)value, out string str))
                        {
                            directions[i] = str;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists the ids that count as warnings; every other id, including 0 and -1, is an error.
        /// Most ids below 10000 recur offset by 10000, e.g. 37 and 10037.
        /// </summary>
        public static bool IsError(int solverTaskErrorId)
        {
            bool isError = true;
            switch (solverTaskErrorId)
            {
                case 37:
                case 74:
                case 125:
                case 138:
                case 154:
                case 155:
                case 159:
                case 160:
                case 161:
                case 165:
                case 166:
                case 168:
                case 731:
                case 732:
                case 744:
                case 998:
                case 10037:
                case 10074:
                case 10125:
                case 10138:
                case 10154:
                case 10155:
                case 10159:
                case 10160:
                case 10161:
                case 10165:
                case 10166:
                case 10168:
                case 10603:
                case 10604:
                case 10731:
                case 10732:
                case 10744:
                case 10793: //buckling tensions
                case 10794: //buckling tensions
                case 10795: //buckling tensions
                case 10796: //buckling tensions
                case 10797: //buckling tensions
                case 10798: //buckling tensions
                case 10799: //buckling tensions
                    isError = false;
                    break;
                default:
                    isError = true;
                    break;
            }

            return isError;
        }
        /// <summary>
        /// True only for the listed ids, each present both below 10000 and offset by 10000, e.g. 58
        /// and 10058.
        /// </summary>
        public static bool IsSingularity(int solverTaskErrorId)
        {
            bool isSing = false;
            switch (solverTaskErrorId)
            {
                case 58: //zaporne pivoty
                case 59:
                case 60:
                case 61:
                case 72:
                case 126:
                case 127:
                case 134:
                case 10058:
                case 10059:
                case 10060:
                case 10061:
                case 10072:
                case 10126:
                case 10127:
                case 10134:
                    isSing = true;
                    break;
                default:
                    isSing = false;
                    break;
            }
            return isSing;
        }
        /// <summary>
        /// Returns true for every id.
        /// </summary>
        public static bool TerminateCallBack(int solverTaskErrorId)
        {
            bool lTerminate = true;
            return lTerminate;

        }
        /// <summary>
        /// True only for 74, 161 and their 10000-offset forms, all of which IsError also treats as
        /// warnings.
        /// </summary>
        public static bool Ignore(int solverTaskErrorId)
        {
            bool ignore = false;
            switch (solverTaskErrorId)
            {
                case 74:
                case 161:
                case 10074:
                case 10161:
                    {
                        ignore = true;
                        break;
                    }
            }
            return ignore;
        }
        /// <summary>
        /// ERROR when IsError holds, otherwise WARNING; e.g. 161 gives WARNING and 999 gives ERROR.
        /// </summary>
        public static string GetTypeString(int solverTaskErrorId)
        {
            string type;
            if (IsError(solverTaskErrorId))
                type = "ERROR";
            else
                type = "WARNING";
            return type;
        }
        public void SetGuid(Guid guid)
        {
            this.guid = guid;
        }
        /// <summary>
        /// Maps 1 to 3 to X, Y and Z, 4 to 6 to fi_X, fi_Y and fi_Z, and 7 to warping; other values
        /// give null and false. With local set, the name is lowercased, so fi_X becomes fi_x.
        /// </summary>
        internal static bool TryGetDirectionString(int smerInt, out string smer, bool local = false)
        {
            smer = null;
            switch (smerInt)
            {
                case 1:
                    {
                        smer = "X";
                        break;
                    }
                case 2:
                    {
                        smer = "Y";
                        break;
                    }
                case 3:
                    {
                        smer = "Z";
                        break;
                    }
                case 4:
                    {
                        smer = "fi_X";
                        break;
                    }
                case 5:
                    {
                        smer = "fi_Y";
                        break;
                    }
                case 6:
                    {
                        smer = "fi_Z";
                        break;
                    }
                case 7:
                    {
                        smer = "warping";
                        break;
                    }
            }
            if (local)
                smer = smer.ToLower();
            return smer != null;
        }
    }

    public class SolverProBatLine : SolverMessage
    {
        [JsonIgnore]
        public const string name = "log_bat_line";
        public int porcis { get; set; }
        public int nnc { get; set; }
        public int ipar1 { get; set; }
        public int ipar2 { get; set; }
        public int ipar3 { get; set; }
        public int ipar4 { get; set; }
        public double rpar1 { get; set; }
        public double rpar2 { get; set; }
        public string cpar { get; set; }
        public SolverProBatLine() { }
    }

    public class SolverNewProBatLine : SolverMessage
    {
        [JsonIgnore]
        public const string name = "new_log_bat_data";
        public int number { get; set; }
        public SolverNewProBatLine() { }
    }

    public class SolverTcpClientMessage : SolverMessage
    {
        [JsonIgnore]
        public const string name = "tcp_client_message";
        public string message { get; set; }
        public SolverTcpClientMessage() { }
    }

    public class SolverTaskEnd : SolverMessage
    {
        [JsonIgnore]
        public const string name = "end_of_calculation";
        public SolverTaskEnd() { }
    }

    /// <summary>
    /// Has only a constructor taking the text, and reports failures such as exceptions caught in
    /// RfemFileInput.Transform.
    /// </summary>
    public class Wrong : SolverMessage
    {
        [JsonIgnore]
        public const string name = "error_during_message_receiving";
        public string text;
        public Wrong(string text)
        {
            this.text = text;
        }
    }
}
