/*
 * Turns solver input read from XML into model objects and, for mesh settings, into text command
 * lines. FiniteElementsData builds one FiniteElementData per input block and keeps an
 * id-to-position map for lookup. ApplyDeactivation prunes an existing block against a mesh.
 * TimeDependent.Convert reads a time-analysis setting, and CreateNew then fixes the start and end
 * times and builds the step function through AddTimes. Each refinement class copies its XML
 * settings in its constructor and appends formatted lines, each ending in a newline, through its
 * AddLinesToListDIV method.
 */
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Holds the finite-element data blocks of one input in input order, with a lookup from
        /// block id to list position. An instance made by the parameterless constructor is empty,
        /// and every id lookup on it throws.
        /// </summary>
        [Serializable]
        public class FiniteElementsData
        {
            /// <summary>
            /// Maps each block id from the input to its position in finite_element_data. Both
            /// collections are filled together in the same loop, so each stored position stays
            /// valid.
            /// </summary>
            public Dictionary<int, int> finite_element_data_ID {get; private set; } = new Dictionary<int, int>();
            public List<FiniteElementData> finite_element_data {get; private set;} = new List<FiniteElementData>();
            public FiniteElementsData()
            {

            }
            /// <summary>
            /// Reads each input block in array order. Its id goes into the map with the array index
            /// as value, and the block itself is appended to the list. Example: blocks with ids 7
            /// and 3 give the map {7: 0, 3: 1}. A repeated id makes Dictionary.Add throw. A null
            /// block array leaves both collections empty.
            /// </summary>
            public FiniteElementsData(ref SolverMi.XML.solver_input si)
            {
                if (si.finite_element_data_blocks != null)
                {
                    int ix_max;
                    int ix;
                    ix_max = si.finite_element_data_blocks.Length;
                    for (ix = 0; ix < ix_max; ix++)
                    {
                        finite_element_data_ID.Add((int)si.finite_element_data_blocks[ix].id, ix);
                        finite_element_data.Add(new FiniteElementData(si.finite_element_data_blocks[ix], ix));
                    }
                }
            }

            /// <summary>
            /// Resolves the id to a position through the map and returns the block at that
            /// position, so an unknown id surfaces as the exception thrown by
            /// FiniteElementDataIdToIx.
            /// </summary>
            public FiniteElementData GetFiniteElementDataById(int i)
            {
                return finite_element_data[FiniteElementDataIdToIx(i)];
            }
            /// <summary>
            /// Uses TryGetValue so that a missing id ends in an exception whose message names the
            /// id, rather than in a KeyNotFoundException.
            /// </summary>
            private int FiniteElementDataIdToIx(int i)
            {
                if (finite_element_data_ID.TryGetValue(i, out int ix))
                {
                    return ix;
                }
                throw new Exception("Unable to find finite element data ID: \"" + i.ToString() + "\".");
            }
        }
        [Serializable]
        public partial class FiniteElementData
        {
            public int id { get; private set; }
            public List<FiniteElementData1dCenter> finite_element_data_1d_center { get; private set; } = new List<FiniteElementData1dCenter>();
            public List<FiniteElementData2dCenter> finite_element_data_2d_center { get; private set; } = new List<FiniteElementData2dCenter>();
            public List<FiniteElementData3dCenter> finite_element_data_3d_center { get; private set; } = new List<FiniteElementData3dCenter>();
            /// <summary>
            /// Copies one input block into three per-dimension lists. For each dimension the center
            /// entries are appended first and the section entries after them, both into the same
            /// center list. Each entry records its position within its own source array, so a
            /// center entry and a section entry can carry the same ix.
            /// </summary>
            public FiniteElementData(finite_element_data_block RS, int index)
            {
                int ix_max;
                int ix;
                id = ConvertUint(RS.id);
                #region 1d
                // Null containers or null arrays are skipped, so a block may leave any of the
                // three lists empty.
                if (RS.elements_1d != null)
                {
                    if (RS.elements_1d.center != null)
                    {
                        ix_max = RS.elements_1d.center.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            finite_element_data_1d_center.Add(new FiniteElementData1dCenter(RS.elements_1d.center[ix], ix));
                        }
                    }
                    if (RS.elements_1d.section != null)
                    {
                        ix_max = RS.elements_1d.section.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            finite_element_data_1d_center.Add(new FiniteElementData1dCenter(RS.elements_1d.section[ix], ix));
                        }
                    }
                }
                #endregion
                #region 2d
                if (RS.elements_2d != null)
                {
                    if (RS.elements_2d.center != null)
                    {
                        ix_max = RS.elements_2d.center.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            finite_element_data_2d_center.Add(new FiniteElementData2dCenter(RS.elements_2d.center[ix], ix));
                        }
                    }
                    if (RS.elements_2d.section != null)
                    {
                        ix_max = RS.elements_2d.section.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            // Section entries for surfaces are built with an extra true argument,
                            // unlike the center entries above and the one-dimensional sections.
                            finite_element_data_2d_center.Add(new FiniteElementData2dCenter(RS.elements_2d.section[ix], ix, true));
                        }
                    }
                }
                #endregion
                #region 3d
                if (RS.elements_3d != null)
                {
                    if (RS.elements_3d.center != null)
                    {
                        ix_max = RS.elements_3d.center.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            finite_element_data_3d_center.Add(new FiniteElementData3dCenter(RS.elements_3d.center[ix], ix));
                        }
                    }
                    // A non-empty material array stops construction with an exception on its first
                    // item; a null or empty array is accepted.
                    if (RS.elements_3d.material != null)
                    {
                        ix_max = RS.elements_3d.material.Length;
                        for (ix = 0; ix < ix_max; ix++)
                        {
                            throw new Exception("Finite element data block: elements_3d.material is not supported yet!");
                        }
                    }
                }
                #endregion
            }
            /// <summary>
            /// Builds a block from a ready list of surface entries. The given list object itself is
            /// stored, so changes made through either reference are seen by both. With null, the
            /// fresh empty list stays. The id and the other two lists keep their defaults.
            /// </summary>
            public FiniteElementData(List<FiniteElementData2dCenter> finite_element_data_2d_center = null)
            {
                if (finite_element_data_2d_center != null)
                {
                    this.finite_element_data_2d_center = finite_element_data_2d_center;
                }
            }
            /// <summary>
            /// Removes from a block the elements that belong to deactivated members, surfaces and
            /// solids of the mesh. Nothing happens when either argument is null or when all three
            /// id sets are empty. For each dimension that has both entries and deactivated ids,
            /// every entry is passed the elements of every deactivated macro object. Entries left
            /// with no element ids are then dropped from their list.
            /// </summary>
            public static void ApplyDeactivation(FiniteElementData fed, StructureModification.DeactivationModification deactivation, Mesh mesh)
            {
                if (deactivation != null && fed != null)
                {
                    int all_sum = deactivation.Members.Count + deactivation.Surfaces.Count + deactivation.Solids.Count;
                    if (all_sum > 0)
                    {
                        int list_max = fed.finite_element_data_1d_center.Count;
                        if (list_max > 0 && deactivation.Members.Count > 0)
                        {
                            // Walks backwards so that RemoveAt only shifts entries already
                            // visited. A forward loop over the saved count would skip entries or
                            // run past the end after a removal.
                            for (int ix = list_max - 1; ix >= 0; ix--)
                            {
                                foreach (int id in deactivation.Members)
                                {
                                    // Each deactivated member id is looked up in mesh.mto.macro1d,
                                    // and the elements it returns are passed to the entry's
                                    // DeleteElements. The surface and solid loops below do the
                                    // same with macro2d and macro3d.
                                    fed.finite_element_data_1d_center[ix].DeleteElements(mesh.mto.macro1d[id].GetElements());
                                }
                                // The emptiness test runs after all deletions for this entry, so
                                // an entry is dropped only when no element id at all is left.
                                if (fed.finite_element_data_1d_center[ix].elementIds.Count < 1)
                                {
                                    fed.finite_element_data_1d_center.RemoveAt(ix);
                                }
                            }
                        }
                        list_max = fed.finite_element_data_2d_center.Count;
                        if (list_max > 0 && deactivation.Surfaces.Count > 0)
                        {
                            for (int ix = list_max - 1; ix >= 0; ix--)
                            {
                                foreach (int id in deactivation.Surfaces)
                                {
                                    fed.finite_element_data_2d_center[ix].DeleteElements(mesh.mto.macro2d[id].GetElements());
                                }
                                if (fed.finite_element_data_2d_center[ix].elementIds.Count < 1)
                                {
                                    fed.finite_element_data_2d_center.RemoveAt(ix);
                                }
                            }
                        }
                        list_max = fed.finite_element_data_3d_center.Count;
                        if (list_max > 0 && deactivation.Solids.Count > 0)
                        {
                            for (int ix = list_max - 1; ix >= 0; ix--)
                            {
                                foreach (int id in deactivation.Solids)
                                {
                                    fed.finite_element_data_3d_center[ix].DeleteElements(mesh.mto.macro3d[id].GetElements());
                                }
                                if (fed.finite_element_data_3d_center[ix].elementIds.Count < 1)
                                {
                                    fed.finite_element_data_3d_center.RemoveAt(ix);
                                }
                            }
                        }
                        if (fed.IsEmpty())
                        {
                            fed = null;
                        }
                    }
                }
            }
            public bool IsEmpty() // if all_sum < 1 -> true
            {
                int all_sum = finite_element_data_1d_center.Count + finite_element_data_2d_center.Count + finite_element_data_3d_center.Count;
                return all_sum < 1;
            }

            [Serializable]
            public partial class FiniteElementDataBlockElementBase
            {
                public int id { get; private set; }
                public int ix { get; private set; }
                public List<int> elementIds { get; private set; } = new List<int>();
                /// <summary>
                /// Copies the id and every element number of an input element group; ix is the
                /// position the caller gives for the group in its source array. A null elem array
                /// makes the loop throw a NullReferenceException.
                /// </summary>
                public FiniteElementDataBlockElementBase(finite_element_data_block_element_base RS, int index)
                {
                    id = (int)RS.id;
                    ix = index;
                    for (int i = 0; i < RS.elem.Length; i++)
                    {
                        elementIds.Add((int)RS.elem[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Describes how the time of a time-dependent analysis is split into steps. The time
        /// distribution, increment count and optional first step come from input through Convert.
        /// The times, the analysis type and the step function are set when CreateNew calls
        /// AddTimes. The function maps a step index x to a time y.
        /// </summary>
        [Serializable]
        public class TimeDependent
        {
            public enum e_time_distribution { linear, logarithmic, function }
            public enum e_type {
                linear, // bude linearní analýza (bylo reaction_load)
                nonlinear, // bude nelineární analýza (bylo load)
                reference, // bude nelineární analýza a bude vedle toho i analýza referenční
                reference_linear // bude nelineární analýza a bude vedle toho i analýza referenční linearní
            }
            public e_time_distribution time_distribution { get; private set; } // jak se časová osa rozdělí
            public double time_start { get; private set; } // jaký je počáteční čas (připočítává se k inicializačním hodnotám z čase předešlého)
            public double time_end { get; private set; } // jaký je koncový čas v rámci zadané časové osy, nikoli v rámci zatížení
            public bool only_calculation_at_t_start { get; private set; } // pokud je true, pak není doba analyzy (get_analysis_time) ovlivněna časovou osou (počítá se jen jednou v čase time_start)
            public e_type typ { get; private set; }
            public int? increments { get; private set; } // null -> funkce definující prirustky by mela sama obsahovat 'm + 2' bodu; time_distribution == linear, logarithmic
            public double? initial_timestep { get; private set; } // null -> ; time_distribution == logarithmic
            public Function function { get; private set; } // null -> ; if time_distribution == function: obsahuje m + 1 bodu, x = <1, m + 1>
            /// <summary>
            /// Picks the settings by the runtime type of the input. Linear settings go through the
            /// double constructor. Function settings keep the increment count only when it is
            /// marked as specified, and build the function from the input diagram. Logarithmic
            /// settings always take the increment count, and take the first step only when it is
            /// specified. A null input or any other subtype returns null. The type stays at its
            /// default, linear, and both times stay 0 until CreateNew runs.
            /// </summary>
            public static TimeDependent Convert(VelkaData VD, time_dependent_analysis_setting_base tda)
            {
                TimeDependent td = null;
                if (tda != null)
                {
                    switch (tda)
                    {
                        case time_dependent_analysis_setting_linear linear:
                            // The count is widened to double here and rounded back to int by the
                            // constructor, so a whole count comes through unchanged.
                            td = new TimeDependent((double)linear.time_increments);
                            break;
                        case time_dependent_analysis_setting_function func:
                            td = new TimeDependent();
                            td.time_distribution = e_time_distribution.function;
                            if (func.time_incrementsSpecified)
                            {
                                td.increments = func.time_increments;
                            }
                            td.function = new Function(GetDiagramXYFromBase(VD, func.function), false, false, Function.function_type.DoNotModify, false, null, false);
                            break;
                        case time_dependent_analysis_setting_logarithmic logarithmic:
                            td = new TimeDependent();
                            td.time_distribution = e_time_distribution.logarithmic;
                            td.increments = logarithmic.time_increments;
                            if (logarithmic.initial_time_stepSpecified)
                            {
                                td.initial_timestep = logarithmic.initial_time_step;
                            }
                            break;
                    }
                }
                return td;
            }
            public TimeDependent()
            {

            }
            public TimeDependent(e_type typ)
            {
                this.typ = typ;
            }
            public TimeDependent(double time_start, double time_end)
            {
                this.time_start = time_start;
                this.time_end = time_end;
            }
            /// <summary>
            /// Sets up a linear distribution. Convert.ToInt32 rounds a fractional count to the
            /// nearest integer, with halves going to the even neighbour, so 2.5 gives 2.
            /// </summary>
            public TimeDependent(double increments)
            {
                time_distribution = e_time_distribution.linear;
                this.increments = System.Convert.ToInt32(increments);
            }
            /// <summary>
            /// Both linear kinds count as linear and both reference kinds count as reference, so
            /// reference_linear answers true to IsLinear and to IsReference alike.
            /// </summary>
            public bool IsLinear()
            {
                return typ == e_type.linear || typ == e_type.reference_linear;
            }
            public bool IsReference()
            {
                return typ == e_type.reference || typ == e_type.reference_linear;
            }
            /// <summary>
            /// Counts the function's nodes minus two, so a function with 5 nodes gives 3. The
            /// function must already be set, either by Convert for a function distribution or by
            /// AddTimes; otherwise the call throws a NullReferenceException.
            /// </summary>
            public int GetIncrements()
            {
                return function.nodes.Count - 2;
            }
            /// <summary>
            /// Text form of GetIncrements, with the same need for a set function.
            /// </summary>
            public string ProTimeIncrements()
            {
                return GetIncrements().ToString();
            }
            /// <summary>
            /// Builds the copy used for one load. It takes DeepClone of td and marks the copy as
            /// computed only at the start when asked, or when both times are equal. It then builds
            /// the step function for the given times and sets the type from the linear flag, so the
            /// reference kinds do not carry over. The flag must be set before AddTimes, because the
            /// step function depends on GetAnalysisTime and, for logarithmic steps, on the flag
            /// itself.
            /// </summary>
            public static TimeDependent CreateNew(TimeDependent td, bool only_calculation_at_t_start, double time_start, double time_end, bool linear)
            {
                TimeDependent clone = DeepClone(td, false);
                clone.only_calculation_at_t_start = only_calculation_at_t_start || time_start == time_end;
                clone.AddTimes(time_start, time_end);
                clone.typ = linear ? e_type.linear : e_type.nonlinear;
                return clone;
            }
            /// <summary>
            /// Gives the span the steps cover: 0 for a start-only calculation, otherwise end minus
            /// start, for example 40 - 10 = 30. The sign is not checked, so an end before the start
            /// gives a negative span.
            /// </summary>
            public double GetAnalysisTime()
            {
                if (only_calculation_at_t_start)
                {
                    return 0;
                }
                else
                {
                    return time_end - time_start;
                }
            }
            /// <summary>
            /// Stores the times and rebuilds the step function for the current distribution. Linear
            /// and logarithmic distributions need increments to be set, because increments.Value
            /// throws InvalidOperationException on null. The function distribution keeps the
            /// function read by Convert and generates no nodes.
            /// </summary>
            private void AddTimes(double time_start, double time_end)
            {
                this.time_start = time_start;
                this.time_end = time_end;
                switch (time_distribution)
                {
                    // Evenly spaced steps: node 0 is at time_start and each following node adds
                    // span / increments. Example: start 10, end 40 and 3 increments give the nodes
                    // (0, 10), (1, 20), (2, 30), (3, 40). For a start-only calculation the span is
                    // 0, so every node sits at time_start. With 0 increments only node 0 is
                    // written. Because the value is built up by repeated addition, the last node
                    // can differ from time_end by rounding.
                    case e_time_distribution.linear:
                        diagram_xy diagram = new diagram_xy
                        {
                            diagram_end = extrapolation_type.YIELDING,
                            diagram_endSpecified = true,
                            node = new diagram_xyNode[increments.Value + 1]
                        };
                        double node_value = this.time_start;
                        diagram.node[0] = new diagram_xyNode { x = 0, y = node_value, xSpecified = true, ySpecified = true };
                        double increment = GetAnalysisTime() / (double)increments.Value;
                        node_value += increment;
                        for (int i = 0; i < increments.Value; i++)
                        {
                            diagram.node[i + 1] = new diagram_xyNode { x = i + 1, y = node_value, xSpecified = true, ySpecified = true };
                            node_value += increment;
                        }
                        function = new Function(diagram, false, false, Function.function_type.DoNotModify, true, null, true);
                        break;
                    case e_time_distribution.function:
                        diagram = new diagram_xy();
                        break;
                    // Steps that grow geometrically. Let a be increments, minus one when a first
                    // step is given. The raw weights are a, a^2, up to a^a, and the node times
                    // follow their running sums divided by their total. Each step is therefore
                    // roughly a times the one before, and the last node lands on time_end.
                    case e_time_distribution.logarithmic:
                        diagram = new diagram_xy
                        {
                            diagram_end = extrapolation_type.YIELDING,
                            diagram_endSpecified = true,
                            node = new diagram_xyNode[increments.Value + 1]
                        };
                        node_value = this.time_start;
                        diagram.node[0] = new diagram_xyNode { x = 0, y = node_value, xSpecified = true, ySpecified = true };
                        double analysis_time = GetAnalysisTime();
                        List<long> sum_list = new List<long>(increments.Value);
                        List<long> iteminc_list = new List<long>(increments.Value);
                        // item is 1 when node 1 is reserved for the fixed first step, otherwise 0,
                        // so the generated nodes start at index item + 1.
                        int item = initial_timestep != null ? 1 : 0;
                        int a = increments.Value - item;
                        sum_list.Add(a);
                        iteminc_list.Add(a);
                        // Each weight is the previous weight times a, and sum_list[k] holds the
                        // sum of the first k + 1 weights. Example: a = 3 gives the weights 3, 9,
                        // 27 and the sums 3, 12, 39. The largest weight is a to the power a, which
                        // fits in a long only while a is 15 or less.
                        for (int i = 1; i < a; i++)
                        {
                            iteminc_list.Add(iteminc_list[i - 1] * a);
                            sum_list.Add(iteminc_list.Sum());
                        }
                        // The total equals the last running sum, so the final generated node uses
                        // a ratio of exactly 1.
                        long vector_sum = iteminc_list.Sum();
                        
                        // With a first step and a real time span, the step must not go past
                        // time_end. Node 1 is then placed at time_start plus the step, and the
                        // remaining span shrinks by the step. For a start-only calculation, node 1
                        // stays at time_start and no check is made.
                        if (initial_timestep != null)
                        {
                            if (!only_calculation_at_t_start)
                            {
                                if (this.time_start + initial_timestep.Value > this.time_end)
                                {
                                    throw new Exception("Wrong initial_timestep for logarithmic time function! time_start + initial_timestep > time_end !!!");
                                }
                                analysis_time -= initial_timestep.Value;
                                diagram.node[1] = new diagram_xyNode { x = 1, y = node_value + initial_timestep.Value, xSpecified = true, ySpecified = true };
                            }
                            else
                            {
                                diagram.node[1] = new diagram_xyNode { x = 1, y = node_value, xSpecified = true, ySpecified = true };
                            }
                        }
                        // The loop covers i from item to increments - 1, so it fills nodes item +
                        // 1 through increments, which is the last slot of the array.
                        int stop_value = increments.Value;
                        for (int i = item; i < stop_value; i++)
                        {
                            // Places node i + 1 at time_start + sum_list[i - item] / total * span,
                            // shifted by the first step when that step was applied. Example
                            // without a first step: start 0, end 39 and 3 increments give the
                            // times 0, 3, 12, 39. Example with a first step of 1: start 0, end 10
                            // and 3 increments give a = 2, sums 2 and 6, a span of 9 and the times
                            // 0, 1, 4, 10.
                            node_value = (double)(sum_list[i - item] / (double)vector_sum * analysis_time + this.time_start) + ((initial_timestep == null || only_calculation_at_t_start) ? 0.0 : initial_timestep.Value);
                            diagram.node[i + 1] = new diagram_xyNode { x = i + 1, y = node_value, xSpecified = true, ySpecified = true };
                        }
                        function = new Function(diagram, false, false, Function.function_type.DoNotModify, true, null, true);
                        break;
                        
                }
                return;
            }
        }

        public partial class MeshSettings
        {
            public partial class Refinement
            {
                public partial class Rectangular : Nodal
                {
                    /// <summary>
                    /// Copies the element length and the two direction vectors from input. A vector
                    /// missing from the input leaves its field untouched here.
                    /// </summary>
                    public Rectangular(nodal_mesh_refinement_rectangular r, VelkaData vd) : base(r, vd)
                    {
                        FE_length = r.inside_finite_element_length;
                        if (r.vectorU != null)
                        {
                            vectorU = new double[3] { r.vectorU.x, r.vectorU.y, r.vectorU.z };
                        }
                        if (r.vectorV != null)
                        {
                            vectorV = new double[3] { r.vectorV.x, r.vectorV.y, r.vectorV.z };
                        }
                    }
                    /// <summary>
                    /// Writes one DENR line for every node and then one for every point. Each line
                    /// holds three coordinates, the U vector, the V vector and the element length,
                    /// separated by five spaces and ended with a newline. Numbers are formatted
                    /// with the current culture, so the decimal separator follows it.
                    /// </summary>
                    public void AddLinesToListDIV(List<string> list)
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            list.Add("DENR     " + nodes[i].coordinate[0].ToString() + "     " + nodes[i].coordinate[1].ToString() + "     " + nodes[i].coordinate[2].ToString() + "     " + vectorU[0].ToString() + "     " + vectorU[1].ToString() + "     " + vectorU[2].ToString() + "     " + vectorV[0].ToString() + "     " + vectorV[1].ToString() + "     " + vectorV[2].ToString() + "     " + FE_length.ToString() + System.Environment.NewLine);
                        }
                        foreach (double[] point in points)
                        {
                            list.Add($"DENR     {point[0]}     {point[1]}     {point[2]}     {vectorU[0]}     {vectorU[1]}     {vectorU[2]}     {vectorV[0]}     {vectorV[1]}     {vectorV[2]}     {FE_length}{System.Environment.NewLine}");
                        }
                    }
                }
                /// <summary>
                /// Base for line refinements: holds the refined line ids and the layer count shared
                /// by all three kinds, and routes creation and output to them.
                /// </summary>
                [Serializable]
                public class Line
                {
                    public List<int> lines { get; private set; } = new List<int>();
                    public int layers { get; private set; }
                    /// <summary>
                    /// A null line array leaves the list empty, while the layer count is always
                    /// read.
                    /// </summary>
                    public Line(line_mesh_refinement_base b)
                    {
                        if (b.lines != null)
                        {
                            int lines_count = b.lines.Length;
                            for (int i = 0; i < lines_count; i++)
                            {
                                this.lines.Add((int)b.lines[i]);
                            }
                        }
                        this.layers = (int)b.layers_count;
                    }
                    /// <summary>
                    /// Chooses the subclass by the runtime type of the input; any other type throws
                    /// with the type name in the message.
                    /// </summary>
                    public static Line Create(line_mesh_refinement_base b)
                    {
                        switch (b)
                        {
                            case line_mesh_refinement_number_of_finite_elements: return new LineElementCount((line_mesh_refinement_number_of_finite_elements)b);
                            case line_mesh_refinement_target_finite_element_length: return new LineElementLength((line_mesh_refinement_target_finite_element_length)b);
                            case line_mesh_refinement_gradually: return new LineGradually((line_mesh_refinement_gradually)b);
                            default: throw new Exception("Unknown Line Refinement \"" + b.GetType().ToString() + "\".");
                        }
                    }
                    /// <summary>
                    /// The subclasses hide this method with new instead of overriding it. A call
                    /// through a Line reference therefore lands here and is routed by runtime type
                    /// to the matching subclass method. A plain Line instance throws.
                    /// </summary>
                    public void AddLinesToListDIV(List<string> list)
                    {
                        switch (this)
                        {
                            case LineElementCount: ((LineElementCount)this).AddLinesToListDIV(list); break;
                            case LineElementLength: ((LineElementLength)this).AddLinesToListDIV(list); break; 
                            case LineGradually: ((LineGradually)this).AddLinesToListDIV(list); break; 
                            default: throw new Exception("Unknown line_mesh_refinement \"" + this.ToString() + "\".");
                        }
                    }
                }
                /// <summary>
                /// Refinement by a fixed number of elements per line. It writes one NUMB record per
                /// line id, holding the id, the element count and the layer count.
                /// </summary>
                [Serializable]
                public class LineElementCount : Line
                {
                    public int FE_count { get; private set; }
                    public LineElementCount(line_mesh_refinement_number_of_finite_elements r) : base(r)
                    {
                        FE_count = (int)r.number_of_finite_elements;
                    }
                    public new void AddLinesToListDIV(List<string> list)
                    {
                        for(int i = 0; i < lines.Count; i++)
                        {
                            list.Add("NUMB     " + lines[i].ToString() + "     " + FE_count.ToString() + "     " + layers.ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Refinement by a target element length. It writes one LINE record per line id,
                /// holding the id, the length and the layer count.
                /// </summary>
                [Serializable]
                public class LineElementLength : Line
                {
                    public double FE_lenght { get; private set; }
                    public LineElementLength(line_mesh_refinement_target_finite_element_length r) : base(r)
                    {
                        FE_lenght = r.length;
                    }
                    public new void AddLinesToListDIV(List<string> list)
                    {
                        for (int i = 0; i < lines.Count; i++)
                        {
                            list.Add("LINE     " + lines[i].ToString() + "     " + FE_lenght.ToString() + "     " + layers.ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Refinement by a number of rows. It writes one NLRS record per line id, holding
                /// the id, the row count and the layer count.
                /// </summary>
                [Serializable]
                public class LineGradually : Line
                {
                    public int coef { get; private set; }
                    public LineGradually(line_mesh_refinement_gradually r) : base(r)
                    {
                        coef = (int)r.number_of_rows;
                    }
                    public new void AddLinesToListDIV(List<string> list)
                    {
                        for (int i = 0; i < lines.Count; i++)
                        {
                            list.Add("NLRS     " + lines[i].ToString() + "     " + coef.ToString() + "     " + layers.ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Distance-based refinement along members, with optional node ids. Nothing is read
                /// when the input has no member array: the member list and the distances stay
                /// empty, node_id stays null, and the distance type keeps its default.
                /// </summary>
                [Serializable]
                public class Member
                {
                    public List<int> members_id { get; private set; } = new List<int>();
                    public List<int?> node_id { get; private set; }
                    public distance_type distance_type { get; private set; }
                    public List<double> distances { get; private set; } = new List<double>();

                    public Member(member_mesh_refinement_distance b, VelkaData VD)
                    {
                        if (b.members != null)
                        {
                            distance_type = ConvertDistanceType(b.type);
                            members_id = ConvertUintArrayToList(b.members, false);
                            // Once members are present, a null distances array throws here.
                            for (int i = 0; i < b.distances.Length; i++)
                            {
                                distances.Add(b.distances[i]);
                            }
                            // node_id stays null when the input gives no node ids, so readers must
                            // check it before use.
                            if (b.node_id != null)
                            {
                                node_id = new List<int?>();
                                for (int i = 0; i < b.node_id.Length; i++)
                                {
                                    node_id.Add((int)b.node_id[i]);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Builds a refinement for one member. The given lists are stored as they are,
                    /// not copied, and the distance type defaults to percentage.
                    /// </summary>
                    public Member(int member_id, List<int?> nodes_id, List<double> distances, distance_type distance_type = distance_type.Percentage)
                    {
                        this.members_id.Add(member_id);
                        this.distance_type = distance_type;
                        this.distances = distances;
                        this.node_id = nodes_id;
                    }
                }
                /// <summary>
                /// Refinement of surfaces by an average element length. It writes one MACR record
                /// per surface id, followed by the length.
                /// </summary>
                [Serializable]
                public class Surface
                {
                    public List<int> surfaces { get; private set; } = new List<int>();
                    public List<int> triangle_on_surfaces { get; private set; } = new List<int>();
                    public double FE_size { get; private set; }
                    public Surface(mesh_refinement_settingsSurface_mesh_refinement r)
                    {
                        surfaces = ConvertUintArray(r.surfaces).ToList();
                        FE_size = r.average_finite_element_length;
                    }
                    public void AddLinesToListDIV(List<string> list)
                    {
                        int count = surfaces.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // MACR     5     0.01
                            list.Add("MACR     " + surfaces[i].ToString() + "     " + FE_size.ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Marks surfaces for triangle meshing and writes one LTRI record per surface id.
                /// </summary>
                [Serializable]
                public class SurfaceWithTriangleMesh
                {
                    public List<int> surfaces { get; private set; } = new List<int>();
                    public SurfaceWithTriangleMesh(mesh_refinement_settingsSurface_mesh_refinement_triangle r)
                    {
                        surfaces = ConvertUintArray(r.on_surfaces).ToList();
                    }
                    public void AddLinesToListDIV(List<string> list)
                    {
                        int count = surfaces.Count;
                        for (int i = 0; i < count; i++)
                        {
                            //     LTRI     4
                            list.Add("LTRI     " + surfaces[i].ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Refinement of solids by an average element length. It writes one SOLD record per
                /// solid id, followed by the length.
                /// </summary>
                [Serializable]
                public class Solid
                {
                    public List<int> solids { get; private set; } = new List<int>();
                    public double FE_size { get; private set; }
                    public Solid(mesh_refinement_settingsSolid_mesh_refinement r)
                    {
                        solids = ConvertUintArray(r.solids).ToList();
                        FE_size = r.average_finite_element_length;
                    }
                    public void AddLinesToListDIV(List<string> list)
                    {
                        int count = solids.Count;
                        for (int i = 0; i < count; i++)
                        {
                            list.Add("SOLD     " + solids[i].ToString() + "     " + FE_size.ToString() + System.Environment.NewLine);
                        }
                    }
                }
                /// <summary>
                /// Preference for mapped meshes on surfaces. When all surfaces are chosen, a single
                /// QUEX 0 record is written and the id list is ignored. Otherwise all ids go on one
                /// QUEX record separated by four spaces, and an empty list writes nothing. Example:
                /// surfaces 2 and 5 give QUEX    2    5.
                /// </summary>
                [Serializable]
                public class MappedSurface
                {
                    public bool all_surfaces { get; private set; }
                    public List<int> surfaces { get; private set; } = new List<int>();
                    public MappedSurface(mesh_refinement_settingsPrefer_mapped_mesh m)
                    {
                        all_surfaces = m.all_surfaces;
                        surfaces = ConvertUintArray(m.surfaces).ToList();
                    }
                    public void AddLinesToListDIV(List<string> list)
                    {
                        if (all_surfaces)
                        {
                            list.Add("QUEX     0" + System.Environment.NewLine);
                        }
                        else
                        {
                            int surface_count = surfaces.Count;
                            if (surface_count > 0)
                            {
                                string line = "QUEX";
                                for (int i = 0; i < surface_count; i++)
                                {
                                    line += "    " + surfaces[i].ToString();
                                }
                                list.Add(line + System.Environment.NewLine);
                            }
                        }
                    }
                }
                /// <summary>
                /// Follows the same scheme as MappedSurface, but for members and with DENB records.
                /// DENB 0 is written for all members; otherwise one record lists the ids, and an
                /// empty list writes nothing.
                /// </summary>
                [Serializable]
                public class MappedMember
                {
                    public bool all_members { get; private set; }
                    public List<int> members { get; private set; } = new List<int>();
                    public MappedMember(mesh_refinement_settingsPrefer_mapped_mesh_on_member m)
                    {
                        all_members = m.all_members;
                        members = ConvertUintArray(m.members).ToList();
                    }
                    public void AddLinesToListDIV(List<string> list)
                    {
                        if (all_members)
                        {
                            list.Add("DENB     0" + System.Environment.NewLine);
                        }
                        else
                        {
                            int member_count = members.Count;
                            if (member_count > 0)
                            {
                                string line = "DENB";
                                for (int i = 0; i < member_count; i++)
                                {
                                    line += "    " + members[i].ToString();
                                }
                                list.Add(line + System.Environment.NewLine);
                            }
                        }
                    }
                }
                /// <summary>
                /// Layered meshing of one solid. When the input does not mark them as specified,
                /// the layer count defaults to 1 and the settings flag defaults to false.
                /// </summary>
                [Serializable]
                public class SolidLayered
                {
                    public int solid_id { get; private set; }
                    public int definition_surface { get; private set; }
                    public bool according_mesh_settings { get; private set; }
                    public double finite_element_layers_count { get; private set; } = 1;
                    public SolidLayered(mesh_refinement_settingsSolid_layered_mesh m)
                    {
                        solid_id = ConvertUint(m.solid);
                        definition_surface = ConvertUint(m.definition_surface);
                        if (m.according_mesh_settingsSpecified)
                        {
                            according_mesh_settings = m.according_mesh_settings;
                        }
                        if (m.finite_element_layers_countSpecified)
                        {
                            finite_element_layers_count = m.finite_element_layers_count;
                        }
                    }
                    /// <summary>
                    /// Writes one CLRS record with the solid id, followed by 0 when the mesh
                    /// settings decide the layers, otherwise by the layer count. A count of 3
                    /// prints as 3, because a whole double formats without decimals.
                    /// </summary>
                    public void AddLinesToListDIV(List<string> list)
                    {
                        string line = "CLRS     " + solid_id.ToString();
                        if (according_mesh_settings)
                        {
                            line += "    " + 0;
                        }
                        else
                        {
                            line += "    " + finite_element_layers_count.ToString();
                        }
                        list.Add(line + System.Environment.NewLine);
                    }
                }
                /// <summary>
                /// Settings for iterative automatic refinement: the analysis that drives it, the
                /// target error, the iteration limit, and an optional minimum element length, which
                /// is 0 when not specified. iteration starts at 0 and changes only through
                /// SetIteration. The constructor does not set mesh_task or slave_tasks.
                /// </summary>
                [Serializable]
                public class AutoMeshRefinement
                {
                    public int analysis { get; private set; }
                    public (Guid mesh_task, int solution_number) mesh_task; // id záložky, pod kterou je daná mesh úloha uložena, solution_number je v tomhle případě -1
                    public double target_error { get; private set; }
                    public int iteration { get; private set; }
                    public int max_iterations { get; private set; }
                    public double min_elements_length { get; private set; }
                    public List<(Guid mesh_task, int solution_number)> slave_tasks = new List<(Guid, int)>();
                    public AutoMeshRefinement(mesh_refinement_settingsAuto_mesh_refinement m)
                    {
                        analysis = ConvertUint(m.analysis);
                        target_error = m.target_error;
                        max_iterations = ConvertUint(m.max_iter);
                        if (m.min_elements_lengthSpecified)
                        {
                            min_elements_length = m.min_elements_length;
                        }
                    }
                    public void SetIteration(int iteration)
                    {
                        this.iteration = iteration;
                    }
                } 
            }
            public enum FEShape
            {
                Quad_and_Tri,
                Quadrangles,
                Triangles
            }
        }
    }
}
