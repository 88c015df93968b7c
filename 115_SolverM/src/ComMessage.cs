/*
 * Defines the messages sent during a run, serialized with Json.NET. Task-related messages derive
 * from ComMessageTask, which adds the integer task id, while GlobalProgress and Quiting derive
 * directly from the empty ComMessage base. Each class carries a constant name string for its
 * message kind. Fields marked JsonIgnore, such as the guid, stay on the object but out of the
 * JSON. Optional values use NullValueHandling.Ignore, so unset ones are omitted rather than
 * written as null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SolverM
{
    /// <summary>
    /// Empty base that lets every message kind be passed around as one type.
    /// </summary>
    public class ComMessage
    {

    }

    public class GlobalProgress : ComMessage
    {
        /// <summary>
        /// A const is static, so name is never part of an instance's JSON; it only supplies the
        /// kind string.
        /// </summary>
        [JsonIgnore]
        public const string name = "global_progress";
        public double progress { get; set; }

        /// <summary>
        /// The parameterless constructor lets Json.NET create the object when reading it back.
        /// </summary>
        public GlobalProgress()
        { }

        public GlobalProgress(double progress)
        {
            this.progress = progress;
        }
    }

    public class TaskProgress : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "task_progress";

        /// <summary>
        /// The guid stays on the object, but the JSON holds only task and progress.
        /// </summary>
        [JsonIgnore]
        public Guid guid;
        public double progress { get; set; }

        public TaskProgress(Guid guid, int taskId, double progress)
            : base(taskId)
        {
            this.guid = guid;
            this.progress = progress;
        }
    }

    public class NonlinearCalcProgress : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "nonlinear_calc_progress";

        [JsonIgnore]
        public Guid guid;
        public long increment;
        public long iteration;
        public double force_percentage;
        public SolverNonlinearCalcProgress.Deformation deformation;

        /// <summary>
        /// Copies each value from the solver's progress record and tags the message with taskId.
        /// </summary>
        public NonlinearCalcProgress(SolverNonlinearCalcProgress p, int taskId) : base(taskId)
        {
            guid = p.guid;
            increment = p.increment;
            iteration = p.iteration;
            force_percentage = p.force_percentage;
            deformation = p.deformation;
        }
    }

    public class SoilinProgress : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "soilin_calc_progress";

        [JsonIgnore]
        public Guid guid;
        public int iteration;
        public SoilinProgress(Guid guid, int taskId, int iteration) : base(taskId) 
        { 
            this.guid = guid;
            this.iteration = iteration;
        }
    }

    public class SafetyFactorInfo : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "safety_factor_info";

        [JsonIgnore]
        public Guid guid;
        public double safety_factor;
        /// <summary>
        /// When left null, external_work and max_translation_deformation are omitted from the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? external_work;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double? max_translation_deformation;

        /// <summary>
        /// The short form passes null for both optional values, so only task and safety_factor are
        /// written.
        /// </summary>
        public SafetyFactorInfo(Guid guid, int taskId, double safety_factor) : this(guid, taskId, safety_factor, null, null)
        {}
        public SafetyFactorInfo(Guid guid, int taskId, double safety_factor, double? external_work, double? max_translation_deformation) : base(taskId)
        {
            this.guid = guid;
            this.safety_factor = safety_factor;
            this.external_work = external_work;
            this.max_translation_deformation = max_translation_deformation;
        }
    }

    public class TaskError : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "task_analysis_failure";

        [JsonIgnore]
        public Guid guid;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int id { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string type { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] nodes { get; set; }
        /// <summary>
        /// These element arrays get JSON keys starting with a digit, which a C# identifier cannot,
        /// hence the leading underscore and explicit names.
        /// </summary>
        [JsonProperty("1D_elements", NullValueHandling = NullValueHandling.Ignore)]
        public int[] _1D_elements { get; set; }
        [JsonProperty("2D_elements", NullValueHandling = NullValueHandling.Ignore)]
        public int[] _2D_elements { get; set; }
        [JsonProperty("3D_elements", NullValueHandling = NullValueHandling.Ignore)]
        public int[] _3D_elements { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] members { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] surfaces { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] solids { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] lines { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string[] directions { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int[] analysis_ids { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object[] numbers { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string diagnostic_info;

        /// <summary>
        /// Copies the error details from a solver error, except diagnostic_info, which stays null.
        /// analysis_ids is set only when analysisId is given, as a one-element array; otherwise it
        /// stays null and is omitted.
        /// </summary>
        public TaskError(int taskId, int? analysisId, SolverTaskError e) : base(taskId)
        {
            this.guid = e.guid;
            this.id = e.id;
            this.type = e.type;
            this.nodes = e.nodes;
            this._1D_elements = e._1D_elements;
            this._2D_elements = e._2D_elements;
            this._3D_elements = e._3D_elements;
            this.members = e.members;
            this.surfaces = e.surfaces;
            this.solids = e.solids;
            this.lines = e.lines;
            this.directions = e.directions;
            this.numbers = e.numbers;
            if (analysisId != null)
            {
                this.analysis_ids = new int[] { analysisId.Value };
            }
        }

        /// <summary>
        /// Builds an error from separate values with no element lists, so all those arrays stay
        /// null and are omitted.
        /// </summary>
        public TaskError(int taskId, int? analysisId, Guid guid, int errorId, string type, string diagnostic_info = null) : base(taskId)
        {
            this.guid = guid;
            this.id = errorId;
            this.type = type;
            if(analysisId != null)
            {
                this.analysis_ids = new int[] { analysisId.Value };
            }
            this.diagnostic_info = diagnostic_info;
        }
    }

    public class Quiting : ComMessage
    {
        [JsonIgnore]
        public const string name = "quiting";

        /// <summary>
        /// Starts as the text ERROR, which each constructor then overwrites.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string result = e_result.ERROR.ToString();
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string diagnostic_info;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? error_id;

        /// <summary>
        /// Turns the local e_result into the name of the matching NewCommunication.Quit.e_result. A
        /// value outside OK, ABORTED and ERROR, such as a cast integer 5, gives ERROR.
        /// </summary>
        public Quiting(e_result result, string diagnostic_info = null, int? error_id = null)
        {
            switch (result)
            {
                case e_result.OK:
                    this.result = NewCommunication.Quit.e_result.OK.ToString();
                    break;
                case e_result.ABORTED:
                    this.result = NewCommunication.Quit.e_result.ABORTED.ToString();
                    break;
                case e_result.ERROR:
                    this.result = NewCommunication.Quit.e_result.ERROR.ToString();
                    break;
                default:
                    this.result = NewCommunication.Quit.e_result.ERROR.ToString();
                    break;
            }
            this.diagnostic_info = diagnostic_info;
            this.error_id = error_id;
        }

        /// <summary>
        /// Same mapping for NewCommunication.Quit.e_result, so both constructors write the same
        /// strings for the same names.
        /// </summary>
        public Quiting(NewCommunication.Quit.e_result result, string diagnostic_info = null, int? error_id = null)
        {
            switch (result)
            {
                case NewCommunication.Quit.e_result.OK:
                    this.result = NewCommunication.Quit.e_result.OK.ToString();
                    break;
                case NewCommunication.Quit.e_result.ABORTED:
                    this.result = NewCommunication.Quit.e_result.ABORTED.ToString();
                    break;
                case NewCommunication.Quit.e_result.ERROR:
                    this.result = NewCommunication.Quit.e_result.ERROR.ToString();
                    break;
                default:
                    this.result = NewCommunication.Quit.e_result.ERROR.ToString();
                    break;
            }
            this.diagnostic_info = diagnostic_info;
            this.error_id = error_id;
        }

        /// <summary>
        /// Local result codes; only their names reach the JSON, as the result text.
        /// </summary>
        public enum e_result
        {
            OK = 0,
            ABORTED = 1,
            ERROR = 2,
        }
    }


    public class ComMessageTask : ComMessage
    {
        /// <summary>
        /// Id of the task the message belongs to, written as the JSON field task.
        /// </summary>
        public int task;

        public ComMessageTask()
        { }
        public ComMessageTask(int task)
        {
            this.task = task;
        }
    }

    public class TaskStart : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "task_start";

        /// <summary>
        /// The operation names announced when the task starts.
        /// </summary>
        public List<string> operations { get; set; }

        public TaskStart() { }
        public TaskStart(int taskId, List<string> operations) : base(taskId)
        {
            this.operations = operations;
        }
    }

    public class TaskOperation : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "task_operation";

        public string operation { get; set; }

        public TaskOperation() { }
        public TaskOperation(int taskId, string operation) : base(taskId)
        {
            this.operation = operation;
        }
    }

    /// <summary>
    /// Marks the end of a task and carries only the task id.
    /// </summary>
    public class TaskEnd : ComMessageTask
    {
        [JsonIgnore]
        public const string name = "task_end";
        public TaskEnd() { }
        public TaskEnd(int taskId) : base(taskId) 
        { }
    }
}
