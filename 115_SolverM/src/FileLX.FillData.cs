/*
 * Builds the static or mass loading of one analysis into lx from lists of load cases. FillData
 * walks each case that has a non-zero factor and dispatches its own, nodal, member, line, surface,
 * solid and free loads by their runtime type. The pattern guards `when mass` / `when !mass` pick
 * the static or the mass branch for each load. The private helpers below turn each component into
 * value arrays (direction slot, factor applied) and hand them to the FileLX spreading routines,
 * which write into the tables of the same lx. The kind of loading is fixed once, before any case
 * is read, and the inherited loads of the cases are added after all the cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {
        /// <summary>
        /// Fills lx from the load cases of the loads: each case with a non-zero factor has its nodal, member, surface,
        /// solid and free loads handed, scaled by the factor, to the helper that spreads them onto the mesh's nodes and
        /// elements; the inherited loads of the cases are then added from the source analyses' files. A mass loading
        /// fills the mass tables, any other the static ones.
        /// </summary>
        private static void FillData(ref FileLX lx, List<Loads> loads, VelkaData.Mesh mesh, double acceleration_of_gravity, bool globalAxisDown,
            model_type model, model_type model_real, FilPXDS filPXDS, FileTR fileTR, FileSUPX fileSUPX,
            List<Member> members, List<Surface> surfaces, List<Solid> solids, VelkaData.Solids solids_all, CFunctions cfunction, ElementsSpecialChar ESC,
            VelkaData.Materials materials, VelkaData.Sections sections, Dictionary<int, LineSupport> line_support, MaterialShrinkageParameters shrinkage_parameters,
            Manager.e_system system, int set, MinorTask.TaskInfo taskInfo, List<int> imperfection_analyses, TimeDependent timeDependent, string numberString,
            HeaderFile header, Dictionary<int, (double U, double W)> geotechNodesInfo, List<Dependency> dependency)
        {
            // Set before any case is spread, so lx carries this model type even when every case is
            // skipped for a zero factor.
            lx.model_type = model;
            // One entry of type MassLoads turns the whole list into a mass loading. Every `when
            // !mass` branch below is then skipped for all entries, and force loads of the other
            // entries take the mass branches. For example, a static entry plus a mass entry gives
            // mass true, and the static entry's uniform member forces become member masses.
            bool mass = loads.Any(x => x is MassLoads);
            // The two load kinds are exclusive for the file: static tables and mass tables are
            // never both filled by this method.
            lx.type_load = mass ? load_type.MassLoad : load_type.StaticalLoad;
            // Entries are processed in list order, and each adds onto the same lx tables, so loads
            // of several entries on one element accumulate.
            for (int i = 0; i < loads.Count; i++)
            {
                // Only a MassLoads entry carries a conversion. Any other entry passes None
                // wherever its forces are converted into masses in a mass loading.
                load_mass_conversion mass_conversion = loads[i] is MassLoads mass_loads ? mass_loads.massConversion : load_mass_conversion.None;
                // The moving-load flag reaches only the member and line force components through
                // FillMemberForce; other load kinds ignore it.
                bool moving_load = loads[i].typ == Loads.e_type.MovingLoads;
                // lc and lc_factor are parallel lists read with the same index j, so lc_factor
                // needs at least as many entries as lc or the indexer throws.
                for (int j = 0; j < loads[i].lc.Count; j++)
                {
                    // The factor multiplies every value taken from this case: directly where the
                    // code writes `value * lc_factor`, or as an argument handed to the helper.
                    double lc_factor = loads[i].lc_factor[j];
                    // A case with factor 0 adds nothing.
                    if (lc_factor == 0) continue;
                    // The case id is paired with itself as the key under which imposed
                    // deformations and multiphysics states are recorded for this case.
                    LoadCase lc = loads[i].lc[j];
                    (int, int) load_case = (lc.id, lc.id);

                    #region own load
                    // Own load is handled in both kinds of loading; FillOwnLoad branches on the
                    // mass flag itself instead of being guarded here.
                    foreach (var own in lc.own_load)
                        FillOwnLoad(lx, own, lc_factor, mass, mass_conversion, acceleration_of_gravity, globalAxisDown, model, mesh, members, surfaces, solids, filPXDS,
                            fileTR, materials, sections, ESC, line_support, system);
                    #endregion

                    #region nodal load
                    // Each nodal load holds a list of nodes and one load object.
                    foreach (var nl in lc.nodal_load)
                    {
                        // A nodal load whose type does not fit the loading (a mass nodal load in a
                        // static loading, or a force in a mass loading) matches no case and adds
                        // nothing.
                        switch (nl.load)
                        {
                            case NodalLoad_force_moment fm when !mass:
                                // The six values (three forces, three moments) of the components,
                                // times the factor, are applied with the load's own rotation and
                                // eccentricity.
                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Force, fileSUPX, lx.nodal_load_force, fm.rotation, fm.ecc, nl.node,
                                    NodalValues(fm.components, lc_factor), mesh, fileTR, null, null, null, 0);
                                break;
                            case NodalLoad_mass nm when mass:
                                // Nodal masses carry no rotation and no eccentricity, so both are
                                // passed as null.
                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Mass, fileSUPX, lx.nodal_load_mass, null, null, nl.node,
                                    NodalValues(nm.components, lc_factor), mesh, fileTR, null, null, null, 0);
                                break;
                            // An imposed deformation has six values as well: three displacements
                            // followed by three rotations.
                            case NodalLoad_deformation nd when !mass:
                                // Averaged with what lines and surfaces impose on the same nodes.
                                double[] deformation = NodalValues(nd.components, lc_factor);
                                // With a rotation, the displacement and rotation triples are each
                                // multiplied by the same 3x3 matrix. For example, a unit x
                                // displacement under a 90° turn about z becomes a y displacement,
                                // and the rotation triple turns the same way.
                                if (nd.rotation != null)
                                {
                                    // The matrix is taken as a flat array that MatrixXVector
                                    // multiplies with each three-value slice.
                                    double[] r = nd.rotation.AssignRotationMatrixArray(true);
                                    // The two slices `[..3]` and `[3..]` keep forces and moments
                                    // apart, so the rotated vector keeps the same six-slot layout.
                                    deformation = [.. Functions.MatrixXVector(r, deformation[..3]), .. Functions.MatrixXVector(r, deformation[3..])];
                                }
                                // Only non-zero components are recorded, at 1-based freedom k+1
                                // and for every node of the load. For example, [0, 0, -0.01, 0, 0,
                                // 0] adds one entry of -0.01 at freedom 3 per node.
                                foreach (int node in nl.node)
                                    for (int k = 0; k < deformation.Length; k++)
                                        if (deformation[k] != 0)
                                            FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 0, 0, node, k + 1, deformation[k], lx, load_case);
                                break;
                        }
                    }
                    #endregion

                    #region member load
                    // Member loads go through the members of the load entry as given; the line
                    // loads below first find the members that lie on their lines.
                    foreach (var ml in lc.member_load)
                    {
                        switch (ml.load)
                        {
                            // Each force or moment component is spread by FillMemberForce with the
                            // load's eccentricity coordinate system and its start and end
                            // eccentricities.
                            case MemberLoad_Force MLF when !mass:
                                foreach (var component in MLF.components)
                                    FillMemberForce(component, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, ml.member, lc_factor, fileTR, mesh, filPXDS, line_support, system, lx, moving_load);
                                break;
                            // In a mass loading, only uniform global and uniform local force
                            // components become member masses; concentrated and variable
                            // components match neither test and are dropped.
                            case MemberLoad_Force MLF when mass:
                                foreach (var component in MLF.components)
                                    if (component is MemberLoad_uniform_force uf)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformMember(uf.value * lc_factor, uf.direction, uf.on, uf.rotation, fileTR, mesh, ml.member,
                                            lx.member_mass, mass_conversion, globalAxisDown);
                                    else if (component is MemberLoad_uniform_local_force ulf)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformMember(ulf.value * lc_factor, ulf.direction, null, null, fileTR, mesh, ml.member,
                                            lx.member_mass, mass_conversion, globalAxisDown);
                                // The global branch passes the load's projection and rotation, the
                                // local one nulls for both; both pass the entry's mass conversion
                                // and the axis orientation flag.
                                break;
                            // Temperatures of members exist only in a static loading.
                            case MemberLoad_Temperature MLT when !mass:
                                foreach (var component in MLT.components)
                                {
                                    // A uniform temperature is given as a two-point distribution
                                    // from 0 to 1 in percentage distance, with the same value and
                                    // the same difference at both ends. For example, value 20 with
                                    // a NaN difference gives values [20, 20], differences [0, 0]
                                    // and distances [0, 1].
                                    if (component is MemberLoad_uniform_temperature ut)
                                        FileLX.MemberLoad.FillMemberLoadTemperatureCalc(lc_factor, 1, ut.direction, [ut.value, ut.value], [Dt(ut.deltaT), Dt(ut.deltaT)], [0, 1], false,
                                            distance_type.Percentage, materials, mesh, ml.member, ESC, lx, filPXDS);
                                    else if (component is MemberLoad_variable_temperature vt)
                                        FileLX.MemberLoad.FillMemberLoadTemperatureCalc(lc_factor, 1, vt.direction, vt.values, vt.deltaTs, vt.distances, false,
                                            vt.distance_type, materials, mesh, ml.member, ESC, lx, filPXDS);
                                }
                                // Components of any other temperature type match neither test and
                                // add nothing.
                                break;
                            // A uniform mass without a direction acts in all directions
                            // (direction.all).
                            case MemberLoad_Mass MLM when mass:
                                foreach (var component in MLM.components)
                                    if (component is MemberLoad_uniform_mass um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUni(um.value * lc_factor, um.direction ?? direction.all, true, null, null, mesh, fileTR, ml.member, null, null,
                                            lx.member_mass, lx.member_mass_component, lx.nodal_load_mass);
                                // Member masses go to lx.member_mass and its components table, and
                                // may also reach the nodal mass table, which is passed along.
                                break;
                            // Rotary motion yields inertia forces only in a static loading.
                            case MemberLoad_rotary_motion MLR when !mass:
                                foreach (var component in MLR.components)
                                {
                                    // The inertia forces of the motion, then times the factor.
                                    var rotary = new List<FileLX.MemberLoad.MemberLoadBase>();
                                    // The inertia loads are built into a fresh list, so the factor
                                    // below scales only this component and not member loads
                                    // already in lx.
                                    FileLX.LXFunction.FillLoadRotatyMotionMember(materials, component.acceleration, component.velocity, acceleration_of_gravity,
                                        component.axisnode1, component.axisnode2, ESC, rotary, mesh, ml.member);
                                    // CombinateMemberLoad applies the case factor while merging
                                    // the temporary list into lx.member_load.
                                    FileLX.MemberLoad.CombinateMemberLoad(lc_factor, rotary, lx.member_load);
                                }
                                break;
                        }
                    }
                    #endregion

                    #region line load
                    // The member list is filtered per line load; members with no line are never
                    // matched.
                    foreach (var ll in lc.line_load)
                    {
                        // The members lying on the lines carry their loads.
                        var on_line = members.Where(m => m.line != null && ll.line.Any(l => l.id == m.line.id)).ToList();
                        // A line that has no member on it is handled only by the static force
                        // branch below; in the mass branches such a line gets no mass.
                        switch (ll.load)
                        {
                            // The members found on the lines take every component, exactly as a
                            // member load would, including the moving-load flag.
                            case LineLoad_Force LLF when !mass:
                                foreach (var component in LLF.components)
                                    FillMemberForce(component, LLF.coordinete_system_ecc, LLF.ecc_s, LLF.ecc_e, on_line, lc_factor, fileTR, mesh, filPXDS, line_support, system, lx, moving_load);
                                // A line without a member takes its global uniform forces and moments at its mesh nodes.
                                foreach (var line in ll.line.Where(l => !on_line.Any(m => m.line.id == l.id)))
                                    foreach (var component in LLF.components)
                                        if (component is LineLoad_uniform_force uf)
                                            FillLineNodalForce(uf.value * lc_factor, uf.direction, uf.on, uf.rotation, line, mesh, lx);
                                        else if (component is LineLoad_uniform_moment um)
                                            FillLineNodalForce(um.value * lc_factor, um.direction, um.on, um.rotation, line, mesh, lx);
                                // Only uniform global forces and moments reach memberless lines;
                                // concentrated, variable and local components there add nothing.
                                break;
                            // Mass from line forces uses the same two uniform component types as
                            // the member mass branch, spread over the members on the lines.
                            case LineLoad_Force LLF when mass:
                                foreach (var component in LLF.components)
                                    if (component is LineLoad_uniform_force uf)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformMember(uf.value * lc_factor, uf.direction, uf.on, uf.rotation, fileTR, mesh, on_line,
                                            lx.member_mass, mass_conversion, globalAxisDown);
                                    else if (component is LineLoad_uniform_local_force ulf)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformMember(ulf.value * lc_factor, ulf.direction, null, null, fileTR, mesh, on_line,
                                            lx.member_mass, mass_conversion, globalAxisDown);
                                break;
                            // A line mass without a direction acts in all directions, as for
                            // members.
                            case LineLoad_Mass LLM when mass:
                                foreach (var component in LLM.components)
                                    if (component is LineLoad_uniform_mass um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUni(um.value * lc_factor, um.direction ?? direction.all, true, null, null, mesh, fileTR, on_line, null, null,
                                            lx.member_mass, lx.member_mass_component, lx.nodal_load_mass);
                                break;
                        }
                    }
                    #endregion

                    #region surface load
                    // Surface loads name their surfaces, and some also carry an element list, used
                    // only by the uniform local force.
                    foreach (var sl in lc.surface_load)
                    {
                        switch (sl.load)
                        {
                            // Every force component, global or local, is spread by
                            // FillSurfaceForce.
                            case SurfaceLoad_Force SLF when !mass:
                                foreach (var component in SLF.components)
                                    FillSurfaceForce(component, lc_factor, model, lx, mesh, sl.surface, sl.elements, filPXDS, fileTR, sections, materials, ESC);
                                break;
                            // In a mass loading, only uniform global and uniform local surface
                            // forces become surface masses; the local one passes no projection.
                            case SurfaceLoad_Force SLF when mass:
                                foreach (var component in SLF.components)
                                    if (component is SurfaceLoad_uniform_force uf)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformSurface(uf.value * lc_factor, uf.direction, uf.on, filPXDS, fileTR, mesh, sl.surface,
                                            lx.surface_mass, mass_conversion, globalAxisDown);
                                    else if (component is SurfaceLoad_uniform_force_local ufl)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformSurface(ufl.value * lc_factor, ufl.direction, null, filPXDS, fileTR, mesh, sl.surface,
                                            lx.surface_mass, mass_conversion, globalAxisDown);
                                break;
                            // In the temperature helper, the first array is an all-zero
                            // placeholder of the model's second size, and the temperatures travel
                            // as values_x.
                            case SurfaceLoad_Temperature SLT when !mass:
                                // As the element temperatures take them: a uniform temperature and its difference, or the
                                // values of a variable one at its nodes.
                                foreach (var component in SLT.components)
                                {
                                    // The array sizes depend on the model type, so the same
                                    // temperature load can give arrays of different lengths in
                                    // different models.
                                    int[] size = FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model);
                                    // The table is captured once so that the local function writes
                                    // every component into lx.surface_load_local.
                                    var surface_load_local = lx.surface_load_local;
                                    void Temperature(double[] values_x, LoadDistribution distribution, int[] nodes, double[] axis_node_1, double[] axis_node_2, direction dir, direction? lin_dir)
                                        => FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadVar(new double[size[1]], values_x, null, null, lc_factor, distribution, nodes, axis_node_1, axis_node_2,
                                            dir, lin_dir, model, null, LoadType.Temperature, filPXDS, fileTR, surface_load_local, mesh, sl.surface, sections, materials, ESC);
                                    switch (component)
                                    {
                                        // A uniform temperature passes its value and its
                                        // difference, where a missing difference counts as 0, in
                                        // direction z.
                                        case SurfaceLoad_temperature_uniform_local ut: Temperature([ut.value, ut.deltaT ?? 0], LoadDistribution.Uniform, null, null, null, direction.z, null); break;
                                        // The three-node, linear and radial kinds pass their nodal
                                        // values in direction x; the linear kind adds its
                                        // direction of variation, and the radial kind adds its two
                                        // axis nodes.
                                        case SurfaceLoad_temperature_3nodes_linear_local t3: Temperature(t3.values, LoadDistribution.ThreeNodes, t3.nodes, null, null, direction.x, null); break;
                                        case SurfaceLoad_temperature_linear_local tl: Temperature(tl.values, LoadDistribution.Linear, tl.nodes, null, null, direction.x, tl.linear_in); break;
                                        case SurfaceLoad_radial_temperature_local tr: Temperature(tr.values, LoadDistribution.Circle, tr.nodes, tr.axisnode1, tr.axisnode2, direction.x, null); break;
                                    }
                                }
                                break;
                            // A surface mass passes its effect direction, its projection and its
                            // projection direction to the shared mass helper.
                            case SurfaceLoad_Mass SLM when mass:
                                foreach (var component in SLM.components)
                                    if (component is SurfaceLoad_uniform_mass um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUni(um.value * lc_factor, um.effect_direction, true, um.on, um.projection_direction, mesh, fileTR, null, sl.surface, null,
                                            lx.surface_mass, lx.surface_mass_component);
                                break;
                            // The heat and fluid parts are handled alike; a part that is null or
                            // of another type fails both tests and adds nothing.
                            case SurfaceLoad_Multiphysics SLP when !mass:
                                // Heat and seepage: states and fluxes onto the nodes of the surfaces (a scalar, in place 1).
                                foreach (var component in new[] { SLP.heat, SLP.fluid })
                                {
                                    // A uniform part wraps its two scalars into one-element
                                    // arrays, so the helper takes uniform and linear parts the
                                    // same way.
                                    if (component is SurfaceLoad_Multiphysics.ComponentUniform cu)
                                        FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadPhysical([cu.value_1], [cu.value_2], lc_factor, LoadDistribution.Uniform, null, null, null,
                                            direction.x, null, cu.type, lx, fileSUPX, mesh, sl.surface, false, load_case);
                                    else if (component is SurfaceLoad_Multiphysics.ComponentLinearIn cl)
                                        FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadPhysical(cl.value_1, cl.value_2, lc_factor, LoadDistribution.Linear, cl.nodes, null, null,
                                            direction.x, cl.linear_in, cl.type, lx, fileSUPX, mesh, sl.surface, false, load_case);
                                }
                                break;
                            // Ponding uses code 0 for the function and zeros for the last two
                            // numbers, which in the snow call hold repose angle and cohesion.
                            case SurfaceLoad_Ponding SLP when !mass:
                                // The nonlinear loads take their numbers in the order the load holds them.
                                foreach (var component in SLP.components.OfType<SurfaceLoad_uniform_ponding>())
                                    FileLX.SurfaceLoad.SurfaceNonlinLoadBase.FillSurfaceLoadNonlinear((short)nonlinear_load_type.Ponding, 0, component.value, component.precipitation, 0, 0,
                                        lc_factor, lx.surface_load_nonlinear, mesh, sl.surface);
                                break;
                            // A snow load without a function number passes 0 as its function.
                            case SurfaceLoad_Snow SLS when !mass:
                                foreach (var component in SLS.components.OfType<SurfaceLoad_accordingInclination_snow>())
                                    FileLX.SurfaceLoad.SurfaceNonlinLoadBase.FillSurfaceLoadNonlinear((short)nonlinear_load_type.Snow, (short)(component.nfunction ?? 0), component.value,
                                        component.specific_weight, component.repose_angle, component.cohesion, lc_factor, lx.surface_load_nonlinear, mesh, sl.surface);
                                break;
                            // Only rotary components of the surface base type are taken.
                            case SurfaceLoad_rotary_motion SLR when !mass:
                                foreach (var component in SLR.components.OfType<Surface_rotary_motion_base>())
                                {
                                    // Inertia loads collect in a fresh sorted dictionary keyed by
                                    // int and are scaled by the factor only when merged into
                                    // lx.surface_load_local.
                                    var rotary = new SortedDictionary<int, FileLX.SurfaceLoad.SurfaceLoadBase>();
                                    FileLX.LXFunction.FillLoadRotatyMotionSurface(component.acceleration, component.velocity, acceleration_of_gravity, component.axisnode1,
                                        component.axisnode2, rotary, mesh, sl.surface, model, fileTR, filPXDS, materials, sections, ESC);
                                    FileLX.SurfaceLoad.CombinateLoad(lc_factor, rotary, lx.surface_load_local);
                                }
                                break;
                        }
                    }
                    #endregion

                    #region solid load
                    // Solid loads apply to the elements of the named solids.
                    foreach (var so in lc.solid_load)
                    {
                        switch (so.load)
                        {
                            // Only uniform force components are handled. DirectionValues places
                            // the value in a 3-slot array, leaving the other slots at 0.
                            case SolidLoad_Force SOF when !mass:
                                foreach (var component in SOF.components)
                                    if (component is SolidLoad_uniform_force uf)
                                        FileLX.SolidLoad.SolidLoadBase.FillSolidLoadUniform(DirectionValues(uf.direction, uf.value, 3), lc_factor, uf.rotation, LoadType.Force,
                                            lx.solid_load, mesh, so.solid);
                                break;
                            case SolidLoad_Temperature SOT when !mass:
                                // The element temperatures in x, y and z (the same), uniform or linear between two nodes.
                                foreach (var component in SOT.components)
                                {
                                    // The factor is applied here: a uniform temperature becomes
                                    // one scaled value, and a linear one is scaled slot by slot.
                                    // The helper then gets factor 1, so the values are not scaled
                                    // twice.
                                    double[] values = component switch
                                    {
                                        SolidLoad_temperature_uniform tu => [tu.value * lc_factor],
                                        SolidLoad_temperature_linear tl => Functions.MultiplyVector(lc_factor, tl.values),
                                        _ => null,
                                    };
                                    // The same array is passed for x, y and z. The nodes and
                                    // direction of variation exist only for the linear kind, and
                                    // are null for the uniform one.
                                    if (values != null)
                                        FileLX.SolidLoad.SolidLoadBase.FillSolidLoadVar(materials, values, values, values, 1, (component as SolidLoad_temperature_linear)?.nodes,
                                            (component as SolidLoad_temperature_linear)?.linear_in, LoadType.Temperature, lx.solid_load, mesh, so.solid, ESC);
                                }
                                break;
                            // Only the global uniform solid mass component is handled.
                            case SolidLoad_Mass SOM when mass:
                                foreach (var component in SOM.components)
                                    if (component is SolidLoad_mass_uniform_global um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUni(um.value * lc_factor, um.effect_direction, true, null, null, mesh, fileTR, null, null, so.solid,
                                            lx.solid_mass, lx.solid_mass_component);
                                break;
                            // Solid rotary motion reuses the surface load dictionary type and its
                            // combine routine, writing into lx.solid_load.
                            case SolidLoad_rotary_motion SOR when !mass:
                                foreach (var component in SOR.components.OfType<Solid_rotary_motion_base>())
                                {
                                    var rotary = new SortedDictionary<int, FileLX.SurfaceLoad.SurfaceLoadBase>();
                                    FileLX.LXFunction.FillLoadRotatyMotionSolid(materials, component.acceleration, component.velocity, acceleration_of_gravity, component.axisnode1,
                                        component.axisnode2, ESC, rotary, mesh, so.solid);
                                    FileLX.SurfaceLoad.CombinateLoad(lc_factor, rotary, lx.solid_load);
                                }
                                break;
                        }
                    }
                    #endregion

                    #region free load
                    // Free loads are spread only in a static loading, and only loads whose object
                    // is a SurfaceLoad_Force.
                    if (!mass)
                        foreach (var fl in lc.free_load)
                            if (fl.load is SurfaceLoad_Force SLF)
                                foreach (var component in SLF.components)
                                    FillFreeLoad(ref lx, component, lc_factor, model, mesh, fl.surfaces, cfunction, fileTR, filPXDS, system);
                    #endregion
                }
            }
            // The loads the cases take over from earlier analyses come last, on top of their own.
            TryCombineInheritedLoads(lx, loads, taskInfo);
        }

        /// <summary>
        /// The self-weight of the members, surfaces and solids (all, or those the load selects) times its accelerations
        /// over gravity: in a static loading as uniform loads in the global directions (the weight per length of the
        /// member's section, per area of the surface's, per volume of the solid's material), in a mass loading as their
        /// own masses, the accelerations taken as the loading converts loads into masses.
        /// </summary>
        private static void FillOwnLoad(FileLX lx, OwnLoad own, double lc_factor, bool mass, load_mass_conversion mass_conversion, double acceleration_of_gravity,
            bool globalAxisDown, model_type model, VelkaData.Mesh mesh, List<Member> members, List<Surface> surfaces, List<Solid> solids, FilPXDS filPXDS, FileTR fileTR,
            VelkaData.Materials materials, VelkaData.Sections sections, ElementsSpecialChar ESC, Dictionary<int, LineSupport> line_support, Manager.e_system system)
        {
            // An acceleration not given adds nothing.
            double[] factor = new[] { own.a_x, own.a_y, own.a_z }.Select(a => double.IsNaN(a) ? 0 : a / acceleration_of_gravity).ToArray();
            // The three acceleration ratios are reduced to one mass factor by the loading's
            // conversion, then times the case factor. For example, a_z = -9.81 with g = 9.81 gives
            // ratios [0, 0, -1].
            double mass_factor = FileLX.MassLoad.LoadMassBase.MassLocalConvertion(factor, mass_conversion, globalAxisDown, true) * lc_factor;
            // A null selection means every member, surface and solid of the lists; otherwise only
            // the listed ids take own weight.
            var selection = own.selected_entities_only;
            foreach (var member in members.Where(m => selection == null || selection.members.Contains(m.id)))
            {
                // A member without a 1D macro in the mesh gets no own weight.
                var macro = mesh.mto.GetMacro1d(member.id);
                if (macro == null) continue;
                // The weight per length comes from the start section of the member's first part,
                // evaluated at the macro's first element, and that one value is used for the whole
                // member.
                Sections.TryGetAreaAndSpecificWeight(member.parts.First().start_section, Sections.e_type.Weight, materials, ESC, out _, out _, out double weight, false, macro.firstElem);
                // In a mass loading, the member weight times the mass factor becomes a mass in all
                // directions, and `continue` skips the static loads for that member.
                if (mass)
                {
                    FileLX.MassLoad.LoadMassBase.FillMassUni(weight * mass_factor, direction.all, true, null, null, mesh, fileTR, [member], null, null,
                        lx.member_mass, lx.member_mass_component, lx.nodal_load_mass);
                    continue;
                }
                // As a uniform member load in each global direction.
                direction[] global = [direction.x, direction.y, direction.z];
                // Each global direction with a non-zero ratio gets a uniform member load of weight
                // times ratio, with the case factor passed alongside. For example, weight 2 and
                // ratios [0, 0, -1] give a single load of -2 in z.
                for (int ii = 0; ii < 3; ii++)
                    if (factor[ii] != 0)
                        FileLX.MemberLoad.FillMemberLoadBase(null, null, null, null, 0, FileLX.MemberLoad.load_type_force_moment(global[ii]),
                            FileLX.MemberLoad.direction_type(global[ii], -1), 3, [weight * factor[ii]], null, lc_factor, false, true, fileTR, null, null,
                            projection.Element, mesh, [member], null, filPXDS.element_1D, line_support, system, lx);
            }
            // The surface filter is materialised once, so the static branch can test for an empty
            // list and pass all surfaces in one call.
            var own_surfaces = surfaces.Where(s => selection == null || selection.surfaces.Contains(s.id)).ToList();
            // In a mass loading, each surface's own mass is built from its sections and materials
            // with the combined mass factor.
            if (mass)
                foreach (var surface in own_surfaces)
                    FileLX.MassLoad.LoadMassBase.FillOwnMassSurface(mass_factor, mesh, filPXDS, surface, lx.surface_mass, materials, sections, ESC);
            else if (own_surfaces.Count > 0)
            {
                // The array carries only the acceleration ratios, not a weight; sections,
                // materials and LoadType.OwnLoad are passed with it.
                double[] values = new double[FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model, projection.Element)[0]];
                // Math.Min keeps the copy within an array shorter than three slots for some model
                // types.
                Array.Copy(factor, values, Math.Min(3, values.Length));
                FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadVar(values, null, null, null, lc_factor, LoadDistribution.Uniform, null, null, null, null, null, model,
                    projection.Element, LoadType.OwnLoad, filPXDS, fileTR, lx.surface_load_global, mesh, own_surfaces, sections, materials, ESC);
            }
            foreach (var solid in solids.Where(s => selection == null || selection.solids.Contains(s.id)))
            {
                // A solid without a 3D macro in the mesh gets no own weight.
                if (!mesh.mto.macro3d.TryGetValue(solid.id, out VelkaData.Mesh.Mto.Macro3d macro)) continue;
                // Every element from the macro's first to its last id, inclusive, takes its own
                // specific weight.
                for (int element_id = macro.firstElem; element_id <= macro.lastElem; element_id++)
                {
                    // The specific weight is taken per element, with the element's water state and
                    // the fluid-flow dependency passed in.
                    double specific_weight = Material.TakeMaterial(3, element_id, solid.physical_properties.GetMaterial(materials), materials, ref ESC, ESC.solid_temperature_water)
                        .GetSpecificWeight(false, ElementsSpecialChar.GetWater(element_id, ESC.solid_temperature_water), ESC.FluidFlowDependency);
                    // A mass loading adds the weight times the mass factor per element. A static
                    // loading adds a 3-value load of weight times case factor times each ratio,
                    // and its second 3-value array stays zero.
                    if (mass)
                        FileLX.MassLoad.LoadMassBase.AddValue(element_id, specific_weight * mass_factor, lx.solid_mass);
                    else
                        FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(element_id, [3, 3], Functions.MultiplyVector(specific_weight * lc_factor, factor), new double[3], lx.solid_load);
                }
            }
        }

        /// <summary>
        /// A uniform force or moment per length on a line that no member lies on, onto the nodes of its mesh by the length
        /// each gathers (half of each piece beside it): global, or in the axes of its rotation; projected, by the lengths
        /// across the direction.
        /// </summary>
        private static void FillLineNodalForce(double value, direction? dir, projection on, Rotation rotation, Line line, VelkaData.Mesh mesh, FileLX lx)
        {
            // A mesh with no line data gives null here, which the guard below handles like a line
            // with fewer than two nodes.
            List<int> nodes = mesh.lin?.GetNodesOnLine(line.id);
            // The lengths across a rotated direction are not known here: such a load is left out.
            if (nodes == null || nodes.Count < 2 || (on == projection.Projection && rotation != null)) return;
            // A load measured on the line itself counts its full length in every direction.
            bool x = true, y = true, z = true;
            // Projection limits the lengths to the directions chosen from the load's direction.
            if (on == projection.Projection)
                FileLX.LXFunction.GetDirectionForce(dir, out x, out y, out z);
            // Each node gets its gathered length, in the same order as the node list.
            double[] lengths = mesh.lin.GetLenghtSberna(mesh.lin.GetLenghtLineParts(line.id, mesh, x, y, z), false);
            // A node id of 0 is skipped. Each other node takes value times its length; for
            // example, 5 per metre on a node gathering 1.5 m gives 7.5.
            for (int i = 0; i < nodes.Count; i++)
                if (nodes[i] != 0)
                    FileLX.LXFunction.AddForceAtNode(nodes[i], value * lengths[i], dir, on, rotation, null, null, lx.nodal_load_force, null, null, null, null);
        }

        /// <summary>The six nodal values (forces x, y, z, then moments) of the components, times the factor.</summary>
        private static double[] NodalValues(List<NodalLoad_component_base> components, double lc_factor)
        {
            // Slots 0 to 2 hold forces and slots 3 to 5 moments, as the deformation rotation above
            // relies on.
            double[] values = new double[6];
            foreach (var c in components)
            {
                // Components in the same direction add up. For example, two z components of 3 and
                // 2 with factor 1.5 give 7.5 in the z slot.
                int pos = FileLX.LXFunction.DirectionPozitionAdd(c.direction);
                // A negative position means the direction has no slot, and that component is
                // dropped.
                if (pos >= 0) values[pos] += c.value * lc_factor;
            }
            return values;
        }

        /// <summary>An array of the size with the value in the place of the direction.</summary>
        private static double[] DirectionValues(direction? dir, double value, int size)
        {
            // The size is set by the caller, such as 3 for solids or the model's size for
            // surfaces.
            double[] values = new double[size];
            int pos = FileLX.LXFunction.DirectionPozition(dir);
            // A direction with no slot, or one beyond the array, leaves the array all zero.
            if (pos >= 0 && pos < size) values[pos] = value;
            return values;
        }

        /// <summary>A temperature difference not given counts as none.</summary>
        private static double Dt(double deltaT) => double.IsNaN(deltaT) ? 0 : deltaT;

        /// <summary>
        /// One force component of a surface load onto the 2D elements of the surfaces: uniform ones with their value in
        /// the load's direction, the linear, three-node and radial ones with their values at the nodes or along the axis,
        /// the variable ones along their varying loads; global ones (on the elements or their projection) with their
        /// rotation, local ones in the element axes.
        /// </summary>
        private static void FillSurfaceForce(SurfaceLoad_Force_base component, double lc_factor, model_type model, FileLX lx, VelkaData.Mesh mesh, List<Surface> surfaces,
            List<int> elements, FilPXDS filPXDS, FileTR fileTR, VelkaData.Sections sections, VelkaData.Materials materials, ElementsSpecialChar ESC)
        {
            // The uniform kind passes its value, placed at the direction slot. The other kinds
            // pass value 0 and carry their numbers in values_x. The target table is picked by
            // surface_type from the projection.
            void Var(double value, double[] values_x, LoadDistribution distribution, int[] nodes, double[] axis_node_1, double[] axis_node_2, direction? dir, direction? lin_dir,
                projection? on, Rotation rotation)
                => FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadVar(DirectionValues(dir, value, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model, on)[0]), values_x, null,
                    rotation, lc_factor, distribution, nodes, axis_node_1, axis_node_2, dir, lin_dir, model, on, LoadType.Force, filPXDS, fileTR,
                    FileLX.LXFunction.surface_type(on, lx), mesh, surfaces, sections, materials, ESC);
            // A variable component is spread once for each of its varying loads; an empty list
            // adds nothing.
            void Variable(double value, direction dir, projection? on, Rotation rotation, List<VaryingLoad> varying_load)
            {
                foreach (var varying in varying_load)
                    FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadVariable(DirectionValues(dir, value, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model, on)[0]), lc_factor,
                        rotation, varying, dir, model, on, LoadType.Force, fileTR, FileLX.LXFunction.surface_type(on, lx), mesh, surfaces, filPXDS);
            }
            switch (component)
            {
                // Only this kind uses the load's element list and writes straight into the local
                // surface table.
                case SurfaceLoad_uniform_force_local c:
                    FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadLocal(DirectionValues(c.direction, c.value, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model)[0]),
                        lc_factor, model, LoadType.Force, lx.surface_load_local, mesh, surfaces, elements);
                    break;
                // Global kinds pass their projection and rotation; the local kinds pass null for
                // both.
                case SurfaceLoad_uniform_force c: Var(c.value, null, LoadDistribution.Uniform, null, null, null, c.direction, null, c.on, c.rotation); break;
                case SurfaceLoad_linear_force c: Var(0, c.values, LoadDistribution.Linear, c.nodes, null, null, c.direction, c.linear_in, c.on, c.rotation); break;
                // Local linear and three-node kinds keep their nodes and values but drop
                // projection and rotation.
                case SurfaceLoad_linear_force_local c: Var(0, c.values, LoadDistribution.Linear, c.nodes, null, null, c.direction, c.linear_in, null, null); break;
                case SurfaceLoad_linear_force_3nodes c: Var(0, c.values, LoadDistribution.ThreeNodes, c.nodes, null, null, c.direction, null, c.on, c.rotation); break;
                case SurfaceLoad_linear_force_3nodes_local c: Var(0, c.values, LoadDistribution.ThreeNodes, c.nodes, null, null, c.direction, null, null, null); break;
                // Radial kinds add the two axis nodes that define the centre line of the
                // distribution.
                case SurfaceLoad_radial_force c: Var(0, c.values, LoadDistribution.Circle, c.nodes, c.axisnode1, c.axisnode2, c.direction, null, c.on, c.rotation); break;
                case SurfaceLoad_radial_force_local c: Var(0, c.values, LoadDistribution.Circle, c.nodes, c.axisnode1, c.axisnode2, c.direction, null, null, null); break;
                // The global variable kind keeps projection and rotation; the local one passes
                // null for both.
                case SurfaceLoad_force_variable c: Variable(c.value, c.direction, c.on, c.rotation, c.varying_load); break;
                case SurfaceLoad_force_variable_local c: Variable(c.value, c.direction, null, null, c.varying_load); break;
            }
        }

        /// <summary>
        /// One force component of a free load onto the surfaces under it: points and lines onto the nodes of the
        /// elements they lie on, the rectangles, circles and polygons onto the elements they cover; an influence load
        /// sets the influence of the file.
        /// </summary>
        private static void FillFreeLoad(ref FileLX lx, SurfaceLoad_Force_base component, double lc_factor, model_type model, VelkaData.Mesh mesh, Surface[] surfaces,
            CFunctions cfunction, FileTR fileTR, FilPXDS filPXDS, Manager.e_system system)
        {
            // A ref parameter cannot be captured by a local function in C#, so the local functions
            // below read lx through this copy of the reference.
            FileLX file = lx;
            // Polygon forwards every shape with a continuous distribution into the nodal force
            // table, the table chosen from the projection, and the surface mass table.
            void Polygon(FileLX.FreeLoad.polygon_type type, double value, double[] values, int[] nodes, List<VaryingLoad> varying_load, direction? linear_in, direction dir,
                projection? on, Plane plane, Rotation rotation)
                => FileLX.FreeLoad.FreePolygonLoad(LoadDistribution.Continues, LoadType.Force, values, nodes, null, null, varying_load, linear_in, type, value, dir, on, plane, rotation,
                    file.nodal_load_force, FileLX.LXFunction.surface_type(on, file), file.surface_mass, mesh, surfaces, cfunction, model, fileTR, filPXDS, system, null, null, null);
            // Line forwards every free line load as a continuous line distribution into the nodal
            // force table.
            void Line(double value, double[] values, direction dir, projection? on, Plane plane, Rotation rotation)
                => FileLX.FreeLoad.FreeLineLoad(LoadDistribution.Continues, FileLX.FreeLoad.polygon_type.Line, value, values, dir, on, plane, rotation, file.nodal_load_force, mesh,
                    surfaces, cfunction, fileTR, filPXDS, null, null, null);
            switch (component)
            {
                // The influence load is the only kind that gets lx by ref, with its value times
                // the factor.
                case SurfaceLoad_influence c:
                    FileLX.FreeLoad.InfluenceLoad(ref lx, c.quantity, c.value * lc_factor, c.load_type, c.node_id, c.direction, null, c.plane, null, lx.nodal_load_force, mesh, surfaces, fileTR);
                    break;
                // The local concentrated force passes no projection or rotation; the global one
                // below passes both.
                case SurfaceLoad_free_concentrated_local_force c:
                    FileLX.FreeLoad.FreeConcentrateLoad(c.value * lc_factor, c.direction, null, c.plane, null, lx.nodal_load_force, mesh, surfaces, fileTR);
                    break;
                case SurfaceLoad_free_concentrated_force c:
                    FileLX.FreeLoad.FreeConcentrateLoad(c.value * lc_factor, c.direction, c.on, c.plane, c.rotation, lx.nodal_load_force, mesh, surfaces, fileTR);
                    break;
                // Uniform lines pass value times factor; linear lines pass the factor as the value
                // and their ordinates in values.
                case SurfaceLoad_free_line_force_local_uniform c: Line(c.value * lc_factor, null, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_line_force_local_linear c: Line(lc_factor, c.values, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_line_force_uniform c: Line(c.value * lc_factor, null, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_line_force_linear c: Line(lc_factor, c.values, c.direction, c.on, c.plane, c.rotation); break;
                // Rectangles, circles and polygons follow the same rule: a uniform shape passes
                // value times factor, and a linear or three-node shape passes the factor with its
                // ordinates and nodes.
                case SurfaceLoad_free_rectangular_force_local_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, c.value * lc_factor, null, null, null, null, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_rectangular_force_local_linear c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, lc_factor, c.values, c.nodes, null, c.linear_in, c.direction, null, c.plane, null); break;
                // Variable rectangles pass their varying loads instead of ordinates; the local
                // variable kind still passes its rotation.
                case SurfaceLoad_free_rectangular_force_local_variable c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, c.value * lc_factor, null, null, c.varying_load, null, c.direction, null, c.plane, c.rotation); break;
                case SurfaceLoad_free_rectangular_force_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, c.value * lc_factor, null, null, null, null, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_rectangular_force_linear c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, lc_factor, c.values, c.nodes, null, c.linear_in, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_rectangular_force_variable c: Polygon(FileLX.FreeLoad.polygon_type.Rectangular, c.value * lc_factor, null, null, c.varying_load, null, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_circular_force_local_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Circle, c.value * lc_factor, null, null, null, null, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_circular_force_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Circle, c.value * lc_factor, null, null, null, null, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_polygon_force_local_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Polygon, c.value * lc_factor, null, null, null, null, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_polygon_force_uniform c: Polygon(FileLX.FreeLoad.polygon_type.Polygon, c.value * lc_factor, null, null, null, null, c.direction, c.on, c.plane, c.rotation); break;
                case SurfaceLoad_free_polygon_force_local_linear c: Polygon(FileLX.FreeLoad.polygon_type.Polygon, lc_factor, c.values, c.nodes, null, c.linear_in, c.direction, null, c.plane, null); break;
                // Three-node polygons pass their nodes but no direction of variation.
                case SurfaceLoad_free_polygon_force_local_linear_3nodes c: Polygon(FileLX.FreeLoad.polygon_type.Polygon, lc_factor, c.values, c.nodes, null, null, c.direction, null, c.plane, null); break;
                case SurfaceLoad_free_polygon_force_linear_3nodes c: Polygon(FileLX.FreeLoad.polygon_type.Polygon, lc_factor, c.values, c.nodes, null, null, c.direction, c.on, c.plane, c.rotation); break;
            }
        }

        /// <summary>
        /// One force or moment component of a member load, or of a line load on the members lying on its lines, onto the
        /// elements of the members: concentrated ones at their points, uniform and variable ones along the members; global
        /// ones with their rotation, local ones in the member's axes.
        /// </summary>
        private static void FillMemberForce(object component, coordinete_system? coordinete_system_ecc, double[] ecc_s, double[] ecc_e, List<Member> member, double lc_factor,
            FileTR fileTR, VelkaData.Mesh mesh, FilPXDS filPXDS, Dictionary<int, LineSupport> line_support, Manager.e_system system, FileLX lx, bool moving_load)
        {
            // Global loads get the load's rotation, projection and distance reference; a component
            // without a direction adds nothing.
            void Global(direction? dir, Rotation rotation, int degree, double[] values, double[] distances, projection? distance_on, distance_type? distance_type,
                projection? on, VaryingLoad_in_direction varying_load)
            {
                if (dir == null) return;
                FileLX.MemberLoad.FillMemberLoadBase(rotation, coordinete_system_ecc, ecc_s, ecc_e, 0, FileLX.MemberLoad.load_type_force_moment(dir),
                    FileLX.MemberLoad.direction_type(dir, -1), degree, values, distances, lc_factor, false, true, fileTR, distance_on, distance_type, on, mesh,
                    member, null, filPXDS.element_1D, line_support, system, lx, null, null, null, varying_load, false, moving_load, false);
            }
            // Local loads differ from global ones only in the 1 passed to direction_type instead
            // of -1, and in passing no rotation, projection or distance reference.
            void Local(direction? dir, int degree, double[] values, double[] distances, distance_type? distance_type, VaryingLoad_in_direction varying_load)
            {
                if (dir == null) return;
                FileLX.MemberLoad.FillMemberLoadBase(null, coordinete_system_ecc, ecc_s, ecc_e, 0, FileLX.MemberLoad.load_type_force_moment(dir),
                    FileLX.MemberLoad.direction_type(dir, 1), degree, values, distances, lc_factor, false, true, fileTR, null, distance_type, null, mesh,
                    member, null, filPXDS.element_1D, line_support, system, lx, null, null, null, varying_load, false, moving_load, false);
            }
            switch (component)
            {
                // Concentrated kinds pass 1 as the degree, with their values at their distances;
                // uniform and variable kinds pass 3.
                case MemberLoad_concentrated_force c: Global(c.direction, c.rotation, 1, c.values, c.distances, c.distance_on, c.distance_type, null, c.varying_load); break;
                case MemberLoad_concentrated_moment c: Global(c.direction, c.rotation, 1, c.values, c.distances, c.distance_on, c.distance_type, null, c.varying_load); break;
                // A uniform value is wrapped into a one-element array with no distances.
                case MemberLoad_uniform_force c: Global(c.direction, c.rotation, 3, [c.value], null, null, null, c.on, c.varying_load); break;
                // The global uniform moment passes no rotation and no varying load, unlike the
                // uniform force above it.
                case MemberLoad_uniform_moment c: Global(c.direction, null, 3, [c.value], null, null, null, c.on, null); break;
                case MemberLoad_variable_force c: Global(c.direction, c.rotation, 3, c.values, c.distances, c.distance_on, c.distance_type, c.on, c.varying_load); break;
                case MemberLoad_variable_moment c: Global(c.direction, c.rotation, 3, c.values, c.distances, c.distance_on, c.distance_type, c.on, c.varying_load); break;
                case MemberLoad_concentrated_local_force c: Local(c.direction, 1, c.values, c.distances, c.distance_type, c.varying_load); break;
                case MemberLoad_uniform_local_force c: Local(c.direction, 3, [c.value], null, null, c.varying_load); break;
                case MemberLoad_uniform_local_moment c: Local(c.direction, 3, [c.value], null, null, c.varying_load); break;
                case MemberLoad_variable_local_force c: Local(c.direction, 3, c.values, c.distances, c.distance_type, c.varying_load); break;
                // Line components pass no distance reference and no varying load; otherwise they
                // map as the member kinds do.
                case LineLoad_concentrated_force c: Global(c.direction, c.rotation, 1, c.values, c.distances, null, c.distance_type, null, null); break;
                case LineLoad_concentrated_moment c: Global(c.direction, c.rotation, 1, c.values, c.distances, null, c.distance_type, null, null); break;
                case LineLoad_uniform_force c: Global(c.direction, c.rotation, 3, [c.value], null, null, null, c.on, null); break;
                case LineLoad_uniform_moment c: Global(c.direction, c.rotation, 3, [c.value], null, null, null, c.on, null); break;
                case LineLoad_variable_force c: Global(c.direction, c.rotation, 3, c.values, c.distances, null, c.distance_type, c.on, null); break;
                case LineLoad_variable_moment c: Global(c.direction, c.rotation, 3, c.values, c.distances, null, c.distance_type, c.on, null); break;
                // Local line components map onto the same Local call as local member components,
                // without a varying load.
                case LineLoad_concentrated_local_force c: Local(c.direction, 1, c.values, c.distances, c.distance_type, null); break;
                case LineLoad_concentrated_local_moment c: Local(c.direction, 1, c.values, c.distances, c.distance_type, null); break;
                case LineLoad_uniform_local_force c: Local(c.direction, 3, [c.value], null, null, null); break;
                case LineLoad_uniform_local_moment c: Local(c.direction, 3, [c.value], null, null, null); break;
                case LineLoad_variable_local_force c: Local(c.direction, 3, c.values, c.distances, c.distance_type, null); break;
                case LineLoad_variable_local_moment c: Local(c.direction, 3, c.values, c.distances, c.distance_type, null); break;
            }
        }
    }
}
