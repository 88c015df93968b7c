/*
 * Builds a temperature and a water flag for each finite element of members, surfaces and solids,
 * and then answers lookups on them. FillData fills one instance in three passes. First it gives
 * whole macros their base temperatures from the reference-temperature data. Then it adds thermal
 * load-case contributions onto those values through AddValue. Last, it sets water flags for the
 * solid elements listed in the sdc data. FillSurfaceLoadVar and FillSolidLoadVar turn one surface
 * or solid temperature component into a value per element, and the static getters fall back to the
 * reference temperature and no water for elements missing from a dictionary.
 */
using SolverM;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    [Serializable]
    /// <summary>  
    /// Stores the effective temperature (double) and water presence (bool) for each finite element.  
    /// </summary>
    public class ElementsSpecialChar
    {
        /// <summary>
        /// Set to true only at the end of FillData, when a reference temperature or any per-element
        /// entry exists; nothing in this class sets it back to false.
        /// </summary>
        public bool IsTemperaruteOrWater { get; private set; }
        public bool FluidFlowDependency { get; set; }
        /// <summary>
        /// NaN means no reference temperature was given; FillData copies it from rt.global_temp,
        /// and the final check in FillData treats NaN as absent.
        /// </summary>
        public double reference_temperature { get; private set; } = double.NaN;
        /// <summary>
        /// Keyed by 1D element id. An element missing here is read by the getters as the reference
        /// temperature with no water; the surface and solid dictionaries below follow the same rule
        /// for 2D and 3D element ids.
        /// </summary>
        public Dictionary<int, (double temperature, bool water_present)> member_temperature_water { get; private set; } = new Dictionary<int, (double, bool)>();
        public Dictionary<int, (double temperature, bool water_present)> surface_temperature_water { get; private set; } = new Dictionary<int, (double, bool)>();
        public Dictionary<int, (double temperature, bool water_present)> solid_temperature_water { get; private set; } = new Dictionary<int, (double, bool)>();

        public Dictionary<Tuple<int, double, bool>, Material> material_temperature_water_data { get; private set; } = new Dictionary<Tuple<int, double, bool>, Material>();
        public Dictionary<Tuple<int, double, bool>, SurfaceSection> surface_section_temperature_water_data { get; private set; } = new Dictionary<Tuple<int, double, bool>, SurfaceSection>();

        public ElementsSpecialChar ( ) { }

       
        /// <summary>
        /// The rt pass uses Dictionary.Add, so calling FillData twice on one instance, or giving
        /// two rt entries whose macros share an element, throws ArgumentException. The order of
        /// passes matters: load contributions add onto the base temperatures, and the sdc pass
        /// keeps whatever temperature the earlier passes left. mesh is dereferenced whenever rt is
        /// non-null.
        /// </summary>
        public static void FillData(ElementsSpecialChar ET, ReferenceTemperatures rt, FileTR fileTR = null, List<Loads> loads = null, VelkaData.Mesh mesh = null, List<Member> members = null, List<Surface> surfaces = null, List<Solid> solids = null, VelkaData.Mesh.Sdc sdc = null)
        {
            if (rt != null)
            {
                // Set before any load is applied, because AddValue starts elements that have no
                // base entry from this value.
                ET.reference_temperature = rt.global_temp;
                // Each member id that has a 1D macro in the mesh gives every element of its
                // inclusive range its base temperature with no water; for example, firstElem 5 and
                // lastElem 7 give elements 5, 6 and 7. Ids without a macro are skipped.
                foreach (var item in rt.members)
                {
                    if (mesh.mto.macro1d.TryGetValue(item.Key, out VelkaData.Mesh.Mto.Macro1d macroParam))
                    {
                        for (int i = macroParam.firstElem; i < macroParam.lastElem + 1; i++)
                        {
                            ET.member_temperature_water.Add(i, (item.Value, false));
                        }
                    }
                }
                // The same expansion for surface ids over their 2D macros, into the surface
                // dictionary.
                foreach (var item in rt.surfaces)
                {
                    if (mesh.mto.macro2d.TryGetValue(item.Key, out VelkaData.Mesh.Mto.Macro2d macroParam))
                    {
                        for (int i = macroParam.firstElem; i < macroParam.lastElem + 1; i++)
                        {
                            ET.surface_temperature_water.Add(i, (item.Value, false));
                        }
                    }
                }
                // The same expansion for solid ids over their 3D macros, into the solid
                // dictionary.
                foreach (var item in rt.solids)
                {
                    if (mesh.mto.macro3d.TryGetValue(item.Key, out VelkaData.Mesh.Mto.Macro3d macroParam))
                    {
                        for (int i = macroParam.firstElem; i < macroParam.lastElem + 1; i++)
                        {
                            ET.solid_temperature_water.Add(i, (item.Value, false));
                        }
                    }
                }
            }
            //LoadCase
            if (rt != null && rt.use_temperature_loading && loads != null && loads.Count > 0)
            {
                // Thermal loading is read only when rt exists and enables it. Only statical load
                // groups are scanned, and within them only thermal load cases with a non-zero
                // factor, since a zero factor would add nothing.
                for (int i = 0; i < loads.Count; i++)
                {
                    if (loads[i].typ == Loads.e_type.StaticalLoads)
                    {
                        for (int j = 0; j < loads[i].lc.Count; j++)
                        {
                            if (loads[i].lc[j].isThermalLoad && loads[i].lc_factor[j] != 0)
                            {
                                #region member load
                                for (int k = 0; k < loads[i].lc[j].member_load.Count; k++)
                                {
                                    var load = loads[i].lc[j].member_load[k].load;
                                    MemberLoad_Temperature temp;
                                    // The non-thermal member load kinds listed here are skipped
                                    // silently; any other load that is not a
                                    // MemberLoad_Temperature throws below.
                                    if (!(load is MemberLoad_Force) && !(load is MemberLoad_Formfinding) &&
                                        !(load is MemberLoad_Mass) && !(load is MemberLoad_Rotation) &&
                                        !(load is MemberLoad_rotary_motion) && !(load is MemberLoad_Strain))
                                    {
                                        temp = load as MemberLoad_Temperature;
                                        if(temp != null)
                                        {

                                            List<Member> members_comp = loads[i].lc[j].member_load[k].member;
                                            for (int l = 0; l < members_comp.Count; l++)
                                            {
                                                for (int m = 0; m < temp.components.Count; m++)
                                                {
                                                    switch (temp.components[m])
                                                    {
                                                        case MemberLoad_uniform_temperature uni_temp:
                                                            // The uniform value is scaled by the case factor,
                                                            // and a NaN value adds 0. For example, value 10 with
                                                            // factor 1.5 adds 15 to every element of the
                                                            // member's macro.
                                                            double set_val = 0;
                                                            if (!double.IsNaN(uni_temp.value))
                                                                set_val += uni_temp.value * loads[i].lc_factor[j];
                                                            mesh.mto.macro1d.TryGetValue(members_comp[l].id, out VelkaData.Mesh.Mto.Macro1d macroParam);
                                                            for (int n = macroParam.firstElem; n < macroParam.lastElem + 1; n++)
                                                            {
                                                                AddValue(n, set_val, ET.reference_temperature, ET.member_temperature_water);
                                                            }
                                                            break;
                                                        case MemberLoad_variable_temperature var_temp:
                                                            if (var_temp.values != null && var_temp.values != null)
                                                            {
                                                                // A variable temperature whose first two values are
                                                                // both zero adds nothing and is skipped.
                                                                if (var_temp.values[0] != 0 || var_temp.values[1] != 0)
                                                                {
                                                                    mesh.mto.macro1d.TryGetValue(members_comp[l].id, out VelkaData.Mesh.Mto.Macro1d macroParam1d);
                                                                    // Per-element lengths of the member; the n-th length
                                                                    // is mapped below to element firstElem + n.
                                                                    double[] lengths = mesh.GetMacro1dLenghts(members_comp[l].id, true, false, true, false, fileTR);
                                                                    double lenght = lengths.Sum();
                                                                    double[] variable_distances = var_temp.distances;
                                                                    // Values are scaled by the case factor before the
                                                                    // lookup, so the lookup result is added without
                                                                    // further scaling.
                                                                    var variable_values = Functions.MultiplyVector(loads[i].lc_factor[j], var_temp.values).ToList();
                                                                    // Percentage distances are multiplied by the total
                                                                    // member length; for example, 0.5 on a member of
                                                                    // length 8 becomes 4.
                                                                    if(var_temp.distance_type == VelkaData.distance_type.Percentage)
                                                                    {
                                                                        variable_distances = Functions.MultiplyVector(lenght, var_temp.distances);
                                                                    }
                                                                    double start_lenght = 0;
                                                                    // Each element is sampled at its midpoint along the
                                                                    // member, with start_lenght carrying the running
                                                                    // sum; lengths 2 and 3 give positions 1 and 3.5.
                                                                    for (int n = 0; n < lengths.Length; n++)
                                                                    {
                                                                        //step lenght
                                                                        List<double>  real_x_cords = new List<double>() { start_lenght + lengths[n] / 2 };
                                                                        var findValues = Functions.NajdiHodnoty(variable_values, variable_distances.ToList(), real_x_cords, false);
                                                                        // When the lookup returns nothing, the element gets
                                                                        // no contribution; otherwise the first result's
                                                                        // Item1 is added.
                                                                        if(findValues.Count > 0)
                                                                        {
                                                                            AddValue(macroParam1d.firstElem + n, findValues.First().Item1, ET.reference_temperature, ET.member_temperature_water);
                                                                        }
                                                                        start_lenght += lengths[n];
                                                                    }
                                                                    
                                                                }
                                                            }
                                                            break;
                                                        default:
                                                            // An unknown temperature component aborts FillData
                                                            // with an exception naming the load case, the load
                                                            // and the component type.
                                                            throw new Exception($"Unknown member load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}MemberForce ID:\"{loads[i].lc[j].member_load[k].id}{"\" Load type: "}{temp.components[m].GetType().ToString()}{"."}");
                                                    }

                                                }

                                            }
                                        }
                                        else
                                        {
                                            // A load that passes the skip list above but is not a
                                            // temperature load also throws.
                                            throw new Exception($"Unknown member load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}MemberForce ID:\"{loads[i].lc[j].member_load[k].id}{"\"."}");
                                        }
                                    }
                                }
                                #endregion
                                #region surface load
                                for (int k = 0; k < loads[i].lc[j].surface_load.Count; k++)
                                {
                                    var load = loads[i].lc[j].surface_load[k].load;
                                    SurfaceLoad_Temperature temp;
                                    // Force loads are skipped. Temperature loads are split into
                                    // components below, the other listed kinds are ignored, and
                                    // anything else throws.
                                    if (!(load is SurfaceLoad_Force))
                                    {
                                        temp = load as SurfaceLoad_Temperature;
                                        if (temp != null)
                                        {
                                            for (int m = 0; m < temp.components.Count; m++)
                                            {
                                                switch (temp.components[m])
                                                {
                                                    case SurfaceLoad_temperature_uniform_local uni_temp_temp:
                                                        double deltaT = 0;
                                                        // A missing deltaT becomes 0. Because no nodes are
                                                        // passed, FillSurfaceLoadVar adds values_x[0] times
                                                        // the factor to every element, so only value reaches
                                                        // the elements here.
                                                        if (uni_temp_temp.deltaT.HasValue)
                                                        {
                                                            deltaT = (double)uni_temp_temp.deltaT;
                                                        }
                                                        FillSurfaceLoadVar(new double[] { uni_temp_temp.value, deltaT }, loads[i].lc_factor[j], FileLX.LoadDistribution.Uniform, null, null, null, direction.z, null, ET.surface_temperature_water, ET.reference_temperature
                                                            , mesh, loads[i].lc[j].surface_load[k].surface);
                                                        break;
                                                    // The three-node, linear and radial variants pass
                                                    // their defining nodes, so FillSurfaceLoadVar
                                                    // evaluates the value at each element centroid; only
                                                    // the radial one passes axis points.
                                                    case SurfaceLoad_temperature_3nodes_linear_local lin3_temp:
                                                        FillSurfaceLoadVar(lin3_temp.values, loads[i].lc_factor[j], FileLX.LoadDistribution.ThreeNodes, lin3_temp.nodes, null, null, direction.x, null, ET.surface_temperature_water, ET.reference_temperature, mesh, loads[i].lc[j].surface_load[k].surface);
                                                        break;
                                                    case SurfaceLoad_temperature_linear_local lin_temp:
                                                        FillSurfaceLoadVar(lin_temp.values, loads[i].lc_factor[j], FileLX.LoadDistribution.Linear, lin_temp.nodes, null, null, direction.x, lin_temp.linear_in, ET.surface_temperature_water, ET.reference_temperature, mesh, loads[i].lc[j].surface_load[k].surface);
                                                        break;
                                                    case SurfaceLoad_radial_temperature_local rad_force:
                                                        FillSurfaceLoadVar(rad_force.values, loads[i].lc_factor[j], FileLX.LoadDistribution.Circle, rad_force.nodes, rad_force.axisnode1, rad_force.axisnode2, direction.x, null, ET.surface_temperature_water, ET.reference_temperature, mesh, loads[i].lc[j].surface_load[k].surface);
                                                        break;
                                                    default:
                                                        throw new Exception($"Unknown surface load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}SurfaceForce ID:\"{loads[i].lc[j].surface_load[k].id}{"\" Load type: "}{temp.components[m].GetType().ToString()}{"."}");
                                                }

                                            }
                                        }
                                        else if (load is SurfaceLoad_Strain || load is SurfaceLoad_rotary_motion || load is SurfaceLoad_Mass 
                                            || load is SurfaceLoad_Formfinding || load is SurfaceLoad_Ponding || load is SurfaceLoad_Snow 
                                            || load is SurfaceLoad_Multiphysics)
                                        {} 
                                        else
                                        {
                                            throw new Exception($"Unknown surface load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}SurfaceForce ID:\"{loads[i].lc[j].surface_load[k].id}{"\"."}");
                                        }
                                    }
                                }
                                #endregion
                                #region solid load
                                for (int k = 0; k < loads[i].lc[j].solid_load.Count; k++)
                                {
                                    var load = loads[i].lc[j].solid_load[k].load;
                                    SolidLoad_Temperature temp;
                                    if (!(load is SolidLoad_Force))
                                    {
                                        temp = load as SolidLoad_Temperature;
                                        if (temp != null)
                                        {
                                            for (int m = 0; m < temp.components.Count; m++)
                                            {
                                                switch (temp.components[m])
                                                {
                                                    // A uniform solid temperature passes no nodes or
                                                    // direction, so every element of the solid gets
                                                    // value times the case factor.
                                                    case SolidLoad_temperature_uniform uni_temp:
                                                        FillSolidLoadVar(new double[] { uni_temp.value, 0 }, loads[i].lc_factor[j], null, null, ET.solid_temperature_water, ET.reference_temperature, mesh, loads[i].lc[j].solid_load[k].solid);
                                                        break;
                                                    // A linear solid temperature passes its two nodes
                                                    // and linear_in, which FillSolidLoadVar uses to
                                                    // build a gradient along that axis.
                                                    case SolidLoad_temperature_linear lin_temp:
                                                        FillSolidLoadVar(lin_temp.values, loads[i].lc_factor[j], lin_temp.nodes, lin_temp.linear_in, ET.solid_temperature_water, ET.reference_temperature, mesh, loads[i].lc[j].solid_load[k].solid);
                                                        break;
                                                    default:
                                                        throw new Exception($"Unknown solid load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}SolidForce ID:\"{loads[i].lc[j].solid_load[k].id}{"\" Load type: "}{temp.components[m].GetType().ToString()}{"."}");
                                                }

                                            }
                                        }
                                        else if (load is SolidLoad_Strain || load is SolidLoad_Mass || load is SolidLoad_rotary_motion || load is SolidLoad_Formfinding)
                                        {
                                        }
                                        else
                                        {
                                            throw new Exception($"Unknown solid load in LoadCase ID:\"{loads[i].lc[j].id}{"\", "}SolidForce ID:\"{loads[i].lc[j].solid_load[k].id}{"\"."}");
                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                    }
                }
            }
            #region SDC
            // Only solid elements carry water. An element that already has a temperature keeps it
            // and only has its flag set; a new element gets the reference temperature, which stays
            // NaN when rt was null.
            if (sdc != null)
            {
                for (int i = 0; i < sdc.elements.Count; i++)
                {
                    int idx = sdc.elements[i].id;
                    if (sdc.elements[i].in_water)
                    {
                        // Tuples are values, so the entry is overwritten with a new pair rather
                        // than changed in place.
                        if (ET.solid_temperature_water.TryGetValue(idx, out (double temperature, bool water) tempera))
                        {
                            ET.solid_temperature_water[idx] = (tempera.temperature, true);
                        }
                        else
                        {
                            ET.solid_temperature_water.Add(idx, (ET.reference_temperature, true));
                        }
                    }
                }
            }
            #endregion

            // A NaN reference with all three dictionaries empty leaves the flag false.
            if(!double.IsNaN(ET.reference_temperature) || ET.member_temperature_water.Count > 0 || ET.surface_temperature_water.Count >0 || ET.solid_temperature_water.Count > 0)
            {
                ET.IsTemperaruteOrWater = true;
            }
        }
        /// <summary>
        /// Load contributions add up. An existing entry gains value and keeps its water flag; a new
        /// entry starts from the reference temperature plus value. For example, reference 20 and
        /// value 15 give 35, and a second contribution of 5 makes 40.
        /// </summary>
        private static void AddValue(int elem_id, double value, double ref_global_temp, Dictionary<int, (double temperature, bool water_present)> load)
        {
            if (load.ContainsKey(elem_id))
            {
                load[elem_id] = (load[elem_id].temperature + value, load[elem_id].water_present);
            }
            else
            {
                load.Add(elem_id, (ref_global_temp + value, false));
            }
        }
        /// <summary>
        /// Computes one temperature per element for every listed surface that has a 2D macro,
        /// multiplies it by lc_factor and adds it through AddValue. Without nodes, the value is
        /// values_x[0] for every element; with nodes, it is evaluated at each element centroid.
        /// Surfaces without a macro are skipped.
        /// </summary>
        private static void FillSurfaceLoadVar(double[] values_x, double lc_factor, FileLX.LoadDistribution? load_distribution, int[] nodes, double[] axis_node_1, double[] axis_node_2,
            direction? dir, direction? lin_dir, Dictionary<int, (double, bool)> surface_load, double reference_temperature, VelkaData.Mesh mesh, List<Surface> surface)
        {
            FileLX.LXFunction.DirectionPozition(dir);
            double slope = 0, axis1_load = 0;
            double[] coor = null;
            double[] a_nodes = null;
            double[] b_nodes = null;
            double[] c_nodes = null;
            int lin_dirpoz = -1;
            double value = values_x.First();
            // Runs once, outside the element loop, and derives from the distribution and the
            // defining nodes the axis value, slope, three-node data and axis index used for each
            // element below.
            FileLX.LXFunction.TryGetLoadValueFromVariableLoad(load_distribution, values_x, FileLX.LXFunction.VariableLoadCoordinateNodes(nodes, mesh), axis_node_1, axis_node_2, lin_dir,
                out axis1_load, out slope, out a_nodes, out b_nodes, out c_nodes, out lin_dirpoz);
            for (int i = 0; i < surface.Count; i++)
            {
                if (mesh.mto.macro2d.TryGetValue(surface[i].id, out VelkaData.Mesh.Mto.Macro2d macroParam))
                {
                    for (int j = 0; j < macroParam.lastElem - macroParam.firstElem + 1; j++)
                    {
                        int element_id = macroParam.firstElem + j;
                        if (nodes is not null)
                        {
                            // The centroid is the plain average of the element's node coordinates.
                            FileLX.LXFunction.GetCoordinateSurfaceNodes(element_id, mesh, out var dx, out var dy, out var dz, false);
                            coor = new double[]
                            { Functions.Sum(dx) / dx.Count, Functions.Sum(dy) / dy.Count, Functions.Sum(dz) / dz.Count };
                            // With no axis, three nodes select the three-node evaluation and any
                            // other count selects the linear rule; an axis selects the radial
                            // rule.
                            if (axis_node_1 is null)
                            {
                                if (nodes.Length == 3)
                                {
                                    value = FileLX.SurfaceLoad.SurfaceLoadBase.GetValueForSurfaceLoad3Node(coor, a_nodes, b_nodes, c_nodes);
                                }
                                else
                                {
                                    lin_dirpoz = FileLX.LXFunction.DirectionPozition(lin_dir);
                                    // Linear rule: values_x[0] plus slope times the centroid's
                                    // offset from the first node along the chosen axis. Node ids
                                    // are 1-based, hence the -1. For example, values_x[0] 10,
                                    // slope 2, centroid 3 and first node at 1 give 14, and a
                                    // factor of 1.5 then adds 21.
                                    value = values_x[0] + slope * (coor[lin_dirpoz] - mesh.xyz.node[nodes[0] - 1, lin_dirpoz]);
                                }
                            }
                            else
                            {
                                // Radial rule: the axis value plus slope times the centroid's
                                // distance from the axis through the two axis points.
                                value = (axis1_load + slope * FileLX.LXFunction.GetDistanceAxisToNode(axis_node_1, axis_node_2, coor));
                            }
                        }
                        AddValue(element_id, value * lc_factor, reference_temperature, surface_load);
                    }
                }
            }
        }

        /// <summary>
        /// The temperature at the solid element's centre of gravity is values_x[0] + gradient *
        /// offset. The gradient is (values_x[1] - values_x[0]) divided by the distance between the
        /// two nodes along lin_dir. For example, values 10 and 30 over a span of 4 give a gradient
        /// of 5, so a centre 1 past the first node gets 15. The value is then multiplied by
        /// lc_factor, as for surfaces.
        /// </summary>
        private static void FillSolidLoadVar(double[] values_x, double lc_factor, int[] nodes, direction? lin_dir,
            Dictionary<int, (double, bool)> solid_load, double reference_temperature, VelkaData.Mesh mesh, List<Solid> solid)
        {
            // With no lin_dir, gradient stays 0 and help1 stays 1, so each element gets
            // values_x[0] times lc_factor.
            double length = 1;
            double gradient = 0;
            if (lin_dir is not null)
            {
                switch (lin_dir)
                {
                    case direction.x:
                        // The span is a signed coordinate difference from nodes[0] to nodes[1]
                        // along lin_dir, with 1-based node ids. A span of 0 makes the gradient
                        // infinite or NaN under floating-point division.
                        length = mesh.xyz.node[nodes[1] - 1, 0] - mesh.xyz.node[nodes[0] - 1, 0];
                        break;
                    case direction.y:
                        length = mesh.xyz.node[nodes[1] - 1, 1] - mesh.xyz.node[nodes[0] - 1, 1];
                        break;
                    case direction.z:
                        length = mesh.xyz.node[nodes[1] - 1, 2] - mesh.xyz.node[nodes[0] - 1, 2];
                        break;
                }
                gradient = (values_x[1] - values_x[0]) / length;
            }
            for (int i = 0; i < solid.Count; i++)
            {
                // Every element in the solid's inclusive 3D macro range receives a contribution.
                mesh.mto.macro3d.TryGetValue(solid[i].id, out VelkaData.Mesh.Mto.Macro3d macroParam);
                for (int j = 0; j < macroParam.lastElem - macroParam.firstElem + 1; j++)
                {
                    int element_id = macroParam.firstElem + j;
                    double help1 = 1;
                    if (lin_dir is not null)
                    {
                        // The offset is the element's centre of gravity minus the first node's
                        // coordinate along lin_dir, so it is signed and is negative for elements
                        // before the first node.
                        var center_grav = FileLX.SolidLoad.SolidLoadBase.GetCenterOfGravityOnSolid(j + macroParam.firstElem, mesh);
                        if (lin_dir is not null)
                        {
                            switch (lin_dir)
                            {
                                case direction.x:
                                    help1 = center_grav[0] - mesh.xyz.node[nodes[0] - 1, 0];
                                    break;
                                case direction.y:
                                    help1 = center_grav[1] - mesh.xyz.node[nodes[0] - 1, 1];
                                    break;
                                case direction.z:
                                    help1 = center_grav[2] - mesh.xyz.node[nodes[0] - 1, 2];
                                    break;
                            }
                        }
                    }
                    AddValue(element_id, (values_x[0] + gradient * help1) * lc_factor, reference_temperature, solid_load);
                }
            }
        }
        /// <summary>
        /// Returns the stored pair for elem_id, or the given reference temperature with no water
        /// when the element is absent; the caller chooses which of the three dictionaries to read.
        /// </summary>
        public static (double temperatur, bool water) GetSpecChar(int elem_id, double reference_temperature, Dictionary<int, (double, bool)> spec_data)
        {
            (double temperatur, bool water) value;
            if (spec_data.TryGetValue(elem_id, out (double tmp, bool wtr) val))
            {
                
                value = (val.tmp,val.wtr);
            }
            else
            {
                value = (reference_temperature, false);
            }
            return value;
        }
        /// <summary>
        /// The same fallback as GetSpecChar, returning only the temperature; absent elements get
        /// reference_temperature.
        /// </summary>
        public static double GetTemperature(int elem_id, double reference_temperature, Dictionary<int, (double, bool)> spec_data)
        {
            double value = double.NaN;
            if (!spec_data.TryGetValue(elem_id, out (double tmp, bool wtr) val))
            {
                value = reference_temperature;
            }
            else
            {
                value = val.tmp;
            }
            return value;
        }
        /// <summary>
        /// Absent elements report no water.
        /// </summary>
        public static bool GetWater(int elem_id, Dictionary<int, (double, bool)> spec_data)
        {
            bool value = false;
            if (spec_data.TryGetValue(elem_id, out (double tmp, bool wtr) val))
            {
                value = val.wtr;
            }
            return value;
        }
    }
}
