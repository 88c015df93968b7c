/*
 * Builds the binary image of a load set (FileLX) and merges several load files, each scaled by a
 * factor, into one result file. TryWrite first reserves space for the header and writes the data
 * blocks for the set's load type, which fill header entries through ref. It then writes an info
 * block, rewinds to write the header, and passes the bytes to a FilesMy container. The path-based
 * TryCombinateLxAndWriteResultLx works out which per-analysis or per-load-case files to merge and
 * their factors, then calls the list-based overload. That overload reads every file, copies header
 * fields from the first, merges them with LxCombinate and writes the result through TryWrite.
 * TryCombineInheritedLoads merges load files of earlier analyses into an existing set.
 */
using static SolverM.MinorTask;
using SolverM;
using SolverMc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {
        //---------------------------------------------------------------------------------------------
        public static bool TryWrite(FileLX lx, string file_name, int set_manager, FilesMy input)
        {
            // TryWrite returns false only when lx is null. Once lx exists, result is true before
            // anything is written, so a failure inside a writer surfaces as an exception rather
            // than as false.
            bool result = false;
            if (lx != null)
            {

                string file_path = file_name;
                result = true;

                // Runs before any bytes are produced, so the file at file_path still holds its
                // previous content while this call handles it.
                CommonFunctions.TryFileBackupInDebugString(file_path, set_manager);
                // The whole file is assembled in memory because the header entries are known only
                // after every block is written, and the header must then be written back at offset
                // 0.
                using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(memory))
                {
                    // Reserves 4 bytes per header_array entry ahead of the data; with 100 entries,
                    // for example, the first block starts at byte 400.
                    writer.Seek(lx.header_array.Length * 4, SeekOrigin.Begin);


                    // Only StaticalLoad and MassLoad write data blocks; any other type_load leaves
                    // only the reserved header, the info block and the header itself.
                    switch (lx.type_load)
                    {
                        case load_type.StaticalLoad:
                            {
                                // Each writer takes header_array by ref together with the indices
                                // of its own header entries, which it may fill for its block. The
                                // enum GetHashCode value serves as each index, and the call order
                                // fixes the order of blocks in the file.
                                FileLX.NodalLoad.WriteNodalLoad(writer, ref lx.header_array, Header.e_ix.ZX_0S_TAB.GetHashCode(), Header.e_ix.ZX_0S_POC.GetHashCode(), lx.nodal_load_force, false, lx.model_type, true);
                                // The ZX_NDIM header value is read at call time and passed by
                                // value to the eccentric nodal writer.
                                FileLX.NodalLoad.WriteNodalEccLoad(writer, ref lx.header_array, Header.e_ix.ZX_0S_EXC_TAB.GetHashCode(), Header.e_ix.ZX_0S_EXC_POC.GetHashCode(), lx.nodal_load_force_ecc, false, lx.model_type, lx.header_array[Header.e_ix.ZX_NDIM.GetHashCode()]);
                                FileLX.NodalLoad.WriteNodalLoadDeformation(writer, ref lx.header_array, Header.e_ix.ZX_0D_TAB.GetHashCode(), Header.e_ix.ZX_0D_POC.GetHashCode(), lx.nodal_load_deformation, lx.model_type);
                                // Same writer as the line above, applied to the additional
                                // deformation list with its own pair of header entries.
                                FileLX.NodalLoad.WriteNodalLoadDeformation(writer, ref lx.header_array, Header.e_ix.ZX_0D_ADD_TAB.GetHashCode(), Header.e_ix.ZX_0D_ADD_POC.GetHashCode(), lx.nodal_load_deformation_add, lx.model_type);
                                // The four physical-field lists share one writer and differ only
                                // in the list passed and the header entries used.
                                FileLX.NodalLoad.WriteNodalLoadPhysic(writer, ref lx.header_array, Header.e_ix.ZX_0HEAT_TAB.GetHashCode(), Header.e_ix.ZX_0HEAT_POC.GetHashCode(), lx.nodal_load_thermal, lx.model_type, false, fix_bug: true);
                                FileLX.NodalLoad.WriteNodalLoadPhysic(writer, ref lx.header_array, Header.e_ix.ZX_0HEAT_FL_TAB.GetHashCode(), Header.e_ix.ZX_0HEAT_FL_POC.GetHashCode(), lx.nodal_load_thermal_flux, lx.model_type, false, fix_bug: true);
                                FileLX.NodalLoad.WriteNodalLoadPhysic(writer, ref lx.header_array, Header.e_ix.ZX_0SEEP_TAB.GetHashCode(), Header.e_ix.ZX_0SEEP_POC.GetHashCode(), lx.nodal_load_fluid, lx.model_type, false, fix_bug: true);
                                FileLX.NodalLoad.WriteNodalLoadPhysic(writer, ref lx.header_array, Header.e_ix.ZX_0SEEP_FL_TAB.GetHashCode(), Header.e_ix.ZX_0SEEP_FL_POC.GetHashCode(), lx.nodal_load_fluid_flux, lx.model_type, false, fix_bug: true);
                                FileLX.NodalLoad.WriteNodalLoadPore(writer, ref lx.header_array, Header.e_ix.ZX_0PORE_TAB.GetHashCode(), Header.e_ix.ZX_0PORE_POC.GetHashCode(), lx.nodal_pore_pressure);

                                // The member load and eccentric member load calls pass a third
                                // header index and strain_temp_coef; the imperfection call passes
                                // 0 in place of that index and no coefficient.
                                FileLX.MemberLoad.WriteMemberLoad(writer, ref lx.header_array, Header.e_ix.ZX_1_TAB.GetHashCode(), Header.e_ix.ZX_1_POC.GetHashCode(), Header.e_ix.ZX_1F_SPRUT_TAB.GetHashCode(), lx.member_load, MemberLoad.load_type.MemberLoad, strain_temp_coef: lx.strain_temp_coef);
                                FileLX.MemberLoad.WriteMemberLoad(writer, ref lx.header_array, Header.e_ix.ZX_1IM_TAB.GetHashCode(), Header.e_ix.ZX_1IM_POC.GetHashCode(), 0, lx.member_imperfection, MemberLoad.load_type.MemberLoadIMP);
                                FileLX.MemberLoad.WriteMemberLoad(writer, ref lx.header_array, Header.e_ix.ZX_1EXC_TAB.GetHashCode(), Header.e_ix.ZX_1EXC_POC.GetHashCode(), Header.e_ix.ZX_1FEXC_SPRUT_TAB.GetHashCode(), lx.member_load_ecc, MemberLoad.load_type.MemberLoadECC, strain_temp_coef: lx.strain_temp_coef);

                                // Block sizes come from GetSizeForceAndDeformationArray: local
                                // surface loads use a null projection, and both global variants
                                // use projection.Element.
                                FileLX.SurfaceLoad.WriteSurfaceLoad(writer, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(lx.model_type, null), ref lx.header_array, Header.e_ix.ZX_2_TAB.GetHashCode(), Header.e_ix.ZX_2_POC.GetHashCode(), lx.surface_load_local);
                                FileLX.SurfaceLoad.WriteSurfaceLoad(writer, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(lx.model_type, projection.Element), ref lx.header_array, Header.e_ix.ZX_2_GSS_TAB.GetHashCode(), Header.e_ix.ZX_2_GSS_POC.GetHashCode(), lx.surface_load_global);
                                FileLX.SurfaceLoad.WriteSurfaceLoad(writer, FileLX.SurfaceLoad.GetSizeForceAndDeformationArray(lx.model_type, projection.Element), ref lx.header_array, Header.e_ix.ZX_2_GSS_PRM_TAB.GetHashCode(), Header.e_ix.ZX_2_GSS_PRM_POC.GetHashCode(), lx.surface_load_global_projection);

                                // Nonlinear surface loads use their own size array and writer.
                                FileLX.SurfaceLoad.WriteSurfaceNonlinearLoad(writer, FileLX.SurfaceLoad.GetSizeForceAndDeformationArrayNonlinLoad(), ref lx.header_array, Header.e_ix.ZX_2_MEM_H2O_TAB.GetHashCode(), Header.e_ix.ZX_2_MEM_H2O_POC.GetHashCode(), lx.surface_load_nonlinear);

                                // Solid loads reuse the surface writer with a fixed size array of
                                // {3, 3}.
                                FileLX.SurfaceLoad.WriteSurfaceLoad(writer, new int[] { 3, 3 }, ref lx.header_array, Header.e_ix.ZX_3_TAB.GetHashCode(), Header.e_ix.ZX_3_POC.GetHashCode(), lx.solid_load);
                                FileLX.Shrinkage.WriteLoad(writer, ref lx.header_array, Header.e_ix.ZX_1D_SHR_TAB.GetHashCode(), Header.e_ix.ZX_1D_SHR_POC.GetHashCode(), lx.shrinkage_1D);
                                FileLX.Shrinkage.WriteLoad(writer, ref lx.header_array, Header.e_ix.ZX_2D_SHR_TAB.GetHashCode(), Header.e_ix.ZX_2D_SHR_POC.GetHashCode(), lx.shrinkage_2D);
                                // Push-over data is tied to a single header index, ZX_AN_REF,
                                // rather than a pair.
                                FileLX.PushOverLoad.PushOverLoadBase.WritePushOverLoad(writer, ref lx.header_array, Header.e_ix.ZX_AN_REF.GetHashCode(), lx.push_over);
                            }
                            break;
                        case load_type.MassLoad:
                            {
                                // The mass branch reuses several header entry pairs that the
                                // static branch also uses (ZX_0S, ZX_1, ZX_2, ZX_3, ZX_0HEAT), and
                                // it passes true where the static branch passes false as the
                                // fourth argument.
                                FileLX.NodalLoad.WriteNodalLoad(writer, ref lx.header_array, Header.e_ix.ZX_0S_TAB.GetHashCode(), Header.e_ix.ZX_0S_POC.GetHashCode(), lx.nodal_load_mass, true, lx.model_type);
                                FileLX.NodalLoad.WriteNodalLoad(writer, ref lx.header_array, Header.e_ix.CX_0_TAB.GetHashCode(), Header.e_ix.CX_0_POC.GetHashCode(), lx.nodal_load_damper, true, lx.model_type);
                                // Lists are split between LoadMassBase and LoadMassCompoment
                                // writers. The component lists go to the ZX_0HEAT, ZX_2L and ZX_3L
                                // entries, and the damper lists go to the CX_* entries.
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_1_TAB.GetHashCode(), Header.e_ix.ZX_1_POC.GetHashCode(), lx.member_mass);
                                FileLX.MassLoad.LoadMassCompoment.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_0HEAT_TAB.GetHashCode(), Header.e_ix.ZX_0HEAT_POC.GetHashCode(), lx.member_mass_component);
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.CX_1_TAB.GetHashCode(), Header.e_ix.CX_1_POC.GetHashCode(), lx.member_damper);
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_2_TAB.GetHashCode(), Header.e_ix.ZX_2_POC.GetHashCode(), lx.surface_mass);
                                FileLX.MassLoad.LoadMassCompoment.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_2L_TAB.GetHashCode(), Header.e_ix.ZX_2L_POC.GetHashCode(), lx.surface_mass_component);
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.CX_2_TAB.GetHashCode(), Header.e_ix.CX_2_POC.GetHashCode(), lx.surface_damper);
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_3_TAB.GetHashCode(), Header.e_ix.ZX_3_POC.GetHashCode(), lx.solid_mass);
                                FileLX.MassLoad.LoadMassCompoment.WriteMass(writer, ref lx.header_array, Header.e_ix.ZX_3L_TAB.GetHashCode(), Header.e_ix.ZX_3L_POC.GetHashCode(), lx.solid_mass_component);
                                FileLX.MassLoad.LoadMassBase.WriteMass(writer, ref lx.header_array, Header.e_ix.CX_3_TAB.GetHashCode(), Header.e_ix.CX_3_POC.GetHashCode(), lx.solid_damper);
                            }
                            break;
                        default:
                            break;
                    }

                    // The info block is written after all data blocks and before the rewind, so it
                    // follows the last block in the file.
                    lx.WriteLoadInfoBlock(writer);
                    writer.Seek(0, SeekOrigin.Begin);
                    // The header goes in last because the writers above have only now set its
                    // entries; writing it first would store values from before the blocks were
                    // written.
                    Functions.Write(writer, lx.header_array);
                    // Flushes the BinaryWriter so that memory.ToArray includes every byte it has
                    // buffered.
                    writer.Flush();

                    // When the caller supplies a FilesMy, the bytes are only added to it under
                    // file_path. Otherwise a temporary container is created and writes this single
                    // file at once through WriteAllFiles(true).
                    if (input != null)
                    {
                        input.AddFile(new FilesMy.File(file_path, memory.ToArray()));
                    }
                    else
                    {
                        FilesMy tmp = new FilesMy(string.Empty);
                        tmp.AddFile(new FilesMy.File(file_path, memory.ToArray()));
                        tmp.WriteAllFiles(true);
                    }

                }
            }

            return result;
        }
        //---------------------------------------------------------------------------------------------
        private static bool TryCombineInheritedLoads(FileLX lx, List<Loads> loads, TaskInfo info)
        {
            // Scans only StaticalLoads entries. For each load case with a nonzero factor and
            // inherited_loads set, it reads the source analysis's load file and queues it with a
            // combined factor. It returns true only if at least one source was merged into lx, and
            // every lookup failure throws instead of returning false.
            bool result = false;
            List<FileLX> lxToCombine = new List<FileLX>();
            List<double> factorToCombine = new List<double>();

            for (int i = 0; i < loads.Count; i++)
            {
                if (loads[i] is StaticalLoads)
                {
                    for (int j = 0; j < loads[i].lc.Count; j++)
                    {
                        if (loads[i].lc_factor[j] != 0)
                        {
                            if (loads[i].lc[j].inherited_loads.HasValue)
                            {
                                // Item1 of inherited_loads is the source analysis id; Item2 is the
                                // factor applied to that source's loads.
                                int sourceAnalysisId = loads[i].lc[j].inherited_loads.Value.Item1;

                                // Locate the saved info of the source analysis.
                                SolverMc.AnalysesInfo.AnInfo sourceInfo;
                                // The source's saved info is found under the task's root working
                                // folder and name. A failed load or a null info both stop the
                                // process with an exception.
                                if (!SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(info.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, info.name, sourceAnalysisId, out sourceInfo, false) || sourceInfo == null)
                                {
                                    throw new Exception($"inherited loads: source analysis {sourceAnalysisId} not found (its info/LX is not available).");
                                }
                                // A source analysis that recorded an error cannot supply loads,
                                // even if its file exists.
                                if (sourceInfo.error)
                                {
                                    throw new Exception($"inherited loads: source analysis {sourceAnalysisId} ended with an error; cannot take its loads.");
                                }

                                // The source's base calculation type selects the file extension.
                                // Linear uses .LX, nonlinear and arc-length use .LXN, and time
                                // history uses .LXT. Buckling and every other type throw here,
                                // although the path-based combine accepts buckling.
                                string extForCalculational = "";
                                switch (sourceInfo.femBaseType)
                                {
                                    case ((int)FilePXW.CalculationalType.staticalLinear):
                                        extForCalculational = ".LX"; break;
                                    case ((int)FilePXW.CalculationalType.staticalNonLinear):
                                        extForCalculational = ".LXN"; break;
                                    case ((int)FilePXW.CalculationalType.arcLen):
                                        extForCalculational = ".LXN"; break;
                                    case ((int)FilePXW.CalculationalType.timeHistory):
                                        extForCalculational = ".LXT"; break;
                                    default:
                                        throw new Exception("Unsuported analysis type to inherit from.");
                                }

                                // For example, folder "A", name "m", extension ".LXN", id 7 and an
                                // nDigitsFormat of "000" give "A\m.LXN007". The extension and the
                                // formatted id are appended directly, with no separator.
                                string inheritedLxPath = System.IO.Path.Combine(sourceInfo.folder, info.name) + extForCalculational + sourceAnalysisId.ToString(info.nDigitsFormat);
                                if (!System.IO.File.Exists(inheritedLxPath))
                                {
                                    throw new Exception("Source LX file '" + inheritedLxPath + "' does not exist and cannot be inherited from.");
                                }

                                FileLX sourceLx;
                                // Passes true as TryRead's third argument, the same value the list
                                // overload passes when ignoreStrainTempCoef is null or its entry
                                // is true.
                                if (!TryRead(inheritedLxPath, out sourceLx, true))
                                {
                                    throw new Exception("Failed to read inherited loads from '" + inheritedLxPath + "'.");
                                }
                                lxToCombine.Add(sourceLx);
                                // The queued factor is the load case factor times the inheritance
                                // factor; for example, 1.5 and 0.8 give 1.2.
                                factorToCombine.Add((double)loads[i].lc_factor[j] * loads[i].lc[j].inherited_loads.Value.Item2);
                            }
                        }
                    }
                }
            }

            if (lxToCombine.Count > 0)
            {
                // Merges all queued sources into lx in place, with true in the position that the
                // list overload fills from sum_deformation.
                LxCombinate(lxToCombine, factorToCombine, lx, true);
                result = true;
            }

            return result;
        }
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Combinate and write results LX from linear calculations
        /// </summary>
        /// <param name="folder">Working fukder that the result LX will be written</param>
        /// <param name="name">File name without an extension</param>
        /// <param name="analysisId">Number ID and factor of actual analysis (in a incremental method is the first analysis only)</param>
        /// <param name="ifolder">List of working folders that files from will be combinate</param>
        /// <param name="taskInfo">Task info</param>
        /// /// <param name="ext">Extension of result file</param>
        /// <param name="nonlinStabMult">Multiplier used only in case of FemBaseType = Nonlinearity_stability (16) to distinguish between geometric nonlinear loading files used (default value is 1 - .LXN) only</param>
        public static bool TryCombinateLxAndWriteResultLx(string folder, string name, List<(int analysisId, double analysFactor)> analysisId, List<string> ifolder, List<int> femBaseType, TaskInfo taskInfo, FilesMy input, string ext, double? nonlinStabMult = null, bool IignoreMemberDefEcc = false, SolverMc.AnalysesInfo.AnInfo ai = null)
        {
            // Builds three parallel lists with one entry per file to merge: path, factor and the
            // member-eccentricity flag. It then delegates to the list overload with the output
            // path folder/name + ext. analysisId, ifolder and femBaseType are all indexed by the
            // same i, so each needs at least analysisId.Count entries.
            int AnalysesCount = analysisId.Count;
            List<string> fileLxPath = new List<string>(AnalysesCount);
            List<double> factor = new List<double>(AnalysesCount);
            List<bool> IignoreMemberDefEccList = new List<bool>(AnalysesCount);

            // This first value of iwfPath is replaced on every iteration and again before the
            // final call.
            string iwfPath = Path.Combine(folder, name);
            // Extensions tried, in this order, for the file named by OLDLOAD; the first one that
            // exists is used.
            List<string> otherTypesOfLoadFiles = new List<string> { "LXNF", "LXN", "LX" };
            for (int i = 0; i < AnalysesCount; i++)
            {
                string extForCalculational;
                int femBaseTypeActual = femBaseType[i];

                // Unlike the inherited-loads lookup, staticalBuckling is accepted here and maps to
                // .LX.
                switch (femBaseTypeActual)
                {
                    case ((int)FilePXW.CalculationalType.staticalLinear):
                        extForCalculational = ".LX"; break;
                    case ((int)FilePXW.CalculationalType.staticalNonLinear):
                        extForCalculational = ".LXN"; break;
                    case ((int)FilePXW.CalculationalType.staticalBuckling):
                        extForCalculational = ".LX"; break;
                    case ((int)FilePXW.CalculationalType.arcLen):
                        extForCalculational = ".LXN"; break;
                    case ((int)FilePXW.CalculationalType.timeHistory):
                        extForCalculational = ".LXT"; break;
                    default:
                        throw new Exception("Unsopported type of load calculation.");
                }

                // Per-analysis files are looked up in that analysis's own folder from ifolder, not
                // in the output folder.
                iwfPath = Path.Combine(ifolder[i], name); //change from working folder/name to if_one folder/name

                bool pushed_inherited_imperfection = false;
                (List<int> numberActual, List<int> funcActual, List<double> coefActual)? loadCasesAll = null;
                string lc_nKey = analysisId[i].analysisId.ToString(taskInfo.nDigitsFormat);
                string PROpath = Path.Combine(ifolder[i], name + ".PRO" + lc_nKey);
                string IRpath = Path.Combine(ifolder[i], name + ".IR" + lc_nKey);
                // A time-history analysis expands to its load cases only if its IR file exists and
                // has a TCASE_N line. Without that line, the analysis falls through to the plain
                // single-file path below.
                if (femBaseType[i] == (int)FilePXW.CalculationalType.timeHistory && File.Exists(IRpath))
                {
                    if (Functions.TryGetProLine(IRpath, "TCASE_N", out string line))
                    {
                        if (Functions.TryGetProValue(line, out string value) && Functions.TryGetProValueIntegerNumericPart(value, out string valueN) && int.TryParse(valueN, out int NofLC))
                        {
                            if (Functions.TryGetProLine(IRpath, "TCASE", out line) && Functions.TryGetProValue(line, out value) && Functions.TryGetProValuesToIntList(value, out var numberActual))
                            {
                                if (Functions.TryGetProLine(IRpath, "TFUNC", out line) && Functions.TryGetProValue(line, out value) && Functions.TryGetProValuesToIntList(value, out var funcActual))
                                {
                                    if (Functions.TryGetProLine(IRpath, "TCOEF", out line) && Functions.TryGetProValue(line, out value) && Functions.TryGetProValuesToDoubleList(value, out var coefActual))
                                    {
                                        // Coefficients from the RT file, read through ai, must
                                        // match TCOEF in count. The two lists are then combined by
                                        // MultiplyOverArray into the per-load-case coefficients.
                                        var coefRT = ai.GetRTFinalIncrRHSCoefs(taskInfo.nDigitsFormat);
                                        if (coefRT == null)
                                        {
                                            throw new Exception("Problem to read loadcases coeficients!");
                                        }
                                        else if (coefRT.Count != coefActual.Count)
                                        {
                                            throw new Exception("Problem with inconsistency of TCOEF in IR file and coefs in RT file!");
                                        }
                                        loadCasesAll = (numberActual, funcActual, Functions.MultiplyOverArray(coefActual.ToArray(), coefRT.ToArray()).ToList());
                                    }
                                }
                            }
                        }
                        // Once TCASE_N is present, failing to parse any of TCASE_N, TCASE, TFUNC
                        // or TCOEF aborts the whole combination.
                        if (!loadCasesAll.HasValue)
                        {
                            throw new Exception("Problem to read IR file " + IRpath + "!");
                        }
                    }
                }
                // Nonlinear static: read SCASE_N/SCASE from the .PRO, scaling each LC's factor by its
                // combination coefficient from .rt. Only when .PRO exist.
                else if ((femBaseType[i] == (int)FilePXW.CalculationalType.staticalNonLinear || femBaseType[i] == (int)FilePXW.CalculationalType.arcLen)
                    && File.Exists(PROpath) && Functions.TryGetProLine(PROpath, "SCASE_N", out string sLine))
                {
                    // The SCASE list fills both the number and function slots of the tuple; only
                    // numbers and coefficients are read below. The RT coefficients are used as
                    // they are, with no PRO-side coefficient, and SCASE_N must parse to a value
                    // above zero.
                    if (Functions.TryGetProValue(sLine, out string sValue)
                        && Functions.TryGetProValueIntegerNumericPart(sValue, out string sValueN)
                        && int.TryParse(sValueN, out int sNofLC) && sNofLC > 0
                        && Functions.TryGetProLine(PROpath, "SCASE", out sLine)
                        && Functions.TryGetProValue(sLine, out sValue)
                        && Functions.TryGetProValuesToIntList(sValue, out var sCaseActual))
                    {
                        // ai may be null on this path; a null result is reported with an exception
                        // naming the PRO file.
                        var sCoefRT = ai?.GetRTFinalIncrRHSCoefs(taskInfo.nDigitsFormat);
                        if (sCoefRT == null)
                            throw new Exception("Problem to read SCASE_N loadcases coeficients (RT) for " + PROpath + "!");
                        if (sCoefRT.Count != sCaseActual.Count)
                            throw new Exception("Problem with inconsistency of SCASE in PRO file and coefs in RT file!");
                        loadCasesAll = (sCaseActual, sCaseActual, sCoefRT);
                    }
                    if (!loadCasesAll.HasValue)
                        throw new Exception("Problem to read SCASE_N from " + PROpath + "!");
                }
                if (loadCasesAll.HasValue) //we have to combine with proper factor
                {
                    for (int j = 0; j < loadCasesAll.Value.numberActual.Count; j++)
                    {
                        // femBaseTypeActual is reused to hold the load case number, which forms
                        // the file suffix. The extension chosen earlier from the base type stays
                        // in effect.
                        femBaseTypeActual = loadCasesAll.Value.numberActual[j];
                        string lc_nKeyB = femBaseTypeActual.ToString(taskInfo.nDigitsFormat);
                        string iwfPathB = Path.Combine(ifolder[i], name + extForCalculational + lc_nKeyB);
                        // Every listed load case must have its own file, or the combination stops.
                        if (!File.Exists(iwfPathB))
                        {
                            throw new Exception("Missing file " + iwfPathB + "!");
                        }
                        fileLxPath.Add(iwfPathB);
                        // Each load case's factor is the analysis factor times its coefficient;
                        // for example, 2 and 0.75 give 1.5. nonlinStabMult is not applied on this
                        // path.
                        factor.Add((double)analysisId[i].analysFactor * loadCasesAll.Value.coefActual[j]);
                        IignoreMemberDefEccList.Add(IignoreMemberDefEcc);
                    }
                }
                // Plain path: the analysis contributes its single file name + ext + formatted
                // analysis id, which must exist.
                if (!loadCasesAll.HasValue) //so here we are sure that we combining normal files...
                {
                    var ec = iwfPath + extForCalculational + analysisId[i].analysisId.ToString(taskInfo.nDigitsFormat);
                    if (!File.Exists(ec))
                        throw new Exception("Unsopported type of load calculation. Unable to find file " + ec);

                    fileLxPath.Add(iwfPath + extForCalculational + analysisId[i].analysisId.ToString(taskInfo.nDigitsFormat));
                    // Only this factor uses nonlinStabMult, and null counts as 1; for example, a
                    // multiplier of 0.5 and an analysis factor of 2 give 1.
                    factor.Add((double)(nonlinStabMult == null ? 1 : nonlinStabMult) * analysisId[i].analysFactor);
                    IignoreMemberDefEccList.Add(IignoreMemberDefEcc);
                    PROpath = Path.Combine(ifolder[i], name + ".PRO" + analysisId[i].analysisId.ToString(taskInfo.nDigitsFormat));
                    // If the PRO file names an earlier load via OLDLOAD, the integer part of that
                    // value is used as the suffix. The candidate extensions are then tried in
                    // order.
                    if (Functions.TryGetProLine(PROpath, "OLDLOAD", out string line) && Functions.TryGetProValue(line, out string value) && Functions.TryGetProValueIntegerNumericPart(value, out string valueN))
                    {
                        for (int j = 0; j < otherTypesOfLoadFiles.Count; j++)
                        {
                            IRpath = Path.Combine(ifolder[i], name + "." + otherTypesOfLoadFiles[j] + valueN);
                            if (File.Exists(IRpath))
                            {
                                // IRpath now holds the first existing candidate. If none exists,
                                // nothing extra is added and no error is raised.
                                pushed_inherited_imperfection = true;
                                break;
                            }
                        }
                    }
                    if (pushed_inherited_imperfection)
                    {
                        // The earlier load file is added with the plain analysis factor, without
                        // nonlinStabMult.
                        fileLxPath.Add(IRpath);
                        factor.Add((double)(analysisId[i].analysFactor));
                        IignoreMemberDefEccList.Add(IignoreMemberDefEcc);
                    }
                }
            }
            // ext is appended directly to folder/name, so it must carry its own leading dot if one
            // is wanted.
            iwfPath = Path.Combine(folder, name) + ext;
            // Passes the task's set and no strain-coefficient flags, so TryRead gets true for
            // every file. It passes no shrinkage data, with sum_deformation and add_def_load both
            // true.
            return TryCombinateLxAndWriteResultLx(fileLxPath, factor, iwfPath, taskInfo.set, input, IignoreMemberDefEccList, null, null, null, true, true);
        }
        //---------------------------------------------------------------------------------------
        public static uint TryCombineAndWriteLx(string[] file_lx_pathI, double[] lx_factorI, string result_file_path)
        {
            // Array-based entry point: it returns 1 when the list overload succeeds and 0
            // otherwise. It uses set 0 and no FilesMy, so the result is written at once through a
            // temporary container; null arrays throw in ToList.
            var file_lx_path = file_lx_pathI.ToList<string>();
            var lx_factor = lx_factorI.ToList<double>();
            return Convert.ToUInt32(TryCombinateLxAndWriteResultLx(file_lx_path, lx_factor, result_file_path, 0, null));
        }

        public static bool TryCombinateLxAndWriteResultLx(List<string> file_lx_path, List<double> lx_factor, string result_file_path, int set, FilesMy input, List<bool> ignoreMemberDefEcc = null, List<bool> ignoreStrainTempCoef = null, Dictionary<(int layer, int stage_from, int stage_to), (int order, VelkaData.Material_initial_strain initial_strain)> shrinkage_1D = null, Dictionary<(int layer, int stage_from, int stage_to), (int order, VelkaData.Material_initial_strain initial_strain)> shrinkage_2D = null, bool sum_deformation = true, bool add_def_load = false)
        {
            // Returns false without writing only when a list or the result path is null, or the
            // path is empty. When the path and factor counts differ, no file is read and the
            // freshly constructed result_lx is written unchanged.
            var result_file = false;
            if (file_lx_path != null && lx_factor != null && result_file_path != null && result_file_path != string.Empty)
            {
                var file_lx_path_count = file_lx_path.Count;
                var lx_factor_count = lx_factor.Count;

                FileLX result_lx = new FileLX();
                if (file_lx_path_count == lx_factor_count)
                {
                    List<FileLX> fileLXx = new List<FileLX>();
                    for (int i = 0; i < file_lx_path_count; i++)
                    {
                        FileLX tmp_file_lx;
                        // The third TryRead argument is true unless ignoreStrainTempCoef is given
                        // and its entry for this file is false.
                        TryRead(file_lx_path[i], out tmp_file_lx, ignoreStrainTempCoef?[i] != false);
                        if (ignoreMemberDefEcc?[i] == true) //for analyses like push over straight as a input which should replace eccentricity from defomration
                        {
                            // Only eccentric member loads whose load_type is MemberType.eMember
                            // have their eccentricity removed; other entries keep theirs.
                            for (int j = 0; j < tmp_file_lx.member_load_ecc.Count; j++)
                            {
                                if (tmp_file_lx.member_load_ecc[j].load_type == MemberType.eMember)
                                    tmp_file_lx.member_load_ecc[j].DeleteEcc();
                            }
                        }
                        fileLXx.Add(tmp_file_lx);
                        // Only the first file supplies the model type and the copied header
                        // entries; the later files contribute only their load data through
                        // LxCombinate.
                        if (i == 0)
                        {
                            result_lx.model_type = FilPXDS.ReadData.GetModelTypeByInt(tmp_file_lx.header_array[Header.e_ix.ZX_MODEL.GetHashCode()]);
                            result_lx.header_array[Header.e_ix.ZX_VERZIA.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_VERZIA.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_SUBVERZIA.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_SUBVERZIA.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_MODEL.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_MODEL.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NDIM.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NDIM.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_JF.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_JF.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NN.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NN.GetHashCode()];

                            result_lx.header_array[Header.e_ix.ZX_NBEAM.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NBEAM.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NELEM.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NELEM.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NBRIK.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NBRIK.GetHashCode()];

                            result_lx.header_array[Header.e_ix.ZX_KONT.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_KONT.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_KONTB.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_KONTB.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_SUP_NREC.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_SUP_NREC.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NGEOM.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NGEOM.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_NPHYS.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_NPHYS.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_RAD.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_RAD.GetHashCode()];
                            result_lx.header_array[Header.e_ix.ZX_DIMIX.GetHashCode()] = tmp_file_lx.header_array[Header.e_ix.ZX_DIMIX.GetHashCode()];
                        }
                    }
                    // LxCombinate pairs fileLXx[i] with lx_factor[i] in list order.
                    // UseStrainTempCoef then runs on the merged result.
                    LxCombinate(fileLXx, lx_factor, result_lx, sum_deformation, add_def_load);
                    result_lx.UseStrainTempCoef();
                    // Non-empty shrinkage dictionaries replace the merged shrinkage data, and they
                    // are deep-cloned so the result does not share the caller's dictionaries. A
                    // null or empty dictionary leaves the merged data as it is.
                    if (shrinkage_1D?.Count > 0)
                        result_lx.shrinkage_1D = VelkaData.DeepClone(shrinkage_1D);
                    if (shrinkage_2D?.Count > 0)
                        result_lx.shrinkage_2D = VelkaData.DeepClone(shrinkage_2D);
                }
                // TryWrite with result_lx is reached whenever the arguments pass the null and
                // empty checks, so the result file is produced even when no input file was read.
                result_file = TryWrite(result_lx, result_file_path, set, input);
            }
            return result_file;
        }
    }
}
