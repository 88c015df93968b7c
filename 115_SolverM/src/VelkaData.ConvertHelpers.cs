/*
 * Static helpers that turn objects deserialized from the XML input (setbacks, harmonic analysis
 * settings, points, vectors, eccentricities, load case and combination references, diagrams) into
 * plain solver values. Unspecified fields fall back to 0, null or an empty collection rather than
 * failing. Two exception mappers turn path-too-long and disk-full errors into SolverTaskError
 * objects with fixed ids. InfluenceLineIntegration builds member loads for each force load and
 * member through FileLX.MemberLoad.FillMemberLoadBase, then works per element with CalcMemberLoads
 * and FEM-base results. It accumulates a min/max pair and fills two FileLX outputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using IXmlLineInfo = System.Xml.IXmlLineInfo;
using Newtonsoft.Json;
using SolverMc;
using SolverMi;
using static SolverMi.XML;
namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Returns null when the setback is absent or neither end is specified; otherwise a missing
        /// end becomes 0, e.g. only start = 0.5 gives (0.5, 0).
        /// </summary>
        static (double, double)? ConvertSetback(setback_type setback)
        {
            if (setback == null || (setback.startSpecified == false && setback.endSpecified == false))
            {
                return null;
            }
            return (
                setback.startSpecified ? setback.start : 0, 
                setback.endSpecified ? setback.end : 0);
        }
        /// <summary>
        /// Both tuple members stay null when hat is null or is a subtype other than the two handled
        /// here. Callers must check each member separately.
        /// </summary>
        static (double[] frequencies, int? periodDivision) ConvertHarmonicType(harmonic_analysis_type_base hat)
        {
            var result = (frequencies: (double[])null, periodDivision: (int?)null);
            if (hat != null)
            {
                if (hat is frequency_response fr)
                {
                    // A frequency response carries no period division, so that member stays null
                    // even when the frequency list is empty.
                    result = (frequencies: ConvertDoubleArray(fr.frequencies), periodDivision: null);
                }
                else if (hat is specific_frequency_period_response sfpr)
                {
                    // A single-frequency response becomes a one-element array, so callers can
                    // treat both kinds as a frequency list.
                    result = (frequencies: new[] { sfpr.frequency }, periodDivision: ConvertUint(sfpr.period_division));
                }
            }
            return result;
        }

        /// <summary>
        /// Never returns null: a null input yields an empty list, and otherwise the list is
        /// presized to the array length and filled in order.
        /// </summary>
        static List<double> ConverDoubleArrayToList(double[] v)
        {
            var vx = new List<double>();
            if (v != null)
            {
                vx = new List<double>(v.Length);
                for (var i = 0; i < v.Length; i++)
                {
                    vx.Add(v[i]);
                }
            }
            return vx;
        }
        /// <summary>
        /// Element-by-element copy, so later edits to the result do not touch the deserialized
        /// array. A null input gives a zero-length array, never null.
        /// </summary>
        static double[] ConvertDoubleArray(double[] v)
        {
            double[] vx;
            if (v != null)
            {
                vx = new double[v.Length];
                for (int i = 0; i < v.Length; i++)
                {
                    vx[i] = v[i];
                }
            }
            else
            {
                vx = new double[0];
            }
            return vx;
        }
        /// <summary>
        /// v itself must not be null, because its rotation and flags are read directly. The
        /// rotation is null only when the input has none. Each unspecified offset stays 0 in the
        /// freshly allocated position array.
        /// </summary>
        static (double[], VelkaData.Rotation) ConvertEccentricity(support_eccentricity v, VelkaData vd)
        {
            var result = (pos: new double[3], rot: v.rotation == null ? null : VelkaData.Rotation.AssignRotation(v.rotation, vd));

            if (v.xSpecified) result.pos[0] = v.x;
            if (v.ySpecified) result.pos[1] = v.y;
            if (v.zSpecified) result.pos[2] = v.z;
            return result;
        }
        /// <summary>
        /// These overloads all follow one rule: a coordinate whose Specified flag is false (or, for
        /// nullable inputs, is null) becomes 0. The result is always a new three-element array.
        /// </summary>
        static double[] ConvertVector(vector_3d v) => [v.xSpecified ? v.x : 0, v.ySpecified ? v.y : 0, v.zSpecified ? v.z : 0];
        static double[] ConvertPoint(member_eccentricity_global p) => [p.xSpecified ? p.x : 0, p.ySpecified ? p.y : 0, p.zSpecified ? p.z : 0];
        static double[] ConvertPoint(member_eccentricity_local p) => [p.xSpecified ? p.x : 0, p.ySpecified ? p.y : 0, p.zSpecified ? p.z : 0];
        static double[] ConvertPoint(point_3d p) => [p.xSpecified ? p.x : 0, p.ySpecified ? p.y : 0, p.zSpecified ? p.z : 0];
        static double[] ConvertPoint(double? x, double? y, double? z) => [x ?? 0, y ?? 0, z ?? 0];
        static double[] ConvertPoint(coordinate_origin p) => [p.xSpecified ? p.x : 0, p.ySpecified ? p.y : 0, p.zSpecified ? p.z : 0];
        static double[] ConvertPoint(normal_node p) => [p.xSpecified ? p.x : 0, p.ySpecified ? p.y : 0, p.zSpecified ? p.z : 0];
        /// <summary>
        /// Only the two listed enum values map. Item becomes Percentage and M becomes Meters; any
        /// other value throws instead of guessing a unit.
        /// </summary>
        static distance_type ConvertDistanceType(SolverMi.XML.distance_type RDT)
        {
            distance_type result;
            switch (RDT)
            {
                case SolverMi.XML.distance_type.Item:
                    result = distance_type.Percentage;
                    break;
                case SolverMi.XML.distance_type.M:
                    result = distance_type.Meters;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(RDT));
            }
            return result;
        }
        /// <summary>
        /// Wraps the single reference in an array so it goes through the same conversion as the
        /// array overload.
        /// </summary>
        static List<Tuple<int, double>> ConvertToListOfTuples(load_case_ref_in_analysis load_case)
        {
            return ConvertToListOfTuples([load_case]);
        }
        /// <summary>
        /// Produces one (id, factor) pair per reference, in input order. A null array gives an
        /// empty list.
        /// </summary>
        static List<Tuple<int, double>> ConvertToListOfTuples(load_case_ref_in_analysis[] load_case)
        {
            var result = new List<Tuple<int, double>>();
            if (load_case != null)
            {
                for (var i = 0; i < load_case.Length; i++)
                {
                    var lc = ConvertUint(load_case[i].@ref);
                    // When no multiplier is given the factor defaults to 1. For example, a
                    // reference without a multiplier becomes (id, 1.0).
                    var f = 1d;
                    if (load_case[i].multiplierSpecified)
                    {
                        f = load_case[i].multiplier;
                    }
                    result.Add(Tuple.Create(lc, f));
                }
            }
            return result;
        }
        /// <summary>
        /// Single-reference form that reuses the array overload through a one-element array.
        /// </summary>
        static List<int> ConvertToList(load_combination_ref_in_analysis load_combination)
        {
            return VelkaData.ConvertToList([load_combination]);
        }
        /// <summary>
        /// Collects only the converted reference ids, in input order; a null array gives an empty
        /// list.
        /// </summary>
        static List<int> ConvertToList(load_combination_ref_in_analysis[] load_combination)
        {
            var result = new List<int>();
            if (load_combination != null)
            {
                for (var i = 0; i < load_combination.Length; i++)
                {
                    result.Add(ConvertUint(load_combination[i].@ref));
                }
            }
            return result;
        }
        // Per-lc diagrams from <analysis> children → FUNCTION IDs (1-based)
        static List<int?> ConvertToDiagramList(load_case_ref_in_analysis[] load_case, VelkaData VD)
        {
            // Yields exactly one entry per array element, with null where the element or its
            // diagram is missing. The list therefore stays index-aligned with the references it
            // was built from.
            var result = new List<int?>();
            if (load_case == null) return result;
            foreach (var lc in load_case)
                result.Add(ResolveDiagramToFunctionId(lc?.diagram, VD));
            return result;
        }
        /// <summary>
        /// Combination counterpart of the load-case version; it keeps the same
        /// one-entry-per-element alignment and null placeholders.
        /// </summary>
        static List<int?> ConvertToDiagramList(load_combination_ref_in_analysis[] load_combination, VelkaData VD)
        {
            var result = new List<int?>();
            if (load_combination == null) return result;
            foreach (var lc in load_combination)
                result.Add(ResolveDiagramToFunctionId(lc?.diagram, VD));
            return result;
        }
        /// <summary>
        /// Wraps the diagram in a Function built with fixed settings: linear interpolation, factor
        /// 1 and the default function type. It registers the function in VD.functions, which
        /// reports its zero-based index through the ref argument.
        /// </summary>
        static int? ResolveDiagramToFunctionId(diagram_xy_base diagram, VelkaData VD)
        {
            if (diagram == null) return null;
            var function = new Function(
                Functions.GetDiagramBase(diagram, VD),
                false,
                false,
                Function.function_type.Default,
                false,
                null,
                false,
                1d,
                Function.interpolate_type.Linear);
            // AddFunction overwrites I, so the starting value only matters if the call leaves it
            // untouched. A reported index of 0 becomes function ID 1.
            var I = 0;
            VD.functions.AddFunction(function, ref I);
            return I + 1; // 1-based function ID
        }
        /// <summary>
        /// IsAssignableFrom also returns true when the two types are the same or when baseType is
        /// an interface that derivedType implements.
        /// </summary>
        static bool IsDerivedFrom(Type derivedType, Type baseType) => baseType.IsAssignableFrom(derivedType);
        /// <summary>
        /// Splits on single spaces and keeps only tokens that parse as integers. Empty tokens from
        /// repeated spaces and non-numeric words are dropped silently, e.g. "1  2 x 3" gives [1, 2,
        /// 3].
        /// </summary>
        static List<int> IListFromString(string s)
        {
            var result = new List<int>();
            var n = s.Split(' ');
            var k = 0;
            for (int i = 0, j = n.Length; i < j; i++)
            {
                if (int.TryParse(n[i], out k))
                {
                    result.Add(k);
                }
            }
            return result;
        }
        /// <summary>
        /// The is-check also matches subclasses of PathTooLongException. On a match the fixed id
        /// becomes both the main error id and the only entry of the solver error list; otherwise
        /// error stays null.
        /// </summary>
        public static bool PathTooLong(Exception e, Guid guid, out SolverTaskError error)
        {
            var r = e is PathTooLongException;
            error = null;
            if (r)
            {
                var idError = 10990;
                string info = null;
                List<int> solverError = new List<int>(1) { idError };
                error = new SolverTaskError(guid, idError, solverError, info, null, null, null, null, null, null, null, null, null, null, false);
            }
            return r;
        }
        public static bool IsDiskFull(Exception e, Guid guid, out SolverTaskError error)
        {
            // Tests both the exception and its innermost base exception, so a disk-full condition
            // wrapped by other exceptions is still recognised.
            var r = SolverMc.Functions.IsDiskFull(e) || SolverMc.Functions.IsDiskFull(e.GetBaseException());
            error = null;
            if (r)
            {
                var idError = 10053;
                string info = null;
                List<int> solverError = new List<int>(1) { idError };
                error = new SolverTaskError(guid, idError, solverError, info, null, null, null, null, null, null, null, null, null, null, false);
            }
            return r;
        }
        /// <summary>
        /// analysisId, femBaseType and step select which stored results are read for each member.
        /// fbR is passed through unchanged to every FEM-base read.
        /// </summary>
        public static (double min, double max) InfluenceLineIntegration(
            Loads loads,
            FilPXDS filPXDS,
            FileTR fileTR,
            Mesh mesh,
            Dictionary<int, LineSupport> line_support,
            Manager.e_system system,
            string folder,
            string name,
            List<(int Item1, double Item2)> analysisId,
            List<int> femBaseType,
            List<int?> step,
            out FileLX lx_min,
            out FileLX lx_max, CLI.CFemBaseResW fbR = null)
        {
            // Both totals start at 0 and are changed only by CalcMemberLoads through ref and by
            // the nodal displacement step below. Without any force member loads the result is (0,
            // 0).
            var ret = (min: 0.0, max: 0.0);
            lx_min = new FileLX();
            lx_max = new FileLX();
            // The moving-loads flag is passed on to every FillMemberLoadBase call so that call can
            // tell the load kind.
            var mlt = loads.typ == Loads.e_type.MovingLoads;
            for (int i = 0; i < loads.lc.Count; i++)
            {
                for (int j = 0; j < loads.lc[i].member_load.Count; j++)
                {
                    // Only MemberLoad_Force loads take part; any other member load type is skipped
                    // without error.
                    if (loads.lc[i].member_load[j].load is MemberLoad_Force MLF)
                    {
                        // Item1 of infl_multiplier scales the positive side and Item2 the negative
                        // side. Both default to 1 when no multiplier is set.
                        var inflm_pos = 1.0;
                        var inflm_neg = 1.0;
                        if (MLF.infl_multiplier != null)
                        {
                            inflm_pos = MLF.infl_multiplier.Value.Item1;
                            inflm_neg = MLF.infl_multiplier.Value.Item2;
                        }
                        for (int k = 0; k < loads.lc[i].member_load[j].member.Count; k++) // select influence beam
                        {
                            var memb = loads.lc[i].member_load[j].member[k];
                            // Deformations (true) and forces (false) are read from the same stored
                            // results as the section ordinates, so the three lists describe the
                            // same sections.
                            var memb_def = SolverMc.FemBase.ReadDeformationInSections(true, folder, name, analysisId, femBaseType, step, memb.id, false, fbR);
                            var memb_xord = SolverMc.FemBase.ReadOrdinatesForSections(folder, name, analysisId, femBaseType, step, memb.id, fbR).ToList();
                            var memb_frce = SolverMc.FemBase.ReadDeformationInSections(false, folder, name, analysisId, femBaseType, step, memb.id, false, fbR);
                            // A fresh FileLX per member keeps the generated loads of one member
                            // apart from those of other members and load cases.
                            var memb_lx = new FileLX();
                            for (int l = 0; l < MLF.components.Count; l++)
                            {
                                var memb_this = new List<Member>() { memb };
                                if (MLF.components[l] is MemberLoad_concentrated_force MCF)
                                {
                                    // A component without a direction cannot be placed on the
                                    // member, so it is skipped instead of rejected.
                                    if (MCF.direction == null)
                                    {
                                        continue;
                                    }
                                    // Global concentrated loads pass their rotation and a
                                    // direction sign of -1. The local variant below passes no
                                    // rotation and a sign of +1. Concentrated components pass 1
                                    // where variable ones pass 3.
                                    FileLX.MemberLoad.FillMemberLoadBase(MCF.rotation, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, FileLX.MemberLoad.load_type_force_moment(MCF.direction),
                                        FileLX.MemberLoad.direction_type(MCF.direction, -1), 1, MCF.values, MCF.distances, loads.lc_factor[i], false, true, fileTR, MCF.distance_on, MCF.distance_type, null, mesh,
                                        memb_this, null, filPXDS.element_1D, line_support, system, memb_lx, null, null, null, MCF.varying_load, false, mlt, false);
                                }
                                else if (MLF.components[l] is MemberLoad_concentrated_local_force LCF)
                                {
                                    if (LCF.direction == null)
                                    {
                                        continue;
                                    }
                                    FileLX.MemberLoad.FillMemberLoadBase(null, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, 0,
                                        FileLX.MemberLoad.direction_type(LCF.direction, 1), 1, LCF.values, LCF.distances, loads.lc_factor[i], false, true, fileTR, null, LCF.distance_type, null, mesh,
                                        memb_this, null, filPXDS.element_1D, line_support, system, memb_lx, null, null, null, LCF.varying_load, false, mlt, false);
                                }
                                else if (MLF.components[l] is MemberLoad_variable_force VLF)
                                {
                                    if (VLF.direction == null)
                                    {
                                        continue;
                                    }
                                    FileLX.MemberLoad.FillMemberLoadBase(VLF.rotation, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, 0,
                                        FileLX.MemberLoad.direction_type(VLF.direction, -1), 3, VLF.values, VLF.distances, loads.lc_factor[i], false, true, fileTR,
                                        VLF.distance_on, VLF.distance_type, VLF.on, mesh,
                                        memb_this, null, filPXDS.element_1D, line_support, system, memb_lx, null, null, null, VLF.varying_load, false, mlt, false);
                                }
                                else if (MLF.components[l] is MemberLoad_variable_local_force VLLF)
                                {
                                    if (VLLF.direction == null)
                                    {
                                        continue;
                                    }
                                    FileLX.MemberLoad.FillMemberLoadBase(null, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, 0,
                                        FileLX.MemberLoad.direction_type(VLLF.direction, 1), 3, VLLF.values, VLLF.distances, loads.lc_factor[i], false, true, fileTR, null,
                                        VLLF.distance_type, null, mesh,
                                        memb_this, null, filPXDS.element_1D, line_support, system, memb_lx, null, null, null, VLLF.varying_load, false, mlt, false);
                                }
                                else
                                {
                                    // Any component type other than the four handled ones stops
                                    // the whole integration.
                                    throw new Exception("Unsupported load in combination of moving loads with influance lines!");
                                }
                            }
                            // leng_memb is indexed per element of the macro member, so it must
                            // have one entry for each element from firstElem to lastElem.
                            var leng_memb = mesh.GetMacro1dLenghts(memb.id);
                            var this_memb = mesh.mto.GetMacro1d(memb.id);
                            var beg_memb = 0d;
                            var memb_lx_ecc_mom = new List<FileLX.MemberLoad.MemberLoadBase>(); // pre-calculate moments on eccentricities
                            // Eccentricity moments are computed once per member, before the
                            // element loop, so every element sees the complete list.
                            AddMemberMoment(memb_lx.member_load_ecc, mesh, fileTR, memb.id, memb_lx_ecc_mom);
                            // Elements run from firstElem to lastElem inclusive. beg_memb is each
                            // element's start along the member, e.g. lengths 2 and 3 give starts 0
                            // and 2.
                            for (int m = 0; m < (this_memb.lastElem - this_memb.firstElem + 1); m++)
                            {
                                var idelem = this_memb.firstElem + m;
                                // Plain and eccentric loads go to their matching lists in both
                                // outputs. The derived eccentricity moments are passed with the
                                // flag false and land in the plain member_load lists.
                                CalcMemberLoads(idelem, inflm_pos, inflm_neg, memb_lx.member_load, true, lx_min.member_load, lx_max.member_load, beg_memb, leng_memb[m], memb_xord, memb_def, memb_frce, ref ret);
                                CalcMemberLoads(idelem, inflm_pos, inflm_neg, memb_lx.member_load_ecc, true, lx_min.member_load_ecc, lx_max.member_load_ecc, beg_memb, leng_memb[m], memb_xord, memb_def, memb_frce, ref ret);
                                CalcMemberLoads(idelem, inflm_pos, inflm_neg, memb_lx_ecc_mom, false, lx_min.member_load, lx_max.member_load, beg_memb, leng_memb[m], memb_xord, memb_def, memb_frce, ref ret);
                                beg_memb += leng_memb[m];
                            }
                            // Nodal forces produced by the member loads are weighted by the nodal
                            // displacement read here. Key.Item1 is a 1-based node number and
                            // Key.Item2 a component index.
                            if (memb_lx.nodal_load_force?.Count > 0) // displacement
                            {
                                var d = SolverMc.FemBase.ReadDeformation(folder, name, analysisId, femBaseType, step, false, 0, 6, false, fbR);
                                foreach (var f in memb_lx.nodal_load_force)
                                {
                                    var disp = d[(f.Key.Item1 - 1), f.Key.Item2];
                                    // A zero displacement adds nothing to the totals and leaves
                                    // the force out of both outputs.
                                    if (disp != 0)
                                    {
                                        var calc_disp = disp * f.Value;
                                        // The sign of displacement times force chooses the
                                        // multiplier. For example, disp 0.01, force 100, pos 1.2,
                                        // neg 0.8 gives 1, so min gains 0.8 and max gains 1.2.
                                        if (calc_disp > 0)
                                        {
                                            ret.min += calc_disp * inflm_neg;
                                            ret.max += calc_disp * inflm_pos;
                                            lx_max.nodal_load_force.Add(f.Key, f.Value * inflm_neg);
                                            lx_min.nodal_load_force.Add(f.Key, f.Value * inflm_pos);
                                        }
                                        else if (calc_disp < 0)
                                        {
                                            ret.min += calc_disp * inflm_pos;
                                            ret.max += calc_disp * inflm_neg;
                                            lx_max.nodal_load_force.Add(f.Key, f.Value * inflm_pos);
                                            lx_min.nodal_load_force.Add(f.Key, f.Value * inflm_neg);
                                        }
                                        else
                                        {
                                            lx_max.nodal_load_force.Add(f.Key, f.Value);
                                            lx_min.nodal_load_force.Add(f.Key, f.Value);
                                        }
                                    }
                                }
                            }
                            // Leaving after the first member means only the first member listed in
                            // each force load is integrated.
                            break;  // select influance beam
                        }
                    }
                }
            }
            return ret;

            // Turns each eccentric load into moments of the force about the member axis. The new
            // loads are appended to member_load_add, and the list is re-sorted by element number.
            void AddMemberMoment(List<FileLX.MemberLoad.MemberLoadBase> member_load, Mesh load_mesh, FileTR tr_file, int member_id, List<FileLX.MemberLoad.MemberLoadBase> member_load_add)
            {
                if (member_load?.Count > 0)
                {
                    for (int ti = 0; ti < member_load.Count; ti++)
                    {
                        var load_item = member_load[ti];
                        // Loads without both start and end eccentricities produce no moment.
                        if (load_item.ecc_start != null && load_item.ecc_end != null)
                        {
                            // distance_1 and distance_2 are used as relative positions: 0 and 1
                            // take the end eccentricities directly, and other values interpolate
                            // between them.
                            var ecc_1 = load_item.distance_1 == 0 ? load_item.ecc_start : SolverMc.Functions.LinearInterpolation(load_item.ecc_start, load_item.ecc_end, load_item.distance_1);
                            var ecc_2 = load_item.distance_2 == 1 ? load_item.ecc_end : SolverMc.Functions.LinearInterpolation(load_item.ecc_start, load_item.ecc_end, load_item.distance_2);
                            // The lever arm has no axial part; its second and third entries are
                            // the two eccentricity offsets.
                            var arm_1 = new double[] { 0, ecc_1[0], ecc_1[1] };
                            var arm_2 = new double[] { 0, ecc_2[0], ecc_2[1] };
                            // For a negative direction the arm is rotated with the element
                            // transformation matrix without eccentricity before the cross product.
                            if (load_item.direction < 0)
                            {
                                arm_1 = SolverMc.Functions.MatrixXVector(tr_file.GetTrMatrixOf1dElementWithoutEcc(load_item.element_number), arm_1);
                                arm_2 = SolverMc.Functions.MatrixXVector(tr_file.GetTrMatrixOf1dElementWithoutEcc(load_item.element_number), arm_2);
                            }
                            var force_1 = new double[3];
                            var force_2 = new double[3];
                            // The force sits in component |direction| - 1, so the direction
                            // magnitude must be 1 to 3 here or the index is out of range.
                            force_1[Math.Abs(load_item.direction) - 1] = load_item.value_1;
                            force_2[Math.Abs(load_item.direction) - 1] = load_item.value_2;
                            var moment_1 = new double[3];
                            var moment_2 = new double[3];
                            // These six lines form the cross product arm × force. For example, a
                            // force of 10 along x with arm (0, 0.2, 0) gives moment_1[2] = -2.
                            moment_1[2] -= force_1[0] * arm_1[1];
                            moment_1[1] += force_1[0] * arm_1[2];
                            moment_1[2] += force_1[1] * arm_1[0];
                            moment_1[0] -= force_1[1] * arm_1[2];
                            moment_1[1] -= force_1[2] * arm_1[0];
                            moment_1[0] += force_1[2] * arm_1[1];
                            moment_2[2] -= force_2[0] * arm_2[1];
                            moment_2[1] += force_2[0] * arm_2[2];
                            moment_2[2] += force_2[1] * arm_2[0];
                            moment_2[0] -= force_2[1] * arm_2[2];
                            moment_2[1] -= force_2[2] * arm_2[0];
                            moment_2[0] += force_2[2] * arm_2[1];
                            for (int mi = 0; mi < moment_1.Length; mi++)
                            {
                                // Only components that are nonzero at either end become loads.
                                // Each gets direction 3 + index, with the sign of the original
                                // direction, so the z-moment above gets 5.
                                if (moment_1[mi] != 0 || moment_2[mi] != 0)
                                {
                                    var moment_dir = load_item.direction > 0 ? 3 + mi : -(3 + mi);
                                    member_load_add.Add(new FileLX.MemberLoad.MemberLoadBase(load_item.element_number, load_item.load_type, 1, moment_dir, load_item.load_degree,
                                        moment_1[mi], moment_2[mi], load_item.distance_1, load_item.distance_2, load_item.n_lim, null, null, load_item.flag));
                                }
                            }
                        }
                    }
                    // OrderBy is stable, so loads are grouped by element while keeping their
                    // insertion order within each element.
                    var sorted = member_load_add.OrderBy(x => x.element_number).ToList();
                    member_load_add.Clear();
                    member_load_add.AddRange(sorted);
                }
            }
        }
    }
}
