/*
 * Writes curve-fitting results as UTF-16 JSON files with a ".CuFi_" extension, and reads a whole
 * result folder back. It also defines small model types: graph nodes that can be shifted and cut
 * at an x value, and varying-load profiles that check their arrays when they are built.
 * AnalysesSettings.Create turns the solver input into one ordered list of analysis settings, plus
 * a table of dictionaries that maps each input id to its position in that list. Later calls append
 * to the same list and table: static settings copied for a reason, spectral analyses and footfall
 * analyses each take the next position. The table must stay in step with the list, because every
 * lookup by id indexes the list with the stored position.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using static SolverMi.XML;
using Serilog;
using SolverMc;
using static SolverMc.AnalysesInfo;
#pragma warning disable SG1005

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Function
        {
            public enum function_type { Default = 0, DoNotModify = 6, InitialStrain = 7}
            public enum interpolate_type { Linear = 0, Logarithmic = 1 }
            /// <summary>
            /// Kind of a graph segment; TrimListInX carries a list of these alongside the node
            /// list.
            /// </summary>
            public enum interval_type { Zero = 0, Stiffness = 1, Rigid = 2, Tearing = 3}
            public partial class FittingFunction
            {
                /// <summary>
                /// Writes this result to WorkingFolder under the task name plus ".CuFi_" and the
                /// guid, which is the extension LoadFromFiles looks for. It either returns true or
                /// throws: any failure while building or writing the JSON is rethrown with the file
                /// path, and the first error is kept as the inner exception.
                /// </summary>
                public bool SaveToFile(MinorTask.TaskInfo ti)
                {
                    bool e = false;
                    string name = ti.name + ".CuFi_" + guid.ToString();
                    string filePath = Path.Combine(ti.WorkingFolder, name);
                    try
                    {
                        // The fixed fields are always written, and version 1 is the only version
                        // LoadFromFile accepts.
                        var json = new JObject(
                            new JProperty("version", 1),
                            new JProperty("guid", guid),
                            new JProperty("graf_type", graf_type),
                            new JProperty("number_chain_elements", number_chain_elements),
                            new JProperty("material_type", material_type),
                            new JProperty("diagram_x", diagram_x),
                            new JProperty("diagram_y", diagram_y),
                            new JProperty("eta", eta),
                            new JProperty("e_modulus_viscosity", e_modulus_viscosity),
                            new JProperty("const_retardation", const_retardation)
                        );
                        // Optional values are written only when set, so an absent key stands for
                        // null, and LoadFromFile reads an absent key back as null.
                        if (threshold_norm.HasValue) { json.Add(new JProperty("threshold_norm", threshold_norm.Value)); }
                        if (diff_norm.HasValue) { json.Add(new JProperty("diff_norm", diff_norm.Value)); }
                        // controlled_time is stored divided by 86400, so a value held in seconds
                        // is written as whole days; 172800 is saved as 2. The division is integer
                        // division, so any part of a day is lost. LoadFromFile multiplies the
                        // value back by 86400.
                        if (controlled_time.HasValue) { json.Add(new JProperty("controlled_time", controlled_time.Value / 86400L)); }
                        if (threshold_time_percent.HasValue) { json.Add(new JProperty("threshold_time_percent", threshold_time_percent.Value)); }
                        if (diff_time_percent.HasValue) { json.Add(new JProperty("diff_time_percent", diff_time_percent.Value)); }
                        if (max_diff_percent.HasValue) { json.Add(new JProperty("max_diff_percent", max_diff_percent.Value)); }
                        if (max_diff_time.HasValue) { json.Add(new JProperty("max_diff_time", max_diff_time.Value)); }

                        // Written as UTF-16, the encoding LoadFromFile reads with;
                        // File.WriteAllText replaces an existing file of the same name.
                        File.WriteAllText(filePath, json.ToString(), System.Text.Encoding.Unicode);
                        e = true;
                    }
                    catch (Exception exc)
                    {
                        throw new Exception("Unable to write result of CurveFitting to file " + filePath, exc);
                    }
                    return e;
                }
                /// <summary>
                /// Finds the curve-fitting result folder for name under rootFolder through AnInfo
                /// and loads each file in it whose extension starts with ".CuFi_". It returns true
                /// when at least one file loaded. Otherwise, including when no result folder is
                /// found, it returns false and sets the list to null, so callers must check the
                /// result before using the list.
                /// </summary>
                public static bool LoadFromFiles(string name, string rootFolder, out List<FittingFunction> fittingFunctions)
                {
                    bool e = false;
                    fittingFunctions = new List<FittingFunction>();
                    if (AnInfo.TryLoadAnInfo(rootFolder, e_type.CurveFitting, name, null, out AnInfo anInfo, false))
                    {
                        var dirrInfo = new DirectoryInfo(anInfo.folder);
                        var files = dirrInfo.GetFiles();
                        for (var i = 0; i < files.Length; i++)
                        {
                            // A path extension is the text from the last dot, so a file saved as
                            // the task name plus ".CuFi_" and a guid has an extension starting
                            // with ".CuFi_".
                            if (files[i].Extension.StartsWith(".CuFi_"))
                            {
                                // Files whose extension ends with "_ERR" are deleted rather than
                                // loaded, so they are gone after the first call.
                                if (files[i].Extension.EndsWith("_ERR"))
                                {
                                    files[i].Delete();
                                    continue;
                                }
                                // A file with no version key gives false and is skipped; a missing
                                // file or an unsupported version throws out of this method and
                                // stops the loop.
                                if (LoadFromFile(files[i].FullName, out var funct)) { fittingFunctions.Add(funct); e = true; }
                            }
                        }
                    }
                    if (!e) { fittingFunctions = null; }
                    return e;
                }
                /// <summary>
                /// Rebuilds one FittingFunction from a file written by SaveToFile. It throws when
                /// the file does not exist or its version is not 1. It returns false with a null
                /// result when the JSON has no version key, and true otherwise. Required arrays are
                /// read with ToObject on the indexed token, so an absent array gives a null token
                /// and the call on it throws.
                /// </summary>
                private static bool LoadFromFile(string filePath, out FittingFunction fittingFunction)
                {
                    bool e = false;
                    fittingFunction = null;
                    if (File.Exists(filePath))
                    {
                        // Read as UTF-16, the encoding SaveToFile writes.
                        var json = JObject.Parse(File.ReadAllText(Path.Combine(filePath), System.Text.Encoding.Unicode));
                        if (json.ContainsKey("version"))
                        {
                            int version = (int)json["version"];
                            // The empty branch accepts version 1; any other number stops the load
                            // with an exception.
                            if (version == 1) { }
                            else { throw new Exception("Unsupported version \"" + version.ToString() + "\" of the file " + filePath); }
                            fittingFunction = new FittingFunction();
                            fittingFunction.guid = (Guid)json["guid"];
                            fittingFunction.graf_type = (int)json["graf_type"];
                            fittingFunction.number_chain_elements = (int)json["number_chain_elements"];
                            fittingFunction.material_type = (string)json["material_type"];
                            fittingFunction.diagram_x = (double[])json["diagram_x"].ToObject(typeof(double[]));
                            fittingFunction.diagram_y = (double[])json["diagram_y"].ToObject(typeof(double[]));
                            fittingFunction.eta = (double[])json["eta"].ToObject(typeof(double[]));
                            fittingFunction.e_modulus_viscosity = (double[])json["e_modulus_viscosity"].ToObject(typeof(double[]));
                            // const_retardation is taken only when it is stored as a JSON boolean;
                            // otherwise the field keeps the value a new FittingFunction starts
                            // with.
                            if (json["const_retardation"]?.Type == JTokenType.Boolean) { fittingFunction.const_retardation = (bool)json["const_retardation"]; }
                            // When a key is absent the indexer gives null, so the null-conditional
                            // Type is null and not equal to JTokenType.Null, and the nullable cast
                            // leaves the field null. A key stored as JSON null is skipped.
                            if (json["threshold_norm"]?.Type != JTokenType.Null) { fittingFunction.threshold_norm = (double?)json["threshold_norm"]; }
                            if (json["diff_norm"]?.Type != JTokenType.Null) { fittingFunction.diff_norm = (double?)json["diff_norm"]; }
                            // The value is saved in days after the division in SaveToFile, so it
                            // is multiplied by 86400 to give seconds again.
                            if (json["controlled_time"]?.Type != JTokenType.Null) { fittingFunction.controlled_time = (long?)json["controlled_time"] * 86400L; }
                            if (json["threshold_time_percent"]?.Type != JTokenType.Null) { fittingFunction.threshold_time_percent = (double?)json["threshold_time_percent"]; }
                            if (json["diff_time_percent"]?.Type != JTokenType.Null) { fittingFunction.diff_time_percent = (double?)json["diff_time_percent"]; }
                            if (json["max_diff_percent"]?.Type != JTokenType.Null) { fittingFunction.max_diff_percent = (double?)json["max_diff_percent"]; }
                            if (json["max_diff_time"]?.Type != JTokenType.Null) { fittingFunction.max_diff_time = (double?)json["max_diff_time"]; }
                            e = true;
                        }
                    }
                    else { throw new Exception("Missing result file " + filePath); }
                    return e;
                }
            }

        }
        /// <summary>
        /// A point of a graph whose coordinates change only through SetX and SetY. The static
        /// helpers change the nodes of a list in place, so every list that holds the same node
        /// objects sees the change.
        /// </summary>
        [Serializable]
        public class GraphNode
        {
            public double x { get; private set; }
            public double y { get; private set; }
            public GraphNode(double Ix, double Iy)
            {
                x = Ix;
                y = Iy;
            }
            public void SetX(double x)
            {
                this.x = x;
            }
            public void SetY(double y)
            {
                this.y = y;
            }
            /// <summary>
            /// Adds shift to x of each node from startIx to the end; a zero shift returns without
            /// touching any node. Example: x values 0, 1, 2 with shift 0.5 and startIx 1 become 0,
            /// 1.5, 2.5.
            /// </summary>
            public static void MoveListInX(List<GraphNode> nodes, double shift, int startIx = 0)
            {
                if (shift != 0d)
                {
                    for (int i = startIx; i < nodes.Count; i++)
                    {
                        nodes[i].SetX(nodes[i].x + shift);
                    }
                }
            }
            /// <summary>
            /// Same as MoveListInX but for y, and with no zero-shift test, so a zero shift still
            /// visits each node and sets it to its own value.
            /// </summary>
            public static void MoveListInY(List<GraphNode> nodes, double shift, int startIx = 0)
            {
                for (int i = startIx; i < nodes.Count; i++)
                {
                    nodes[i].SetY(nodes[i].y + shift);
                }
            }
            /// <summary>
            /// Cuts the graph at x = start and returns a new node list with a list of interval
            /// types beside it; the input lists are not changed, but kept nodes are the same
            /// objects. A positive left_right keeps the part before the cut, a negative one the
            /// part after it, and zero gives only the cut node. The cut node comes from
            /// Functions.CalcLinearInterpolation on two neighbouring nodes, so at least two nodes
            /// are needed.
            /// </summary>
            public static (List<GraphNode>, List<Function.interval_type>) TrimListInX(List<GraphNode> nodes, List<Function.interval_type> intervals, int left_right, double start)
            {
                // ix is the segment that holds start. The branches below treat a negative value as
                // before the first node and a value of at least nodes.Count as after the last
                // node.
                var ix = Functions.GetValueSegmentIndex((nodes.Select(x => x.x).ToArray()), start);
                List<GraphNode> ret_v = new List<GraphNode>();
                List<Function.interval_type> ret_itT = new List<Function.interval_type>();
                if(ix < 0) // there is no j for which X[j] <= start, so the point lies before the first node
                {
                    // Extrapolated from the first two nodes. With a negative left_right the whole
                    // graph follows the cut node, so intervals[0] appears for the cut node and
                    // again at the head of the copied list.
                    var yn = Functions.CalcLinearInterpolation((nodes[0].x, nodes[0].y), (nodes[1].x, nodes[1].y), nodes[0].x - start);
                    ret_v.Add(new GraphNode(yn.Item1, yn.Item2));
                    ret_itT.Add(intervals[0]);
                    if (left_right < 0)
                    {
                        ret_v.AddRange(nodes);
                        ret_itT.AddRange(intervals);
                    }
                }
                else if (ix >= nodes.Count) // mimo rozsah posledniho prvku X[X.Count-1], bodu pro rez lezi za poslednim bodem grafu
                {
                    // With a positive left_right the whole graph is kept and the cut node,
                    // extrapolated from the last two nodes, is appended after it; otherwise only
                    // the cut node is returned.
                    if (left_right > 0)
                    {
                        ret_v.AddRange(nodes);
                        ret_itT.AddRange(intervals);
                    }
                    var yn = Functions.CalcLinearInterpolation((nodes[nodes.Count - 2].x, nodes[nodes.Count - 2].y), (nodes[nodes.Count - 1].x, nodes[nodes.Count - 1].y), start - nodes.Last().x);
                    ret_v.Add(new GraphNode(yn.Item1, yn.Item2));
                    ret_itT.Add(intervals.Last());
                }
                else // podle dat
                {
                    // For the part after the cut (left_right <= 0) the walk starts at ix, and for
                    // the part before it at 0. Example with x values 0, 1, 2, 3, start 1.5 and ix
                    // 1: left_right 1 gives node 0 then the cut node, with intervals 0 and 1;
                    // left_right -1 gives the cut node, node 2 and node 3, with intervals 1 and 2.
                    for (int i = left_right <= 0 ? ix : 0; i < nodes.Count - 1; i++)
                    {
                        if (i == ix)
                        {
                            var yn = Functions.CalcLinearInterpolation((nodes[i].x, nodes[i].y), (nodes[i + 1].x, nodes[i + 1].y), start);
                            ret_v.Add(new GraphNode(yn.Item1, yn.Item2));
                            ret_itT.Add(intervals[i]);
                            // For the part after the cut the loop goes on to copy the later nodes;
                            // for the part before it, the cut node ends the list.
                            if (left_right < 0) continue;
                            break;
                        }
                        ret_v.Add(nodes[i]);
                        ret_itT.Add(intervals[i]);
                    }
                    if (left_right < 0)
                    {
                        // The loop stops before the last node, so it is added here without an
                        // interval of its own.
                        ret_v.Add(nodes[nodes.Count - 1]);
                    }
                }
                return (ret_v, ret_itT);
            }
            /// <summary>
            /// Reads count nodes from bytes starting at pos, 16 bytes per node: x as a double in
            /// the first 8 bytes and y in the next 8, in the byte order BitConverter uses on this
            /// machine. Example: pos 0 and count 2 read from bytes 0 and 8, then 16 and 24. The
            /// array must hold at least pos + 16 * count bytes, or BitConverter throws.
            /// </summary>
            public static List<GraphNode> ConvertByteToList(byte[] bytes, int pos, int count)
            {
                List<GraphNode> list = new List<GraphNode>(count);
                for (int i = 0; i < count; i++)
                {
                    list.Add(new GraphNode(BitConverter.ToDouble(bytes, pos + i * 16), BitConverter.ToDouble(bytes, pos + i * 16 + 8)));
                }
                return list;
            }
        }
        /// <summary>
        /// Has no members of its own; VaryingLoad_in_direction and VaryingLoad_along_perimeter
        /// derive from it, so either can be held as this type.
        /// </summary>
        [Serializable]
        public class VaryingLoad
        {
            public VaryingLoad() { }
        }
        /// <summary>
        /// Coefficients paired by index with coordinates along one direction. Every constructor
        /// requires the coordinates to be non-increasing and throws if any value is greater than
        /// the one before it: 10, 5, 5, 0 passes, but 0, 5 fails. It also requires both arrays to
        /// have the same length.
        /// </summary>
        [Serializable]
        public class VaryingLoad_in_direction : VaryingLoad
        {
            public Rotation rotation { get; private set; }
            /// <summary>
            /// Stays z unless a constructor sets it; the constructors that take a z base or two
            /// arrays leave it z and leave rotation null.
            /// </summary>
            public VelkaData.direction direction { get; private set; } = VelkaData.direction.z;
            public double[] coordinate_dis { get; private set; }
            public double[] coef { get; private set; }
            public VaryingLoad_in_direction(SolverMi.XML.varying_load_in_direction_base v, VelkaData VD = null)
            {
                // Rotation is assigned only when the input gives a coordinate system; otherwise it
                // stays null.
                if (v.coordinate_system != null) { rotation = Rotation.AssignRotation(v.coordinate_system, VD); }
                direction = ConvertDirection(v.load_axis_direction);
                coordinate_dis = ConvertDoubleArray(v.coordinate);
                for (int i = 1; i < coordinate_dis.Length; i++)
                {
                    if (coordinate_dis[i] > coordinate_dis[i - 1]) { throw new Exception("Values of \"z\" needs to be in descending order!"); }
                }
                coef = ConvertDoubleArray(v.coefficient);
                if (coordinate_dis.Length != coef.Length) { throw new Exception("Number of \"z\" elements is different from number of \"coef\" elements!"); }
            }
            public VaryingLoad_in_direction(varying_load_in_direction_type v, VelkaData VD)
            {
                if (v.coordinate_system != null) { rotation = Rotation.AssignRotation(v.coordinate_system, VD); }
                direction = ConvertDirection(v.varying_direction);
                coordinate_dis = ConvertDoubleArray(v.coordinate);
                for (int i = 1; i < coordinate_dis.Length; i++)
                {
                    if (coordinate_dis[i] > coordinate_dis[i - 1]) { throw new Exception("Values of \"z\" needs to be in descending order!"); }
                }
                coef = ConvertDoubleArray(v.coefficient);
                if (coordinate_dis.Length != coef.Length) { throw new Exception("Number of \"z\" elements is different from number of \"coef\" elements!"); }
            }
            public VaryingLoad_in_direction(varying_load_in_z_base v)
            {
                coordinate_dis = ConvertDoubleArray(v.z);
                for (int i = 1; i < coordinate_dis.Length; i++)
                {
                    if (coordinate_dis[i] > coordinate_dis[i - 1]) { throw new Exception("Values of \"z\" needs to be in descending order!"); }
                }
                coef = ConvertDoubleArray(v.coefficient_z);
                if (coordinate_dis.Length != coef.Length) { throw new Exception("Number of \"z\" elements is different from number of \"coef\" elements!"); }
            }
            /// <summary>
            /// Keeps the caller's arrays themselves, so later changes to them show in this object
            /// and are not checked again.
            /// </summary>
            public VaryingLoad_in_direction(double[] coeficient_z, double[] distance_z)
            {
                coordinate_dis = distance_z;
                for (int i = 1; i < coordinate_dis.Length; i++)
                {
                    if (coordinate_dis[i] > coordinate_dis[i - 1]) { throw new Exception("Values of \"z\" needs to be in descending order!"); }
                }
                coef = coeficient_z;
                if (coordinate_dis.Length != coef.Length) { throw new Exception("Number of \"z\" elements is different from number of \"coef\" elements!"); }
            }
        }
        /// <summary>
        /// Coefficients in alfa_coeff paired by index with angles in alfa, plus a start angle and
        /// two points. If |first angle| + |last angle| is below 2π, the constructor extends both
        /// lists with zero coefficients until that sum spans a full turn.
        /// </summary>
        [Serializable]
        public class VaryingLoad_along_perimeter : VaryingLoad
        {
            public double start_angle { get; private set; }
            public double[] axisnode1 { get; private set; }
            public double[] axisnode2 { get; private set; }
            public List<double> alfa { get; private set; }
            public List<double> alfa_coeff { get; private set; }
            public VaryingLoad_along_perimeter(varying_load_along_perimeter_base v)
            {
                start_angle = v.start_angle;
                axisnode1 = ConvertPoint(v.axisnode1);
                axisnode2 = ConvertPoint(v.axisnode2);
                alfa = ConverDoubleArrayToList(v.alfa);
                alfa_coeff = ConverDoubleArrayToList(v.coefficient_alfa);
                // The counts must match before any extension, because both lists grow together
                // below.
                if (alfa.Count != alfa_coeff.Count) { throw new Exception("Number of \"alfa\" elements is different from number of \"alfa_coeff\" elements!"); }
                // An empty alfa makes First throw here.
                double dif = Math.Abs(alfa.First()) + Math.Abs(alfa.Last());
                double Pi2 = 2d * Math.PI;
                if (dif < Pi2)
                {
                    double epsilon = 1e-10;
                    // The extension continues in the direction of the last angle: upward when it
                    // is positive, downward when it is zero or negative.
                    double sign = alfa.Last() > 0 ? 1 : -1;
                    // A non-zero last coefficient first gets a point 1e-10 further on with
                    // coefficient 0.
                    if (alfa_coeff.Last() != 0d)
                    {
                        alfa.Add(alfa.Last() + epsilon * sign);
                        alfa_coeff.Add(0);
                    }
                    // Example: alfa 0, π with coefficients 1, 1 gives dif π. The point π + 1e-10
                    // is added first, and since Last now returns it, π + 1e-10 + π is added next;
                    // both have coefficient 0.
                    alfa.Add(alfa.Last() + (Pi2 - dif) * sign);
                    alfa_coeff.Add(0);
                }
            }
        }
        [Serializable]
        public partial class AnalysesSettings
        {
            /// <summary>
            /// All analysis settings in one list. The table maps ids to positions in this list, so
            /// entries may only be appended while the table is in use; removing or reordering
            /// entries would make the stored positions point at the wrong settings.
            /// </summary>
            public List<AnalysisSettings> set { get; private set; } = new List<AnalysisSettings>();
            public analyses_settings_table table { get; set; } = new analyses_settings_table();
            public AnalysesSettings() {}
            /// <summary>
            /// Builds the settings in a fixed order: static, modal, stability, pushover, then time.
            /// Static settings come first, so stability and pushover entries that refer to a static
            /// setting by id find it already in set and in the table. Each group records id to
            /// position in its own dictionary, and Dictionary.Add throws if an id repeats within a
            /// group. SI and VD are passed by ref but are not reassigned here.
            /// </summary>
            public static AnalysesSettings Create(ref SolverMi.XML.solver_input SI, ref VelkaData VD)
            {
                var AS = new AnalysesSettings();
                if (SI.analysis_settings != null)
                {
                    // aggIndex grows once per input entry. A footfall entry in time settings is not
                    // added to set, so its index is given back, and indices stay the same as
                    // positions in set.
                    int aggIndex = -1;
                    if (SI.analysis_settings.static_analysis_settings != null)
                    {
                        int staticAnalysisSettingsLength = SI.analysis_settings.static_analysis_settings.Length;
                        for(int j = 0; j < staticAnalysisSettingsLength; j++)
                        {
                            aggIndex++;
                            AS.table.StaticalSettings.Add((int)SI.analysis_settings.static_analysis_settings[j].id, aggIndex);
                            AS.set.Add(new StaticAnalysis(SI.analysis_settings.static_analysis_settings[j], VD, index: aggIndex));
                        }                        
                    }
                    if (SI.analysis_settings.modal_analysis_settings != null)
                    {
                        int modalAnalysisSettingsLength = SI.analysis_settings.modal_analysis_settings.Length;
                        for (int j = 0; j < modalAnalysisSettingsLength; j++)
                        {
                            aggIndex++;
                            AS.table.ModalSettings.Add((int)SI.analysis_settings.modal_analysis_settings[j].id, aggIndex);
                            AS.set.Add(new ModalAnalysis(SI.analysis_settings.modal_analysis_settings[j], VD, index: aggIndex));
                        }

                    }
                    if (SI.analysis_settings.stability_analysis_settings != null)
                    {
                        for (int j = 0, JJ = SI.analysis_settings.stability_analysis_settings.Length; j < JJ; j++)
                        {
                            aggIndex++;
                            AS.table.StabilitySettings.Add((int)SI.analysis_settings.stability_analysis_settings[j].id, aggIndex);
                            // Linear stability is built without VelkaData; a stability entry that
                            // is neither linear nor nonlinear throws.
                            if (SI.analysis_settings.stability_analysis_settings[j] is linear_stability linearStability) { AS.set.Add(new LinearStabilityAnalysis(linearStability, index: aggIndex)); }
                            else if (SI.analysis_settings.stability_analysis_settings[j] is nonlinear_stability nonlinearStability)
                            {
                                // Exactly one of setting_explicitly and a reference to a static
                                // setting must be given; giving none or both throws.
                                if (nonlinearStability.setting_explicitly == null && nonlinearStability.setting_by_reference_to_static_analysis_settingsSpecified == false) { throw new Exception("Missing setting_explicitly or reference_to_static_analysis_settings in nonlinear_stability!"); }
                                else if (nonlinearStability.setting_explicitly != null && nonlinearStability.setting_by_reference_to_static_analysis_settingsSpecified == true) { throw new Exception("Setting_explicitly and Reference_to_static_analysis_settings cannot be used at the same time in nonlinear_stability!"); }
                                else if (nonlinearStability.setting_by_reference_to_static_analysis_settingsSpecified == true)
                                {
                                    // The referenced static setting is deep-cloned, so the
                                    // stability analysis works on its own copy and the static
                                    // entry in set is left as it was. An unknown id throws from
                                    // the table lookup.
                                    var staticSetting = DeepClone<StaticAnalysisSettings>(AS.table.GetStaticAnalysisSettingsById(AS.set, (int)nonlinearStability.setting_by_reference_to_static_analysis_settings));
                                    AS.set.Add((NonlinearStabilityAnalysis.CreateNonlinearStabilityAnalysis(nonlinearStability, staticSetting, index: aggIndex)));
                                }
                                else { AS.set.Add(new NonlinearStabilityAnalysis(nonlinearStability, VD, index: aggIndex)); }
                            }
                            else { throw new Exception("Wrong analysis settings \"" + SI.analysis_settings.stability_analysis_settings[j].GetType().ToString() + "\"!"); }
                        }
                    }
                    if (SI.analysis_settings.pushover_analysis_settings != null)
                    {
                        for (int j = 0, jj = SI.analysis_settings.pushover_analysis_settings.Length; j < jj; j++)
                        {
                            aggIndex++;
                            // Pushover entries are also built as NonlinearStabilityAnalysis, with
                            // the same one-of-two rule and the same cloning as nonlinear
                            // stability.
                            NonlinearStabilityAnalysis stabilitySettings = null;
                            var ps = SI.analysis_settings.pushover_analysis_settings[j];
                            AS.table.PushOverSettings.Add((int)ps.id, aggIndex);
                            if (ps.setting_explicitly == null && ps.setting_by_reference_to_static_analysis_settingsSpecified == false) { throw new Exception("Missing setting_explicitly or reference_to_static_analysis_settings in nonlinear_stability!"); }
                            else if (ps.setting_explicitly != null && ps.setting_by_reference_to_static_analysis_settingsSpecified == true) { throw new Exception("Setting_explicitly and Reference_to_static_analysis_settings cannot be used at the same time in nonlinear_stability!"); }
                            else if (ps.setting_by_reference_to_static_analysis_settingsSpecified == true)
                            {
                                var staticSetting = DeepClone(AS.table.GetStaticAnalysisSettingsById(AS.set, (int)ps.setting_by_reference_to_static_analysis_settings));
                                stabilitySettings = NonlinearStabilityAnalysis.CreateNonlinearStabilityAnalysis(ps, staticSetting, aggIndex);
                            }
                            else { stabilitySettings = new NonlinearStabilityAnalysis(ps, VD ,aggIndex); }
                            AS.set.Add(stabilitySettings);
                        }
                    }
                    if (SI.analysis_settings.time_analysis_settings != null)
                    {
                        
                        for (int j = 0, J = SI.analysis_settings.time_analysis_settings.Length; j < J; j++)
                        {
                            aggIndex++;
                            
                            // TryCreateTimeAnalysis takes the functions from VD, and a false
                            // result stops the whole build with an exception.
                            if (TimeAnalysis.TryCreateTimeAnalysis(VD.functions, SI.analysis_settings.time_analysis_settings[j], aggIndex, out var timeAnalysis))
                            {
                                if (SI.analysis_settings.time_analysis_settings[j] is footfall_analysis) { aggIndex--; }
                                else
                                {
                                    // Keys here come from the created analysis (its id and ix),
                                    // while the other groups use the input id and aggIndex.
                                    AS.table.TimeSettings.Add(timeAnalysis.id, timeAnalysis.ix);
                                    AS.set.Add(timeAnalysis);
                                }
                            }
                            else { throw new Exception("Some error in loading of time analysis settings!"); }
                            
                        }
                        
                    }
                }
                return AS;
            }
            [Serializable]
            public partial class analyses_settings_table
            {
                /// <summary>
                /// Each dictionary maps an id to a position in set. Create fills StaticalSettings,
                /// ModalSettings, StabilitySettings, PushOverSettings and TimeSettings; the Add
                /// methods below fill SpectralSettings and add further TimeSettings entries.
                /// </summary>
                public Dictionary<int, int> StaticalSettings
                {
                    get
                    {
                        return staticalSettings;
                    }
                    set
                    {
                        staticalSettings = value;
                    }
                }
                /// <summary>
                /// Maps an original static id to the id, not the position, of its copy made for an
                /// imperfection; the Tda and LinPhase dictionaries do the same for their reasons.
                /// The copy id is then looked up again in StaticalSettings.
                /// </summary>
                public Dictionary<int, int> StaticalSettingsImpCopy
                {
                    get
                    {
                        return staticalSettingsImpCopy;
                    }
                    set
                    {
                        staticalSettingsImpCopy = value;
                    }
                }
                public Dictionary<int, int> StaticalSettingsLinPhaseCopy
                {
                    get
                    {
                        return staticalSettingsLinPhaseCopy;
                    }
                    set
                    {
                        staticalSettingsLinPhaseCopy = value;
                    }
                }
                public Dictionary<int, int> StaticalSettingsTdaCopy
                {
                    get
                    {
                        return staticalSettingsTdaCopy;
                    }
                    set
                    {
                        staticalSettingsTdaCopy = value;
                    }
                }
                public Dictionary<int, int> ModalSettings
                {
                    get
                    {
                        return modalSettings;
                    }
                    set
                    {
                        modalSettings = value;
                    }
                }
                public Dictionary<int, int> StabilitySettings
                {
                    get
                    {
                        return stabilitySettings;
                    }
                    set
                    {
                        stabilitySettings = value;
                    }
                }
                public Dictionary<int, int> PushOverSettings
                {
                    get
                    {
                        return pushOverSettings;
                    }
                    set
                    {
                        pushOverSettings = value;
                    }
                }
                public Dictionary<int, int> SpectralSettings
                {
                    get
                    {
                        return spectralSettings;
                    }
                    set
                    {
                        spectralSettings = value;
                    }
                }
                public Dictionary<int, int> TimeSettings
                {
                    get
                    {
                        return timeSettings;
                    }
                    set
                    {
                        timeSettings = value;
                    }
                }
                /// <summary>
                /// Goes from id to position through StaticalSettings and casts the entry. An
                /// unknown id throws with the id in the message, and an entry of another type fails
                /// the cast.
                /// </summary>
                public StaticAnalysisSettings GetStaticAnalysisSettingsById(List<AnalysisSettings> set, int i)
                {
                    return (StaticAnalysisSettings)set[IdToIxStaticAnalysisSettings(i)];
                }
                public int IdToIxStaticAnalysisSettings(int i)
                {
                    if (StaticalSettings.TryGetValue(i, out var ret)) { return ret; }
                    else { throw new Exception("Statical analysis \"" + i.ToString() + "\" was not found!"); }
                }
                /// <summary>
                /// Works like GetStaticAnalysisSettingsById, but for modal settings through
                /// IdToIxModalAnalysisSettings.
                /// </summary>
                public ModalAnalysis GetModalAnalysisSettingsById(List<AnalysisSettings> set, int i)
                {
                    return (ModalAnalysis)set[IdToIxModalAnalysisSettings(i)];
                }
            }
            /// <summary>
            /// Returns the static setting for id, adjusted for reason, and makes the copy only once
            /// per original id and reason, so a later call with the same pair returns the stored
            /// copy. The first call deep-clones the original, appends the clone to set, registers
            /// it in StaticalSettings under a new negative id, and records original id to copy id.
            /// It then applies the matching Fix method to the clone only.
            /// </summary>
            public StaticAnalysisSettings GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(int id, e_copyReason reason)
            {
                var staticalSettings = table.GetStaticAnalysisSettingsById(set, id);
                var staticOriId = id;
                if (reason == e_copyReason.imperfection && table.StaticalSettingsImpCopy.TryGetValue(staticOriId, out var impRet))
                {
                    staticalSettings = table.GetStaticAnalysisSettingsById(set, impRet);
                }
                else if (reason == e_copyReason.tda && table.StaticalSettingsTdaCopy.TryGetValue(staticOriId, out var impTda))
                {
                    staticalSettings = table.GetStaticAnalysisSettingsById(set, impTda);
                }
                else if (reason == e_copyReason.linPhase && table.StaticalSettingsLinPhaseCopy.TryGetValue(staticOriId, out var impLinPhase))
                {
                    staticalSettings = table.GetStaticAnalysisSettingsById(set, impLinPhase);
                }
                else
                {
                    staticalSettings = DeepClone(staticalSettings);

                    // The new id is one below both the smallest id in use and zero, so it is
                    // negative and not yet used. Example: ids 1, 2, 5 give -1, and the next copy
                    // then gets -2. The lookup above succeeded, so the dictionary is not empty and
                    // Min does not throw.
                    int id2 = Math.Min(table.StaticalSettings.Keys.Min(), 0) - 1;
                    staticalSettings.SetId(id2);
                    // The position is set.Count, which is the index the Add below gives the clone;
                    // SetIx must run before that Add.
                    staticalSettings.SetIx(set.Count);
                    set.Add(staticalSettings);
                    table.StaticalSettings.Add(staticalSettings.id, staticalSettings.ix);
                    if (reason == e_copyReason.imperfection)
                    {
                        table.StaticalSettingsImpCopy.Add(staticOriId, staticalSettings.id);
                        staticalSettings.FixDueToTheImperfection();
                    }
                    else if (reason == e_copyReason.tda)
                    {
                        table.StaticalSettingsTdaCopy.Add(staticOriId, staticalSettings.id);
                        staticalSettings.FixDueToTda();
                    }
                    else if (reason == e_copyReason.linPhase)
                    {
                        table.StaticalSettingsLinPhaseCopy.Add(staticOriId, staticalSettings.id);
                        staticalSettings.FixDueToTheLinPhase();
                    }
                }

                return staticalSettings;
            }
            /// <summary>
            /// Appends one spectral analysis to set and returns it. Its key in SpectralSettings is
            /// the number of spectral entries so far, so keys run 0, 1, 2, and the value is its
            /// position in set. Example: with 12 entries in set and no spectral ones, the first
            /// call stores 0 to 12 and passes both numbers to the constructor.
            /// </summary>
            public AnalysisSettings AddSpectralAnalysis((Function funct, SpectralAnalysis.e_spectrumType type) spectrum,
                int modalAnalysisId, List<int> mode_shapes, List<double> damping_of_shapes, SpectralAnalysis.MethodClass method,
                direction? direction,
                double scale_factor, double? rotationZ,
                (double x, double y, double z)? spacialCoeffs,
                (double? x, double? y) ecc,
                SpectralAnalysis.e_torsion_about_z_sign? torsion_about_z_sign,
                double? filter_total_modal_mass_ratio,
                double? filter_min_modal_mass_ratio)
            {
                int aggInterIndex = set.Count;
                int ix = table.SpectralSettings.Count;
                table.SpectralSettings.Add(ix, aggInterIndex);
                set.Add(new SpectralAnalysis(spectrum, modalAnalysisId, mode_shapes, damping_of_shapes, method,
                    direction, scale_factor, rotationZ, spacialCoeffs, ecc, torsion_about_z_sign,
                    filter_total_modal_mass_ratio, filter_min_modal_mass_ratio, ix, aggInterIndex));
                return set.Last();
            }
            public AnalysisSettings AddFootfallAnalysis(SolverMi.XML.footfall_analysis setting, int modalAnalysisId, int function_load_id)
            {
                // aggIndex is set.Count, which is the position at which this entry is added.
                int aggIndex = set.Count;
                // The new time key is one above the largest key so far, or 1 when there is none:
                // keys 3 and 7 give 8. This keeps it apart from the time keys already in the
                // table.
                int ix = table.TimeSettings.Count > 0 ? table.TimeSettings.Keys.Max() + 1 : 1;
                table.TimeSettings.Add(ix, aggIndex);
                // Maximal frequency and vibration dose value are passed only when their Specified
                // flags are set; otherwise they stay null.
                double? f_max = null; if (setting.maximal_frequencySpecified) { f_max = setting.maximal_frequency; }
                double? vd_req = null; if (setting.vibration_dose_valueSpecified) { vd_req = setting.vibration_dose_value; }
                // The option values are passed by name through ToString, and the new entry is
                // appended at position aggIndex.
                set.Add(new TimeAnalysis.FootfallAnalysis(ix, aggIndex, VelkaData.CreateDamping(setting.damping), modalAnalysisId, f_max, vd_req, setting.weight_walker, setting.combination_method.ToString(), setting.type.ToString(), setting.excitation_method.ToString(), setting.norm_type.ToString(), function_load_id));
                return set.Last();
            }
        }


    }
}
