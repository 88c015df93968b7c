/*
 * Turns member temperature loads and other member loads into per-element load records and nodal
 * loads. FillMemberLoadTemperatureCalc walks each member's elements in order and splits its
 * temperature and temperature-difference profiles into uniform or linear pieces. It passes those
 * pieces to AddMemberLoadToListVar, which can scale a load by a coordinate-dependent coefficient
 * and split it into sub-intervals. It then hands each piece to AddMemberLoadToList. That method
 * stores the load in lx.member_load or lx.member_load_ecc, adds moments for eccentric loads, or,
 * on line supports, lumps the load onto the two end nodes through
 * ReCalculateElementForceIntoNodeForce. ConvertDistance is a separate helper that turns a
 * percentage or metre position into metres.
 */
#undef var
#undef var_log
#undef debug
#undef debug_short
#undef debug_ZKOS_stress_print_enabled
#undef debug_swap
#undef debug_show_time
#undef debug_p004903
#undef debug_a6
#undef debug_allow_warnings
#undef debug_w06
#undef debug_restrain
#undef debug_translation_support
#undef debug_technology_23
#undef debug_water
#undef debug_ZKOS_end
#undef jenomULS
#undef varianty
#undef workInProgress
#undef au_pruty
#undef k_balickovani
using SolverMi;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using Serilog;
using System.Text.Json.Serialization;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {
        #region Member

        public partial class MemberLoad
        {
            /// <summary>
            /// For every member, turns the temperature profile value_t into axial strain loads
            /// along dir_tr and the difference profile value_dt into moment loads, one pair of
            /// loads per profile segment inside each element. Positions in distances_org are read
            /// as metres or, for Percentage, as fractions of the member length. lc_factor scales
            /// every value.
            /// </summary>
            public static void FillMemberLoadTemperatureCalc(double lc_factor, int dir_tr, direction? dir_rot, double[] value_t, double[] value_dt, double[] distances_org,
            bool flag_b, distance_type? distance_type_org, VelkaData.Materials materials, VelkaData.Mesh mesh, List<Member> member, ElementsSpecialChar ESC,
            FileLX lx, FilPXDS filPXDS, bool secExc = false)
            {
                // The context carries the material set into GetPartMaterialSection by reference,
                // so it must be filled before the element loop.
                MaterialContext context;
                context.materials = materials;
                // With both profiles null there is nothing to apply. With only one given, the
                // other becomes an all-zero array of the same length, so both interpolations see
                // the same breakpoints.
                if (value_t == null && value_dt == null) { return; }
                else if (value_t == null)
                {
                    value_t = new double[value_dt.Length];
                }
                else if (value_dt == null)
                {
                    value_dt = new double[value_t.Length];
                }
                for (int j = 0; j < member.Count; j++)
                {
                    Material material = null;
                    // distance_type_org must have a value; .Value on a null nullable throws
                    // InvalidOperationException.
                    var distance_type = distance_type_org.Value;
                    // Each member gets a fresh copy, so scaling percentages to metres below never
                    // changes the caller's array and never compounds across members.
                    var distances = DeepClone(distances_org);

                    var m1d = mesh.mto.GetMacro1d(member[j].id);
                    var lenghts = mesh.GetMacro1dLenghts(member[j].id);
                    // The member length is the sum of its element lengths. Percentage positions
                    // and part end distances are both scaled by it.
                    var length = lenghts.Sum();
                    if (distance_type == VelkaData.distance_type.Percentage)
                    {
                        // Example: distances {0, 0.5, 1} on a 12 m member become {0, 6, 12}.
                        distances = Functions.MultiplyVector(length, distances);
                    }
                    // dist_from_start is the start position of the current element along the
                    // member. elem_lenght is its end position, accumulated from the element
                    // lengths.
                    double dist_from_start = 0;
                    double elem_lenght = 0;
                    double d = 0, w = 0, ex = 0, ey = 0;

                    // The part index only moves forward, because elements are visited from start
                    // to end and parts are expected in increasing end_distance.
                    int parts_index = 0;

                    for (int i = 0; i < m1d.lastElem - m1d.firstElem + 1; i++)
                    {
                        // When first0dElem is non-zero, the first element is skipped and the loop
                        // starts at the second one.
                        if (i == 0 && m1d.first0dElem != 0) { i = i + 1; }
                        // When last0dElem is non-zero, the last element of the macro gets no load.
                        if (i == m1d.lastElem - m1d.firstElem && m1d.last0dElem != 0) { break; }
                        var element_number = m1d.firstElem + i;
                        var co_sys = coordinete_system.Local;
                        double section_rotation_alfa = 0;
                        double[] change = null;
                        // Only with secExc, and only when the element has a section change
                        // recorded in filPXDS, do the two offset values get passed later as
                        // ecc_shift. Otherwise change stays null and the loads are stored without
                        // eccentricity.
                        if (secExc && filPXDS.element_1D != null && filPXDS.element_1D.section_change_type_id.TryGetValue(element_number, out var index) &&
                            filPXDS.element_1D.element_1D_section_change.ContainsKey(index))
                        {
                            var kpq = filPXDS.element_1D.element_1D_section_change[index];
                            change = new double[] { kpq.Item2.Item1, kpq.Item2.Item2 };
                        }

                        var parts_maximum = member[j].parts.Count;
                        // Skips parts that end at or before this element's start. Example: parts
                        // ending at 0.4 and 1.0 on a 10 m member, with the element starting at 4
                        // m, give parts_index 1.
                        while (parts_index < parts_maximum && dist_from_start >= member[j].parts[parts_index].end_distance * length)
                        {
                            parts_index++;
                        }
                        // Once the element lies past the last part, no later element can find a
                        // part, so the member is finished.
                        if (parts_maximum <= parts_index)
                        {
                            break;
                        }
                        GetPartMaterialSection(member[j].parts[parts_index].start_section, member[j].parts[parts_index].end_section,
                            out material, out d, out w, out ex, out ey, ref context);
                        // By default the moment acts in direction 2 from d and w. For rotation
                        // about y it uses direction 3, with d and w replaced by the negated ex and
                        // ey.
                        int moment_direction = 2;
                        if (dir_rot == direction.y)
                        {
                            moment_direction = 3;
                            d = -ex; w = -ey;
                        }

                        // A thermal material is swapped via TakeMaterial before its parameters are
                        // read.
                        if (material is Material_thermal)
                        {
                            material = Material.TakeMaterial(1, element_number, material, context.materials, ref ESC, ESC.member_temperature_water);
                        }

                        // Only thermal_coeff is used below. Its smallest entry is the coefficient
                        // for both the axial and the moment loads.
                        material.TryGetMaterialParametres(out var density, out var modules, out var myu, out var thermal_coeff,
                            out var log_dec, out var output_control_thermal);

                        elem_lenght += lenghts[i];

                        // The flag marks the member's first element (1), its last (2), or both
                        // when the member has a single element (3). It stays 0 when flag_b is
                        // false.
                        int bending_order = 0;
                        if (flag_b)
                        {
                            if (element_number == m1d.firstElem) { bending_order = 1; }
                            else if (element_number == m1d.lastElem) { bending_order = 2; }
                            if (element_number == m1d.firstElem && element_number == m1d.lastElem) { bending_order = 3; }
                        }
                        // The element spans [dist_from_start, elem_lenght] in member coordinates,
                        // the same units as distances after the percentage scaling.
                        var distance = new List<double> { dist_from_start, elem_lenght };

                        // Both profiles are sampled over this element's span. The loop reads Item1
                        // as the value and Item2 as the position and pairs the two lists by index,
                        // so they are expected to share breakpoints.
                        var distribution_of_temperature = Functions.NajdiHodnoty(value_t.ToList(), distances.ToList(), distance, false);
                        var bending_moment_distribution = Functions.NajdiHodnoty(value_dt.ToList(), distances.ToList(), distance, false);

                        // Each consecutive pair of sampled points bounds one segment that becomes
                        // one linear load.
                        for (int distribution_index = 0; distribution_index < distribution_of_temperature.Count - 1; distribution_index++)
                        {
                            const double v = 0.000001;
                            var d_T = distribution_of_temperature[distribution_index].Item1;
                            var d_T_plus = distribution_of_temperature[distribution_index + 1].Item1;

                            // Segments whose two positions are closer than 1e-6 have no length and
                            // produce no load.
                            if (!(Math.Abs(bending_moment_distribution[distribution_index].Item2 - bending_moment_distribution[distribution_index + 1].Item2) < v))
                            {
                                // Axial strain load = factor × temperature × coefficient. Example:
                                // lc_factor 1.35, T 20, α 1.2e-5 gives 3.24e-4.
                                var mi = lc_factor * d_T * thermal_coeff.Min();
                                var plus_mi = lc_factor * d_T_plus * thermal_coeff.Min();

                                // Curvature load = -factor × ΔT × α / (d/2 + w/2). Example: ΔT 10,
                                // α 1e-5, d = w = 0.4 gives -(1e-4)/0.4 = -2.5e-4. If d + w is 0,
                                // this is infinite, or NaN when ΔT is also 0.
                                var my = -(lc_factor * bending_moment_distribution[distribution_index].Item1 * thermal_coeff.Min()) / (d / 2 + w / 2);
                                var plus_my = -(lc_factor * bending_moment_distribution[distribution_index + 1].Item1 * thermal_coeff.Min()) / (d / 2 + w / 2);

                                // Positions are rebased to the element and divided by its length.
                                // Example: an element from 3 m to 7 m and a breakpoint at 4 m give
                                // 0.25.
                                var first_relativ_distance = (bending_moment_distribution[distribution_index].Item2 - dist_from_start) / lenghts[i];
                                var seconnd_relativ_distance = (bending_moment_distribution[distribution_index + 1].Item2 - dist_from_start) / lenghts[i];
                                // A load is added when either end value is a finite non-zero
                                // number. Equal end values give degree 2 (constant); different
                                // ones give degree 3 (linear).
                                if ((!double.IsNaN(mi) && mi != 0) || (!double.IsNaN(plus_mi) && plus_mi != 0))
                                {
                                    AddMemberLoadToListVar(lx: lx, element_number: element_number, load_type: 1, force_type: 0, direction: dir_tr,
                                    load_degree: mi == plus_mi ? 2 : 3, value_1: mi, value_2: plus_mi, distance_1: first_relativ_distance, distance_2: seconnd_relativ_distance,
                                    coordinete_system_ecc: co_sys, ecc_start: null, ecc_grad: null, section_rotation_alfa: section_rotation_alfa, lenght_start: 0, lenght_end: 0, flag: bending_order,
                                    member_transformation_matrix: null, fileTR: null, member_on_line_support: false, mesh: mesh, length: 0, varyingLoad: null, ecc_shift: change, member_ecc_start: null, member_ecc_end: null);
                                }
                                if ((!double.IsNaN(my) && my != 0) || (!double.IsNaN(plus_my) && plus_my != 0))
                                {
                                    AddMemberLoadToListVar(lx: lx, element_number: element_number, load_type: 1, force_type: 1, direction: moment_direction,
                                    load_degree: my == plus_my ? 2 : 3, value_1: my, value_2: plus_my, distance_1: first_relativ_distance, distance_2: seconnd_relativ_distance,
                                    coordinete_system_ecc: co_sys, ecc_start: null, ecc_grad: null, section_rotation_alfa: section_rotation_alfa, lenght_start: 0, lenght_end: 0, flag: bending_order,
                                    member_transformation_matrix: null, fileTR: null, member_on_line_support: false, mesh: mesh, length: 0, varyingLoad: null, ecc_shift: change, member_ecc_start: null, member_ecc_end: null);
                                }
                            }
                        }
                        // Advances the start position so the next element's parts lookup and
                        // relative distances are measured correctly.
                        dist_from_start += lenghts[i];
                    }
                }
            }

            /// <summary>
            /// Replaces an element load in axis |direction| with equivalent forces and moments at
            /// the element's start and end nodes. distance_1 and distance_2 are relative positions
            /// in 0..1 and length is the element length. Positive directions are rotated by the
            /// element transformation matrix, and end eccentricities add lever-arm moments.
            /// </summary>
            public static void ReCalculateElementForceIntoNodeForce(int element_number, int load_type, int force_type,
                int direction, int load_degree, double value_1, double value_2, double distance_1, double distance_2, double length, double[] vector_length,
                FileTR fileTR, out double[] start_force, out double[] end_force, out double[] start_moment, out double[] end_moment)
            {
                start_force = new double[3];
                end_force = new double[3];
                start_moment = new double[3];
                end_moment = new double[3];

                // Directions ±1, ±2, ±3 map to vector indices 0, 1, 2. The sign only controls
                // whether the transformation below is applied.
                var dir = Math.Abs(direction) - 1;
                double TORq_GL_b = 12.0;
                var TORq_GL = new double[3];

                switch (load_degree)
                {
                    // A point load is split by the lever rule. Example: value 10 at 0.25 gives 7.5
                    // at the start and 2.5 at the end.
                    case 1:
                        start_force[dir] = value_1 * (1 - distance_1);
                        end_force[dir] = value_1 * distance_1;
                        break;
                    case 2:
                        // A uniform load's resultant sits at the middle of its span. Example: q 2
                        // on 0.2..0.6 of a 5 m element gives resultant 4 at 0.4, so the start gets
                        // 2.4 and the end 1.6.
                        var q_resultant = value_1 * (distance_2 - distance_1) * length;
                        var location_resultant = (distance_1 + distance_2) / 2;
                        start_force[dir] = q_resultant * (1 - location_resultant);
                        end_force[dir] = q_resultant * (location_resultant);
                        switch (direction)
                        {
                            case 1: case -1:
                                start_moment[0] = 0; start_moment[1] = value_1 * length / TORq_GL_b * TORq_GL[2]; start_moment[2] = -value_1 * length / TORq_GL_b * TORq_GL[1];
                                end_moment[0] = 0; end_moment[1] = -value_1 * length / TORq_GL_b * TORq_GL[2]; end_moment[2] = value_1 * length / TORq_GL_b * TORq_GL[1];
                                break;
                            case 2: case -2:
                                start_moment[0] = -value_1 * length / TORq_GL_b * TORq_GL[2]; start_moment[1] = 0; start_moment[2] = value_1 * length / TORq_GL_b * TORq_GL[0];
                                end_moment[0] = value_1 * length / TORq_GL_b * TORq_GL[2]; end_moment[1] = 0; end_moment[2] = -value_1 * length / TORq_GL_b * TORq_GL[0];
                                break;
                            case 3: case -3:
                                start_moment[0] = value_1 * length / TORq_GL_b * TORq_GL[1]; start_moment[1] = -value_1 * length / TORq_GL_b * TORq_GL[0]; start_moment[2] = 0;
                                end_moment[0] = -value_1 * length / TORq_GL_b * TORq_GL[1]; end_moment[1] = value_1 * length / TORq_GL_b * TORq_GL[0]; end_moment[2] = 0;
                                break;
                        }
                        break;
                    case 3:
                        var q_resultant_ecc = (value_1 + value_2) / 2 * (distance_2 - distance_1) * length;
                        // Centroid of a trapezoid measured from distance_1: for value_1=1,
                        // value_2=2 over 0..1 it is 1/3*(1+4)/3 = 0.556, closer to the larger end.
                        // If value_1+value_2 is 0 this divides by zero and yields NaN, so the start
                        // share below uses the first moment of the load about the start instead.
                        var location_resultant_ecc = distance_1 + (distance_2 - distance_1) / 3 * (value_1 + 2 * value_2) / (value_1 + value_2);
                        // The subtracted term is the load's first moment about the start divided
                        // by the element length, which is exactly the end share. Example: value_1
                        // 1, value_2 2 over 0..1 of a 1 m element gives total 1.5 and end share
                        // 5/6 ≈ 0.833, so the start gets 0.667.
                        var start_force_ecc = q_resultant_ecc - (distance_2 - distance_1) * length * ((value_1 + value_2) / 2 * distance_1 + (distance_2 - distance_1) * (value_1 + 2 * value_2) / 6);
                        var end_force_ecc = q_resultant_ecc - start_force_ecc;
                        start_force[dir] = start_force_ecc;
                        end_force[dir] = end_force_ecc;
                        break;
                    // Only degrees 1, 2 and 3 are handled; any other value throws.
                    default:
                        throw new Exception("Unknown load degree for convvert. Type: " + load_degree.GetType().ToString() + ".");
                }

                double[] transformation_matrix = null;
                // Positive directions are taken to be in element axes and rotated with the matrix
                // before the moments are formed. Negative ones are used as given.
                if (direction > 0)
                {
                    transformation_matrix = fileTR.GetTrMatrixOf1dElementWithoutEcc(element_number);
                    start_force = transformation_matrix.MatrixXVector(start_force);
                    end_force = transformation_matrix.MatrixXVector(end_force);
                }

                // Item1 and Item2 are the start and end eccentricity vectors; either may be null.
                var eccentricity_ends = fileTR.GetEccOf1dElement(element_number);

                // For each force component, the moment of that force at its offset is added to the
                // node moment as the cross product e × F. The cases for components 0, 1 and 2 are
                // the three columns of that product.
                if (eccentricity_ends.Item1 != null || eccentricity_ends.Item2 != null)
                {
                    for (int i = 0; i < start_force.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                // Zero force components are skipped, and so is a missing
                                // eccentricity at that end.
                                if (eccentricity_ends.Item1 != null && start_force[i] != 0)
                                {
                                    start_moment[0] += start_force[i] * 0;
                                    start_moment[1] += start_force[i] * eccentricity_ends.Item1[2];
                                    start_moment[2] -= start_force[i] * eccentricity_ends.Item1[1];
                                }
                                if (eccentricity_ends.Item2 != null && end_force[i] != 0)
                                {
                                    end_moment[0] += end_force[i] * 0;
                                    end_moment[1] += end_force[i] * eccentricity_ends.Item2[2];
                                    end_moment[2] -= end_force[i] * eccentricity_ends.Item2[1];
                                }
                                break;
                            case 1:
                                if (eccentricity_ends.Item1 != null && start_force[i] != 0)
                                {
                                    start_moment[0] -= start_force[i] * eccentricity_ends.Item1[2];
                                    start_moment[1] += start_force[i] * 0;
                                    start_moment[2] += start_force[i] * eccentricity_ends.Item1[0];
                                }
                                if (eccentricity_ends.Item2 != null && end_force[i] != 0)
                                {
                                    end_moment[0] -= end_force[i] * eccentricity_ends.Item2[2];
                                    end_moment[1] += end_force[i] * 0;
                                    end_moment[2] += end_force[i] * eccentricity_ends.Item2[0];
                                }
                                break;
                            case 2:
                                if (eccentricity_ends.Item1 != null && start_force[i] != 0)
                                {
                                    start_moment[0] += start_force[i] * eccentricity_ends.Item1[1];
                                    start_moment[1] -= start_force[i] * eccentricity_ends.Item1[0];
                                    start_moment[2] += start_force[i] * 0;
                                }
                                if (eccentricity_ends.Item2 != null && end_force[i] != 0)
                                {
                                    end_moment[0] += end_force[i] * eccentricity_ends.Item2[1];
                                    end_moment[1] -= end_force[i] * eccentricity_ends.Item2[0];
                                    end_moment[2] += end_force[i] * 0;
                                }
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Forwards a member load to AddMemberLoadToList unchanged, or, when varyingLoad is
            /// given, splits it along the element at the coefficient table's breakpoints. Each
            /// piece is multiplied by the coefficient interpolated at its ends.
            /// </summary>
            public static void AddMemberLoadToListVar(int element_number, int load_type, int force_type,
                int direction, int load_degree, double value_1, double value_2, double distance_1, double distance_2,
                coordinete_system? coordinete_system_ecc, double[] ecc_start, double[] ecc_grad, double section_rotation_alfa, double lenght_start, double lenght_end, int flag,
                double[] member_transformation_matrix, FileLX lx, FileTR fileTR, bool member_on_line_support, VelkaData.Mesh mesh, double length, VaryingLoad_in_direction varyingLoad, 
                double[] ecc_shift = null, double[] member_ecc_start = null, double[] member_ecc_end = null)
            {
                // A load that is zero at both ends is dropped before any work.
                if (value_1 == 0 && value_2 == 0) return;
                if (varyingLoad == null)
                {
                    AddMemberLoadToList(element_number, load_type, force_type, direction, load_degree,
                    value_1, value_2, distance_1, distance_2, coordinete_system_ecc, ecc_start, ecc_grad, section_rotation_alfa, lenght_start, lenght_end, flag,
                    member_transformation_matrix, lx, fileTR, member_on_line_support, mesh, length, ecc_shift, member_ecc_start, member_ecc_end);
                }
                else
                {
                    //distance_1/2 je relativní délka závislá na délce od kde to začíná, proto teď přepočítám pouze závislou a pak ji přepočítám na relativní
                    var nodes_element = mesh.elem1d.GetNodes(element_number);
                    // The element's end coordinates in the varying load's axis convert between
                    // relative positions and the coordinates in which the coefficient table is
                    // defined.
                    var node_start = mesh.GetNodeCoordinate(nodes_element.First());
                    var node_end = mesh.GetNodeCoordinate(nodes_element.Last());
                    var dir = FileLX.LXFunction.DirectionPozition(varyingLoad.direction);

                    // Relative positions 0 and 1 take the node coordinate directly, which avoids
                    // rounding at the exact ends.
                    var start = distance_1 == 0 ? node_start[dir] : Functions.LinearInterpolation(node_start[dir], node_end[dir], distance_1);
                    var end = distance_2 == 1 ? node_end[dir] : Functions.LinearInterpolation(node_start[dir], node_end[dir], distance_2);
                    var distances_compare_start = distance_1;
                    var distances_compare_end = distance_2;

                    // Both table lists are reversed before the lookup. The last argument is false
                    // only for point loads (degree 1). The result is read as (coefficient,
                    // coordinate) pairs bounding each sub-interval.
                    var interavals = Functions.FindValues(varyingLoad.coef.Reverse().ToList(),
                                    varyingLoad.coordinate_dis.Reverse().ToList(), new List<double>(2) { start, end }, load_degree != 1);

                    // Each consecutive pair of coordinates yields one sub-load on this element.
                    for (int i = 0; i < interavals.Count - 1; i++)/*každý zatížený interval*/
                    {
                        // When the element has no extent along the varying axis, coordinates
                        // cannot be turned back into positions, so the original relative span is
                        // kept.
                        if (Math.Abs(node_start[dir] - node_end[dir]) < 0.000000001)
                        {
                            distance_1 = distances_compare_start;
                            distance_2 = distances_compare_end;
                        }
                        else
                        {
                            distance_1 = Functions.LinearInterpolationRelativ(node_start[dir], node_end[dir], interavals[i].Item2);
                            distance_2 = Functions.LinearInterpolationRelativ(node_start[dir], node_end[dir], interavals[i + 1].Item2);
                        }

                        var first = value_1;
                        var second = value_2;

                        // The original linear load is re-evaluated at a shortened end. Example:
                        // 10→20 over 0..1, cut to start at 0.5, gives 15.
                        if (distances_compare_start != distance_1)/*vektory se zkracuji*/
                        {
                            first = (value_2 - value_1) / (distances_compare_end - distances_compare_start) * (distance_1 - distances_compare_start) + value_1;
                        }
                        if (distances_compare_end != distance_2)/*vektory zkraceny*/
                        {
                            second = (value_2 - value_1) / (distances_compare_end - distances_compare_start) * (distance_2 - distances_compare_start) + value_1;
                        }

                        // The scaled end values combine the load value and the coefficient at each
                        // sub-interval end.
                        var value1_tr = first * interavals[i].Item1;
                        var value2_tr = second * interavals[i + 1].Item1; 

                        // Any non-point load becomes linear, since the coefficient generally
                        // differs at the two ends. The assignment persists for later
                        // sub-intervals.
                        if (load_degree != 1)
                        {
                            load_degree = 3;
                            // When the coordinate decreases along the element, the span comes out
                            // reversed. Swapping distances and values restores distance_1 <
                            // distance_2 with each value still at its own end.
                            if ((distance_2 - distance_1) < 0.000000001)/*dva body jsou proti sobě*/
                            {
                                var inc = distance_1;
                                distance_1 = distance_2;
                                distance_2 = inc;

                                var inc_value = value1_tr;
                                value1_tr = value2_tr;
                                value2_tr = inc_value;

                                if ((distance_2 - distance_1) < 0.000000001)
                                {
                                    // A span still empty after the swap has zero length and cannot
                                    // become a load.
                                    throw new Exception("Any wrong in varyingLoad with distances");
                                }
                            }
                        }
                        AddMemberLoadToList(element_number, load_type, force_type, direction, load_degree,
                            value1_tr, value2_tr, distance_1, distance_2, coordinete_system_ecc, ecc_start, ecc_grad, section_rotation_alfa, lenght_start, lenght_end, flag,
                            member_transformation_matrix, lx, fileTR, member_on_line_support, mesh, length, ecc_shift, member_ecc_start, member_ecc_end);
                    }
                }
            }


            /// <summary>
            /// Stores one member load. Non-eccentric loads go to lx.member_load, or to end-node
            /// loads for force loads on line-supported members. Eccentric ones go to
            /// lx.member_load_ecc, or, in global axes, to lx.member_load plus extra distributed
            /// moments. Member-end eccentricities add further moments afterwards.
            /// </summary>
            public static void AddMemberLoadToList(int element_number, int load_type, int force_type,
                int direction, int load_degree, double value_1, double value_2, double distance_1, double distance_2,
                coordinete_system? coordinete_system_ecc, double[] ecc_start, double[] ecc_grad, double section_rotation_alfa,
                double lenght_start, double lenght_end, int flag, double[] member_transformation_matrix, FileLX lx, FileTR fileTR,
                bool member_on_line_support, VelkaData.Mesh mesh, double length, double[] ecc_shift = null, double[] member_ecc_start = null, double[] member_ecc_end = null
                )
            {
                // A load that is zero at both ends adds nothing.
                if (value_1 == 0 && value_2 == 0) return;
                if (ecc_start == null && ecc_grad == null && ecc_shift == null)
                {
                    // Moments (force_type 1), load_type 1, and members off line supports stay as
                    // member loads. Only force loads of other types on line-supported members go
                    // to the nodes.
                    if (!member_on_line_support || (force_type == 1) || load_type == 1)
                    {
                        // A linear load with equal end values over a non-empty span is stored as
                        // constant (degree 2).
                        if (load_degree == 3 && value_1 == value_2 && distance_1 != distance_2)
                        {
                            load_degree = 2;
                        }
                        var member_load = new MemberLoadBase(element_number, load_type, force_type, direction, load_degree,
                            value_1, value_2, distance_1, distance_2, double.NaN, ecc_start, ecc_grad, flag);
                        lx.member_load.Add(member_load);
                    }
                    else
                    {
                        // The nodal path uses the element's first and last mesh nodes and their
                        // connecting vector.
                        var nodes_element = mesh.elem1d.GetNodes(element_number);
                        var node_start = mesh.GetNodeCoordinate(nodes_element.First());
                        var node_end = mesh.GetNodeCoordinate(nodes_element.Last());
                        var vector_length_tr_1d = Functions.CreateVectorAB(node_start, node_end);
                        ReCalculateElementForceIntoNodeForce(element_number, load_type, force_type, direction, load_degree, value_1, value_2, distance_1,
                        distance_2, length, vector_length_tr_1d, fileTR,
                        out var start_force, out var end_force, out var start_moment, out var end_moment);
                        for (int i = 0; i < start_force.Length; i++)
                        {
                            // Nodal DOFs 1–3 receive the force components and DOFs 4–6 the moment
                            // components, for the start node here and the end node below.
                            FileLX.NodalLoad.NodalLoadBase.AddValue(nodes_element.First(), i + 1, start_force[i], lx.nodal_load_force);
                            FileLX.NodalLoad.NodalLoadBase.AddValue(nodes_element.First(), i + 4, start_moment[i], lx.nodal_load_force);
                        }

                        for (int i = 0; i < end_force.Length; i++)
                        {
                            FileLX.NodalLoad.NodalLoadBase.AddValue(nodes_element.Last(), i + 1, end_force[i], lx.nodal_load_force);
                            FileLX.NodalLoad.NodalLoadBase.AddValue(nodes_element.Last(), i + 4, end_moment[i], lx.nodal_load_force);
                        }
                    }
                }
                else
                {
                    // Eccentricities here have two components, taken in the section plane.
                    var eccentricity_mid_point = new double[2];
                    var eccentricity_start = new double[2];
                    var eccentricity_end = new double[2];
                    // Eccentricity varies linearly with position: ecc_start + ecc_grad × position.
                    // Example: start (0.1, 0), gradient (0.02, 0), positions 0 and 5 give 0.1 and
                    // 0.2, with midpoint 0.15.
                    if (ecc_start != null && ecc_grad != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            eccentricity_start[i] = ecc_start[i] + ecc_grad[i] * lenght_start;
                            eccentricity_end[i] = ecc_start[i] + ecc_grad[i] * lenght_end;
                            eccentricity_mid_point[i] = (eccentricity_start[i] + eccentricity_end[i]) / 2;
                        }
                    }

                    // A section-change shift moves the start, end and midpoint eccentricities by
                    // the same amount.
                    if (ecc_shift != null)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            eccentricity_start[i] += ecc_shift[i];
                            eccentricity_end[i] += ecc_shift[i];
                            eccentricity_mid_point[i] += ecc_shift[i];
                        }
                    }

                    // With no coordinate system given, this branch stores nothing.
                    if (coordinete_system_ecc != null)
                    {
                        switch (coordinete_system_ecc)
                        {
                            // The midpoint eccentricity is rotated by the section angle, given in
                            // degrees. Example: 90° turns (1, 0) into (0, -1).
                            case coordinete_system.Local:
                                var member_ecc_gl = Functions.CopyArray(eccentricity_mid_point);
                                if (section_rotation_alfa != 0)
                                {
                                    section_rotation_alfa = section_rotation_alfa * (Math.PI / 180);
                                    member_ecc_gl[0] = Math.Cos(section_rotation_alfa) * eccentricity_mid_point[0] + Math.Sin(section_rotation_alfa) * eccentricity_mid_point[1];
                                    member_ecc_gl[1] = -Math.Sin(section_rotation_alfa) * eccentricity_mid_point[0] + Math.Cos(section_rotation_alfa) * eccentricity_mid_point[1];
                                }
                                // The same rotated midpoint eccentricity is given for both ends of
                                // the stored eccentric load.
                                var member_load_ecc = new MemberLoadBase(element_number, load_type, force_type, direction, load_degree,
                                    value_1, value_2, distance_1, distance_2, double.NaN, member_ecc_gl, member_ecc_gl, flag);
                                lx.member_load_ecc.Add(member_load_ecc);
                                break;
                            // In global axes, the load itself is stored without eccentricity. For
                            // force loads of load_type 0, the offset is represented by extra
                            // distributed moments added below.
                            case coordinete_system.Global:
                                var member_load = new MemberLoadBase(element_number, load_type, force_type, direction, load_degree,
                                    value_1, value_2, distance_1, distance_2, double.NaN, null, null, flag);
                                lx.member_load.Add(member_load);

                                if (load_type == 0 && force_type == 0)
                                {
                                    double axial_1 = 0, axial_2 = 0, shear_1 = 0, shear_2 = 0, tor_1 = 0, tor_2 = 0;
                                    var eccentricity_mid_point_gl = new double[3];
                                    var eccentricity_mid_point_gl_2 = new double[3];
                                    // Index 0 stays zero and indices 1 and 2 take the two section
                                    // eccentricities, interpolated at the load's start and end
                                    // positions.
                                    for (int i = 1; i < 3; i++)
                                    {
                                        eccentricity_mid_point_gl[i] = Functions.LinearInterpolation(eccentricity_start[i - 1], eccentricity_end[i - 1], distance_1);
                                        eccentricity_mid_point_gl_2[i] = Functions.LinearInterpolation(eccentricity_start[i - 1], eccentricity_end[i - 1], distance_2);
                                    }

                                    if (direction > 0)
                                    {
                                        var transformation_matrix = member_transformation_matrix;
                                        var ecc = (transformation_matrix).MatrixXVector(eccentricity_mid_point_gl);
                                        var ecc_2 = (transformation_matrix).MatrixXVector(eccentricity_mid_point_gl_2);
                                        eccentricity_mid_point_gl = ecc;
                                        eccentricity_mid_point_gl_2 = ecc_2;
                                    }
                                    else if (direction < 0)
                                    {
                                        // For a negative direction, the moment components are the
                                        // cross product e × F with F along axis |direction|. Axis
                                        // 1 gives (0, v·e2, -v·e1), axis 2 gives (-v·e2, 0, v·e0)
                                        // and axis 3 gives (v·e1, -v·e0, 0).
                                        switch (Math.Abs(direction))
                                        {
                                            case 1:
                                                axial_1 = 0;
                                                axial_2 = 0;
                                                shear_1 = value_1 * eccentricity_mid_point_gl[2];
                                                shear_2 = value_2 * eccentricity_mid_point_gl_2[2];
                                                tor_1 = -value_1 * eccentricity_mid_point_gl[1];
                                                tor_2 = -value_2 * eccentricity_mid_point_gl_2[1];
                                                break;
                                            case 2:
                                                axial_1 = -value_1 * eccentricity_mid_point_gl[2];
                                                axial_2 = -value_2 * eccentricity_mid_point_gl_2[2];
                                                shear_1 = 0;
                                                shear_2 = 0;
                                                tor_1 = value_1 * eccentricity_mid_point_gl[0];
                                                tor_2 = value_2 * eccentricity_mid_point_gl_2[0];
                                                break;
                                            case 3:
                                                axial_1 = value_1 * eccentricity_mid_point_gl[1];
                                                axial_2 = value_2 * eccentricity_mid_point_gl_2[1];
                                                shear_1 = -value_1 * eccentricity_mid_point_gl[0];
                                                shear_2 = -value_2 * eccentricity_mid_point_gl_2[0];
                                                tor_1 = 0;
                                                tor_2 = 0;
                                                break;
                                        }
                                    }

                                    // Each non-zero moment component becomes its own moment load
                                    // (force_type 1) in directions -1, -2 or -3, sharing the span
                                    // and degree of the force.
                                    if (axial_1 != 0 || axial_2 != 0)
                                    {
                                        var member_load_1 = new MemberLoadBase(element_number, load_type, 1, -1, load_degree,
                                        axial_1, axial_2, distance_1, distance_2, double.NaN, null, null, flag);
                                        lx.member_load.Add(member_load_1);
                                    }
                                    if (shear_1 != 0 || shear_2 != 0)
                                    {
                                        var member_load_4 = new MemberLoadBase(element_number, load_type, 1, -2, load_degree,
                                        shear_1, shear_2, distance_1, distance_2, double.NaN, null, null, flag);
                                        lx.member_load.Add(member_load_4);
                                    }
                                    if (tor_1 != 0 || tor_2 != 0)
                                    {
                                        var member_load_6 = new MemberLoadBase(element_number, load_type, 1, -3, load_degree,
                                        tor_1, tor_2, distance_1, distance_2, double.NaN, null, null, flag);
                                        lx.member_load.Add(member_load_6);
                                    }
                                }
                                break;
                        }
                    }
                }
                // Member-end eccentricities add moments for force loads of load_type 0 in every
                // branch above, on top of whatever those branches stored.
                if (member_ecc_start != null && member_ecc_end != null && load_type == 0 && force_type == 0)
                {
                    double axial_11 = 0, axial_22 = 0, shear_11 = 0, shear_22 = 0, tor_11 = 0, tor_22 = 0;
                    var eccentricity_mid_point_gl = new double[3];
                    var eccentricity_mid_point_gl_2 = new double[3];
                    // Unlike the section eccentricity, these are full three-component vectors,
                    // interpolated between the member's start and end at the load's two positions.
                    for (int i = 0; i < 3; i++)
                    {
                        eccentricity_mid_point_gl[i] = Functions.LinearInterpolation(member_ecc_start[i], member_ecc_end[i], distance_1);
                        eccentricity_mid_point_gl_2[i] = Functions.LinearInterpolation(member_ecc_start[i], member_ecc_end[i], distance_2);
                    }

                    if (direction > 0)
                    {
                        var ecc = (member_transformation_matrix).MatrixXVector(eccentricity_mid_point_gl);
                        var ecc_2 = (member_transformation_matrix).MatrixXVector(eccentricity_mid_point_gl_2);
                        eccentricity_mid_point_gl = ecc;
                        eccentricity_mid_point_gl_2 = ecc_2;
                    }
                    else if (direction < 0)
                    {
                        // Same cross-product mapping as in the global-eccentricity branch, applied
                        // to the interpolated member eccentricity.
                        switch (Math.Abs(direction))
                        {
                            case 1:
                                axial_11 = 0;
                                axial_22 = 0;
                                shear_11 = value_1 * eccentricity_mid_point_gl[2];
                                shear_22 = value_2 * eccentricity_mid_point_gl_2[2];
                                tor_11 = -value_1 * eccentricity_mid_point_gl[1];
                                tor_22 = -value_2 * eccentricity_mid_point_gl_2[1];
                                break;
                            case 2:
                                axial_11 = -value_1 * eccentricity_mid_point_gl[2];
                                axial_22 = -value_2 * eccentricity_mid_point_gl_2[2];
                                shear_11 = 0;
                                shear_22 = 0;
                                tor_11 = value_1 * eccentricity_mid_point_gl[0];
                                tor_22 = value_2 * eccentricity_mid_point_gl_2[0];
                                break;
                            case 3:
                                axial_11 = value_1 * eccentricity_mid_point_gl[1];
                                axial_22 = value_2 * eccentricity_mid_point_gl_2[1];
                                shear_11 = -value_1 * eccentricity_mid_point_gl[0];
                                shear_22 = -value_2 * eccentricity_mid_point_gl_2[0];
                                tor_11 = 0;
                                tor_22 = 0;
                                break;
                        }
                    }

                    // Only non-zero components are stored, each as a moment load in direction -1,
                    // -2 or -3.
                    if (axial_11 != 0 || axial_22 != 0)
                    {
                        var member_load_1 = new MemberLoadBase(element_number, load_type, 1, -1, load_degree,
                        axial_11, axial_22, distance_1, distance_2, double.NaN, null, null, flag);
                        lx.member_load.Add(member_load_1);
                    }
                    if (shear_11 != 0 || shear_22 != 0)
                    {
                        var member_load_1 = new MemberLoadBase(element_number, load_type, 1, -2, load_degree,
                        shear_11, shear_22, distance_1, distance_2, double.NaN, null, null, flag);
                        lx.member_load.Add(member_load_1);
                    }
                    if (tor_11 != 0 || tor_22 != 0)
                    {
                        var member_load_1 = new MemberLoadBase(element_number, load_type, 1, -3, load_degree,
                        tor_11, tor_22, distance_1, distance_2, double.NaN, null, null, flag);
                        lx.member_load.Add(member_load_1);
                    }
                }
            }

            /// <summary>
            /// Returns a position in metres. Percentage multiplies by lenght_projection_macro
            /// (example: 0.25 of 8 m gives 2 m), while Meters passes the value through.
            /// </summary>
            public static double ConvertDistance(distance_type? distance_type, double distance, double lenght_projection_macro)
            {
                double value = 0;
                // A null distance type, or any type not listed, yields 0.
                if (distance_type != null)
                {
                    switch (distance_type)//převedení na relativni/metry
                    {
                        case VelkaData.distance_type.Percentage:
                            value = distance * lenght_projection_macro;
                            break;
                        case VelkaData.distance_type.Meters:
                            value = distance;
                            break;
                    }
                }
                return value;
            }
        }
        #endregion
    }
}
