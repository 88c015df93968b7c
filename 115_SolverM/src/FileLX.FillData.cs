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
            lx.model_type = model;
            bool mass = loads.Any(x => x is MassLoads);
            lx.type_load = mass ? load_type.MassLoad : load_type.StaticalLoad;
            for (int i = 0; i < loads.Count; i++)
            {
                load_mass_conversion mass_conversion = loads[i] is MassLoads mass_loads ? mass_loads.massConversion : load_mass_conversion.None;
                bool moving_load = loads[i].typ == Loads.e_type.MovingLoads;
                for (int j = 0; j < loads[i].lc.Count; j++)
                {
                    double lc_factor = loads[i].lc_factor[j];
                    // A case with factor 0 adds nothing.
                    if (lc_factor == 0) continue;
                    LoadCase lc = loads[i].lc[j];
                    (int, int) load_case = (lc.id, lc.id);

                    #region nodal load
                    foreach (var nl in lc.nodal_load)
                    {
                        switch (nl.load)
                        {
                            case NodalLoad_force_moment fm when !mass:
                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Force, fileSUPX, lx.nodal_load_force, fm.rotation, fm.ecc, nl.node,
                                    NodalValues(fm.components, lc_factor), mesh, fileTR, null, null, null, 0);
                                break;
                            case NodalLoad_mass nm when mass:
                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Mass, fileSUPX, lx.nodal_load_mass, null, null, nl.node,
                                    NodalValues(nm.components, lc_factor), mesh, fileTR, null, null, null, 0);
                                break;
                            case NodalLoad_deformation nd when !mass:
                                foreach (int node in nl.node)
                                    foreach (var c in nd.components)
                                        FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 0, 0, node, FileLX.LXFunction.DirectionPozitionAdd(c.direction) + 1,
                                            c.value * lc_factor, lx, load_case);
                                break;
                        }
                    }
                    #endregion

                    #region member load
                    foreach (var ml in lc.member_load)
                    {
                        switch (ml.load)
                        {
                            case MemberLoad_Force MLF when !mass:
                                foreach (var component in MLF.components)
                                    FillMemberForce(component, MLF, ml.member, lc_factor, fileTR, mesh, filPXDS, line_support, system, lx, moving_load);
                                break;
                            case MemberLoad_Temperature MLT when !mass:
                                foreach (var component in MLT.components)
                                {
                                    if (component is MemberLoad_uniform_temperature ut)
                                        FileLX.MemberLoad.FillMemberLoadTemperatureCalc(lc_factor, 1, ut.direction, [ut.value, ut.value], [Dt(ut.deltaT), Dt(ut.deltaT)], [0, 1], false,
                                            distance_type.Percentage, materials, mesh, ml.member, ESC, lx, filPXDS);
                                    else if (component is MemberLoad_variable_temperature vt)
                                        FileLX.MemberLoad.FillMemberLoadTemperatureCalc(lc_factor, 1, vt.direction, vt.values, vt.deltaTs, vt.distances, false,
                                            vt.distance_type, materials, mesh, ml.member, ESC, lx, filPXDS);
                                }
                                break;
                            case MemberLoad_Mass MLM when mass:
                                foreach (var component in MLM.components)
                                    if (component is MemberLoad_uniform_mass um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformMember(um.value * lc_factor, um.direction, null, null, fileTR, mesh, ml.member, lx.member_mass,
                                            mass_conversion, globalAxisDown);
                                break;
                            case MemberLoad_rotary_motion MLR when !mass:
                                foreach (var component in MLR.components)
                                    FileLX.LXFunction.FillLoadRotatyMotionMember(materials, Functions.MultiplyVector(lc_factor, component.acceleration),
                                        Functions.MultiplyVector(lc_factor, component.velocity), acceleration_of_gravity, component.axisnode1, component.axisnode2, ESC,
                                        lx.member_load, mesh, ml.member);
                                break;
                        }
                    }
                    #endregion

                    #region surface load
                    foreach (var sl in lc.surface_load)
                    {
                        switch (sl.load)
                        {
                            case SurfaceLoad_Force SLF when !mass:
                                foreach (var component in SLF.components)
                                {
                                    if (component is SurfaceLoad_uniform_force_local ufl)
                                        FileLX.SurfaceLoad.SurfaceLoadBase.FillSurfaceLoadLocal(DirectionValues(ufl.direction, ufl.value, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model)[0]),
                                            lc_factor, model, LoadType.Force, lx.surface_load_local, mesh, sl.surface, sl.elements);
                                    else if (component is SurfaceLoad_uniform_force uf)
                                        AddSurfaceLoadGlobal(uf.direction, uf.value * lc_factor, uf.on, uf.rotation, model, lx, mesh, sl.surface);
                                }
                                break;
                            case SurfaceLoad_Mass SLM when mass:
                                foreach (var component in SLM.components)
                                    if (component is SurfaceLoad_uniform_mass um)
                                        FileLX.MassLoad.LoadMassBase.FillMassUniformSurface(um.value * lc_factor, um.effect_direction, um.on, filPXDS, fileTR, mesh, sl.surface,
                                            lx.surface_mass, mass_conversion, globalAxisDown);
                                break;
                        }
                    }
                    #endregion

                    #region solid load
                    foreach (var so in lc.solid_load)
                    {
                        if (so.load is SolidLoad_Force SOF && !mass)
                            foreach (var component in SOF.components)
                                if (component is SolidLoad_uniform_force uf)
                                    FileLX.SolidLoad.SolidLoadBase.FillSolidLoadUniform(DirectionValues(uf.direction, uf.value, 3), lc_factor, uf.rotation, LoadType.Force,
                                        lx.solid_load, mesh, so.solid);
                    }
                    #endregion
                }
            }
            // The loads the cases take over from earlier analyses come last, on top of their own.
            if (taskInfo != null)
                TryCombineInheritedLoads(lx, loads, taskInfo);
        }

        /// <summary>The six nodal values (forces x, y, z, then moments) of the components, times the factor.</summary>
        private static double[] NodalValues(List<NodalLoad_component_base> components, double lc_factor)
        {
            double[] values = new double[6];
            foreach (var c in components)
            {
                int pos = FileLX.LXFunction.DirectionPozitionAdd(c.direction);
                if (pos >= 0) values[pos] += c.value * lc_factor;
            }
            return values;
        }

        /// <summary>An array of the size with the value in the place of the direction.</summary>
        private static double[] DirectionValues(direction? dir, double value, int size)
        {
            double[] values = new double[size];
            int pos = FileLX.LXFunction.DirectionPozition(dir);
            if (pos >= 0 && pos < size) values[pos] = value;
            return values;
        }

        /// <summary>A temperature difference not given counts as none.</summary>
        private static double Dt(double deltaT) => double.IsNaN(deltaT) ? 0 : deltaT;

        /// <summary>A uniform surface force in a global direction on every element of the surfaces, turned by the rotation.</summary>
        private static void AddSurfaceLoadGlobal(direction? dir, double value, projection on, Rotation rotation, model_type model, FileLX lx, VelkaData.Mesh mesh, List<Surface> surfaces)
        {
            int[] size = FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(model, on);
            double[] force = DirectionValues(dir, value, size[0]);
            if (rotation is not null)
                force = Functions.MatrixXVector(rotation.AssignRotationMatrixArray(transposition: true), force);
            var load = FileLX.LXFunction.surface_type(on, lx);
            foreach (var surface in surfaces)
                if (mesh.mto.macro2d.TryGetValue(surface.id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                    for (int elem_id = macro2d.firstElem; elem_id < macro2d.lastElem + 1; elem_id++)
                        FileLX.SurfaceLoad.SurfaceLoadBase.AddLoad(elem_id, size, force, new double[size[1]], load);
        }

        /// <summary>
        /// One force or moment component of a member load onto the elements of the members: concentrated ones at their
        /// points, uniform and variable ones along the members; global ones with their rotation, local ones in the
        /// member's axes.
        /// </summary>
        private static void FillMemberForce(MemberLoad_Force_base component, MemberLoad_Force MLF, List<Member> member, double lc_factor, FileTR fileTR,
            VelkaData.Mesh mesh, FilPXDS filPXDS, Dictionary<int, LineSupport> line_support, Manager.e_system system, FileLX lx, bool moving_load)
        {
            void Global(direction? dir, Rotation rotation, int degree, double[] values, double[] distances, projection? distance_on, distance_type? distance_type,
                projection? on, VaryingLoad_in_direction varying_load)
            {
                if (dir == null) return;
                FileLX.MemberLoad.FillMemberLoadBase(rotation, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, FileLX.MemberLoad.load_type_force_moment(dir),
                    FileLX.MemberLoad.direction_type(dir, -1), degree, values, distances, lc_factor, false, true, fileTR, distance_on, distance_type, on, mesh,
                    member, null, filPXDS.element_1D, line_support, system, lx, null, null, null, varying_load, false, moving_load, false);
            }
            void Local(direction? dir, int degree, double[] values, double[] distances, distance_type? distance_type, VaryingLoad_in_direction varying_load)
            {
                if (dir == null) return;
                FileLX.MemberLoad.FillMemberLoadBase(null, MLF.coordinete_system, MLF.ecc_s, MLF.ecc_e, 0, FileLX.MemberLoad.load_type_force_moment(dir),
                    FileLX.MemberLoad.direction_type(dir, 1), degree, values, distances, lc_factor, false, true, fileTR, null, distance_type, null, mesh,
                    member, null, filPXDS.element_1D, line_support, system, lx, null, null, null, varying_load, false, moving_load, false);
            }
            switch (component)
            {
                case MemberLoad_concentrated_force c: Global(c.direction, c.rotation, 1, c.values, c.distances, c.distance_on, c.distance_type, null, c.varying_load); break;
                case MemberLoad_concentrated_moment c: Global(c.direction, c.rotation, 1, c.values, c.distances, c.distance_on, c.distance_type, null, c.varying_load); break;
                case MemberLoad_uniform_force c: Global(c.direction, c.rotation, 3, [c.value], null, null, null, c.on, c.varying_load); break;
                case MemberLoad_uniform_moment c: Global(c.direction, null, 3, [c.value], null, null, null, c.on, null); break;
                case MemberLoad_variable_force c: Global(c.direction, c.rotation, 3, c.values, c.distances, c.distance_on, c.distance_type, c.on, c.varying_load); break;
                case MemberLoad_variable_moment c: Global(c.direction, c.rotation, 3, c.values, c.distances, c.distance_on, c.distance_type, c.on, c.varying_load); break;
                case MemberLoad_concentrated_local_force c: Local(c.direction, 1, c.values, c.distances, c.distance_type, c.varying_load); break;
                case MemberLoad_uniform_local_force c: Local(c.direction, 3, [c.value], null, null, c.varying_load); break;
                case MemberLoad_uniform_local_moment c: Local(c.direction, 3, [c.value], null, null, c.varying_load); break;
                case MemberLoad_variable_local_force c: Local(c.direction, 3, c.values, c.distances, c.distance_type, c.varying_load); break;
            }
        }
    }
}
