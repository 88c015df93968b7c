/*
 * Builds the solver's input files in a task's working folder, choosing what to build from the
 * runtime type of the first task in the list. The public CreateFiles creates a fresh FilesMy for
 * the working folder, runs the branch for that task type, then flushes every collected file with
 * Files.WriteAllFiles and logs the elapsed time. Analysis tasks go to the private overload, which
 * copies the mesh and dependency files and then writes the per-analysis inputs in a fixed order.
 * Failures either return false, which skips the final flush, or throw. Two static helpers pack
 * sorted node numbers into runs and write those runs to a binary stream.
 */
using static SolverM.MinorTask;
using System.Net.Sockets;
using System.Security.Cryptography;
using static SolverMc.FilesMy;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// Expects at least one task, because only tasks[0] picks the branch. The result is the
        /// branch's own success value, so a failed mesh lookup in the TransMatrices or
        /// NodalConstraints branch gives false without throwing. Even then the final WriteAllFiles
        /// still runs. The cutting-pattern "missing mesh folder" exit returns false before the
        /// flush.
        /// </summary>
        async public System.Threading.Tasks.Task<bool> CreateFiles(List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo, VelkaData VD)
        {
            bool ok = false;
            DateTime startTime = DateTime.Now;
            // Files must be set before any branch runs, because the helpers called below write
            // through it.
            Files = new SolverMc.FilesMy(taskInfo.WorkingFolder);
            // When taskInfo.task is Clean, the start and end log lines are not written.
            if (taskInfo.task != e_task.Clean)
                taskInfo.logger?.ForEach(lg => lg.Information("     Input - start."));
            if (tasks[0] is VelkaData.AnalysisTask)
            {
                VelkaData.AnalysisTask t = (VelkaData.AnalysisTask)tasks[0];

                // Loads are checked against the mesh only when an independent mesh is configured.
                // On failure a log line and a SolverTaskError with code 10100 are queued (the code
                // is also the only entry in its code list), then the throw stops everything before
                // any file is written.
                if (VD.meshSettings.independent_mesh != null)
                {
                    if (!VelkaData.IndependentMeshSettings.ControlLoads(VD, VD.mesh, t.analysis.loads, taskInfo))
                    {
                        ok = false;
                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Error -> Some load/support is aplied to the node that is not part of any fem element." + System.Environment.NewLine));
                        int errCode = 10100;
                        string errorText = "Error in the input data!" +
                            "\nNo results have been calculated: Some load/support is aplied to the node that is not part of any fem element.";
                        SolverTaskError error = new SolverTaskError(taskInfo.guid, errCode, new List<int>() { errCode }, errorText);
                        taskInfo.actions.EnqueueMy(new NewCommunication.Message(error));
                        throw new Exception("Some load/support is aplied to the node that is not part of any fem element. -> Error!" + System.Environment.NewLine);
                    }
                }
                // The private overload does the analysis work, and its result becomes this
                // method's result.
                ok = CreateFiles(tasks, t, taskInfo, VD);
            }
            else if (tasks[0] is VelkaData.MeshTask)
            {
                // With spec bit 14 set, the working folder is first snapshotted into Mesh_org
                // under the root folder. Deleting that folder first keeps stale files out of the
                // snapshot. This path reads independent_mesh.refinement, so it expects an
                // independent mesh to be configured.
                if (SolverMc.Functions.BitIsSet(taskInfo.spec, 14)) //spec & (1 << 14)) == (1 << 14)
                {
                    string independent_path = System.IO.Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_org);
                    if (System.IO.Directory.Exists(independent_path)) System.IO.Directory.Delete(independent_path, true);
                    SolverMc.Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, independent_path, System.IO.SearchOption.TopDirectoryOnly, null, null, true);
                    CreateGirdFile(taskInfo, VD.meshSettings.independent_mesh.refinement, Files);
                    Input.GIRDBfile.CreateGirdbFile(Files, VD, taskInfo, Input.GIRDBfile.e_call_type.genex_data);
                }
                else
                {
                    // With bit 15 set, the working folder is snapshotted into Mesh_org_not and
                    // then wiped and recreated empty, so the mesh files written next start from a
                    // clean folder.
                    if (SolverMc.Functions.BitIsSet(taskInfo.spec, 15)) //spec & (1 << 15)) == (1 << 15)
                    {
                        string independent_path = System.IO.Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_org_not);
                        if (System.IO.Directory.Exists(independent_path)) System.IO.Directory.Delete(independent_path, true);
                        SolverMc.Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, independent_path, System.IO.SearchOption.TopDirectoryOnly, null, null, true);
                        if (System.IO.Directory.Exists(taskInfo.WorkingFolder))
                        {
                            System.IO.Directory.Delete(taskInfo.WorkingFolder, true);
                            System.IO.Directory.CreateDirectory(taskInfo.WorkingFolder);
                        }
                    }

                    // Normal mesh path: mesh files, then the FBI file, then the GIRDB file with
                    // backend_data rather than genex_data.
                    Mesh.CreateFiles(VD, this, taskInfo.system);
                    CreateFbiFile(VD, tasks, taskInfo, false);
                    Input.GIRDBfile.CreateGirdbFile(Files, VD, taskInfo, Input.GIRDBfile.e_call_type.backend_data);
                }

                ok = true;
            }
            else if (tasks[0] is VelkaData.CuttingPatternTask)
            {
                VelkaData.CuttingPatternTask t = (VelkaData.CuttingPatternTask)tasks[0];
                // The mesh info is looked up under the root derived from MasterRootWorkingFolder.
                // The other branches use taskInfo.RootWorkingFolder directly.
                string rootWorkingFolder = VD.GetRootWorkingFolder(taskInfo.MasterRootWorkingFolder);
                SolverMc.AnalysesInfo.AnInfo ai;
                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootWorkingFolder, SolverMc.AnalysesInfo.e_type.Mesh, taskInfo.name, null, out ai))
                {
                    string meshFolder = ai.folder;
                    if (!System.IO.Directory.Exists(meshFolder))
                    {
                        // Returns false here, before Files.WriteAllFiles, so nothing collected so
                        // far is written.
                        if (taskInfo.ShowMsgBox()) SolverMc.Ui.Notify("Missing mesh folder!");
                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("Missing mesh folder!" + System.Environment.NewLine));
                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Missing mesh folder!" + System.Environment.NewLine));
                        return ok;
                    }
                    SolverMc.Mlink.CopyContentOfFolder(meshFolder, taskInfo.WorkingFolder, System.IO.SearchOption.TopDirectoryOnly, null, null, false);
                    CopyDependencyFiles(tasks, taskInfo, VD);

                    // When the pattern comes from an analysis, the XYZ file is rebuilt from a
                    // single Mesh-type dependency made from that analysis id.
                    if (t.fromAnalysisId != null)
                    {
                        ChangeXyzFile(ref VD, VD.GetRootWorkingFolder(taskInfo.MasterRootWorkingFolder), taskInfo.WorkingFolder, taskInfo.name, new List<VelkaData.Dependency>(1) { new VelkaData.Dependency((int)t.fromAnalysisId, VelkaData.Dependency.type.Mesh) }, false);
                    }
                    // An explicit pattern takes precedence over an optimized one. If both lists
                    // are empty, no pattern files are made but ok is still true.
                    if (t.pattern.Count != 0)
                    {
                        CreateCutdFile(VD, taskInfo.name);
                        CreatePatdFile(t, VD, taskInfo.name);
                    }
                    else if (t.optimized_pattern.Count != 0)
                    {
                        CreateOpatdFile(VD, this, taskInfo.name);
                    }
                    ok = true;
                }
                else
                {
                    throw new Exception("Cannot read info about Mesh location!");
                }
            }
            else if (tasks[0] is VelkaData.SectionTask)
            {
                VelkaData.SectionTask t = (VelkaData.SectionTask)tasks[0];
                CopyDependencyFiles(tasks, taskInfo, VD);
                Mesh.CreateFiles(taskInfo.name, t.sectionGeometry, Files, taskInfo.system);
                // ORG is a subfolder of the working folder, and the section's XYZ_CSF file is
                // looked for there first.
                string org_folder_path = System.IO.Path.Combine(taskInfo.WorkingFolder, "ORG");
                string xyz_path = System.IO.Path.Combine(org_folder_path, t.sectionGeometry.CreateFemTorsName() + ".XYZ_CSF");
                // Only phased sections that already have an XYZ_CSF file go through the rotation
                // below. Files whose names match "_CSF" are copied up from ORG into the working
                // folder.
                if (t.sectionGeometry.phased_section && System.IO.File.Exists(xyz_path))
                {
                    SolverMc.Mlink.CopyContentOfFolder(org_folder_path, taskInfo.WorkingFolder, System.IO.SearchOption.TopDirectoryOnly, null, "_CSF", true);
                    // The path is moved to the copied file, so only the working-folder copy is
                    // transformed and the one in ORG stays as it was.
                    xyz_path = System.IO.Path.Combine(taskInfo.WorkingFolder, t.sectionGeometry.CreateFemTorsName() + ".XYZ_CSF");
                    if (System.IO.File.Exists(xyz_path))
                    {
                        SolverMc.FemTors.IData.CreateIData(System.IO.Path.Combine(taskInfo.WorkingFolder, t.sectionGeometry.CreateFemTorsName()), SolverMc.FemTors.IData.e_file.Output, out SolverMc.FemTors.IData iData);
                        if (iData != null)
                        {
                            double[] di = iData.GetPrurezInfo();
                            // The rotation runs only when the section info has exactly 100
                            // entries. Example: di[24] = 0.3 gives alpha = -0.3 and the XYZ is
                            // rotated. di[24] = 5e-7 is below the 1e-6 threshold and is skipped.
                            if (di.Length == 100)
                            {
                                double alpha = -di[24];
                                if (Math.Abs(alpha) > 1e-6)
                                {
                                    VelkaData.Mesh.Xyz xyz = VelkaData.Mesh.Xyz.LoadXyz(xyz_path, VelkaData.Mesh.e_dimension.two);
                                    xyz.Transform2D(alpha);
                                    xyz.WriteToFile(xyz_path);
                                }
                            }
                        }
                    }
                }

                string name = SolverMc.FemTors.CreateName(t.sectionGeometry.id);
                // Writes the section's input data under the name that FemTors builds from the
                // section id.
                FileCS_I.TryWrite(t.sectionGeometry.prurez_data_in, name, Files);
                ok = CreateMatcs(taskInfo, t, this, VD);
            }
            else if (tasks[0] is VelkaData.TransMatricesTask)
            {
                VelkaData.TransMatricesTask t = (VelkaData.TransMatricesTask)tasks[0];
                string rootWorkingFolder = taskInfo.RootWorkingFolder;
                SolverMc.AnalysesInfo.AnInfo ai;
                // Here the lookup only confirms that the mesh folder exists. If the lookup itself
                // fails, ok stays false and no exception is raised.
                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootWorkingFolder, SolverMc.AnalysesInfo.e_type.Mesh, taskInfo.name, null, out ai))
                {
                    string meshFolder = ai.folder;
                    if (!System.IO.Directory.Exists(meshFolder))
                    {
                        throw new Exception("Missing mesh!");
                    }
                    ok = TransMatricesCreate(ref Files, taskInfo, ref VD);
                    // Because && short-circuits, SDPCreate runs only if TransMatricesCreate
                    // succeeded.
                    ok = ok && SDPCreate(ref Files, taskInfo, ref VD);
                }
            }
            else if (tasks[0] is VelkaData.NodalConstraintsTask)
            {
                VelkaData.NodalConstraintsTask t = (VelkaData.NodalConstraintsTask)tasks[0];
                string rootWorkingFolder = taskInfo.RootWorkingFolder;
                SolverMc.AnalysesInfo.AnInfo ai;
                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootWorkingFolder, SolverMc.AnalysesInfo.e_type.Mesh, taskInfo.name, null, out ai))
                {
                    string meshFolder = ai.folder;
                    if (!System.IO.Directory.Exists(meshFolder))
                    {
                        throw new Exception("Missing mesh!");
                    }
                    // The constraints are computed in memory, and success is read back from their
                    // calculated flag.
                    t.nodal_constraint.Calculate(VD.mesh, taskInfo);
                    ok = t.nodal_constraint.calculated;
                }
            }
            else if (tasks[0] is VelkaData.CurveFittingTask)
            {
                VelkaData.CurveFittingTask t = (VelkaData.CurveFittingTask)tasks[0];
                VelkaData.Function.FittingFunction.CalculateParameters(t.fittingFunction, taskInfo.vacatko);
                // The parameters are saved only when fitting produced them; otherwise ok stays
                // false.
                if (t.fittingFunction.Calculated())
                    ok = t.fittingFunction.SaveToFile(taskInfo);
            }
            else if (tasks[0] is VelkaData.CleanTask)
            {
                VelkaData.CleanTask t = (VelkaData.CleanTask)tasks[0];
                // A CleanTask is rejected in the same way as an unknown task type, with the task
                // serialized to JSON in the message.
                if (taskInfo.ShowMsgBox()) SolverMc.Ui.Notify($"Unknown Task! {Newtonsoft.Json.JsonConvert.SerializeObject(t, Newtonsoft.Json.Formatting.None)}");
                throw new Exception($"Unknown Task! {Newtonsoft.Json.JsonConvert.SerializeObject(t, Newtonsoft.Json.Formatting.None)}");
            }
            else if (tasks[0] is VelkaData.DiscontinuityTask)
            {
                VelkaData.DiscontinuityTask t = (VelkaData.DiscontinuityTask)tasks[0];
                Mesh.CreateFiles(VD.name, t.discontinuity, this, taskInfo.system);
                ok = true;
            }
            else if (tasks[0] is VelkaData.MinCurvatureTask)
            {
                VelkaData.MinCurvatureTask t = (VelkaData.MinCurvatureTask)tasks[0];
                // Bit 5 writes GEO and DIV files per soil region, and bit 6 writes one binary
                // file. If neither bit is set, ok stays false.
                if (SolverMc.Functions.BitIsSet(taskInfo.spec, 5))
                {
                    t.model.CreateDefinitionFile(taskInfo.WorkingFolder, taskInfo.name);
                    foreach (VelkaData.Geotechnical_models.SurfaceGroup.SoilRegion soilRegion in t.model.geological_regions)
                    {
                        // SetSubDir sends the next file writes into the region's subfolder. The
                        // reset after the loop sends later writes back to the working folder.
                        Files.SetSubDir($"{soilRegion.id}");
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(taskInfo.WorkingFolder, $"{soilRegion.id}"));

                        // A deep clone is used so that deleting surfaces for one region leaves the
                        // model intact for the next region. Example: surfaces {1,2,3} with region
                        // surfaces {2} deletes 1 and 3 from the clone only.
                        VelkaData.Surfaces surfaces = VelkaData.DeepClone(t.model.surfaces);
                        surfaces.DeleteSurfaces(surfaces.surfaceIds.Keys.Except(soilRegion.surfaces).ToList());

                        Mesh.CreateGEO(VD.name, Files, taskInfo.system, "10", t.model.nodes, t.model.lines, surfaces);
                        Mesh.CreateDIV(VD.name, Files, new() { "CF_REFN    0" }, t.model.mesh_size);
                    }
                    Files.SetSubDir(string.Empty);

                    ok = true;
                }
                else if (SolverMc.Functions.BitIsSet(taskInfo.spec, 6))
                {
                    InputBinaryFile.BinaryFile.CreateBinaryFileMinCurvature(VD.name, taskInfo, Files, t, VD.globalStructureSettings.globalAxisDown);
                    ok = true;
                }
            }
            else
            {
                if (taskInfo.ShowMsgBox()) SolverMc.Ui.Notify($"Unknown Task! {Newtonsoft.Json.JsonConvert.SerializeObject(tasks[0], Newtonsoft.Json.Formatting.None)}");
                throw new Exception($"Unknown Task! {Newtonsoft.Json.JsonConvert.SerializeObject(tasks[0], Newtonsoft.Json.Formatting.None)}");
            }
            // Everything collected in Files is written to disk here, and only when a branch
            // reaches this point.
            Files.WriteAllFiles(true);
            if (taskInfo.task != e_task.Clean)
                taskInfo.logger?.ForEach(lg => lg.Information($"     Input - end. Timespan:{DateTime.Now.Subtract(startTime)}"));
            return ok;
        }
        /// <summary>
        /// Builds the input for an analysis task. If the mesh folder is missing it returns false;
        /// if the mesh info cannot be read it throws. Steps run in order: check the NTHA settings,
        /// copy the mesh and dependency files, write the FBI, discontinuity, EE, IR and CONT files,
        /// and, for non-spectral settings, do the masses, imperfections, XYZ and binary file. The
        /// FUN, FUNX, PRO, RXC and SPRUT files come last.
        /// </summary>
        private bool CreateFiles(List<VelkaData.Task> tasks, VelkaData.AnalysisTask t, MinorTask.TaskInfo taskInfo, VelkaData VD)
        {
            bool ok = false;
            SolverMc.AnalysesInfo.AnInfo ai;
            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Mesh, taskInfo.name, null, out ai))
            {
                taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Input - start." + System.Environment.NewLine));
                string meshFolder = ai.folder;
                if (!System.IO.Directory.Exists(meshFolder))
                {
                    taskInfo.logger?.ForEach(lg => lg.Error("Missing mesh folder!"));
                    if (taskInfo.ShowMsgBox()) SolverMc.Ui.Notify("Missing mesh folder!");
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("Missing mesh folder!" + System.Environment.NewLine));
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Missing mesh folder!" + System.Environment.NewLine));
                    return ok;
                }

                VD.ControlNTHA(t.analysis.settings, taskInfo);

                // The mesh folder's top-level files are copied into the working folder before any
                // of the per-analysis files are created.
                SolverMc.Mlink.CopyContentOfFolder(meshFolder, taskInfo.WorkingFolder, System.IO.SearchOption.TopDirectoryOnly, null, null, false);
                CopyDependencyFiles(tasks, taskInfo, VD);
                CreateFbiFile(VD, tasks, taskInfo, false);

                CreateDiscontinuitiesFiles(taskInfo, t.analysis.discontinuity);
                CreateEeFile(taskInfo);
                CreateIrFile(VD, tasks, taskInfo);
                CreateContFile(VD, tasks[0], taskInfo);
                CreateContFile2(VD, tasks[0], taskInfo);
                // Spectral analysis skips the mass and imperfection pass, the XYZ change and the
                // binary file, and sets ok to true directly.
                if (t.analysis.settings is VelkaData.SpectralAnalysis == false)
                {
                    // Every task is cast to AnalysisTask, so the list must hold only analysis
                    // tasks. The settings tested inside the loop are always those of the first
                    // task, t.
                    for (int i = 0; i < tasks.Count; i++)
                    {
                        // An EXM file is made for modal analysis, and for time analysis except the
                        // modal-time, harmonic-eigen and footfall kinds. Other settings get no EXM
                        // file.
                        if (t.analysis.settings is VelkaData.ModalAnalysis)
                        {
                            CreateExmFile(VD, (t.analysis.settings as VelkaData.ModalAnalysis).neglectMasses, (VelkaData.AnalysisTask)tasks[i], taskInfo);
                        }
                        else if (t.analysis.settings is VelkaData.TimeAnalysis
                            && (t.analysis.settings is VelkaData.TimeAnalysis.ModalTimeAnalysis) == false
                            && (t.analysis.settings is VelkaData.TimeAnalysis.HarmonicAnalysisEigen) == false
                            && (t.analysis.settings is VelkaData.TimeAnalysis.FootfallAnalysis) == false)
                        {
                            CreateExmFile(VD, (t.analysis.settings as VelkaData.TimeAnalysis).neglectMasses, (VelkaData.AnalysisTask)tasks[i], taskInfo);
                        }
                        VelkaData.AnalysisTask analysisTask = ((VelkaData.AnalysisTask)tasks[i]);
                        for (int j = 0; j < analysisTask.analysis.loads.Count; j++)
                        {
                            if (analysisTask.analysis.loads[j].imperfectionCase != null)
                            {
                                // imp and factors are parallel lists, so factor k belongs to
                                // imperfection k.
                                for (int k = 0; k < analysisTask.analysis.loads[j].imperfectionCase.imp.Count; k++)
                                {
                                    VelkaData.LoadCase lc_m; VelkaData.Imperfection_base imp;
                                    // Each converted imperfection may produce a load case, which
                                    // is added with its factor, and may produce a replacement
                                    // imperfection object. Either output can be null and is then
                                    // ignored.
                                    if (VelkaData.LoadCase.ConvertToLoadCase(analysisTask.analysis.loads[j].imperfectionCase.imp[k], ref VD, taskInfo, 0, 0, out lc_m, out imp))
                                    {
                                        if (lc_m != null)
                                            analysisTask.analysis.loads[j].AddLoadCase(lc_m, analysisTask.analysis.loads[j].imperfectionCase.factors[k]);
                                        if (imp != null)
                                            analysisTask.analysis.loads[j].imperfectionCase.imp[k] = imp;
                                    }                                    
                                }
                            }
                        }
                    }
                    // The XYZ file is changed only after all imperfections have been converted,
                    // using the analysis's dependency list.
                    ChangeXyzFile(ref VD, taskInfo.RootWorkingFolder, taskInfo.WorkingFolder, taskInfo.name, t.analysis.dependency, true);

                    taskInfo.logger?.ForEach(lg => lg.Debug("     Transformation jed - start."));
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Transformation jed - start." + System.Environment.NewLine));
                    ok = InputBinaryFile.BinaryFile.CreateBinaryFile(tasks, taskInfo, VD, Files);
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Transformation jed - end." + System.Environment.NewLine));
                    taskInfo.logger?.ForEach(lg => lg.Debug("     Transformation jed - end."));
                    // If the binary file fails, the method returns here and the function, profile
                    // and later files are not created.
                    if (ok == false) return ok;
                }
                else
                    ok = true;

                // These files are written for spectral and non-spectral settings alike.
                CreateFunFile(VD, taskInfo);
                CreateFunXFile(VD, tasks, taskInfo);
                CreateProFile(VD, tasks, taskInfo, false);
                CreateRxcFile(VD, tasks, taskInfo);
                CreateSprutFiles(VD, tasks, taskInfo);

                taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog("     Input - end." + System.Environment.NewLine));
            }
            else
                throw new Exception("Cannot read info about Mesh location!");
            return ok;
        }

        public Input()
        {
        }

        /// <summary>
        /// Writes each (start, end, flag) triple as int, int, sbyte, which is 9 bytes per run,
        /// ordered by start and then by end. It then stores the run count in
        /// header[header_position]. For a null or empty list nothing is written and the header
        /// entry is left unchanged.
        /// </summary>
        internal static void WriteNodeRuns(BinaryWriter bw, List<(int, int, sbyte)> list_data, int[] header, int header_position)
        {
            if (list_data != null && list_data.Count > 0)
            {
                foreach (var tuple in list_data.OrderBy(x => x.Item1).ThenBy(x => x.Item2))
                {
                    bw.Write(tuple.Item1);
                    bw.Write(tuple.Item2);
                    bw.Write(tuple.Item3);
                }

                header[header_position] = list_data.Count();
            }
        }

        /// <summary>
        /// Packs a list of node numbers into runs of consecutive values and appends them with the
        /// given flag. A run holds its first node and its last node, or 0 as the end when the run
        /// has one node. Example: [3,4,5,9] gives (3,5) and then (9,0); [3,7] gives (3,0) and
        /// (7,0).
        /// </summary>
        internal static void AddNodeRuns(List<(int, int, sbyte)> list_data, List<int> list, sbyte ibitnul)
        {
            if (list != null)
            {
                bool yes = false;
                int node = 0; int c = 0, d = 0, hole;
                int yEnd = list.Count;
                for (int y = 0; y < yEnd; ++y)
                {
                    node = list[y];
                    hole = node - 1;
                    // The first node only opens a run, because there is nothing yet to compare it
                    // with.
                    if (c == 0)
                    {
                        c = node; continue;
                    }
                    if (d == 0)
                    {
                        // A run grows only when the node is exactly one more than the current end,
                        // or than the start while no end is set yet.
                        if (c == hole) { d = node; }
                        else { yes = true; }
                    }
                    else if (d == hole) { d = node; }
                    else { yes = true; }
                    // A gap closes the current run, and the node that broke the sequence opens the
                    // next one.
                    if (yes)
                    {
                        list_data.Add((c, d, ibitnul));
                        d = 0;
                        c = node;
                        yes = false;
                    }
                }
                // The last open run is flushed here. An empty list adds nothing.
                if (yEnd > 0)
                {
                    list_data.Add((c, d, ibitnul));
                    d = 0;
                    c = node;
                }
            }
        }
    }
}
