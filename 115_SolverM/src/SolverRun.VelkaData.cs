/*
 * Turns influence-line requests and imperfection definitions into solver load data, and assembles
 * load cases from lists of loads. ConvertInfluenceToLoad reads a member, surface or supported-node
 * influence record and emits one driving load with id -1 for each branch that is present.
 * ConvertToLoadCase switches on the imperfection type. Local and surface imperfections are
 * deep-cloned into an imperfection case. A loads imperfection clones its load case. Deformation
 * imperfections build a nodal deformation field and pass it to AddDeformationsToLoadCase; this
 * field is either read from an earlier analysis and scaled to a target value, or interpolated from
 * a table of shifts. CreateLoadCase builds a LoadCase from whichever lists are non-null and
 * initializes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class LoadCase
        {
            /// <summary>
            /// Each influence branch is checked on its own: member, surface, then supported node. A
            /// record can fill several outputs, and an output whose branch is absent stays null.
            /// Every load created here has a single component and the id -1.
            /// </summary>
            public static bool ConvertInfluenceToLoad(
                SolverMi.XML.analysis_influence           a,
                VelkaData                                 VD,
                out List<NodalLoad>                       nodal_load,
                out List<MemberLoad>                      member_load,
                out List<VelkaData.SurfaceLoad_Free>      surface_load
            )
            {
                // ret is never changed after this, so the method returns true whenever it does not
                // throw.
                bool     ret = true;
                         nodal_load = null;
                        member_load = null;
                       surface_load = null;

                if (a.member_influence != null) { 
                    member_load = new List<MemberLoad>(1);
                    // The member is looked up by the influence's member_id cast to int, and the
                    // list always holds exactly that one member.
                    List<Member>    members = new List<Member>(1) { VD.GetMemberById((int)a.member_influence.member_id) };
                    double[]        distance = new double[] { a.member_influence.distance };
                    // The influence carries one distance, so the load gets a one-element distance
                    // array together with its converted distance type.
                    distance_type   distance_type = ConvertDistanceType(a.member_influence.distance_type);

                    VelkaData.direction?        direction = null;
                    int?            temp_name = null;
                    // Internal-force quantities (N, V, M) select temp_name 0 and deformation
                    // quantities (U, PHI) select 1. Both groups map x/y/z or their rotations to
                    // the matching direction. Any other quantity throws before a load is added.
                    switch (a.member_influence.quantity)
                    {
                    case SolverMi.XML.influence_quantity_member.N_X:   temp_name = 0; direction = VelkaData.direction.x;       break;
                    case SolverMi.XML.influence_quantity_member.V_Y:   temp_name = 0; direction = VelkaData.direction.y;       break;
                    case SolverMi.XML.influence_quantity_member.V_Z:   temp_name = 0; direction = VelkaData.direction.z;       break;
                    case SolverMi.XML.influence_quantity_member.M_T:   temp_name = 0; direction = VelkaData.direction.phi_x;   break;
                    case SolverMi.XML.influence_quantity_member.M_Y:   temp_name = 0; direction = VelkaData.direction.phi_y;   break;
                    case SolverMi.XML.influence_quantity_member.M_Z:   temp_name = 0; direction = VelkaData.direction.phi_z;   break;
                    case SolverMi.XML.influence_quantity_member.U_X:   temp_name = 1; direction = VelkaData.direction.x;       break;
                    case SolverMi.XML.influence_quantity_member.U_Y:   temp_name = 1; direction = VelkaData.direction.y;       break;
                    case SolverMi.XML.influence_quantity_member.U_Z:   temp_name = 1; direction = VelkaData.direction.z;       break;
                    case SolverMi.XML.influence_quantity_member.PHI_X: temp_name = 1; direction = VelkaData.direction.phi_x;   break;
                    case SolverMi.XML.influence_quantity_member.PHI_Y: temp_name = 1; direction = VelkaData.direction.phi_y;   break;
                    case SolverMi.XML.influence_quantity_member.PHI_Z: temp_name = 1; direction = VelkaData.direction.phi_z;   break;
                    default:
                        throw new Exception($"Wrong/unknown direction {a.member_influence.quantity}.");
                    }
                    switch (temp_name)
                    {
                    // Internal-force branch: a concentrated local strain of magnitude 1000 is
                    // placed at the influence point in the chosen direction.
                    case 0: { //ridici bod pro vnitrni sily
                        MemberLoad_Strain                       temp_load = new MemberLoad_Strain();
                                                                temp_load.AddComponents(new List<VelkaData.MemberLoad_Strain_base>(1) { new MemberLoad_concentrated_local_strain(direction, new double[] { 1000 }, distance, distance_type) });
                        member_load.Add(new MemberLoad(-1, members, temp_load));
                        }
                        break;
                    // Deformation branch: a concentrated force of magnitude 1000000 is placed at
                    // the same point in the chosen direction.
                    case 1: { //ridici bod pro deformace
                        MemberLoad_Force                        temp_load = new MemberLoad_Force(new List<VelkaData.MemberLoad_Force_base>(1) { new MemberLoad_concentrated_force(direction, new double[] { 1000000 }, distance, distance_type) });
                        member_load.Add(new MemberLoad(-1, members, temp_load));
                        }
                        break;
                    }

                }
                if (a.surface_influence != null)
                {                  
                    // For a surface influence, nodal_load becomes an empty list rather than null.
                    // A later supported-node branch would replace it.
                    nodal_load   = new List<NodalLoad>  (1);
                    surface_load = new List<SurfaceLoad_Free>(1);                       
                    
                    VelkaData.direction? direction = null;
                    int? temp_name = null;
                    // temp_value stays 0 for deformation quantities. For internal-force quantities
                    // it takes the listed number, which is passed unchanged into
                    // SurfaceLoad_influence.
                    int temp_value = 0;
                    // This switch has no default. An unlisted quantity leaves direction and
                    // temp_name null, so the .Value calls when the load is built throw
                    // InvalidOperationException.
                    switch (a.surface_influence.quantity)
                    {
                        case SolverMi.XML.influence_quantity_surface.N_X:  temp_name = 0; temp_value = 6; direction = VelkaData.direction.x;     break;
                        case SolverMi.XML.influence_quantity_surface.N_Y:  temp_name = 0; temp_value = 7; direction = VelkaData.direction.y;     break;
                        case SolverMi.XML.influence_quantity_surface.N_XY: temp_name = 0; temp_value = 8; direction = VelkaData.direction.z;     break;
                        case SolverMi.XML.influence_quantity_surface.V_X:  temp_name = 0; temp_value = 4; direction = VelkaData.direction.x;     break;
                        case SolverMi.XML.influence_quantity_surface.V_Y:  temp_name = 0; temp_value = 5; direction = VelkaData.direction.y;     break;
                        case SolverMi.XML.influence_quantity_surface.M_X:  temp_name = 0; temp_value = 1; direction = VelkaData.direction.phi_x; break;
                        case SolverMi.XML.influence_quantity_surface.M_Y:  temp_name = 0; temp_value = 2; direction = VelkaData.direction.phi_y; break;
                        case SolverMi.XML.influence_quantity_surface.M_XY: temp_name = 0; temp_value = 3; direction = VelkaData.direction.phi_z; break;

                        case SolverMi.XML.influence_quantity_surface.U_X:   temp_name = 1; direction = VelkaData.direction.x; break;
                        case SolverMi.XML.influence_quantity_surface.U_Y:   temp_name = 1; direction = VelkaData.direction.y; break;
                        case SolverMi.XML.influence_quantity_surface.U_Z:   temp_name = 1; direction = VelkaData.direction.z; break;
                        case SolverMi.XML.influence_quantity_surface.PHI_X: temp_name = 1; direction = VelkaData.direction.phi_x; break;
                        case SolverMi.XML.influence_quantity_surface.PHI_Y: temp_name = 1; direction = VelkaData.direction.phi_y; break;
                        case SolverMi.XML.influence_quantity_surface.PHI_Z: temp_name = 1; direction = VelkaData.direction.phi_z; break;
                    }

                    List<VelkaData.Surface>   surfaces = new List<Surface>(1) { VD.GetSurfaceById((int)a.surface_influence.surface_id) };
                    int?                      nodeId = null;

                    // node_id is used only when node_idSpecified is true; otherwise nodeId stays
                    // null and SurfaceLoad_influence receives null.
                    if (a.surface_influence.node_idSpecified == true) { nodeId = (int)a.surface_influence.node_id; }

                    // The plane is created only when the record has one, and null is passed
                    // otherwise. The load magnitude is 1000, and the single surface from
                    // surface_id is attached.
                    VelkaData.SurfaceLoad_base temp_load = new SurfaceLoad_Force(new List<SurfaceLoad_Force_base>(1) { new SurfaceLoad_influence(a.surface_influence.plane != null ? VelkaData.Plane.Create(a.surface_influence.plane) : null, 1000, direction.Value, nodeId, temp_name.Value, temp_value) });
                                                 surface_load.Add(new SurfaceLoad_Free(-1, surfaces, temp_load));

                }
                if (a.supported_node_influence != null)
                {
                    // A new list is assigned here, so any nodal_load list made by the surface
                    // branch is replaced.
                    nodal_load = new List<NodalLoad>(1);

                    VelkaData.direction? direction = null;
                    int? temp_name = null;
                    // Every listed quantity, including U and PHI, sets temp_name to 0. Only the
                    // direction differs between them.
                    switch (a.supported_node_influence.quantity)
                    {
                        case SolverMi.XML.influence_quantity_member.N_X:   temp_name = 0; direction = VelkaData.direction.x; break;
                        case SolverMi.XML.influence_quantity_member.V_Y:   temp_name = 0; direction = VelkaData.direction.y; break;
                        case SolverMi.XML.influence_quantity_member.V_Z:   temp_name = 0; direction = VelkaData.direction.z; break;
                        case SolverMi.XML.influence_quantity_member.M_T:   temp_name = 0; direction = VelkaData.direction.phi_x; break;
                        case SolverMi.XML.influence_quantity_member.M_Y:   temp_name = 0; direction = VelkaData.direction.phi_y; break;
                        case SolverMi.XML.influence_quantity_member.M_Z:   temp_name = 0; direction = VelkaData.direction.phi_z; break;
                        case SolverMi.XML.influence_quantity_member.U_X:   temp_name = 0; direction = VelkaData.direction.x; break;
                        case SolverMi.XML.influence_quantity_member.U_Y:   temp_name = 0; direction = VelkaData.direction.y; break;
                        case SolverMi.XML.influence_quantity_member.U_Z:   temp_name = 0; direction = VelkaData.direction.z; break;
                        case SolverMi.XML.influence_quantity_member.PHI_X: temp_name = 0; direction = VelkaData.direction.phi_x; break;
                        case SolverMi.XML.influence_quantity_member.PHI_Y: temp_name = 0; direction = VelkaData.direction.phi_y; break;
                        case SolverMi.XML.influence_quantity_member.PHI_Z: temp_name = 0; direction = VelkaData.direction.phi_z; break;
                    }

                    switch (temp_name)
                    {
                    case 0: {
                        // The supported node gets a prescribed deformation component of 1000 in
                        // the chosen direction, keyed by the influence's node_id cast to int.
                        NodalLoad_deformation               temp_load = new NodalLoad_deformation(new List<NodalLoad_component_base>(1) {
                                                                                                    new NodalLoad_component_base(direction.Value, 1000)
                                                                                                });
                        nodal_load.Add(new NodalLoad(-1, (int)a.supported_node_influence.node_id, temp_load));
                        }
                        break;
                    case 1: {
                        NodalLoad_force_moment              temp_load = new NodalLoad_force_moment(new List<NodalLoad_component_base>(1) {
                                                                                                    new NodalLoad_component_base(direction.Value, 1000000)
                                                                                                }, null);
                        nodal_load.Add(new NodalLoad(-1, (int)a.supported_node_influence.node_id, temp_load));
                        }
                        break;
                    }
                    
                }

                return ret;
            }
            /// <summary>
            /// ret1 records that loadCase was produced and ret2 records that impCase was produced.
            /// At the end each unproduced output is set to null, and the method returns true if
            /// either was produced. VD is passed by ref because the deformation branches hand it on
            /// to AddDeformationsToLoadCase.
            /// </summary>
            public static bool ConvertToLoadCase(
                Imperfection_base                   ib,
                ref VelkaData                       VD,
                MinorTask.TaskInfo                  ti,
                int                                 id,
                int                                 index,
                out LoadCase                        loadCase,
                out Imperfection_base               impCase
            )
            {
                bool ret1 = false;
                bool ret2 = false;
                impCase = null;
                // loadCase is created up front with the given id and index so the deformation
                // branches can fill it. It is discarded at the end unless ret1 is set.
                loadCase = new LoadCase();
                loadCase.id = id;
                loadCase.ix = index;
                switch (ib)
                {
                    case ImperfectionLocal i1:
                        // The imperfection is deep-cloned, so the limit-force values set below go
                        // into the copy and not into the caller's object.
                        impCase = SolverM.VelkaData.DeepClone(i1);
                        ImperfectionLocal       temp_imperfection = (ImperfectionLocal)impCase;
                        // pokud je v imperfekci nacitani typu prut jeste potreba doplnit horni hranici vnitrni sily, pokud je bude nesbytne potreba
                        for (int i = 0; i < temp_imperfection.member_load.Count; i++)
                        {
                            MemberLoad  member_load = temp_imperfection.member_load[i];
                            // Only MemberLoad_Imperfection loads that name a limit_force_analysis
                            // are processed. If none do, ret2 stays false and both outputs end as
                            // null.
                            if (member_load.load is MemberLoad_Imperfection mi1)
                            {
                                if (mi1.limit_force_analysis != null)
                                {
                                    // Analysis info is looked up in the task's root working folder
                                    // by task name and analysis number. If the lookup fails, the
                                    // method throws instead of returning false.
                                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, ti.name, mi1.limit_force_analysis.Value, out SolverMc.AnalysesInfo.AnInfo anInfo) == true)
                                    {
                                        // The result file path is the analysis folder plus a
                                        // backslash, the analysis name, a dot and the result
                                        // extension for the task's digit format.
                                        string          path = anInfo.folder + @"\" + anInfo.name + "." + anInfo.GetNexxResultExt(ti.nDigitsFormat);
                                        List<int>       ids = new List<int>();

                                        // Every element from firstElem to lastElem of each
                                        // member's 1D macro is collected. For example, a macro
                                        // with firstElem 10 and lastElem 12 adds 10, 11 and 12.
                                        for (int j = 0; j < member_load.member.Count; j++)
                                        {
                                            Mesh.Mto.Macro1d    temp_macro = VD.mesh.mto.GetMacro1d(member_load.member[j].id);
                                            int                 fElem = temp_macro.firstElem;
                                            int                 lElem = temp_macro.lastElem;
                                            for (int k = fElem; k <= lElem; k++) { ids.Add(k); }
                                        }
                                        // Duplicates are removed so that an element shared by
                                        // several listed members is requested only once.
                                        ids = ids.Distinct().ToList();
                                        if (Results.TryLoadResults1DINTERNAL_FORCE_1D(new List<string>() { path }, ids, out var results1D) == true)
                                        {
                                            // Each element id is paired with the result entry at
                                            // the same position as the id in ids. If an id
                                            // repeats, its pairs are added together with
                                            // Functions.Sum.
                                            Dictionary<int, (float[], float[])> results1DDict = new Dictionary<int, (float[], float[])>();
                                            for (int j = 0; j < ids.Count; j++)
                                            {
                                                int                     elemId = ids[j];
                                                if (results1DDict.ContainsKey(elemId))
                                                {
                                                    results1DDict[elemId] = Functions.Sum(results1DDict[elemId], results1D[j]);
                                                }
                                                else
                                                {
                                                    results1DDict.Add(elemId, results1D[j]);
                                                }
                                            }
                                            // The internal-force results are stored in the cloned
                                            // imperfection load, and the cloned imperfection is
                                            // then reported as produced.
                                            mi1.SetValuesFromAnalysis(results1DDict);
                                            ret2 = true;
                                        }
                                        else
                                        {
                                            throw new Exception("Error during result loading 2 for imperfection calculation.");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Error during result loading 1 for imperfection calculation.");
                                    }
                                }
                            }
                        }
                        break;
                    // A surface imperfection needs no preprocessing. Its deep clone is the
                    // imperfection case, and no load case is made.
                    case ImperfectionSurface i1:
                        impCase = SolverM.VelkaData.DeepClone(i1);
                        ret2 = true;
                        break;
                    case ImperfectionLoads i1:
                        // The stored load case is deep-cloned and then given the caller's id and
                        // index, which replace the ones held in the clone.
                        loadCase = SolverM.VelkaData.DeepClone(i1.lc);
                        loadCase.id = id; loadCase.ix = index;
                        ret1 = true;
                        break;
                    case ImperfectionDeformationStatic i1:
                        // This case also matches ImperfectionDeformationEigen. For that type the
                        // eigen mode is passed to ReadDeformation; a static deformation passes a
                        // null mode.
                        if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, ti.name, i1.analysis, out SolverMc.AnalysesInfo.AnInfo anInfo_def) == true)
                        {
                            int? mode = null;
                            if (i1 is ImperfectionDeformationEigen edef) { mode = edef.mode; }
                            // The deformation of the named analysis is read with factor 1. Rows
                            // are nodes, and columns 0 to 2 hold the x, y and z translations used
                            // below.
                            double[,] def = FemBase.ReadDeformation(anInfo_def.folder, ti.name, new List<(int, double)>(1) { (i1.analysis, 1) }, new List<int> (1) { anInfo_def.femBaseType }, new List<int?>(1) { mode }, true);
                            int adr = 0;
                            switch (i1.reference)
                            {
                                case ImperfectionDeformationStatic.e_reference.LargestDisplacement:
                                    {
                                        // Scans all nodes for the largest absolute translation in
                                        // value_direction, or the largest vector length for all.
                                        // The first maximum wins ties. If every value is zero, adr
                                        // stays 0.
                                        int count = def.GetUpperBound(0) + 1;
                                        double lim = 0;
                                        double val = 0;
                                        switch (i1.value_direction)
                                        {
                                            case direction.x: for (int i = 0; i < count; i++) { val = Math.Abs(def[i, 0]); if (val > lim) { lim = val; adr = i; } } break;
                                            case direction.y: for (int i = 0; i < count; i++) { val = Math.Abs(def[i, 1]); if (val > lim) { lim = val; adr = i; } } break;
                                            case direction.z: for (int i = 0; i < count; i++) { val = Math.Abs(def[i, 2]); if (val > lim) { lim = val; adr = i; } } break;
                                            case direction.all: for (int i = 0; i < count; i++) { val = Math.Sqrt(def[i, 0] * def[i, 0] + def[i, 1] * def[i, 1] + def[i, 2] * def[i, 2]); if (val > lim) { lim = val; adr = i; } } break;
                                            default: throw new Exception("Wrong direction in ImperfectionDeformationStatic/ImperfectionDeformationEigen." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                                        }
                                        break;
                                    }
                                case ImperfectionDeformationStatic.e_reference.Node:
                                    // The imperfection's node number counts from 1, while def rows
                                    // count from 0.
                                    adr = i1.node - 1;
                                    break;
                                default: throw new Exception("Unknown deformation reference in ImperfectionDeformationStatic/ImperfectionDeformationEigen." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                            }
                            // The reference node's translation is taken and, when a rotation is
                            // set, transformed with the rotation's matrix. value_direction then
                            // refers to that transformed vector.
                            double[] x = new double[3] { def[adr, 0], def[adr, 1], def[adr, 2] };
                            if (i1.rotation != null)
                            {
                                x = Functions.MatrixTransXVector(i1.rotation.AssignRotationMatrixArray(true), x);
                            }
                            double x_abs = Math.Sqrt(x[0] * x[0] + x[1] * x[1] + x[2] * x[2]);
                            double ratio = double.NaN;
                            // ratio scales the field so the reference component equals value. For
                            // example, value 0.02 with x[2] = -0.004 gives ratio -5. A component
                            // below 1e-12 in magnitude gives NaN instead.
                            switch (i1.value_direction)
                            {
                                case direction.x:       if (Math.Abs(x[0]) < 1.0e-12) {
                                                            ratio = double.NaN;
                                                        } else {
                                                            ratio = i1.value / x[0];
                                                        } break;
                                case direction.y:       if (Math.Abs(x[1]) < 1.0e-12) {
                                                            ratio = double.NaN;
                                                        } else {
                                                            ratio = i1.value / x[1];
                                                        } break;
                                case direction.z:       if (Math.Abs(x[2]) < 1.0e-12) {
                                                            ratio = double.NaN;
                                                        } else {
                                                            ratio = i1.value / x[2];
                                                        } break;
                                case direction.all:     if (Math.Abs(x_abs) < 1.0e-12) {
                                                            ratio = double.NaN;
                                                        } else {
                                                            ratio = i1.value / x_abs;
                                                        } break;
                                default: throw new Exception("Wrong direction in ImperfectionDeformationStatic/ImperfectionDeformationEigen." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                            }
                            // i1.direction chooses which columns are scaled: one column for x, y
                            // or z, or all three for all. Columns that are not chosen keep their
                            // values as read.
                            for (int i = 0; i < 3; i++)
                            {
                                int dir;
                                switch (i1.direction)
                                {
                                    case direction.x: dir = 0; break;
                                    case direction.y: dir = 1; break;
                                    case direction.z: dir = 2; break;
                                    case direction.all: dir = i; break;
                                    default: throw new Exception("Wrong direction in ImperfectionDeformationStatic/ImperfectionDeformationEigen." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                                }
                                int dofid = dir;
                                // A NaN ratio means the reference component was effectively zero,
                                // so the chosen columns are set to zero instead of being scaled.
                                if (double.IsNaN(ratio))
                                {
                                    for (int j = 0, jMax = def.GetUpperBound(0) + 1; j < jMax; j++) { def[j, dofid] *= 0; }
                                }
                                else
                                {
                                    for (int j = 0, jMax = def.GetUpperBound(0) + 1; j < jMax; j++) { def[j, dofid] *= ratio; }
                                }
                                // For a single direction the loop ends after its one column; only
                                // all runs the three passes.
                                if (i1.direction != direction.all) break;
                            }
                            loadCase.AddDeformationsToLoadCase(i1.direction, ref VD, def);
                            ret1 = true;
                        }
                        else
                        {
                            throw new Exception("Missing analysis for imperfection calculation " + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                        }
                        break;
                    case ImperfectionDeformationTable i1:
                        {
                            // Builds a deformation field from a table of shifts placed along one
                            // coordinate axis (smer). def starts as zeros, and n_map holds the
                            // nodes not yet assigned.
                            int             count_n = VD.mesh.xyz.count;
                            double[,]       def = new double[count_n, 3];
                            List<int>       n_map = new List<int>(count_n);
                            for (int i = 0; i < count_n; i++) { n_map.Add(i); }
                            int             smer;
                            switch (i1.direction)
                            {
                                case direction.x: smer = 0; break;
                                case direction.y: smer = 1; break;
                                case direction.z: smer = 2; break;
                                default: throw new Exception("Wrong direction in ImperfectionDeformationTable." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                            }
                            // indexy lists the two axes perpendicular to smer. Only those two
                            // components of each shift are written, so the smer column stays zero.
                            int[]           indexy;
                            switch (i1.direction)
                            {
                                case direction.x: indexy = new int[] { 1, 2 }; break;
                                case direction.y: indexy = new int[] { 0, 2 }; break;
                                case direction.z: indexy = new int[] { 0, 1 }; break;
                                default: throw new Exception("Wrong direction in ImperfectionDeformationTable." + Newtonsoft.Json.JsonConvert.SerializeObject(i1));
                            }
                            // The first segment runs from negative infinity to the first
                            // coordinate. lValues and uValues are both the first shift, so nodes
                            // in it get that shift unchanged. An empty shifts list throws here.
                            double[]                lValues = i1.shifts[0].GetShift();
                            double[]                uValues = lValues;
                            double                  lLimit = double.NegativeInfinity;
                            double                  uLimit;
                            if (i1.rotation == null) 
                            { uLimit = i1.shifts[0].coordinate; }
                            else
                            {                            
                                // With a rotation, a coordinate of exactly 0 is replaced by the
                                // rotation origin's component on smer, and any other coordinate is
                                // used as given.
                                if (i1.shifts[0].coordinate != 0d)
                                {
                                    uLimit = i1.shifts[0].coordinate;
                                }
                                else
                                {
                                    uLimit = i1.shifts[0].coordinate + i1.rotation.coordinate_origin[smer];
                                }
                            }
                            
                            double                  lenght = Math.Abs(lLimit - uLimit);
                            // Assigns every unassigned node whose smer coordinate lies in [lLimit,
                            // uLimit], then removes it from n_map. This way a node on a shared
                            // boundary keeps the value from the earlier segment.
                            void Calc(Mesh.Xyz xyz)
                            {
                                int count_n2 = n_map.Count;
                                for (int i = 0; i < count_n2; )
                                {
                                    double  x = xyz.node[n_map[i], smer];
                                    if (lLimit <= x && x <= uLimit)
                                    {
                                        // With an infinite lower limit the ratio is fixed at 1.
                                        // Otherwise it is the node's relative position in the
                                        // segment; for example, limits 0 and 10 with x = 4 give
                                        // 0.4.
                                        double  ratio = double.IsInfinity(lLimit) ? 1 : (x - lLimit) / lenght;
                                        double[] value = Functions.CalcLinearInterpolation(lValues, uValues, ratio);
                                        def[n_map[i], indexy[0]] = value[indexy[0]];
                                        def[n_map[i], indexy[1]] = value[indexy[1]];
                                        // Removing the node shifts the next node into slot i, so i
                                        // is not advanced on this path.
                                        n_map.RemoveAt(i);
                                        count_n2--;
                                    }
                                    else
                                    {
                                        i++;
                                    }
                                }
                            }
                            Calc(VD.mesh.xyz);
                            // Each further shift closes a segment between the previous coordinate
                            // and its own, interpolating from the previous shift to this one.
                            for (int j = 1; j < i1.shifts.Count; j++)
                            {
                                lValues = uValues;
                                uValues = i1.shifts[j].GetShift();
                                lLimit = uLimit;
                                if (i1.rotation == null)
                                { uLimit = i1.shifts[j].coordinate; }
                                else
                                {
                                    if (i1.shifts[j].coordinate != 0d)
                                    {
                                        uLimit = i1.shifts[j].coordinate;
                                    }
                                    else
                                    {
                                        uLimit = i1.shifts[j].coordinate + i1.rotation.coordinate_origin[smer];
                                    }
                                }
                                                            
                                lenght = Math.Abs(lLimit - uLimit);
                                Calc(VD.mesh.xyz);
                            }
                            // The final segment runs from the last coordinate to positive
                            // infinity. There the length is infinite, so the ratio is 0 and nodes
                            // get the last shift.
                            lValues = uValues;
                            lLimit = uLimit;
                            uLimit = double.PositiveInfinity;
                            lenght = Math.Abs(lLimit - uLimit);
                            Calc(VD.mesh.xyz);

                            if (i1.rotation != null)
                            {
                                // U is filled row by row from the 9-element rotation array: U[r,
                                // c] = temp[3r + c]. Each node's vector is then replaced by U
                                // times that vector.
                                double[,]       U = new double[3, 3];
                                double[]        temp = i1.rotation.AssignRotationMatrixArray(true);
                                for (int minor = 0; minor < 3; minor++)
                                {
                                    for (int major = 0; major < 3; major++)
                                    {
                                        if (minor == 0)
                                        {
                                            U[minor, major] = temp[major];
                                        }
                                        else
                                            if (minor == 1)
                                            {
                                            U[minor, major] = temp[major + 3];
                                        }
                                        else
                                        {
                                            U[minor, major] = temp[major + 6];
                                        }
                                    }
                                }
                                // def.Length / 3 is the node count, because def has three columns
                                // per node.
                                for (int i = 0; i < def.Length / 3; i++)
                                {
                                    double[]        vec = new double[3];
                                    for (int j = 0; j < 3; j++) { vec[j] = def[i, j]; }
                                    for (int j = 0; j < 3; j++)
                                    {
                                        double      sum = 0;
                                        for (int k = 0; k < 3; k++)
                                        {
                                            sum += U[j, k] * vec[k];
                                        }
                                        def[i, j] = sum;
                                    }
                                }
                            }

                            // The table result can have components on all axes after rotation, so
                            // it is always added with direction.all.
                            loadCase.AddDeformationsToLoadCase(direction.all, ref VD,def);

                            ret1 = true;
                        }
                        break;
                    default:
                        throw new Exception("Unknown Imperfection." + Newtonsoft.Json.JsonConvert.SerializeObject(ib));
                }


                // Outputs that were not produced are cleared, so a caller only sees the loadCase
                // or impCase that this imperfection type actually yields.
                if (!ret1) { loadCase = null; }
                if (!ret2) { impCase = null; }
                return ret1 || ret2;
            }

            /// <summary>
            /// Each non-null list is stored by reference, so lc shares the caller's list instances.
            /// If every argument is null, lc is set to null and false is returned.
            /// </summary>
            public static bool CreateLoadCase(
                out LoadCase                        lc,
                int                                 id,
                int                                 index,
                List<OwnLoad>                       own_load = null,
                List<NodalLoad>                     nodal_load = null,
                List<MemberLoad>                    member_load = null,
                List<LineLoad>                      line_load = null,
                List<SurfaceLoad>                   surface_load = null,
                List<SurfaceLoad_Free>              free_load = null,
                List<SolidLoad>                     solid_load = null,
                NodalLoad_deformation.ImportDeformation importDeformation = null,
                SectionLoad                         section_load = null
            )
            {
                bool ret = false;
                lc = new LoadCase();
                lc.id = id;
                lc.ix = index;
                if (own_load              != null)    { lc.own_load = own_load; ret = true; }
                if (nodal_load            != null) { lc.nodal_load = nodal_load; ret = true; }
                if (member_load           != null) { lc.member_load = member_load; ret = true; }
                if (line_load             != null) { lc.line_load = line_load; ret = true; }
                if (surface_load          != null) { lc.surface_load = surface_load; ret = true; }
                if (free_load             != null) { lc.free_load = free_load; ret = true; }
                if (solid_load            != null) { lc.solid_load = solid_load; ret = true; }
                if (importDeformation     != null) { lc.importDeformation = importDeformation; ret = true; }
                if (section_load          != null) { lc.section_load = section_load; ret = true; }
                if (!ret) { lc = null; }
                if (ret)
                {
                    // Initialization runs only for a load case that received at least one kind of
                    // load.
                    lc.InternalInicialization();
                }
                return ret;
            }        
        }        
    }
}
