/*
 * Converts the form-finding loads found in the statical load cases of an analysis task into the
 * flat records a form-finding solver reads, stored in ff_data. Each load case is scanned in three
 * passes: member (1D), surface (2D) and solid (3D) loads, in that order. For every component of a
 * form-finding load on a set of elements, the element set is appended to the matching set list. A
 * record is then appended that points back to that set by the list's count. Input values are
 * scaled by the load-case factor, and enum choices are turned into the integer codes the record
 * types define. Three hash sets of element ids, shared across all loads and load cases, reject an
 * element that is given form-finding loads twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>
            /// Reads t.analysis.loads and only appends to ff_data.member_sets, surface_sets,
            /// solid_sets and formfinding_1d/2d/3d, so records from earlier calls stay in place and
            /// the set counts keep growing. The method throws an Exception on a duplicate element
            /// or an unknown component type. Sets and records already appended before the throw are
            /// not removed.
            /// </summary>
            public static void FormFinding(
                FormFinding ff_data,
                VelkaData.AnalysisTask t)
            {
                // Encodes the sign of the input into the code: positive values keep typ, while
                // zero and negative values give -typ. For example, typ 2 with value 0.3 gives 2,
                // and typ 2 with value -0.3 or 0 gives -2. Callers pass the unscaled component
                // value, so a negative load-case factor does not flip the sign of the code.
                int form_finding_type_int(int typ, double value)
                {
                    return value > 0 ? typ : -typ;
                }

                // Maps an axis to a geometry code: x, y and z give 1, 2 and 3 plus the sys offset.
                // Callers pass 0 for local axes (codes 1 to 3) and 3 for global axes (codes 4 to
                // 6). A null direction or any other enum value returns -1. Together with 0 for
                // General and 7 for Vector, this spans the 1D geometry codes -1 to 7.
                int direction_type(VelkaData.direction? dir, int sys)
                {
                    int ay = -1;

                    if (dir.HasValue)
                    {
                        switch (dir.Value)
                        {
                            case VelkaData.direction.x:
                                ay = 1 + sys;
                                break;

                            case VelkaData.direction.y:
                                ay = 2 + sys;
                                break;

                            case VelkaData.direction.z:
                                ay = 3 + sys;
                                break;

                            default:
                                break;
                        }
                    }

                    return ay;
                }

                // Element ids that already carry a form-finding load, one set per dimension. These
                // sets span every load and every load case in the task. So the same member ids in
                // two different load cases, or in two sets of one load, raise the duplicate
                // exception.
                HashSet<int> control_data_1d = new HashSet<int>();
                HashSet<int> control_data_2d = new HashSet<int>();
                HashSet<int> control_data_3d = new HashSet<int>();

                for (int i = 0; i < t.analysis.loads.Count; i++)
                {
                    VelkaData.Loads load = t.analysis.loads[i];

                    // Only statical loads are scanned; any other kind of load in the list is
                    // skipped whole.
                    if (load is VelkaData.StaticalLoads)
                    {
                        // ll indexes both load.lc and load.lc_factor, so lc_factor needs at least
                        // as many entries as lc for any case that holds a form-finding load.
                        for (int ll = 0; ll < load.lc.Count; ll++)
                        {
                            #region 1d

                            for (int lm = 0; lm < load.lc[ll].member_load.Count; lm++)
                            {
                                VelkaData.MemberLoad m_load = load.lc[ll].member_load[lm];

                                // Each entry of member_list is itself a collection of members (its
                                // ids are projected below), and it becomes one member set in the
                                // output.
                                for (int lmm = 0; lmm < m_load.member_list.Count; lmm++)
                                {
                                    // The type test sits inside the set loop, so a member load
                                    // that is not form-finding is skipped for every one of its
                                    // sets. A load with no components adds neither a set nor a
                                    // record, and does not mark its ids as used.
                                    if (m_load.load is VelkaData.MemberLoad_Formfinding m_f_load)
                                    {
                                        for (int com = 0; com < m_f_load.components.Count; com++)
                                        {
                                            List<int> ids = m_load.member_list[lmm].Select(x => x.id).ToList();

                                            // The duplicate check runs only for the first
                                            // component. Later components of the same set find
                                            // their own ids already in the control set and must
                                            // not fail. For example, a set {5, 6} with two
                                            // components passes. A later set holding member 6,
                                            // from any load or load case, throws.
                                            if (com == 0 && ids.Any(x => control_data_1d.Contains(x)))
                                                throw new Exception("More load for one member, load id:\"" + m_load.id + "\".");

                                            control_data_1d.UnionWith(ids);

                                            // Defaults stay in the record when no switch branch
                                            // matches: 0 for the type codes, -1 for geometry, 0
                                            // for value and restraint, and a zero vector.
                                            int force_form_find_type = 0;
                                            int force_type = 0;
                                            int geometry_type = -1;
                                            int restraint_type = 0;
                                            double value = 0;
                                            double[] vector = new double[3];

                                            // The set is appended once per component, so a set
                                            // with two components takes two entries. Each record
                                            // then refers to its own copy through the count taken
                                            // after this append.
                                            ff_data.member_sets.Add(m_load.member_list[lmm]);

                                            VelkaData.MemberLoad_Formfinding_base component = m_f_load.components[com];

                                            if (component is VelkaData.MemberLoad_formfinding_load l_conv)
                                            {
                                                // The stored value is the component value times the
                                                // case factor. For example, 20 with factor 1.5 gives
                                                // 30.
                                                value = l_conv.value * load.lc_factor[ll];

                                                switch (l_conv.load_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.load_type.force:
                                                        force_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.ForceType.Force;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type.stress:
                                                        force_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.ForceType.Stress;
                                                        break;

                                                    default:
                                                        break;
                                                }

                                                // A pattern switch on the direction object's runtime
                                                // type. It picks general (0), local axis (1 to 3),
                                                // global axis (4 to 6) or an explicit vector (7).
                                                switch (l_conv.direction_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.Direction.General n:
                                                        geometry_type = 0;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Local l:
                                                        geometry_type = direction_type(l.direction, 0);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Global g:
                                                        geometry_type = direction_type(g.direction, 3);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Vector v:
                                                        geometry_type = 7;
                                                        // Only the Vector case replaces the zero vector.
                                                        // Every other geometry sends [0, 0, 0] to the
                                                        // record.
                                                        vector = v.vector;
                                                        break;

                                                    default:
                                                        break;
                                                }

                                                // Maps the form-finding rule to its solver code. The
                                                // four start/end variants also read a node id into
                                                // restraint_type, and the other rules leave it at 0.
                                                switch (l_conv.force_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.ForceDensity:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.ForceDensity;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.AverageForce:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.AverageForce;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.MaximalForce:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.MaximalForce;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.MinimalForce:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.MinimalForce;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.HorizontalForceComponent:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.HorizontalForceComponent;

                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.ForceAtTheStart:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.ForceAtTheStart;
                                                        // node_ids is indexed by the set position lmm, not
                                                        // by member. It needs an entry for every set in
                                                        // member_list, or the indexing throws for the later
                                                        // sets.
                                                        restraint_type = l_conv.node_ids[lmm];

                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.ForceAtTheEnd:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.ForceAtTheEnd;
                                                        restraint_type = l_conv.node_ids[lmm];

                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheStart:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.MinimumForceAtTheStart;
                                                        restraint_type = l_conv.node_ids[lmm];

                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheEnd:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.MinimumForceAtTheEnd;
                                                        restraint_type = l_conv.node_ids[lmm];

                                                        break;
                                                }
                                            }
                                            else if (component is VelkaData.MemberLoad_formfinding_lenght l_len)
                                            {
                                                // Length targets scale the value by the case factor.
                                                // geometry_type is fixed at 1, and the direction
                                                // object is not read.
                                                value = l_len.value * load.lc_factor[ll];

                                                force_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.ForceType.Lenght;
                                                geometry_type = 1;

                                                switch (l_len.lenght_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.lenght_type.ResultingAbsolute:
                                                        // Codes 1 to 4 cover resulting/undeformed and
                                                        // absolute/relative. The sign comes from the raw
                                                        // value through form_finding_type_int. For example,
                                                        // UndeformedRelative with value -0.1 gives -4.
                                                        force_form_find_type = form_finding_type_int(1, l_len.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.lenght_type.ResultingRelative:
                                                        force_form_find_type = form_finding_type_int(2, l_len.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.lenght_type.UndeformedAbsolute:
                                                        force_form_find_type = form_finding_type_int(3, l_len.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.lenght_type.UndeformedRelative:
                                                        force_form_find_type = form_finding_type_int(4, l_len.value);
                                                        break;
                                                }
                                            }
                                            else if (component is VelkaData.MemberLoad_formfinding_sag l_sag)
                                            {
                                                value = l_sag.value * load.lc_factor[ll];

                                                force_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.ForceType.Sag;

                                                // Sag takes its geometry from the same direction
                                                // mapping as the force component, including the
                                                // explicit vector case.
                                                switch (l_sag.direction_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.Direction.General n:
                                                        geometry_type = 0;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Local l:
                                                        geometry_type = direction_type(l.direction, 0);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Global g:
                                                        geometry_type = direction_type(g.direction, 3);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.Direction.Vector v:
                                                        geometry_type = 7;
                                                        vector = v.vector;
                                                        break;

                                                    default:
                                                        break;
                                                }

                                                switch (l_sag.sag_type)
                                                {
                                                    // Sag codes 1 to 4 cover resulting/low-point and
                                                    // absolute/relative, signed by the raw sag value
                                                    // just as the length codes are.
                                                    case VelkaData.MemberLoad_Formfinding.sag_type.ResultingAbsolute:
                                                        force_form_find_type = form_finding_type_int(1, l_sag.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.sag_type.ResultingRelative:
                                                        force_form_find_type = form_finding_type_int(2, l_sag.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.sag_type.LowPointAbsolute:
                                                        force_form_find_type = form_finding_type_int(3, l_sag.value);
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.sag_type.LowPointRelative:
                                                        force_form_find_type = form_finding_type_int(4, l_sag.value);
                                                        break;
                                                }
                                            }
                                            else if (component is VelkaData.MemberLoad_formfinding_end_prestress l_end)
                                            {
                                                value = l_end.value * load.lc_factor[ll];

                                                // force_type is set only when load_type is
                                                // endprestress; otherwise it stays 0. Likewise, the
                                                // form-finding code stays 0 unless force_type is
                                                // EndPrestress.
                                                if (l_end.load_type == VelkaData.MemberLoad_Formfinding.load_type.endprestress)
                                                    force_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.ForceType.EndForce;

                                                geometry_type = 1;

                                                if (l_end.force_type == VelkaData.MemberLoad_Formfinding.load_type_form_finding.EndPrestress)
                                                    force_form_find_type = (int)FilPXDS.FormFinding.Element_1D_Nodal.FormFinding_Type.EndForce;
                                            }
                                            else
                                                throw new Exception("Unknown member load formfinding type:\"" +
                                                    m_f_load.components[com].GetType().ToString() + "\".");

                                            // The first argument is the 1-based position of the
                                            // set just appended. For example, the first component
                                            // ever processed gives 1 and the next gives 2. The
                                            // argument order is force_type then
                                            // force_form_find_type. The 2D constructor takes these
                                            // two in the reverse order.
                                            ff_data.formfinding_1d.Add(new FilPXDS.FormFinding.Element_1D(
                                                ff_data.member_sets.Count, force_type, force_form_find_type, restraint_type, geometry_type, value, vector));
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region 2d

                            // The surface pass repeats the member pattern: a duplicate check on
                            // the first component, one set per component, and one record per
                            // component.
                            for (int lm = 0; lm < load.lc[ll].surface_load.Count; lm++)
                            {
                                VelkaData.SurfaceLoad s_load = load.lc[ll].surface_load[lm];

                                for (int lmm = 0; lmm < s_load.surface_list.Count; lmm++)
                                {
                                    if (s_load.load is VelkaData.SurfaceLoad_Formfinding m_f_load)
                                    {
                                        for (int com = 0; com < m_f_load.components.Count; com++)
                                        {
                                            List<int> ids = s_load.surface_list[lmm].Select(x => x.id).ToList();

                                            // A surface id used by any earlier surface
                                            // form-finding load, in any load case, stops the whole
                                            // conversion here.
                                            if (com == 0 && ids.Any(x => control_data_2d.Contains(x)))
                                                throw new Exception("More load for one surface, load id:\"" + s_load.id + "\".");

                                            control_data_2d.UnionWith(ids);

                                            int force_form_find_type = 0;
                                            int force_type = 0;
                                            // Sag geometry, surface id and sag value are filled
                                            // only for the sag load type. For every other type
                                            // they reach the record as 0.
                                            int geometry_type_sag = 0;
                                            int geometry_id = 0;

                                            double value = 0;
                                            double value_2 = 0;

                                            double value_sag = 0;
                                            double value_sag_rad = 0;

                                            // Holds up to six nodes of three coordinates each,
                                            // written by node id. A node id of 2 fills indices 6,
                                            // 7 and 8, and positions with no node stay 0.
                                            double[] coord = new double[3 * 6];

                                            ff_data.surface_sets.Add(s_load.surface_list[lmm]);

                                            VelkaData.SurfaceLoad_Formfinding_base component = m_f_load.components[com];

                                            if (component is VelkaData.SurfaceLoad_force_formfinding l_sur)
                                            {
                                                // In this pass load_type gives force_form_find_type,
                                                // and the form-finding rule gives force_type. This
                                                // is the opposite of the member pass, and it matches
                                                // the argument order of Element_2D.
                                                switch (l_sur.load_type)
                                                {
                                                    case VelkaData.MemberLoad_Formfinding.load_type.force:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_2D.ForceFormFindingType.Force;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type.stress:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_2D.ForceFormFindingType.Stress;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type.surface:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_2D.ForceFormFindingType.Surface;
                                                        break;

                                                    case VelkaData.MemberLoad_Formfinding.load_type.sag:
                                                        force_form_find_type = (int)FilPXDS.FormFinding.Element_2D.ForceFormFindingType.Sag;

                                                        geometry_type_sag = (int)l_sur.geom_type;
                                                        geometry_id = (int)l_sur.surface_id;

                                                        value_sag = (double)l_sur.value_sag;

                                                        break;
                                                }

                                                // Maps the projection rule to its code; an unmatched
                                                // value leaves force_type at 0.
                                                switch (l_sur.load_type_form_finding)
                                                {
                                                    case VelkaData.SurfaceLoad_Formfinding.load_type_form_finding.Load:
                                                        force_type = (int)FilPXDS.FormFinding.Element_2D.ForceType.Load_Projection;
                                                        break;

                                                    case VelkaData.SurfaceLoad_Formfinding.load_type_form_finding.ProjectionLoadInOrtogonalDirection:
                                                        force_type = (int)FilPXDS.FormFinding.Element_2D.ForceType.Load_Projection_In_Ortogonal_Direction;
                                                        break;

                                                    case VelkaData.SurfaceLoad_Formfinding.load_type_form_finding.ProjectionLoadInRadialDirection:
                                                        force_type = (int)FilPXDS.FormFinding.Element_2D.ForceType.Load_Projection_In_Radial_Direction;
                                                        break;

                                                    case VelkaData.SurfaceLoad_Formfinding.load_type_form_finding.ProjectionLoadDefaultDirection:
                                                        force_type = (int)FilPXDS.FormFinding.Element_2D.ForceType.Load_Surface_In_Default_Direction;
                                                        break;

                                                    case VelkaData.SurfaceLoad_Formfinding.load_type_form_finding.LoadDensity:
                                                        force_type = (int)FilPXDS.FormFinding.Element_2D.ForceType.LoadDensity;
                                                        break;
                                                }

                                                // Both values are scaled by the case factor, while
                                                // value_sag is stored as given, without the factor.
                                                value = l_sur.value_1 * load.lc_factor[ll];
                                                value_2 = l_sur.value_2 * load.lc_factor[ll];

                                                // With no node list the coordinate block stays all
                                                // zero. Otherwise each node id must lie between 0
                                                // and 5, or the write below goes past the 18-entry
                                                // array and throws.
                                                if (l_sur.nodes != null)
                                                {
                                                    for (int x = 0; x < l_sur.nodes.Count; x++)
                                                    {
                                                        for (int y = 0; y < 3; y++)
                                                            coord[l_sur.nodes[x].id * 3 + y] = l_sur.nodes[x].coordinate[y];
                                                    }
                                                }
                                            }
                                            else
                                                throw new Exception("Unknown surface load formfinding type:\"" +
                                                    m_f_load.components[com].GetType().ToString() + "\".");

                                            // As in the member pass, the set reference is the
                                            // 1-based count of surface_sets after this component's
                                            // append.
                                            ff_data.formfinding_2d.Add(new FilPXDS.FormFinding.Element_2D(
                                                ff_data.surface_sets.Count, force_form_find_type, force_type, geometry_type_sag, geometry_id, value, value_2, value_sag, value_sag_rad, coord));
                                        }
                                    }
                                }
                            }

                            #endregion

                            #region 3d

                            // The solid pass checks ids before appending the set, as the other
                            // passes do. Its records carry only two codes and one scaled value.
                            for (int lm = 0; lm < load.lc[ll].solid_load.Count; lm++)
                            {
                                VelkaData.SolidLoad s_load = load.lc[ll].solid_load[lm];

                                for (int lmm = 0; lmm < s_load.solid_list.Count; lmm++)
                                {
                                    if (s_load.load is VelkaData.SolidLoad_Formfinding m_f_load)
                                    {
                                        for (int com = 0; com < m_f_load.components.Count; com++)
                                        {
                                            int force_type = 0;
                                            int force_form_find_type = 0;

                                            double value = 0;

                                            List<int> ids = s_load.solid_list[lmm].Select(x => x.id).ToList();

                                            // Solid ids are checked against their own set, so a
                                            // member, a surface and a solid may share an id number
                                            // without a conflict.
                                            if (com == 0 && ids.Any(x => control_data_3d.Contains(x)))
                                                throw new Exception("More load for one solid, load id:\"" + s_load.id + "\".");

                                            control_data_3d.UnionWith(ids);

                                            ff_data.solid_sets.Add(s_load.solid_list[lmm]);

                                            if (m_f_load.components[com] is VelkaData.SolidLoad_formfinding_vol s_vol)
                                            {
                                                value = s_vol.value * load.lc_factor[ll];

                                                // Each load type fixes both codes: the quantity
                                                // (volume or overpressure) and whether the value is
                                                // an increment or a resulting target. An unmatched
                                                // type leaves both codes at 0, with the value still
                                                // scaled.
                                                switch (s_vol.load_type)
                                                {
                                                    case VelkaData.SolidLoad_Formfinding.load_type.VolumeIncrement:
                                                        {
                                                            force_type = (int)FilPXDS.FormFinding.Element_3D.ForceType.Volume;
                                                            force_form_find_type = (int)FilPXDS.FormFinding.Element_3D.ForceFormFindingType.Increment;
                                                        }
                                                        break;

                                                    case VelkaData.SolidLoad_Formfinding.load_type.ResultingVolume:
                                                        {
                                                            force_type = (int)FilPXDS.FormFinding.Element_3D.ForceType.Volume;
                                                            force_form_find_type = (int)FilPXDS.FormFinding.Element_3D.ForceFormFindingType.Resulting;
                                                        }
                                                        break;

                                                    case VelkaData.SolidLoad_Formfinding.load_type.OverpressureIncrement:
                                                        {
                                                            force_type = (int)FilPXDS.FormFinding.Element_3D.ForceType.Overpressure;
                                                            force_form_find_type = (int)FilPXDS.FormFinding.Element_3D.ForceFormFindingType.Increment;
                                                        }
                                                        break;

                                                    case VelkaData.SolidLoad_Formfinding.load_type.ResultingOverpressure:
                                                        {
                                                            force_type = (int)FilPXDS.FormFinding.Element_3D.ForceType.Overpressure;
                                                            force_form_find_type = (int)FilPXDS.FormFinding.Element_3D.ForceFormFindingType.Resulting;
                                                        }
                                                        break;
                                                }
                                            }
                                            else
                                                throw new Exception("Unknown solid load formfinding type:\"" +
                                                    m_f_load.components[com].GetType().ToString() + "\".");

                                            // The record points to its set by the 1-based count of
                                            // solid_sets after the append. For example, the third
                                            // solid component processed overall refers to set 3.
                                            ff_data.formfinding_3d.Add(new FilPXDS.FormFinding.Element_3D(
                                                ff_data.solid_sets.Count, force_type, force_form_find_type, value));
                                        }
                                    }
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
        }
    }
}
