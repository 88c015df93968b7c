/*
 * Builds solver input lists from VD, the task list and taskInfo: one list of newline-terminated
 * "KEY = value" entries per pass, each handed to Files.AddFile under names made from
 * taskInfo.name, ".PRO" and the formatted analysis id. CreateProFile picks an entry set by
 * analysis kind (spectral, eigen-based time, static, modal, linear stability, other time
 * integration), then appends options shared by all kinds. Several later steps edit entries already
 * added, finding them by a stored index (VOLBY, the METHOD insertion point) or by prefix
 * (CALCULATION, PHYSICAL, EIGEN), so the order of additions matters. The merge flags in taskInfo
 * decide how many passes run and under how many names each list is saved.
 */
using static SolverM.MinorTask;
using Newtonsoft.Json;
using System.Text;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// Returns nothing; every result leaves through Files.AddFile. It throws on a task that is
        /// not an AnalysisTask, on an unrecognised settings type, geometric nonlinearity or
        /// nonlinear method, on a spectral analysis without a Spectral dependency or without
        /// readable info for its source, and on a load diagram outside a task whose characteristic
        /// letter is "N". A notification through SolverMc.Ui.Notify, when ShowMsgBox() allows it,
        /// precedes only the unknown-type and unknown-enum throws. neprHack only adds a START
        /// entry, and only to the general branch.
        /// </summary>
        public void CreateProFile(VelkaData VD, List<VelkaData.Task> task, TaskInfo taskInfo, bool neprHack = false)
        {
            // Number of passes. Lin is tested first, so a Lin merge gives one pass even when
            // Probat is also set; Probat alone gives one pass per task, anything else one pass.
            // For example Probat with three tasks gives count = 3, while Lin plus Probat with
            // three tasks gives 1, the other tasks being covered by copies saved after that single
            // pass.
            int count = (taskInfo.IsMergeType(TaskInfo.e_merge_type.Lin) ? 1 : ((taskInfo.IsMergeType(TaskInfo.e_merge_type.Probat) ? task.Count : 1)));
            if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Probat))
            {
                // Under Probat the batch file is produced once, before any per-task list is built,
                // so it does not depend on the lists below.
                CreateProBatFile(VD, task, taskInfo);
            }
            // Each pass builds a fresh list for task[i]; only the first pass also saves the plain
            // .PRO name, see the save steps at the end of the loop body.
            for (int i = 0; i < count; i++)
            {
                // Per-pass state: reductionText is used only by the modal EIGEN entry, while
                // volbyLine and calculation are the exact texts later searched for and replaced,
                // so changing either string also changes what those replacements find.
                string reductionText = string.Empty;
                string volbyLine = "VOLBY = FFFFFFFFFF";
                string calculation = "CALCULATION = ";
                List<string> lines = new List<string>();
                // Only AnalysisTask is handled; any other task skips this block and reaches the
                // notify-and-throw at the end of the loop body.
                if (task[i] is AnalysisTask analysisTask)
                {
                    // Set by the static and explicit branches; after all branches it makes the
                    // last CALCULATION entry carry a WREDLOG option.
                    bool writeRedLog = false;
                    if (analysisTask.analysis.reduction != null)
                    {
                        // Maps the reduction kind to a suffix for the modal EIGEN entry; any other
                        // reduction type, or none, leaves the suffix empty.
                        switch (analysisTask.analysis.reduction)
                        {
                            case ImprovedReducedSystem _:
                                reductionText = ", REDUCT";
                                break;
                            case ReductionMassToNode _:
                                reductionText = ", ELIM";
                                break;
                        }
                    }

                    // A spectral analysis reuses the saved input of the analysis it depends on
                    // instead of building its entries from scratch.
                    if (analysisTask.analysis.type == analysis_type.Spectral)
                    {
                        // The first dependency of type Spectral names the source analysis; without
                        // one the spectral case cannot be built and the method throws.
                        int spectralIndex = analysisTask.analysis.dependency.FindIndex((Dependency x) => x.typ == Dependency.type.Spectral);
                        if (spectralIndex < 0)
                        {
                            throw new Exception("Missing Spectral Dependency");
                        }

                        // Only the first id in that dependency's analysisId is used. The source
                        // file name is taskInfo.name + ".PRO" + that id formatted with
                        // nDigitsFormat, looked up in WorkingFolder.
                        int sourceAnalysisId = analysisTask.analysis.dependency[spectralIndex].analysisId.First().Item1;
                        string path = taskInfo.name + ".PRO" + sourceAnalysisId.ToString(taskInfo.nDigitsFormat);
                        string proPath = Path.Combine(taskInfo.WorkingFolder, path);
                        // If the source file is absent, lines stays empty and the spectral list
                        // carries no copied content; the AccTors step below still runs when its
                        // own conditions hold.
                        if (File.Exists(proPath))
                        {
                            // Read as UTF-8 without a byte order mark. ReadAllLines drops line
                            // terminators, so they are restored in the loop below to match the
                            // newline-terminated form used everywhere else in this method.
                            lines = File.ReadAllLines(proPath, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false)).ToList();
                            // Only the first entry containing CALCULATION is rewritten to
                            // CALCULATION = SPECTRAL; any later match keeps its text.
                            for (int j = 0; j < lines.Count; j++)
                            {
                                if (!lines[j].Contains("CALCULATION"))
                                {
                                    continue;
                                }

                                lines[j] = calculation + "SPECTRAL";
                                break;
                            }

                            // FD_CASE takes this spectral analysis's id; both new entries go after
                            // the copied source content.
                            lines.Add("FD_CASE = " + analysisTask.analysis.id);
                            lines.Add("FD_SEISM_VER = 2011");
                            // Restores terminators on every entry, including the two just added,
                            // so this list matches lists built by the other branches.
                            for (int k = 0; k < lines.Count; k++)
                            {
                                lines[k] += Environment.NewLine;
                            }
                        }

                        // The cast throws InvalidCastException if the settings object is not
                        // SpectralAnalysis.
                        SpectralAnalysis spectralAnalysis = (SpectralAnalysis)analysisTask.analysis.settings;
                        // A separate linear input (.PRO__AccTors) is produced only when an
                        // eccentricity is given or the residual method is on; it needs the
                        // increment count recorded for the source analysis.
                        if (spectralAnalysis.Eccentricity != null || spectralAnalysis.Method.Residual)
                        {
                            // The source analysis's info is loaded from RootWorkingFolder; if it
                            // cannot be loaded the method aborts with an exception naming the
                            // source id.
                            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, taskInfo.name, sourceAnalysisId, out var anInfo))
                            {
                                int caseCount = 0;
                                // Case count by input: eccentricity only gives GetIncrNum,
                                // residual only gives 1, both give GetIncrNum + 2; the case with
                                // neither cannot reach here because of the test above. For
                                // example, with 5 increments and both options set, caseCount = 7
                                // and the CASE entry lists 1 to 7.
                                caseCount = ((spectralAnalysis.Eccentricity == null || spectralAnalysis.Method.Residual) ? ((spectralAnalysis.Eccentricity != null || !spectralAnalysis.Method.Residual) ? (anInfo.GetIncrNum(taskInfo.nDigitsFormat) + 2) : 1) : anInfo.GetIncrNum(taskInfo.nDigitsFormat));
                                // The AccTors list repeats the header of the general branch but is
                                // fixed to a linear calculation whose LCOMB is this spectral
                                // analysis's id.
                                List<string> accTorsLines = new List<string>();
                                accTorsLines.Add("SOLVER_MANAGER = 1" + Environment.NewLine);
                                if (!string.IsNullOrEmpty(VD.globalStructureSettings.project_name))
                                {
                                    accTorsLines.Add("PROJ_NAME = " + VD.globalStructureSettings.project_name + Environment.NewLine);
                                }

                                accTorsLines.Add("SPRUT_RESULT = NEW" + Environment.NewLine);
                                accTorsLines.Add("SYSTEM = " + taskInfo.GetSystemProString() + Environment.NewLine);
                                accTorsLines.Add("ULOHA = " + VD.name + Environment.NewLine);
                                accTorsLines.Add("MODEL = " + VD.globalStructureSettings.NumModel() + Environment.NewLine);
                                accTorsLines.Add(GlobalStructureSettings.GetNexxDofString(VD.globalStructureSettings.model_real) + Environment.NewLine);
                                accTorsLines.Add("AXIS_Z = " + VD.globalStructureSettings.AxisZ() + Environment.NewLine);
                                accTorsLines.Add("AXIS_LOCAL_Z = " + VD.globalStructureSettings.AxisLocalZ() + Environment.NewLine);
                                accTorsLines.Add(volbyLine + Environment.NewLine);
                                accTorsLines.Add("VYPOCET = FFFFTTTTTTTTTF" + Environment.NewLine);
                                accTorsLines.Add("NDIGITS = " + VD.globalStructureSettings.nDigits + Environment.NewLine);
                                accTorsLines.Add("UNILATERAL = YES" + Environment.NewLine);
                                if (VD.solids.Linear)
                                {
                                    accTorsLines.Add("SOLID = LINEAR" + Environment.NewLine);
                                }

                                accTorsLines.Add("SOLVER = DIRECT" + Environment.NewLine);
                                accTorsLines.Add("MFFORM = NODAL" + Environment.NewLine);
                                accTorsLines.Add(calculation + "LINEAR" + Environment.NewLine);
                                accTorsLines.Add("LCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                // Case numbers 1..caseCount are gathered by StringProValues and
                                // rendered as one CASE entry by ToString().
                                SolverMc.Functions.StringProValues cases = new SolverMc.Functions.StringProValues("CASE = ", 79);
                                for (int l = 1; l <= caseCount; l++)
                                {
                                    cases.AddValue(l.ToString());
                                }

                                accTorsLines.Add(cases.ToString() + Environment.NewLine);
                                // Only the residual method gives the AccTors list a
                                // FILE_RES_FORMAT entry; the eccentricity-only case has none.
                                if (spectralAnalysis.Method.Residual)
                                {
                                    accTorsLines.Add("FILE_RES_FORMAT = WVEL, WACC" + Environment.NewLine);
                                }

                                // The AccTors list is saved under its own name and leaves lines
                                // untouched; lines continues to the shared steps after the
                                // branches and is saved under the spectral analysis's own names.
                                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO__AccTors", accTorsLines));
                            }
                            else
                            {
                                throw new Exception("Problem with reading info from analysis " + sourceAnalysisId + "!");
                            }
                        }
                    }
                    else if (analysisTask.analysis.type == analysis_type.Time && (analysisTask.analysis.settings is TimeAnalysis.ModalTimeAnalysis || analysisTask.analysis.settings is TimeAnalysis.HarmonicAnalysisEigen || analysisTask.analysis.settings is TimeAnalysis.FootfallAnalysis))
                    {
                        // Reached only for Time analyses whose settings are modal time,
                        // eigen-based harmonic or footfall; they get a fixed header with a
                        // LIN_MODAL calculation and none of the dependency, hinge or CPU entries
                        // of the general branch. The cast succeeds because all three settings
                        // types passed the test above.
                        TimeAnalysis timeAnalysis = (TimeAnalysis)analysisTask.analysis.settings;
                        lines.Add("SOLVER_MANAGER = 1" + Environment.NewLine);
                        lines.Add("SYSTEM = " + taskInfo.GetSystemProString() + Environment.NewLine);
                        lines.Add("ULOHA = " + VD.name + Environment.NewLine);
                        lines.Add("MODEL = " + VD.globalStructureSettings.NumModel() + Environment.NewLine);
                        lines.Add("VOLBY = FFFTFFFFFF" + Environment.NewLine);
                        lines.Add("VYPOCET = FFFFFFTTFFFFFF" + Environment.NewLine);
                        lines.Add("SOLVER = DIRECT" + Environment.NewLine);
                        lines.Add("MFFORM = NODAL" + Environment.NewLine);
                        lines.Add("AXIS_Z = " + VD.globalStructureSettings.AxisZ() + Environment.NewLine);
                        lines.Add("AXIS_LOCAL_Z = " + VD.globalStructureSettings.AxisLocalZ() + Environment.NewLine);
                        lines.Add("NDIGITS = " + VD.globalStructureSettings.nDigits + Environment.NewLine);
                        lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                        lines.Add("SPRUT_RESULT = NEW" + Environment.NewLine);
                        lines.Add("CALCULATION = LIN_MODAL" + Environment.NewLine);
                        lines.Add("RF-DYNAM = YES" + Environment.NewLine);
                        // The extra result formats are requested only when the time settings exist
                        // and FrequencyPeriodAnalysis() returns true; a null time object counts as
                        // false.
                        lines.Add("FILE_RES_FORMAT = WDEF" + ((timeAnalysis.time?.FrequencyPeriodAnalysis() ?? false) ? ", WREA, WSTR, WVEL, WACC" : "") + Environment.NewLine);
                        // CASE numbers count TimeLoads only, in load order, starting at 1; other
                        // loads are skipped without using a number. Loads [TimeLoads, other,
                        // TimeLoads] give CASE = 1, 2. With no TimeLoads the CASE entry is still
                        // written, with no values added.
                        int timeLoadCount = 0;
                        SolverMc.Functions.StringProValues timeCases = new SolverMc.Functions.StringProValues("CASE = ", 79);
                        foreach (Loads load in analysisTask.analysis.loads)
                        {
                            if (load is TimeLoads)
                            {
                                timeLoadCount++;
                                timeCases.AddValue(timeLoadCount);
                            }
                        }

                        lines.Add(timeCases.ToString() + Environment.NewLine);
                        lines.Add("GENERAL_DYNAM = YES" + Environment.NewLine);
                    }
                    else
                    {
                        // General branch: static, modal, linear stability and the remaining time
                        // analyses share this header; each then appends its own entries, and the
                        // shared entries from the dependency list onward close the list.
                        lines.Add("SOLVER_MANAGER = 1" + Environment.NewLine);
                        if (!string.IsNullOrEmpty(VD.globalStructureSettings.project_name))
                        {
                            lines.Add("PROJ_NAME = " + VD.globalStructureSettings.project_name + Environment.NewLine);
                        }

                        lines.Add("SPRUT_RESULT = NEW" + Environment.NewLine);
                        lines.Add("SYSTEM = " + taskInfo.GetSystemProString() + Environment.NewLine);
                        lines.Add("ULOHA = " + VD.name + Environment.NewLine);
                        lines.Add("MODEL = " + VD.globalStructureSettings.NumModel() + Environment.NewLine);
                        // An independent mesh setting decides the HANGNODES mode; otherwise a
                        // surface modification with a non-empty semi-rigid diaphragm list forces
                        // the Weights mode; with neither, no HANGNODES entry is written.
                        if (VD.meshSettings.independent_mesh != null)
                        {
                            lines.Add("HANGNODES = " + VelkaData.IndependentMeshSettings.ProString(VD.meshSettings.independent_mesh.type) + Environment.NewLine);
                        }
                        else if (analysisTask.analysis.modification?.surfaces.Any((VelkaData.StructureModification.SurfaceModification x) => x.semirigid_diaph_type.HasValue && x.semirigid_diaph_type.Value.Item2.Count > 0) == true)
                        {
                            lines.Add("HANGNODES = " + VelkaData.IndependentMeshSettings.ProString(VelkaData.e_independent_mesh_type.Weights) + Environment.NewLine);
                        }

                        lines.Add(GlobalStructureSettings.GetNexxDofString(VD.globalStructureSettings.model_real) + Environment.NewLine);
                        lines.Add("AXIS_Z = " + VD.globalStructureSettings.AxisZ() + Environment.NewLine);
                        lines.Add("AXIS_LOCAL_Z = " + VD.globalStructureSettings.AxisLocalZ() + Environment.NewLine);
                        // volbyIndex remembers where the VOLBY entry sits so later branches can
                        // overwrite it in place. The index stays valid because entries after it
                        // are only appended, and the single insertion (METHOD) happens at a later
                        // index.
                        int volbyIndex = lines.Count;
                        lines.Add(volbyLine + Environment.NewLine);
                        // Linear stability uses a different VYPOCET flag string; the test needs
                        // both the Stability type and LinearStabilityAnalysis settings.
                        if (analysisTask.analysis.type == analysis_type.Stability && analysisTask.analysis.settings is LinearStabilityAnalysis)
                        {
                            lines.Add("VYPOCET = FFFFTTTFTTTTTF" + Environment.NewLine);
                        }
                        else
                        {
                            lines.Add("VYPOCET = FFFFTTTTTTTTTF" + Environment.NewLine);
                        }

                        lines.Add("NDIGITS = " + VD.globalStructureSettings.nDigits + Environment.NewLine);
                        lines.Add("UNILATERAL = YES" + Environment.NewLine);
                        if (VD.solids.Linear)
                        {
                            lines.Add("SOLID = LINEAR" + Environment.NewLine);
                        }

                        // PLANE_PS is written when either value is set, and a NaN side is filled
                        // with 1.0. For example linear NaN and nonlinear 0.5 give PLANE_PS =  1.0,
                        // 0.5. The values use the default double ToString().
                        if (!double.IsNaN(VD.surfaces.surface_PS_linear) || !double.IsNaN(VD.surfaces.surface_PS_nonlinear))
                        {
                            string planePs = "PLANE_PS =  ";
                            planePs = planePs + ((!double.IsNaN(VD.surfaces.surface_PS_linear)) ? (VD.surfaces.surface_PS_linear.ToString() + ", ") : "1.0, ");
                            planePs = planePs + ((!double.IsNaN(VD.surfaces.surface_PS_nonlinear)) ? VD.surfaces.surface_PS_nonlinear.ToString() : "1.0");
                            lines.Add(planePs + Environment.NewLine);
                        }

                        // Any solid value also adds SOLID = ESF. Linear uses the format 0.0## and
                        // nonlinear 0.0##e+0, with defaults 1.0 and 1.2e+6; linear 2 and nonlinear
                        // 1500000 give SOLID_PS = 2.0, 1.5e+6.
                        if (!double.IsNaN(VD.solids.solid_PS_linear) || !double.IsNaN(VD.solids.solid_PS_nonlinear))
                        {
                            lines.Add("SOLID = ESF" + Environment.NewLine);
                            string solidPs = "SOLID_PS = ";
                            solidPs = solidPs + ((!double.IsNaN(VD.solids.solid_PS_linear)) ? (VD.solids.solid_PS_linear.ToString("0.0##") + ", ") : "1.0, ");
                            solidPs = solidPs + ((!double.IsNaN(VD.solids.solid_PS_nonlinear)) ? VD.solids.solid_PS_nonlinear.ToString("0.0##e+0") : "1.2e+6");
                            lines.Add(solidPs + Environment.NewLine);
                        }

                        // The rigid-member stress stiffness choice is always written, as
                        // RIGID_KG_YES or RIGID_KG_NO.
                        lines.Add((VD.members.consider_stress_stiffness_for_rigid_members ? "BEAM = RIGID_KG_YES" : "BEAM = RIGID_KG_NO") + Environment.NewLine);

                        (bool nonlinearHinges, bool plasticHinges) hinges = (nonlinearHinges: false, plasticHinges: false);
                        // Member code: a non-empty member reduction list makes the structure-level
                        // code win; the static settings' own code is used only if this is still
                        // null. Whatever ends up here is written in the shared entries and decides
                        // plastic hinges there.
                        StructureModification.MemberModification.Code code = null;
                        if (VD.members.member_reduction.Count > 0)
                        {
                            code = VD.members.members_reduction_code;
                        }

                        // A unit-load analysis wraps ordinary settings; the wrapped settings
                        // choose the branch below, while the original object is checked again
                        // later to write LCOMB and one case per load.
                        AnalysisSettings settings = analysisTask.analysis.settings;
                        if (settings is StaticAnalysisUnitLoad staticAnalysisUnitLoad)
                        {
                            settings = staticAnalysisUnitLoad.settings;
                        }

                        // Static branch. Option tokens for the METHOD entry are gathered across
                        // several switches in methodOptions.Item2 and inserted once, near the end
                        // of the branch.
                        if (settings is StaticAnalysisSettings staticAnalysisSettings)
                        {
                            writeRedLog = true;
                            // NORDF is appended when hanging_nodes_svar is non-empty and NOCONSING
                            // when the master modification disables singularity control; both can
                            // appear, in that order.
                            lines.Add("SOLVER = " + EnumToPro.GetProString(staticAnalysisSettings.numerical_solver) + (VD.contacts.hanging_nodes_svar.Count > 0 ? ", NORDF" : "") + ((staticAnalysisSettings.master_modification?.deactivate_singularity_control == true) ? ", NOCONSING" : "") + Environment.NewLine);
                            // Each optional numeric setting produces an entry only when it has a
                            // value; an unset one leaves no entry.
                            if (staticAnalysisSettings.sing_eps.HasValue)
                            {
                                lines.Add("EPS_SING = " + staticAnalysisSettings.sing_eps + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.sing_ratio.HasValue)
                            {
                                lines.Add("SING_RATIO = " + staticAnalysisSettings.sing_ratio + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.precision.HasValue)
                            {
                                lines.Add("PRECISION = " + staticAnalysisSettings.precision + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.robustness.HasValue)
                            {
                                lines.Add("ROBUSTNESS = " + staticAnalysisSettings.robustness + Environment.NewLine);
                            }

                            (int, string) resFormat = (lines.Count(), string.Empty);
                            // Result-format tokens are joined with ", " in order; the separator is
                            // added only after the first token. Save-each-increment plus bit 13 of
                            // spec gives FILE_RES_FORMAT = LOAD_STEP, DEFAULT, WTOTENR. With no
                            // token, no entry is written.
                            if (staticAnalysisSettings.save_each_increment)
                            {
                                resFormat.Item2 += ((resFormat.Item2 == string.Empty) ? "" : ", ") + "LOAD_STEP";
                            }

                            if (staticAnalysisSettings.write_results_for_singular_system)
                            {
                                resFormat.Item2 += ((resFormat.Item2 == string.Empty) ? "" : ", ") + "WRES_SING";
                            }

                            if (SolverMc.Functions.BitIsSet(taskInfo.spec, 13))
                            {
                                resFormat.Item2 += ((resFormat.Item2 == string.Empty) ? "" : ", ") + "DEFAULT, WTOTENR";
                            }

                            if (!string.IsNullOrWhiteSpace(resFormat.Item2))
                            {
                                lines.Add("FILE_RES_FORMAT = " + resFormat.Item2 + Environment.NewLine);
                            }

                            if (code == null && staticAnalysisSettings.members_code != null)
                            {
                                code = staticAnalysisSettings.members_code;
                            }

                            (int, string) methodOptions = (lines.Count(), string.Empty);
                            // methodOptions.Item1, captured just above, is where METHOD will later
                            // be inserted: after the result-format entry and before the
                            // CALCULATION entry written below. hasLoadDiagram is true when any
                            // non-null load has a diagram list with a non-null entry; such
                            // diagrams are accepted only when GetCharacteristicLetter() returns
                            // "N", otherwise the method throws before anything about geometric
                            // nonlinearity is written.
                            bool hasLoadDiagram = analysisTask.analysis.loads != null && analysisTask.analysis.loads.Any((Loads L) => L != null && L.lc_diagram != null && L.lc_diagram.Any((int? d) => d.HasValue));
                            if (hasLoadDiagram && analysisTask.GetCharacteristicLetter() != "N")
                            {
                                throw new Exception($"Load 'diagram' element is only supported in nonlinear static analysis (LargeDeformations / SecondOrder / physical nonlinearity). Analysis id={analysisTask.analysis.id}, geometric_nonlinearity={staticAnalysisSettings.geometric_nonlinearity}, influence={analysisTask.analysis.influence}.");
                            }

                            // Each case writes one CALCULATION entry with its combination and
                            // increment entries and seeds methodOptions. LargeDeformations
                            // contributes NEWTON, NGEOM and SSTIF; with the Newton method and
                            // deformation_rate_criterion false, later steps complete this to
                            // METHOD = NEWTON, NGEOM, SSTIF, PICARD[0], LJAPUN[0].
                            switch (staticAnalysisSettings.geometric_nonlinearity)
                            {
                                case geometric_nonlinearity.LargeDeformations:
                                    methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NEWTON";
                                    if (staticAnalysisSettings is NonlinearStabilityAnalysis)
                                    {
                                        lines.Add(calculation + "NONLIN_STABILITY" + Environment.NewLine);
                                    }
                                    else
                                    {
                                        lines.Add(calculation + "NONLINEAR" + Environment.NewLine);
                                    }

                                    // NCOMB and NCASE both take this analysis id and the
                                    // coefficient is fixed at 1; the moving-load step after the
                                    // loop finds these two entries by prefix and rewrites them.
                                    lines.Add("NCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                    lines.Add("NCASE = " + analysisTask.analysis.id + Environment.NewLine);
                                    lines.Add("NCOEF = " + 1 + Environment.NewLine);
                                    lines.Add(staticAnalysisSettings.ProIncrements(analysisTask.analysis.timeDependent) + Environment.NewLine);
                                    lines.Add(staticAnalysisSettings.ProIterations() + Environment.NewLine);
                                    lines.Add("BEAM_FORCES_TRANSFORMATION = YES" + Environment.NewLine);
                                    methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NGEOM";
                                    methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "SSTIF";
                                    break;
                                // Linear geometry splits on material behaviour: without physical
                                // nonlinearity and outside nonlinear stability, the case list of a
                                // linear run is written; otherwise a nonlinear run is set up much
                                // like the large-deformation case but without NGEOM and SSTIF.
                                case geometric_nonlinearity.Linear:
                                    if (!staticAnalysisSettings.Physical_nonlinearity() && !(staticAnalysisSettings is NonlinearStabilityAnalysis))
                                    {
                                        if (staticAnalysisSettings is NonlinearStabilityAnalysis)
                                        {
                                            lines.Add(calculation + "NONLIN_STABILITY" + Environment.NewLine);
                                        }
                                        else
                                        {
                                            lines.Add(calculation + "LINEAR" + Environment.NewLine);
                                        }

                                        // Unit-load runs list one case per load, numbered 1 to
                                        // loads.Count, under LCOMB equal to the analysis id.
                                        SolverMc.Functions.StringProValues linearCases = new SolverMc.Functions.StringProValues("CASE = ", 79);
                                        if (analysisTask.analysis.settings is StaticAnalysisUnitLoad)
                                        {
                                            lines.Add("LCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                            for (int m = 0; m < analysisTask.analysis.loads.Count; m++)
                                            {
                                                linearCases.AddValue(m + 1);
                                            }
                                        }
                                        else
                                        {
                                            // Ordinary linear runs start from their own id. Under
                                            // a Lin merge the ids of the other tasks are added,
                                            // unless it is also a moving-load merge, which
                                            // replaces the list with CreateSequence over the
                                            // number of moving loads. Ids are sorted, so own id 3
                                            // with merged ids 7 and 1 gives CASE = 1, 3, 7.
                                            List<int> caseIds = new List<int> { analysisTask.analysis.id };
                                            if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Lin))
                                            {
                                                if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Moving_load))
                                                {
                                                    caseIds = SolverMc.Functions.CreateSequence(analysisTask.analysis.loads.Where((Loads x) => x.typ == VelkaData.Loads.e_type.MovingLoads).Count());
                                                }
                                                else
                                                {
                                                    for (int n = 1; n < task.Count; n++)
                                                    {
                                                        // GetAnalysisId().Value throws
                                                        // InvalidOperationException if a merged task has no
                                                        // id.
                                                        caseIds.Add(task[n].GetAnalysisId().Value);
                                                    }
                                                }
                                            }

                                            caseIds.Sort();
                                            for (int caseIndex = 0; caseIndex < caseIds.Count; caseIndex++)
                                            {
                                                linearCases.AddValue(caseIds[caseIndex]);
                                            }
                                        }

                                        lines.Add(linearCases.ToString() + Environment.NewLine);
                                        lines.Add(staticAnalysisSettings.ProIterations() + Environment.NewLine);
                                    }
                                    else
                                    {
                                        // Picard alone gets no NEWTON token; every other method
                                        // does.
                                        if (staticAnalysisSettings.nonlinear_method != nonlinear_method.Picard)
                                        {
                                            methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NEWTON";
                                        }
                                        if (staticAnalysisSettings is NonlinearStabilityAnalysis)
                                        {
                                            lines.Add(calculation + "NONLIN_STABILITY" + Environment.NewLine);
                                        }
                                        else
                                        {
                                            lines.Add(calculation + "NONLINEAR" + Environment.NewLine);
                                        }

                                        lines.Add("NCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                        lines.Add("NCASE = " + analysisTask.analysis.id + Environment.NewLine);
                                        lines.Add("NCOEF = " + 1 + Environment.NewLine);
                                        lines.Add(staticAnalysisSettings.ProIncrements(analysisTask.analysis.timeDependent) + Environment.NewLine);
                                        lines.Add(staticAnalysisSettings.ProIterations() + Environment.NewLine);
                                        // For the linear-phase variant, ", LIN_STAGES" is spliced
                                        // in before the newline of the last CALCULATION entry,
                                        // which is the one just added.
                                        if (staticAnalysisSettings.IsPhysicalNonlinearityLinPhase())
                                        {
                                            int calcIndex = lines.FindLastIndex((string x) => x.StartsWith(calculation));
                                            if (calcIndex > -1)
                                            {
                                                lines[calcIndex] = lines[calcIndex].Replace(Environment.NewLine, ", LIN_STAGES" + Environment.NewLine);
                                            }
                                        }
                                    }

                                    // Both linear-geometry paths end with beam force
                                    // transformation off.
                                    lines.Add("BEAM_FORCES_TRANSFORMATION = NO" + Environment.NewLine);
                                    break;
                                // Second order uses TIMOSHENKO for Picard and NEWTON otherwise,
                                // always followed by SSTIF; a partial second-order setting turns
                                // beam force transformation on and adds a PARTIAL entry built with
                                // the modal mass formatter.
                                case geometric_nonlinearity.SecondOrder:
                                    if (staticAnalysisSettings.nonlinear_method == nonlinear_method.Picard)
                                    {
                                        methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "TIMOSHENKO";
                                    }
                                    else
                                    {
                                        methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NEWTON";
                                    }

                                    lines.Add(calculation + "NONLINEAR" + Environment.NewLine);
                                    lines.Add("NCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                    lines.Add("NCASE = " + analysisTask.analysis.id + Environment.NewLine);
                                    lines.Add("NCOEF = " + 1 + Environment.NewLine);
                                    lines.Add(staticAnalysisSettings.ProIncrements(analysisTask.analysis.timeDependent) + Environment.NewLine);
                                    lines.Add(staticAnalysisSettings.ProIterations() + Environment.NewLine);
                                    methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "SSTIF";
                                    if (staticAnalysisSettings.partial_second_order != null)
                                    {
                                        lines.Add("BEAM_FORCES_TRANSFORMATION = YES" + Environment.NewLine);
                                        lines.Add("PARTIAL = " + ModalAnalysis.GetMassProString(staticAnalysisSettings.partial_second_order) + Environment.NewLine);
                                    }
                                    else
                                    {
                                        lines.Add("BEAM_FORCES_TRANSFORMATION = NO" + Environment.NewLine);
                                    }

                                    break;
                                default:
                                    {
                                        // The enum value is serialised to JSON so the message and
                                        // the exception both show the unexpected value.
                                        if (taskInfo.ShowMsgBox())
                                        {
                                            SolverMc.Ui.Notify("Unknown geometric nonlinearity!!! " + JsonConvert.SerializeObject(staticAnalysisSettings.geometric_nonlinearity, Formatting.None), null, SolverMc.UiIcon.Info);
                                        }

                                        throw new Exception("Unknown geometric nonlinearity!!! " + JsonConvert.SerializeObject(staticAnalysisSettings.geometric_nonlinearity, Formatting.None));
                                    }
                            }

                            // Load functions: each load with a non-empty lc list gets the next
                            // SCASE number, a coefficient of 1.0 and the first lc_diagram entry as
                            // function id, or 0 when absent. Loads A (lc, diagram [4]), B (no lc)
                            // and C (lc, no diagram) give SCASE_N = 2 with cases 1, 2 and
                            // functions 4, 0. Nothing is written when no load has lc entries.
                            if (hasLoadDiagram && analysisTask.GetCharacteristicLetter() == "N")
                            {
                                int scaseCount = 0;
                                SolverMc.Functions.StringProValues scases = new SolverMc.Functions.StringProValues("SCASE = ", 79);
                                SolverMc.Functions.StringProValues scoefs = new SolverMc.Functions.StringProValues("SCOEF = ", 79);
                                SolverMc.Functions.StringProValues sfuncs = new SolverMc.Functions.StringProValues("SFUNC = ", 79, "real_functions ");
                                foreach (Loads load2 in analysisTask.analysis.loads)
                                {
                                    if (load2?.lc != null && load2.lc.Count != 0)
                                    {
                                        scaseCount++;
                                        scases.AddValue(scaseCount);
                                        scoefs.AddValue(1.0);
                                        int diagramId = ((load2.lc_diagram != null && load2.lc_diagram.Count > 0) ? (load2.lc_diagram[0] ?? 0) : 0);
                                        sfuncs.AddValue(diagramId);
                                    }
                                }

                                if (scaseCount > 0)
                                {
                                    lines.Add("SCASE_N = " + scaseCount + Environment.NewLine);
                                    lines.Add(scases.ToString() + Environment.NewLine);
                                    lines.Add(scoefs.ToString() + Environment.NewLine);
                                    lines.Add(sfuncs.ToString() + Environment.NewLine);
                                }
                            }

                            if (staticAnalysisSettings.plate_theory == plate_theory.Kirchhoff)
                            {
                                lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.min_eps.HasValue)
                            {
                                lines.Add("EPS_MIN_INIT = " + staticAnalysisSettings.min_eps + ", PARTIAL" + Environment.NewLine);
                            }

                            if (!staticAnalysisSettings.tension_stiffening)
                            {
                                lines.Add("TENSION_STIFFNESS = NO" + Environment.NewLine);
                            }

                            if (VD.contacts.contact_solid.Count > 0)
                            {
                                lines.Add("CONTACT = YES" + Environment.NewLine);
                            }

                            // Nonlinear method tokens follow the geometry tokens. Picard and
                            // NewtonPicard put an iteration count inside PICARD[...], preferring
                            // picard_iterations over iterations; Picard with neither set adds no
                            // token.
                            switch (staticAnalysisSettings.nonlinear_method)
                            {
                                case nonlinear_method.Newton:
                                    {
                                        methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "PICARD[0]";
                                        break;
                                    }
                                case nonlinear_method.NewtonPicard:
                                    if (staticAnalysisSettings.picard_iterations.HasValue)
                                    {
                                        methodOptions.Item2 = methodOptions.Item2 + ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "PICARD[" + staticAnalysisSettings.picard_iterations + "]";
                                    }
                                    else
                                    {
                                        methodOptions.Item2 = methodOptions.Item2 + ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "PICARD[" + staticAnalysisSettings.iterations + "]";
                                    }

                                    break;
                                case nonlinear_method.Picard:
                                    if (staticAnalysisSettings.picard_iterations.HasValue)
                                    {
                                        methodOptions.Item2 = methodOptions.Item2 + ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "PICARD[" + staticAnalysisSettings.picard_iterations + "]";
                                    }
                                    else if (staticAnalysisSettings.iterations.HasValue)
                                    {
                                        methodOptions.Item2 = methodOptions.Item2 + ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "PICARD[" + staticAnalysisSettings.iterations + "]";
                                    }

                                    break;
                                case nonlinear_method.ModifiedNewton:
                                    {
                                        methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NROPT[1]";
                                        break;
                                    }
                                case nonlinear_method.TunedNewton:
                                    {
                                        methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "NRMODI";
                                        break;
                                    }
                                // Dynamic relaxation is set through its own entries rather than
                                // METHOD tokens. The time-step factor is scaled by 0.2 when the
                                // mesh has 3D elements: a ratio of 0.5 gives DYNRELAX_DTFACT = 0.1
                                // with 3D elements and 0.5 without; an unset ratio leaves the
                                // factor out.
                                case nonlinear_method.DynamicRelaxation:
                                    lines.Add("DYNRELAX = YES" + Environment.NewLine);
                                    if (staticAnalysisSettings.expl_timestep_ratio.HasValue)
                                    {
                                        if (VD.mesh.elem3d.count != 0)
                                        {
                                            double? dtFactor = staticAnalysisSettings.expl_timestep_ratio * 0.2;
                                            lines.Add("DYNRELAX_DTFACT = " + dtFactor + Environment.NewLine);
                                        }
                                        else
                                        {
                                            lines.Add("DYNRELAX_DTFACT = " + staticAnalysisSettings.expl_timestep_ratio + Environment.NewLine);
                                        }
                                    }

                                    // The relaxation alpha is fixed at 10.0, and CONTACT = NO,H
                                    // follows only when d_contact has entries.
                                    lines.Add("DYNRELAX_ALFA = 10.0" + Environment.NewLine);
                                    if (VD.contacts.d_contact.Any())
                                    {
                                        lines.Add("CONTACT = NO,H" + Environment.NewLine);
                                    }

                                    break;
                                default:
                                    {
                                        if (taskInfo.ShowMsgBox())
                                        {
                                            SolverMc.Ui.Notify("Unknown nonlinear method!!! " + JsonConvert.SerializeObject(staticAnalysisSettings.nonlinear_method, Formatting.None), null, SolverMc.UiIcon.Info);
                                        }

                                        throw new Exception("Unknown nonlinear method!!! " + JsonConvert.SerializeObject(staticAnalysisSettings.nonlinear_method, Formatting.None));
                                    }
                            }

                            // Nonlinear stability overwrites the stored VOLBY entry through
                            // volbyIndex and adds COLLAPSE with load factor increment, initial
                            // load factor and last-increment refinement, in that order.
                            if (analysisTask.analysis.settings is NonlinearStabilityAnalysis nonlinearStabilityAnalysis)
                            {
                                lines[volbyIndex] = lines[volbyIndex].Replace(volbyLine, "VOLBY = FFTFFFFFTF");
                                lines.Add($"COLLAPSE = {nonlinearStabilityAnalysis.load_factor_increment}, {nonlinearStabilityAnalysis.initial_load_factor}, {nonlinearStabilityAnalysis.refinement_of_last_increment}" + Environment.NewLine);
                            }

                            // Form finding writes its iteration count and convergence speed, plus
                            // FORM_FIND_GSM when preliminary form finding is on.
                            if (staticAnalysisSettings.form_finding != null)
                            {
                                lines.Add("FORM_FIND = YES" + Environment.NewLine);
                                if (staticAnalysisSettings.form_finding.preliminary_form_finding)
                                {
                                    lines.Add("FORM_FIND_GSM = YES" + Environment.NewLine);
                                }

                                lines.Add("FORM_FIND_ITER = " + staticAnalysisSettings.form_finding.iterations + Environment.NewLine);
                                lines.Add("FORM_FIND_SPEED = " + staticAnalysisSettings.form_finding.speed_of_convergence + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.force_finding)
                            {
                                lines.Add("FORCE_FIND = YES" + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.mechanism)
                            {
                                lines.Add("MECHANISM = YES" + Environment.NewLine);
                            }

                            // The rheological entry is written only for nonlinear time dependence
                            // that is not limited to the start time. Start and end times are
                            // multiplied by the same constant; the last field is one more than the
                            // number of defined functions, so three functions give 4.
                            if (analysisTask.analysis.timeDependent?.typ == VelkaData.TimeDependent.e_type.nonlinear && !analysisTask.analysis.timeDependent.only_calculation_at_t_start)
                            {
                                TimeDependent timeDependent = analysisTask.analysis.timeDependent;
                                lines.Add("RHEOLOGICAL = " + timeDependent.time_start * 1.1574074074074074E-05 + ", " + timeDependent.time_end * 1.1574074074074074E-05 + ", " + timeDependent.ProTimeIncrements() + $", 0, {VD.functions.function.Count + 1}" + Environment.NewLine);
                            }

                            // Reactivation entries come from a shared writer that is told whether
                            // physical nonlinearity is active.
                            lines.AddRange(VelkaData.Reactivation_members.WriteReactivation(staticAnalysisSettings.Physical_nonlinearity(), staticAnalysisSettings.reactivation_member));

                            if (VD.contacts.nonlinearHinges)
                            {
                                hinges.nonlinearHinges = true;
                            }

                            // Static runs add PHYSICAL for nonlinear materials, IsMaso(), a
                            // non-precalculated section method, visco parameters with non-linear
                            // time dependence, or nonlinear time dependence itself; the modal and
                            // time branches use the same test without the last condition. The
                            // entry may later be tagged for tension stiffening.
                            if (VD.materials.material_FemPnLin.Count != 0 || VD.IsMaso() || VD.materials.Section_method != VelkaData.e_section_method.PrecalculatedSection || (analysisTask.analysis.timeDependent?.IsLinear() == false && VD.materials.materialViscoParameters?.material_visco_parameter.Count > 0) || analysisTask.analysis.timeDependent?.typ == VelkaData.TimeDependent.e_type.nonlinear)
                            {
                                lines.Add("PHYSICAL = YES" + VD.materials.member_section_method_type() + Environment.NewLine);
                            }

                            if (staticAnalysisSettings.limitValue != null)
                            {
                                lines.Add(staticAnalysisSettings.limitValue.GetProString() + Environment.NewLine);
                            }

                            // The batch id comes from task[0] on every pass, so every list of a
                            // Probat run carries the same CALC_BATCH value.
                            int? analysisId = task[0].GetAnalysisId();
                            if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Probat) && analysisId.HasValue)
                            {
                                lines.Add("CALC_BATCH = " + analysisId.Value + Environment.NewLine);
                            }

                            // This local flag is separate from hinges.plasticHinges, which the
                            // member code decides later; here it only controls whether CONTACT
                            // joins the Lagrange list.
                            bool plasticHinges = false;
                            if (VD.globalStructureSettings.use_lagrange_multipliers)
                            {
                                lines.Add("LAGRANGE = CONSTR, " + (plasticHinges ? " CONTACT," : "") + "BEAM, COUPLING, PULLEY" + Environment.NewLine);
                            }
                            else if (plasticHinges)
                            {
                                lines.Add("LAGRANGE = CONTACT" + Environment.NewLine);
                            }

                            // Newton adds the LJAPUN token, with [0] unless the deformation rate
                            // criterion is on.
                            if (staticAnalysisSettings.nonlinear_method == nonlinear_method.Newton)
                            {
                                methodOptions.Item2 += ((methodOptions.Item2 == string.Empty) ? "" : ", ") + "LJAPUN" + (staticAnalysisSettings.deformation_rate_criterion ? "" : "[0]");
                            }

                            if (staticAnalysisSettings.terminate_non_converged_criterion)
                            {
                                lines.Add("TERM_NON_CONV = YES" + Environment.NewLine);
                            }

                            // METHOD is written only when there are tokens and the first
                            // CALCULATION entry lacks the standalone token LINEAR. Splitting on
                            // spaces, '=', commas and the newline means NONLINEAR or
                            // NONLIN_STABILITY do not match, while CALCULATION = LINEAR does, so
                            // linear runs get no METHOD entry.
                            if (!string.IsNullOrEmpty(methodOptions.Item2))
                            {
                                int calcLineIndex = lines.FindIndex((string x) => x.StartsWith(calculation));
                                if (calcLineIndex <= -1 || !lines[calcLineIndex].Split(new string[4] { " ", "=", ",", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList().Contains("LINEAR"))
                                {
                                    string methodText = "METHOD = " + methodOptions.Item2 + Environment.NewLine;
                                    int removedLength = 0;
                                    // Disabling stress-stiffness interaction strips SSTIF from the
                                    // tokens, and removedLength records how much text went.
                                    // NEWTON, NGEOM, SSTIF, PICARD[0] loses ", SSTIF", 7
                                    // characters, leaving NEWTON, NGEOM, PICARD[0].
                                    if (staticAnalysisSettings.master_modification?.deactivate_stress_stiffness_interaction == true)
                                    {
                                        removedLength = methodText.Length;
                                        methodText = methodText.Replace(", SSTIF", "").Replace("SSTIF", "");
                                        removedLength -= methodText.Length;
                                    }

                                    // Inserting at the index captured before the CALCULATION entry
                                    // keeps METHOD ahead of it; appending is used only if nothing
                                    // was added after that point.
                                    if (lines.Count() <= methodOptions.Item1)
                                    {
                                        lines.Add(methodText);
                                    }
                                    else
                                    {
                                        lines.Insert(methodOptions.Item1, methodText);
                                    }

                                    // An explicit SSTIF = NO entry accompanies the stripped token;
                                    // the text after ! is carried into the file as written.
                                    if (removedLength != 0 || staticAnalysisSettings.master_modification?.deactivate_stress_stiffness_interaction == true)
                                    {
                                        lines.Add("SSTIF = NO ! modifikace u nastaveni analyzy" + Environment.NewLine);
                                    }
                                }
                            }

                            // Bit 13 of spec adds GEOTECHNICAL to the last CALCULATION entry, the
                            // same bit that chose the DEFAULT, WTOTENR result format earlier.
                            // WREDLOG is appended later to that entry, so the suffix order is
                            // GEOTECHNICAL, then WREDLOG.
                            if (SolverMc.Functions.BitIsSet(taskInfo.spec, 13))
                            {
                                int geoIndex = lines.FindLastIndex((string x) => x.StartsWith(calculation));
                                if (geoIndex > -1)
                                {
                                    lines[geoIndex] = lines[geoIndex].Replace(Environment.NewLine, ", GEOTECHNICAL" + Environment.NewLine);
                                }
                            }

                            if (staticAnalysisSettings.dxf_coef.HasValue)
                            {
                                lines.Add($"DXF_COEF = {staticAnalysisSettings.dxf_coef}{Environment.NewLine}");
                            }

                            // Influence analyses set one VOLBY flag to T: the character three
                            // places from the end of the stored entry, newline included. With a
                            // two-character newline that is the last flag, so VOLBY = FFFFFFFFFF
                            // becomes VOLBY = FFFFFFFFFT. This runs after any nonlinear stability
                            // replacement, so it edits that text.
                            if (analysisTask.analysis.influence)
                            {
                                lines[volbyIndex] = lines[volbyIndex].Substring(0, lines[volbyIndex].Count() - 3) + "T" + lines[volbyIndex].Substring(lines[volbyIndex].Count() - 3 + 1);
                            }
                        }
                        else if (settings is ModalAnalysis modalAnalysis)
                        {
                            // Modal branch: an eigenvalue run whose VOLBY entry is swapped in
                            // place and whose EIGEN entry carries the reduction suffix chosen at
                            // the top.
                            lines.Add("SOLVER = " + EnumToPro.GetProString(modalAnalysis.method) + Environment.NewLine);
                            lines[volbyIndex] = lines[volbyIndex].Replace(volbyLine, "VOLBY = FFFFTFFFFF");
                            lines.Add(calculation + "EIGEN" + Environment.NewLine);
                            lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                            // Without an explicit count, NFREQ comes from VD.GetNeq(true).
                            if (modalAnalysis.number_of_eigenvalues.HasValue)
                            {
                                lines.Add("NFREQ = " + modalAnalysis.number_of_eigenvalues + Environment.NewLine);
                            }
                            else
                            {
                                lines.Add("NFREQ = " + VD.GetNeq(true) + Environment.NewLine);
                            }

                            // Only positive frequency limits are kept; zero or negative values
                            // count as unset. A maximum on its own implies a minimum of 0.
                            double? minFrequency = null;
                            double? maxFrequency = null;
                            if (modalAnalysis.minimum_frequency.HasValue)
                            {
                                if (modalAnalysis.minimum_frequency.Value > 0.0)
                                {
                                    minFrequency = modalAnalysis.minimum_frequency.Value;
                                }
                            }

                            if (modalAnalysis.maximum_frequency.HasValue)
                            {
                                if (modalAnalysis.maximum_frequency.Value > 0.0)
                                {
                                    maxFrequency = modalAnalysis.maximum_frequency.Value;
                                }
                            }

                            if (maxFrequency.HasValue)
                            {
                                if (!minFrequency.HasValue)
                                {
                                    minFrequency = 0.0;
                                }

                                // Both bounds are written as squared circular frequencies,
                                // (2·π·f)², followed by the Hz values as a trailing ! note. Limits
                                // of 1 Hz and 10 Hz give about 39.478 and 3947.84. A minimum alone
                                // gives FREQSHIFT instead, and no limits give neither entry.
                                lines.Add("LAMBDA_SHIFT = " + Math.Pow(minFrequency.Value * 2.0 * Math.PI, 2.0) + ", " + Math.Pow(maxFrequency.Value * 2.0 * Math.PI, 2.0) + " ! " + minFrequency + " Hz " + maxFrequency + " Hz" + Environment.NewLine);
                            }
                            else if (minFrequency.HasValue)
                            {
                                lines.Add("FREQSHIFT = " + Math.Pow(minFrequency.Value * 2.0 * Math.PI, 2.0) + " ! " + minFrequency + " Hz" + Environment.NewLine);
                            }

                            // The effective modal mass entry is added only when the settings
                            // produce one through the out parameter.
                            if (modalAnalysis.GetEffectiveModalMassFactorProString(out var txtLine))
                            {
                                lines.Add(txtLine + Environment.NewLine);
                            }

                            lines.Add("MASS = " + ModalAnalysis.GetMassProString(modalAnalysis.masses) + Environment.NewLine);
                            // reductionText (", REDUCT", ", ELIM" or empty) is used only here;
                            // CALC_STRESS is always appended, after it.
                            lines.Add("EIGEN = " + EnumToPro.GetProString(modalAnalysis.mass_mtrx_type) + EnumToPro.GetProStringLineAddition(modalAnalysis.mass_lumping_type) + reductionText + ", CALC_STRESS" + Environment.NewLine);
                            if (modalAnalysis.mass_mtrx_type == VelkaData.mass_matrix_type.DiagonalAndTorsional)
                            {
                                lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                            }

                            if (modalAnalysis.min_eps.HasValue)
                            {
                                lines.Add("EPS_MIN_INIT = " + modalAnalysis.min_eps + ", PARTIAL" + Environment.NewLine);
                            }

                            if (modalAnalysis.sing_eps.HasValue)
                            {
                                lines.Add("EPS_SING = " + modalAnalysis.sing_eps + Environment.NewLine);
                            }

                            if (modalAnalysis.sing_ratio.HasValue)
                            {
                                lines.Add("SING_RATIO = " + modalAnalysis.sing_ratio + Environment.NewLine);
                            }

                            if (modalAnalysis.precision.HasValue)
                            {
                                lines.Add("PRECISION = " + modalAnalysis.precision + Environment.NewLine);
                            }

                            if (VD.materials.material_FemPnLin.Count != 0 || VD.IsMaso() || VD.materials.Section_method != VelkaData.e_section_method.PrecalculatedSection || (analysisTask.analysis.timeDependent?.IsLinear() == false && VD.materials.materialViscoParameters?.material_visco_parameter.Count > 0))
                            {
                                lines.Add("PHYSICAL = YES" + VD.materials.member_section_method_type() + Environment.NewLine);
                            }
                        }
                        else if (settings is LinearStabilityAnalysis linearStabilityAnalysis)
                        {
                            // Linear stability: SCOMB and CASE both take this analysis id.
                            // FREQSHIFT writes the shift value as given, without the frequency
                            // conversion used in the modal branch.
                            if (linearStabilityAnalysis.plate_theory == VelkaData.plate_theory.Kirchhoff)
                            {
                                lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                            }

                            lines.Add("SOLVER = " + EnumToPro.GetProString(linearStabilityAnalysis.method) + Environment.NewLine);
                            lines[volbyIndex] = lines[volbyIndex].Replace(volbyLine, "VOLBY = FFTFFFFFFF");
                            lines.Add(calculation + "LIN_STABILITY" + Environment.NewLine);
                            lines.Add("SCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                            lines.Add("CASE = " + analysisTask.analysis.id + Environment.NewLine);
                            lines.Add("NFREQ = " + linearStabilityAnalysis.number_of_eigenvalues + Environment.NewLine);
                            if (linearStabilityAnalysis.shift.HasValue)
                            {
                                lines.Add("FREQSHIFT = " + linearStabilityAnalysis.shift + Environment.NewLine);
                            }

                            // Only the Standard stress matrix writes an EIGEN entry here;
                            // DiagonalAndTorsional writes MASS_TORSION instead, and other types
                            // write neither.
                            if (linearStabilityAnalysis.stress_mtrx_type == VelkaData.stress_matrix_type.Standard)
                            {
                                lines.Add("EIGEN = STANDARD" + Environment.NewLine);
                            }

                            if (linearStabilityAnalysis.stress_mtrx_type == VelkaData.stress_matrix_type.DiagonalAndTorsional)
                            {
                                lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                            }

                            if (linearStabilityAnalysis.min_eps.HasValue)
                            {
                                lines.Add("EPS_MIN_INIT = " + linearStabilityAnalysis.min_eps + ", PARTIAL" + Environment.NewLine);
                            }

                            if (!linearStabilityAnalysis.stress_stiffening)
                            {
                                lines.Add("TENSION_STIFFNESS = NO" + Environment.NewLine);
                            }

                            if (linearStabilityAnalysis.instability_detection)
                            {
                                lines.Add("DET_NSTAB = YES" + Environment.NewLine);
                            }

                            // PHYSICAL is always written here, without the section method suffix
                            // added by the other branches.
                            lines.Add("PHYSICAL = YES" + Environment.NewLine);
                            // Without instability detection, CALC_STRESS is appended to the EIGEN
                            // entry found by prefix with spaces ignored, or a new EIGEN entry is
                            // made. Standard gives EIGEN = STANDARD, CALC_STRESS, other types give
                            // EIGEN = CALC_STRESS; the result-format entry is written in both
                            // cases.
                            if (!linearStabilityAnalysis.instability_detection)
                            {
                                int eigenIndex = lines.FindIndex((string x) => x.Replace(" ", "").StartsWith("EIGEN="));
                                if (eigenIndex > -1)
                                {
                                    lines[eigenIndex] = lines[eigenIndex].Replace(Environment.NewLine, "") + ", CALC_STRESS" + Environment.NewLine;
                                }
                                else
                                {
                                    lines.Add("EIGEN = CALC_STRESS" + Environment.NewLine);
                                }

                                lines.Add("FILE_RES_FORMAT = WDEF, WEIG, WENR, WSTR" + Environment.NewLine);
                            }
                        }
                        else if (settings is TimeAnalysis timeSettings)
                        {
                            if (timeSettings is TimeAnalysis.FootfallAnalysis)
                            {
                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                            }
                            else if (timeSettings is TimeAnalysis.ModalTimeAnalysis)
                            {
                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("GENERAL_DYNAM = YES" + Environment.NewLine);
                            }
                            else if (timeSettings is TimeAnalysis.HarmonicAnalysisFull harmonicAnalysisFull)
                            {
                                if (harmonicAnalysisFull.plate_theory == VelkaData.plate_theory.Kirchhoff)
                                {
                                    lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                                }

                                // The harmonic CALCULATION entry carries a trailing ! note naming
                                // the response kind, chosen by FrequencyPeriodAnalysis(), which
                                // also decides the extra result formats below.
                                lines.Add(calculation + "HARMONIC " + $"! Frequency{(harmonicAnalysisFull.time.FrequencyPeriodAnalysis() ? " Period Response" : " Response")}" + Environment.NewLine);
                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                // NFREQ equals the number of entries in freq_tab.
                                lines.Add("NFREQ = " + harmonicAnalysisFull.time.freq_tab.Length + Environment.NewLine);
                                lines.Add("MASS = " + ModalAnalysis.GetMassProString(harmonicAnalysisFull.masses) + Environment.NewLine);
                                lines.Add("EIGEN = " + EnumToPro.GetProString(harmonicAnalysisFull.mass_mtrx_type) + EnumToPro.GetProStringLineAddition(harmonicAnalysisFull.mass_lumping_type) + Environment.NewLine);
                                if (harmonicAnalysisFull.mass_mtrx_type == VelkaData.mass_matrix_type.DiagonalAndTorsional)
                                {
                                    lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                                }

                                lines.Add("FILE_RES_FORMAT = WDEF" + (harmonicAnalysisFull.time.FrequencyPeriodAnalysis() ? ", WREA, WSTR, WVEL, WACC" : "") + Environment.NewLine);
                            }
                            else if (timeSettings is TimeAnalysis.NewmarkLinearAnalysis newmarkLinearAnalysis)
                            {
                                if (newmarkLinearAnalysis.plate_theory == VelkaData.plate_theory.Kirchhoff)
                                {
                                    lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                                }

                                lines.Add(calculation + "LIN_NEWMARK" + Environment.NewLine);
                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("MASS = " + ModalAnalysis.GetMassProString(newmarkLinearAnalysis.masses) + Environment.NewLine);
                                lines.Add("EIGEN = " + EnumToPro.GetProString(newmarkLinearAnalysis.mass_mtrx_type) + EnumToPro.GetProStringLineAddition(newmarkLinearAnalysis.mass_lumping_type) + Environment.NewLine);
                                if (newmarkLinearAnalysis.mass_mtrx_type == VelkaData.mass_matrix_type.DiagonalAndTorsional)
                                {
                                    lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                                }

                                lines.Add("FILE_RES_FORMAT = WDEF, WREA, WSTR, WVEL, WACC" + Environment.NewLine);
                            }
                            else if (timeSettings is TimeAnalysis.NewmarkNonlinearAnalysis newmarkNonlinearAnalysis)
                            {
                                if (newmarkNonlinearAnalysis.plate_theory == VelkaData.plate_theory.Kirchhoff)
                                {
                                    lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                                }

                                lines.Add(calculation + "NONLIN_NEWMARK" + Environment.NewLine);
                                // MAXITER is written only when an iteration count is set.
                                if (newmarkNonlinearAnalysis.iterations.HasValue)
                                {
                                    lines.Add("MAXITER = " + newmarkNonlinearAnalysis.iterations.Value + Environment.NewLine);
                                }

                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("MASS = " + ModalAnalysis.GetMassProString(newmarkNonlinearAnalysis.masses) + Environment.NewLine);
                                lines.Add("EIGEN = " + EnumToPro.GetProString(newmarkNonlinearAnalysis.mass_mtrx_type) + EnumToPro.GetProStringLineAddition(newmarkNonlinearAnalysis.mass_lumping_type) + Environment.NewLine);
                                if (newmarkNonlinearAnalysis.mass_mtrx_type == VelkaData.mass_matrix_type.DiagonalAndTorsional)
                                {
                                    lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                                }

                                lines.Add("FILE_RES_FORMAT = WDEF, WREA, WSTR, WVEL, WACC" + Environment.NewLine);
                                if (newmarkNonlinearAnalysis.sing_eps.HasValue)
                                {
                                    lines.Add("EPS_SING = " + newmarkNonlinearAnalysis.sing_eps + Environment.NewLine);
                                }

                                if (newmarkNonlinearAnalysis.sing_ratio.HasValue)
                                {
                                    lines.Add("SING_RATIO = " + newmarkNonlinearAnalysis.sing_ratio + Environment.NewLine);
                                }

                                if (newmarkNonlinearAnalysis.precision.HasValue)
                                {
                                    lines.Add("PRECISION = " + newmarkNonlinearAnalysis.precision + Environment.NewLine);
                                }

                                if (newmarkNonlinearAnalysis.robustness.HasValue)
                                {
                                    lines.Add("ROBUSTNESS = " + newmarkNonlinearAnalysis.robustness + Environment.NewLine);
                                }

                                // Nonlinear Newmark always passes true to the reactivation writer,
                                // unlike the static branch, which passes its own physical
                                // nonlinearity state.
                                lines.AddRange(VelkaData.Reactivation_members.WriteReactivation(true, newmarkNonlinearAnalysis.reactivation_member));

                                if (VD.contacts.nonlinearHinges)
                                {
                                    hinges.nonlinearHinges = true;
                                }

                                if (VD.materials.material_FemPnLin.Count != 0 || VD.IsMaso() || VD.materials.Section_method != VelkaData.e_section_method.PrecalculatedSection || analysisTask.analysis.timeDependent?.IsLinear() == false && VD.materials.materialViscoParameters?.material_visco_parameter.Count > 0)
                                {
                                    lines.Add("PHYSICAL = YES" + VD.materials.member_section_method_type() + Environment.NewLine);
                                }

                                lines.Add("BEAM_FORCES_TRANSFORMATION = YES" + Environment.NewLine);
                                // In this branch the Lagrange list always includes CONTACT.
                                if (VD.globalStructureSettings.use_lagrange_multipliers)
                                {
                                    lines.Add("LAGRANGE = CONSTR, CONTACT, BEAM, COUPLING, PULLEY" + Environment.NewLine);
                                }
                            }
                            else if (timeSettings is TimeAnalysis.ExplicitAnalysis explicitAnalysis)
                            {
                                // Explicit runs also request the WREDLOG option on their
                                // CALCULATION entry.
                                writeRedLog = true;
                                if (explicitAnalysis.plate_theory == VelkaData.plate_theory.Kirchhoff)
                                {
                                    lines.Add("KIRCHHOFF = YES" + Environment.NewLine);
                                }

                                lines.Add(calculation + "NONLIN_EXPLICIT" + Environment.NewLine);
                                lines.Add("FD_CASE = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("DCOMB = " + analysisTask.analysis.id + Environment.NewLine);
                                lines.Add("MASS = " + ModalAnalysis.GetMassProString(explicitAnalysis.masses) + Environment.NewLine);
                                lines.Add("EIGEN = " + EnumToPro.GetProString(explicitAnalysis.mass_mtrx_type) + EnumToPro.GetProStringLineAddition(explicitAnalysis.mass_lumping_type) + Environment.NewLine);
                                if (explicitAnalysis.mass_mtrx_type == VelkaData.mass_matrix_type.DiagonalAndTorsional)
                                {
                                    lines.Add("MASS_TORSION = YES" + Environment.NewLine);
                                }

                                lines.Add("FILE_RES_FORMAT = WDEF, WREA, WSTR, WVEL, WACC" + Environment.NewLine);
                                lines.AddRange(VelkaData.Reactivation_members.WriteReactivation(true, explicitAnalysis.reactivation_member));

                                if (VD.contacts.nonlinearHinges)
                                {
                                    hinges.nonlinearHinges = true;
                                }

                                if (VD.materials.material_FemPnLin.Count != 0 || VD.IsMaso() || VD.materials.Section_method != VelkaData.e_section_method.PrecalculatedSection || (analysisTask.analysis.timeDependent?.IsLinear() == false && VD.materials.materialViscoParameters?.material_visco_parameter.Count > 0))
                                {
                                    lines.Add("PHYSICAL = YES" + VD.materials.member_section_method_type() + Environment.NewLine);
                                }

                                lines.Add("BEAM_FORCES_TRANSFORMATION = YES" + Environment.NewLine);
                                if (VD.contacts.d_contact.Any())
                                {
                                    lines.Add("CONTACT = NO,H" + Environment.NewLine);
                                }
                            }
                            else
                            {
                                if (taskInfo.ShowMsgBox())
                                {
                                    SolverMc.Ui.Notify("Unknown time analysis!!! " + JsonConvert.SerializeObject(timeSettings, Formatting.None), null, SolverMc.UiIcon.Info);
                                }

                                throw new Exception("Unknown time analysis!!! " + JsonConvert.SerializeObject(timeSettings, Formatting.None));
                            }

                            if (VD.contacts.contact_solid.Count > 0)
                            {
                                lines.Add("CONTACT = YES" + Environment.NewLine);
                            }
                        }
                        else
                        {
                            if (taskInfo.ShowMsgBox())
                            {
                                SolverMc.Ui.Notify("Unknown analysis type!!! " + JsonConvert.SerializeObject(analysisTask.analysis.settings, Formatting.None), null, SolverMc.UiIcon.Info);
                            }

                            throw new Exception("Unknown analysis type!!! " + JsonConvert.SerializeObject(analysisTask.analysis.settings, Formatting.None));
                        }

                        // Shared tail of the general branch: dependency entries, membrane action,
                        // member code, hinges, CPU count, given stiffness, START and cutting
                        // patterns, in that order.
                        if (analysisTask.analysis.dependency.Count > 0)
                        {
                            lines.AddRange(Dependency.GetProString(analysisTask.analysis, VD.globalStructureSettings.nDigitsFormat));
                        }

                        if (VD.surfaces.MembraneActInCompresion(analysisTask.analysis))
                        {
                            lines.Add("PLANE = MEMACTCOM" + Environment.NewLine);
                        }

                        // The member code entry also sets hinges.plasticHinges from the code,
                        // replacing its earlier value.
                        if (code != null)
                        {
                            lines.Add(code.GetProString() + Environment.NewLine);
                            hinges.plasticHinges = code.PlasticHinges();
                        }

                        // Plastic hinges take precedence; HINGES = NONLINEAR is written only when
                        // plastic hinges are off but a nonlinear-hinge flag was raised.
                        if (hinges.plasticHinges)
                        {
                            lines.Add("HINGES = PLASTIC" + Environment.NewLine);
                        }
                        else if (hinges.nonlinearHinges)
                        {
                            lines.Add("HINGES = NONLINEAR" + Environment.NewLine);
                        }

                        // vacatko pins the CPU count to 1; otherwise the resource count is used,
                        // raised to at least 1, so 0 or a negative count gives NCPU = 1.
                        if (taskInfo.vacatko)
                        {
                            lines.Add("NCPU = 1" + Environment.NewLine);
                        }
                        else
                        {
                            lines.Add("NCPU = " + Math.Max(taskInfo.basicInfo.resources.cpu, 1) + Environment.NewLine);
                        }

                        // STIFFNESS_GIVEN is written only when finite element data exists and
                        // holds at least one 2D centre entry.
                        if (analysisTask.analysis.finiteElementData != null && analysisTask.analysis.finiteElementData.finite_element_data_2d_center.Count > 0)
                        {
                            lines.Add("STIFFNESS_GIVEN = YES" + Environment.NewLine);
                        }

                        // START = OS_type_hack is added only when neprHack is set and no entry
                        // already starts with START.
                        if (neprHack && !lines.Any((string x) => x.StartsWith("START")))
                        {
                            lines.Add("START = OS_type_hack" + Environment.NewLine);
                        }

                        if (analysisTask.analysis.calculateCuttingPatterns)
                        {
                            lines.Add("CUT_PATT=YES" + Environment.NewLine);
                        }
                    }

                    // From here on the steps apply to every AnalysisTask, including spectral and
                    // eigen-based time lists. A SubStructureTask adds WRITEMAT = MKL, ONLY and
                    // skips the region step below.
                    if (task[i] is SubStructureTask)
                    {
                        lines.Add("WRITEMAT = MKL, ONLY" + Environment.NewLine);
                    }

                    // A task that references substructures gets DIRELIM with a region count: taken
                    // from substructure_ids, or, when that is null or empty, from the number of
                    // subfolders in the referenced substructure analysis folder. With no regions
                    // found, neither entry is written.
                    if (task[i] is not SubStructureTask && analysisTask.analysis.substructures?.reference != null)
                    {
                        VelkaData.SubstructureReference reference = analysisTask.analysis.substructures.reference;
                        int regionCount = reference.substructure_ids?.Count ?? 0;
                        if (regionCount == 0 && SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.SubStructure, taskInfo.name, reference.analysis_ref, out var subInfo) && Directory.Exists(subInfo.folder))
                        {
                            regionCount = Directory.GetDirectories(subInfo.folder).Length;
                        }

                        if (regionCount > 0)
                        {
                            lines.Add("DIRELIM = REGION[" + regionCount + "]" + Environment.NewLine);
                            lines.Add("WRITEMAT = MKL" + Environment.NewLine);
                        }
                    }

                    // Each analysis flag adds its own ANALYSIS entry; several flags set together
                    // give several entries.
                    if (analysisTask.analysis.thermal_analysis)
                    {
                        lines.Add("ANALYSIS = HEAT" + Environment.NewLine);
                    }

                    if (analysisTask.analysis.fluid_analysis)
                    {
                        lines.Add("ANALYSIS = SEEP" + Environment.NewLine);
                        lines.Add("GRAVITY_ACC = " + VD.globalStructureSettings.acceleration_of_gravity + Environment.NewLine);
                    }

                    if (analysisTask.analysis.diffusion_analysis)
                    {
                        lines.Add("ANALYSIS = HUMI" + Environment.NewLine);
                    }

                    // Tension stiffening tags the first PHYSICAL entry, found with spaces ignored:
                    // the 2D flag turns every YES into YES[TENSTIF], the 1D flag every OBK into
                    // OBK[TENSTIF]. PHYSICAL = YES becomes PHYSICAL = YES[TENSTIF]. Without a
                    // PHYSICAL entry both flags are ignored.
                    int physicalIndex = lines.FindIndex((string x) => x.Replace(" ", "").StartsWith("PHYSICAL="));
                    if (physicalIndex > -1 && VD.materials.isTensionStiffening_2D)
                    {
                        lines[physicalIndex] = lines[physicalIndex].Replace("YES", "YES[TENSTIF]");
                    }

                    if (physicalIndex > -1 && VD.materials.isTensionStiffening_1D)
                    {
                        lines[physicalIndex] = lines[physicalIndex].Replace("OBK", "OBK[TENSTIF]");
                    }

                    // WREDLOG is appended to the last CALCULATION entry, after any LIN_STAGES or
                    // GEOTECHNICAL option; its bracketed value is -1 with bit 8 cleared by
                    // BitClear.
                    if (writeRedLog)
                    {
                        int redLogIndex = lines.FindLastIndex((string x) => x.StartsWith(calculation));
                        if (redLogIndex > -1)
                        {
                            lines[redLogIndex] = lines[redLogIndex].Replace(Environment.NewLine, $", WREDLOG[{SolverMc.Functions.BitClear(-1, 8)}]" + Environment.NewLine);
                        }
                    }

                    // Soil interaction settings add a fixed block of soil entries. STARTC12 lists
                    // c1_z, c2_x, c2_y, c1_x, c1_y in that order, and the last entry is built from
                    // taskInfo.ext.
                    if (analysisTask.analysis.geotechnicalSettings != null && analysisTask.analysis.geotechnicalSettings is GeotechnicalSoilinSettings geotechnicalSoilinSettings)
                    {
                        lines.Add("SOILMODE = AUTO" + Environment.NewLine);
                        lines.Add("SOILMAXITER = " + geotechnicalSoilinSettings.maximum_number_iteration + Environment.NewLine);
                        lines.Add("SOILCODE = " + geotechnicalSoilinSettings.code + Environment.NewLine);
                        lines.Add("SOILTEST = " + geotechnicalSoilinSettings.precision_test_value + Environment.NewLine);
                        lines.Add("SOILMAXCONT = " + geotechnicalSoilinSettings.max_contact_stress + Environment.NewLine);
                        lines.Add("STARTC12 = " + geotechnicalSoilinSettings.c1_z + ", " + geotechnicalSoilinSettings.c2_x + ", " + geotechnicalSoilinSettings.c2_y + ", " + geotechnicalSoilinSettings.c1_x + ", " + geotechnicalSoilinSettings.c1_y + Environment.NewLine);
                        lines.Add("DEPTHM0 = " + geotechnicalSoilinSettings.depth_m + Environment.NewLine);
                        lines.Add("SOIL_RIGID_FACTOR = " + geotechnicalSoilinSettings.soil_rigid_factor + Environment.NewLine);
                        lines.Add("SOILPXDS = PXDS" + taskInfo.ext);
                    }

                    // Saving: the first pass also stores the list under the plain .PRO name, and
                    // every pass stores it under .PRO plus the formatted analysis id.
                    if (i == 0)
                    {
                        Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO", lines));
                    }

                    Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO" + analysisTask.analysis.id.ToString(taskInfo.nDigitsFormat), lines));
                    // A Lin merge runs one pass, so the same lines object is also saved under each
                    // other task's id; each of those tasks must be an AnalysisTask or the cast
                    // throws InvalidCastException.
                    if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Lin))
                    {
                        for (int mergedIndex = 1; mergedIndex < task.Count; mergedIndex++)
                        {
                            AnalysisTask mergedTask = (AnalysisTask)task[mergedIndex];
                            Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO" + mergedTask.analysis.id.ToString(taskInfo.nDigitsFormat), lines));
                        }
                    }

                    // Probat passes after the first are also saved under .PRON plus the formatted
                    // id.
                    if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Probat) && i > 0)
                    {
                        Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRON" + analysisTask.analysis.id.ToString(taskInfo.nDigitsFormat), lines));
                    }

                    // Skips the notify-and-throw below, which handles tasks that are not
                    // AnalysisTask.
                    continue;
                }

                if (taskInfo.ShowMsgBox())
                {
                    SolverMc.Ui.Notify("Unknown analysis type!!! " + JsonConvert.SerializeObject(task[i], Formatting.None), null, SolverMc.UiIcon.Info);
                }

                throw new Exception("Unknown analysis type!!! " + JsonConvert.SerializeObject(task[i], Formatting.None));
            }

            // Moving-load batching: the first task's numbered file is read back from
            // WorkingFolder, so it must exist on disk by now or ReadAllLines throws. For each
            // moving load a copy is emitted under .PRO plus the formatted load number, with NCOMB
            // and NCASE set to that number.
            if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Moving_load) && taskInfo.IsMergeType(TaskInfo.e_merge_type.Probat) && task[0] is AnalysisTask firstTask)
            {
                List<string> proLines = File.ReadAllLines(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".PRO" + firstTask.analysis.id.ToString(taskInfo.nDigitsFormat))).ToList();
                int ncombIndex = proLines.FindIndex((string x) => x.StartsWith("NCOMB = "));
                int ncaseIndex = proLines.FindIndex((string x) => x.StartsWith("NCASE = "));
                // Nothing is emitted unless both NCOMB and NCASE entries exist; FindIndex takes
                // the first of each.
                if (ncaseIndex > -1 && ncombIndex > -1)
                {
                    // Terminators are restored because ReadAllLines strips them.
                    for (int lineIndex = 0; lineIndex < proLines.Count(); lineIndex++)
                    {
                        proLines[lineIndex] += Environment.NewLine;
                    }

                    // count is reused as the number of moving loads of the first task. With three
                    // moving loads, three files are added, with NCOMB = NCASE = 1, 2 and 3.
                    count = firstTask.analysis.loads.Count((Loads x) => x.typ == VelkaData.Loads.e_type.MovingLoads);
                    for (int loadIndex = 0; loadIndex < count; loadIndex++)
                    {
                        proLines[ncombIndex] = $"NCOMB = {loadIndex + 1}" + Environment.NewLine;
                        proLines[ncaseIndex] = $"NCASE = {loadIndex + 1}" + Environment.NewLine;
                        // ToList() gives each file its own list, since proLines is overwritten on
                        // the next pass.
                        Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO" + (loadIndex + 1).ToString(taskInfo.nDigitsFormat), proLines.ToList()));
                    }
                }
            }
        }
    }
}
