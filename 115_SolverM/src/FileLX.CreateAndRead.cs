/*
 * Builds load files for the solver and reads them back from their binary form.
 * TryCreateAccelerogram turns accelerogram loads that act as displacements into one load object
 * per active direction, with unit values placed on matching supports. The main TryCreate fills the
 * load from the whole model through FillData, then merges extra imposed deformations, averages
 * values on shared nodes and queues warnings about the averaging. The geotechnical TryCreate
 * writes given deformation values onto listed nodes. TryRead takes the load type from the file
 * extension, decodes a 512-byte integer header, and then reads each table at the position the
 * header gives.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.IO;
using System;

namespace SolverM
{
#pragma warning disable CS0660, CS0661
    public partial class FileLX 
    {
        /// <summary>
        /// Only loads that are AccelerogramLoads applied as Displacements produce output. Each one
        /// yields a separate FileLX for every direction x, y, z whose multiplier is nonzero, so a
        /// load with multipliers (1, 0, 0.5) adds two files to lx. The returned flag starts false
        /// and is returned as it is.
        /// </summary>
        public static bool TryCreateAccelerogram(VelkaData VD, List<VelkaData.Loads> loads, MinorTask.TaskInfo taskInfo,
            SolverMc.FilesMy input, ElementsSpecialChar ESC, FilPXDS filPXDS, FileTR fileTR, FileSUPX fileSUPX, HeaderFile header, CFunctions cfunction, VelkaData.AnalysisTask task, out List<FileLX> lx)
        {
            bool error = false;
            lx = new List<FileLX>();
            if (loads != null && loads != null && loads.Count > 0)
            {
                for (int i = 0; i < loads.Count; i++)
                {
                    if (loads[i] is VelkaData.AccelerogramLoads && (loads[i] as VelkaData.AccelerogramLoads).apply_as == VelkaData.AccelerogramLoads.application.Displacements)
                    {
                        // The three multipliers are indexed by j, so j = 0, 1, 2 stand for the x,
                        // y and z directions. Below, only whether a multiplier is zero decides if
                        // a file is built.
                        double[] addFactor = [(loads[i] as VelkaData.AccelerogramLoads).ax_multiplier, (loads[i] as VelkaData.AccelerogramLoads).ay_multiplier, (loads[i] as VelkaData.AccelerogramLoads).az_multiplier];
                        for (int j = 0; j < 3; j++)
                        {
                            if (addFactor[j] != 0)
                            {
                                // A new file is created per direction, so loads for different
                                // directions never share one FileLX.
                                FileLX file = new FileLX();
                                file.model_type = VD.globalStructureSettings.model;
                                FillHeader(file.header_array, header);
                                for (int k = 0; k < fileSUPX.support.Count; k++)
                                {
                                    // A support takes part when its NPAR equals the current
                                    // direction (j + 1) or when it has a nonzero ISUR. Supports
                                    // with nonzero ISUR are therefore visited for every direction.
                                    if (fileSUPX.support[k].NPAR == j + 1 || fileSUPX.support[k].ISUR != 0)
                                    {
                                        double[] val = new double[6] { 0, 0, 0, 0, 0, 0 };
                                        // The base value 0.001 is scaled by the matching diagonal
                                        // term of the support's transformation matrix when one
                                        // exists. add[3 * j + j] picks entries 0, 4 and 8 of a
                                        // row-major 3x3 matrix. For j = 1 and add[4] = 0.5,
                                        // unitConstant becomes 0.0005.
                                        double unitConstant = 0.001;
                                        double[] add = fileSUPX.GetTransformationMatrixByValue(fileSUPX.support[k].ISUR);
                                        if (add != null)
                                        {
                                            double value2 = add[3 * j + j];
                                            unitConstant = unitConstant * value2;
                                        }
                                        // Only supports with ITYP 0 get a value. KSUPP selects the
                                        // kind of load, and any KSUPP other than 0 or 1 adds
                                        // nothing.
                                        if (fileSUPX.support[k].ITYP == 0)
                                        {
                                            if (fileSUPX.support[k].KSUPP == 0)
                                            {
                                                // Only the component for the current direction is
                                                // set in the six-entry vector. The vector is then
                                                // added as a deformation on the support's own node.
                                                val[j] = unitConstant;
                                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Deformation, fileSUPX, file.nodal_load_deformation, null, null, new List<int>() { fileSUPX.support[k].node_id }, val, VD.mesh, null, null, null, null, 0);
                                            }
                                            else if(fileSUPX.support[k].KSUPP == 1) //jinak pridat jako sila
                                            {
                                                // For a spring support the unit displacement is
                                                // multiplied by the spring constant and added as a
                                                // force. For example, CSPRING = 2000 with no
                                                // transformation gives 0.001 * 2000 = 2. Here the
                                                // node list comes from the load's data at index k
                                                // and direction j, not from the support's node_id.
                                                val[j] = unitConstant * fileSUPX.support[k].CSPRING;
                                                FileLX.NodalLoad.NodalLoadBase.FillOrAddNodalLoadFMD(LoadType.Force, fileSUPX, file.nodal_load_force, null, null, loads[i].lc[k].nodal_load[j].node, val, VD.mesh, null, null, null, null, 0);
                                            }
                                        }
                                    }
                                }

                                // The file is added even when no support matched, so lx can hold
                                // files with no nodal values.
                                lx.Add(file);
                            }
                        }
                    }
                }
            }
            return error;
        }


        /// <summary>
        /// When loads is null, lx stays null. Otherwise FillData runs first, so the extra
        /// deformations are merged into data built from the full model. Averaging runs next and the
        /// header is filled last. Every returned flag is the initial false.
        /// </summary>
        public static bool TryCreate(VelkaData VD, List<VelkaData.Loads> loads, MinorTask.TaskInfo taskInfo,
            SolverMc.FilesMy input, ElementsSpecialChar ESC, FilPXDS filPXDS, FileTR fileTR, FileSUPX fileSUPX, HeaderFile header, CFunctions cfunction, VelkaData.AnalysisTask task,string numberString,
            SortedDictionary<Tuple<int, int>, double> load_deformation_nodal_imp_add,
            SortedDictionary<Tuple<int, int>, double> load_deformation_nodal_add,
            SortedDictionary<Tuple<int,int,int>, double> load_deformation_line_add,
            SortedDictionary<Tuple<int, int,int>, double> load_deformation_surface_add,
            out FileLX lx, Dictionary<int, (double U, double W)> geotechNodesInfo)
        {
            bool error = false;
            lx = null;
            if (loads != null)
            {
                lx = new FileLX();
                FillData(ref lx, loads, VD.mesh, VD.globalStructureSettings.acceleration_of_gravity, VD.globalStructureSettings.globalAxisDown, VD.globalStructureSettings.model, VD.globalStructureSettings.model_real, filPXDS, fileTR, fileSUPX,
                    VD.members.member, VD.surfaces.surface, VD.solids.solid, VD.solids, cfunction, ESC, VD.materials, VD.sections, VD.supports.line_support,VD.materials.materialShrinkageParameters, taskInfo.system, VD.set, taskInfo, task.analysis.imperfection_analyses, task.analysis.timeDependent, numberString, header, geotechNodesInfo, task.analysis.dependency);
                //load_deformation_nodal_imp
                if(load_deformation_nodal_imp_add!=null)
                {
                    // Imperfection deformations go into the imperfection load case and pass false
                    // as the last flag. The other three dictionaries use the additional load case
                    // and pass true. SortedDictionary makes entries arrive in key order.
                    foreach (var item in load_deformation_nodal_imp_add)
                    {
                        FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 0, 0, item.Key.Item1, item.Key.Item2, item.Value, lx, LoadCaseKey(load_case_extra.imperfection),false);
                    }
                }

                //load_deformation_nodal
                if (load_deformation_nodal_add != null)
                {
                    foreach (var item in load_deformation_nodal_add)
                    {
                        // For nodal entries the second and third arguments stay 0. The node and
                        // the direction come from the two key items.
                        FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 0, 0, item.Key.Item1, item.Key.Item2, item.Value, lx, LoadCaseKey(load_case_extra.additional), true);
                    }
                }

                //load_deformation_line
                if (load_deformation_line_add != null)
                {
                    foreach (var item in load_deformation_line_add)
                    {
                        // Line entries pass 1 as the entity kind and use the key's third item as
                        // the extra identifier. Surface entries below do the same with 2.
                        FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 1, item.Key.Item3, item.Key.Item1, item.Key.Item2, item.Value, lx, LoadCaseKey(load_case_extra.additional), true);
                    }
                }
                //load_deformation_surface
                if (load_deformation_surface_add != null)
                {
                    foreach (var item in load_deformation_surface_add)
                    {
                        FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 2, item.Key.Item3, item.Key.Item1, item.Key.Item2, item.Value, lx, LoadCaseKey(load_case_extra.additional), true);
                    }
                }

                // Both averaging passes are called before any check, so both always run on lx.
                // Each returns whether any node shared by several entities had its values
                // averaged, and that result decides which warnings are sent.
                bool average_defs = FileLX.NodalLoad.NodalLoadBase.FillNodalDeformationFromAverage(lx, fileSUPX);
                bool average_phys = FileLX.NodalLoad.NodalLoadBase.FillNodalPhysicFromAverage(lx, fileSUPX);

                // Warnings are sent only when there is a task with an action queue. Without one,
                // the averaging still happens but nothing reports it.
                if (taskInfo != null && taskInfo.actions != null)
                {
                    // Bit 5 of the task settings controls whether each warning is also written as
                    // text to the log, besides being queued as a message.
                    bool log_bit = SolverMc.Functions.BitIsSet(taskInfo.set, 5);
                    if (average_defs)
                    {
                        string mess = "Imposed deformation in nodes shared by several entities was averaged. Please investigate on the results with caution.";
                        // The deformation warning uses code 10604 and the physical-value warning
                        // below uses 10603. Both are sent with the final true flag.
                        SolverTaskError ste = new SolverTaskError(taskInfo.guid, 10604, null, mess, null, null, null, null, null, null, null, null, null, null, true);
                        taskInfo.actions.EnqueueMy(new NewCommunication.Message(ste)); 
                        if (log_bit)
                        {
                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> " + mess + " (" + taskInfo.name + ")" + Environment.NewLine));
                        }
                    }
                    if (average_phys)
                    {
                        string mess = "Prescribed physical values in nodes shared by several entities were averaged. Please investigate on the results with caution.";
                        SolverTaskError ste = new SolverTaskError(taskInfo.guid, 10603, null, mess, null, null, null, null, null, null, null, null, null, null, true);
                        taskInfo.actions.EnqueueMy(new NewCommunication.Message(ste)); 
                        if (log_bit)
                        {
                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("WARNING -> " + mess + " (" + taskInfo.name + ")" + Environment.NewLine));
                        }
                    }
                }
                
                // The header is filled only after all merging and averaging are done.
                FileLX.FillHeader(lx.header_array, header);
            }
            return error;
        }
        /// <summary>
        /// Builds a load holding only nodal deformations. values[i] belongs to nodes[i], so values
        /// must have at least as many entries as nodes. DOF index 1 is used for every node. This
        /// overload returns true when a file was built and false when either list is null, with lx
        /// left null.
        /// </summary>
        public static bool TryCreate(List<int> nodes,VelkaData.Geotechnical_models.SurfaceGroup.SoilDataValueType data_type, List<double> values,FileSUPX fileSUPX, HeaderFile header, out FileLX lx)
        {
            bool error = false;
            lx = null;
            if(nodes !=  null && values!=null)
            {
                lx = new FileLX();
                int deformation = 1;
                for (int i = 0, c = nodes.Count; i < c; i++)
                {
                    // FindIndexForDef turns the node and DOF into the slot that AddValue fills in
                    // the deformation table.
                    FileLX.NodalLoad.NodalLoadBase.AddValue(fileSUPX.FindIndexForDef(0, 0, nodes[i], deformation, def_type.deformation), deformation, values[i], lx.nodal_load_deformation);
                }
                FileLX.FillHeader(lx.header_array, header);
                error = true;
            }
            return error;
        }
        /// <summary>
        /// The result flag is set to true and returned unchanged. read_lx is always a new object,
        /// even when the header is too small for any table to be read.
        /// </summary>
        public static bool TryRead(string folder_file, out FileLX read_lx, bool delete_strain_temp_coef = true)
        {
            bool error = true;
            read_lx = new FileLX();
            System.IO.FileInfo fi = new System.IO.FileInfo(folder_file);
            // FileInfo.Extension includes the leading dot, and Contains is case-sensitive. Any
            // extension with an uppercase D makes this a mass file, which changes which tables are
            // read below.
            if (!fi.Extension.Contains("D"))
                read_lx.type_load = FileLX.load_type.StaticalLoad;
            else read_lx.type_load = FileLX.load_type.MassLoad;
            byte[] input_bytes = SolverMc.Functions.ReadBinaryFile(folder_file, FileShare.ReadWrite);
            // Only the first 512 bytes make up the header. Every table position and count later
            // comes from this integer array.
            read_lx.header_array = SolverMc.Functions.ConvertByteToArrayInt(input_bytes.Take(512).ToArray());
            // Calling GetHashCode on an enum returns its underlying integer, so each Header.e_ix
            // member serves as an index into header_array.
            read_lx.model_type = FilPXDS.ReadData.GetModelTypeByInt(read_lx.header_array[Header.e_ix.ZX_MODEL.GetHashCode()]);
            // Tables are read only when the first header entry is at least 572. Otherwise the
            // result carries just the header, the model type and the load type.
            if (read_lx.header_array[0] >= 572)
            {
                // The info block is read before any table. The temperature correction in
                // ModifAllMemberLoad later looks up strain_temp_coef on this object.
                read_lx.ReadLoadInfoBlock(input_bytes, read_lx.header_array[17]);
                switch (read_lx.type_load)
                {
                    case load_type.StaticalLoad:
                        // Each reader gets its _TAB and _POC pair of header entries, which locate
                        // its table in the byte array and size it. The eccentric nodal read also
                        // needs the model's dimension entry.
                        NodalLoad.ReadNodalLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0S_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0S_POC.GetHashCode()], read_lx.nodal_load_force);
                        NodalLoad.ReadNodalEccLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0S_EXC_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0S_EXC_POC.GetHashCode()], read_lx.nodal_load_force_ecc, read_lx.header_array[Header.e_ix.ZX_NDIM.GetHashCode()]);
                        NodalLoad.ReadNodalLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0D_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0D_POC.GetHashCode()], read_lx.nodal_load_deformation);
                        NodalLoad.ReadNodalLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0D_ADD_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0D_ADD_POC.GetHashCode()], read_lx.nodal_load_deformation_add);
                        MemberLoad.ReadMemberLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_1_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1_POC.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1F_SPRUT_TAB.GetHashCode()], read_lx.member_load, MemberLoad.load_type.MemberLoad);
                        MemberLoad.ReadMemberLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_1IM_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1IM_POC.GetHashCode()], 0, read_lx.member_imperfection, MemberLoad.load_type.MemberLoadIMP);
                        MemberLoad.ReadMemberLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_1EXC_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1EXC_POC.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1FEXC_SPRUT_TAB.GetHashCode()], read_lx.member_load_ecc, MemberLoad.load_type.MemberLoadECC);
                        // This step must come after the member and eccentric member reads and
                        // before strain_temp_coef may be cleared at the end. Imperfections are not
                        // adjusted.
                        ModifAllMemberLoad(read_lx);
                        // Surface tables use value widths that depend on the model type. The
                        // global and projected variants use the Element projection sizing, while
                        // solids use a fixed {3, 3} layout.
                        SurfaceLoad.ReadSurfaceLoad(input_bytes, SurfaceLoad.GetSizeForceAndDeformationArray(read_lx.model_type, null), read_lx.header_array[Header.e_ix.ZX_2_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2_POC.GetHashCode()], read_lx.surface_load_local);
                        SurfaceLoad.ReadSurfaceLoad(input_bytes, SurfaceLoad.GetSizeForceAndDeformationArray(read_lx.model_type,VelkaData.projection.Element), read_lx.header_array[Header.e_ix.ZX_2_GSS_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2_GSS_POC.GetHashCode()],read_lx.surface_load_global);   
                        SurfaceLoad.ReadSurfaceLoad(input_bytes, SurfaceLoad.GetSizeForceAndDeformationArray(read_lx.model_type,VelkaData.projection.Element), read_lx.header_array[Header.e_ix.ZX_2_GSS_PRM_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2_GSS_PRM_POC.GetHashCode()], read_lx.surface_load_global_projection);
                        SurfaceLoad.ReadSurfaceNonlinearLoad(input_bytes, SurfaceLoad.GetSizeForceAndDeformationArrayNonlinLoad(), read_lx.header_array[Header.e_ix.ZX_2_MEM_H2O_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2_MEM_H2O_POC.GetHashCode()], read_lx.surface_load_nonlinear);
                        SurfaceLoad.ReadSurfaceLoad(input_bytes, new int[] { 3, 3 }, read_lx.header_array[Header.e_ix.ZX_3_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_3_POC.GetHashCode()], read_lx.solid_load);
                        int REF_AN = read_lx.header_array[Header.e_ix.ZX_AN_REF.GetHashCode()];
                        // Push-over data exists only when the ZX_AN_REF entry is positive, and
                        // that entry is passed on as its position. Otherwise push_over keeps its
                        // default.
                        if (REF_AN > 0)
                        {
                            read_lx.push_over = new PushOverLoad.PushOverLoadBase(input_bytes, REF_AN);
                        }
                        NodalLoad.ReadNodalLoadHeat(input_bytes, read_lx.header_array[Header.e_ix.ZX_0HEAT_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0HEAT_POC.GetHashCode()], read_lx.nodal_load_thermal);
                        NodalLoad.ReadNodalLoadHeat(input_bytes, read_lx.header_array[Header.e_ix.ZX_0HEAT_FL_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0HEAT_FL_POC.GetHashCode()], read_lx.nodal_load_thermal_flux);
                        NodalLoad.ReadNodalLoadFluid(input_bytes, read_lx.header_array[Header.e_ix.ZX_0SEEP_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0SEEP_POC.GetHashCode()], read_lx.nodal_load_fluid);
                        NodalLoad.ReadNodalLoadFluid(input_bytes, read_lx.header_array[Header.e_ix.ZX_0SEEP_FL_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0SEEP_FL_POC.GetHashCode()], read_lx.nodal_load_fluid_flux);
                        NodalLoad.ReadNodalLoadPore(input_bytes, read_lx.header_array[Header.e_ix.ZX_0PORE_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0PORE_POC.GetHashCode()], read_lx.nodal_pore_pressure);
                        break;
                    case load_type.MassLoad:
                        // Mass files reuse header slots named for static data. ZX_0S holds nodal
                        // masses and ZX_0HEAT holds member mass components, so these slots mean
                        // different things depending on the extension.
                        NodalLoad.ReadNodalLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0S_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0S_POC.GetHashCode()], read_lx.nodal_load_mass);
                        NodalLoad.ReadNodalLoad(input_bytes, read_lx.header_array[Header.e_ix.CX_0_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.CX_0_POC.GetHashCode()], read_lx.nodal_load_damper);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_1_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_1_POC.GetHashCode()], read_lx.member_mass);
                        MassLoad.LoadMassCompoment.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_0HEAT_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_0HEAT_POC.GetHashCode()], read_lx.member_mass_component);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.CX_1_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.CX_1_POC.GetHashCode()], read_lx.member_damper);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_2_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2_POC.GetHashCode()], read_lx.surface_mass);
                        MassLoad.LoadMassCompoment.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_2L_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_2L_POC.GetHashCode()], read_lx.surface_mass_component);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.CX_2_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.CX_2_POC.GetHashCode()], read_lx.surface_damper);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_3_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_3_POC.GetHashCode()], read_lx.solid_mass);
                        MassLoad.LoadMassCompoment.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.ZX_3L_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.ZX_3L_POC.GetHashCode()], read_lx.solid_mass_component);
                        MassLoad.LoadMassBase.ReadMassLoad(input_bytes, read_lx.header_array[Header.e_ix.CX_3_TAB.GetHashCode()], read_lx.header_array[Header.e_ix.CX_3_POC.GetHashCode()], read_lx.solid_damper);
                        break;
                }
                // By default the temperature coefficients are dropped once they have been applied.
                // Passing false keeps them on the result.
                if (delete_strain_temp_coef) read_lx.strain_temp_coef.Clear();
            }
            return error;
        }
        /// <summary>
        /// Divides every temperature member load (load_type 1) by its element's coefficient, in
        /// both the normal and the eccentric member lists. For example, coef 0.00001 multiplies the
        /// values by 100000. Elements with no entry in strain_temp_coef are left unchanged.
        /// </summary>
        static void ModifAllMemberLoad(FileLX read_lx)
        {
            void ModifAllMemberLoad(List<MemberLoad.MemberLoadBase> loadRead)
            {
                for (int i = 0; i < loadRead.Count; i++)
                {
                    if (loadRead[i].load_type == 1)//temperature
                    {
                        if (read_lx.strain_temp_coef.TryGetValue(loadRead[i].element_number, out double coef))
                        {
                            loadRead[i].MultiplyValues((1.0 / coef));
                        }
                    }
                }
            }
            ModifAllMemberLoad(read_lx.member_load);
            ModifAllMemberLoad(read_lx.member_load_ecc);
        }
    }
}
