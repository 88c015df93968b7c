/*
 * Prepares a task's working folder with the files its dependencies produced, and writes
 * transformation-matrix and geotechnical spring files. CopyDependencyFiles walks the task list,
 * loads the stored run info of each analysis a task depends on, and copies or derives files by
 * dependency type: strain files, mesh output, soil results, substructure matrices, reduction data,
 * result combinations and .PRO control files. Before that it calls CopyDependencySection_1d, which
 * gathers the torsion/section files of every member section into the Sections subfolder. The last
 * three methods wrap FileTR and geotechnical writers and turn their outcome into a bool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;
using static SolverM.MinorTask;
using static SolverM.NewCommunication;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// Copies dependency data into ti.WorkingFolder for the given tasks, using
        /// ti.RootWorkingFolder as the place where run info and derived files live. Unless the
        /// repeat bit is set, only the first task is processed: both the discontinuity check and
        /// the check at the end of the loop break out. Any dependency whose run info cannot be
        /// loaded, and some missing inputs, end the method with an exception, so copies already
        /// made stay in place.
        /// </summary>
        public void CopyDependencyFiles(List<VelkaData.Task> tasks, MinorTask.TaskInfo ti, VelkaData VD)
        {
            // The repeat flag decides whether more than one task is handled in one call; without
            // it the loop stops after the first task, or at a discontinuity task.
            bool repeat = SolverMc.Functions.BitIsSet(ti.spec, 16);
            foreach (VelkaData.Task task in tasks)
            {
                if (task is VelkaData.DiscontinuityTask)
                {
                    // A discontinuity task ends the pass when not repeating; in repeat mode it is
                    // only skipped, and later tasks are still handled.
                    if (!repeat) break;
                    continue;
                }
                if (task is VelkaData.AnalysisTask)
                {
                    VelkaData.AnalysisTask analysisTask = (VelkaData.AnalysisTask)task;
                    // Section files are gathered for every analysis task before its dependencies
                    // are read, so the default branch below can test sections_geometry for PXDS
                    // copies.
                    CopyDependencySection_1d(VD.sections, ti.WorkingFolder, ti.RootWorkingFolder, ti.name);
                    SolverMc.AnalysesInfo.AnInfo anInfo;
                    // When the run info of the current analysis is not found, none of its
                    // dependencies are processed and no exception is raised for it.
                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, ti.name, analysisTask.analysis.id, out anInfo))
                    {
                        // The bound is read again on each pass because the AE case can append an
                        // ELF_irs dependency to this same list, and that new entry is then handled
                        // by a later pass of this loop.
                        for (int i = 0; i < analysisTask.analysis.dependency.Count; i++)
                        {
                            List<SolverMc.AnalysesInfo.AnInfo> anInfoDependency;
                            // Loads run info for each analysis id named by the dependency, keeping
                            // only the first item of each id tuple. The resulting list gives the
                            // source folders, numbers and FEM base types used by every case below.
                            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, analysisTask.analysis.dependency[i].GetAnInfoType(), ti.name, analysisTask.analysis.dependency[i].analysisId.Select(x => (int?)x.Item1).ToList(), out anInfoDependency))
                            {
                                switch (analysisTask.analysis.dependency[i].typ)
                                {
                                    case VelkaData.Dependency.type.Strain:
                                        // With multipliers, MakeStrain receives separate
                                        // coefficients for members, surfaces and solids plus a
                                        // default; without them it gets nulls and a default of 1.
                                        // In both cases the strain file is built in the root
                                        // folder and then moved into the working folder under the
                                        // formatted analysis id.
                                        if (analysisTask.analysis.dependency[i].strainMultipliers != null)
                                        {
                                            SolverMc.FemBase.MakeStrain(ti.RootWorkingFolder, ti.name, analysisTask.analysis.dependency[i].analysisId, anInfoDependency.Select(x => x.femBaseType).ToList(), analysisTask.analysis.id, anInfo.femBaseType, analysisTask.analysis.dependency[i].strainMultipliers.coef_members, analysisTask.analysis.dependency[i].strainMultipliers.coef_surfaces, analysisTask.analysis.dependency[i].strainMultipliers.coef_solids, (float)analysisTask.analysis.dependency[i].strainMultipliers.coef_default);
                                            Functions.MoveFiles(SolverMc.Manager.Files.FemBase.Strain, ti.name, ti.RootWorkingFolder, ti.WorkingFolder, analysisTask.analysis.id.ToString(VD.globalStructureSettings.nDigitsFormat));
                                        }
                                        else
                                        {
                                            SolverMc.FemBase.MakeStrain(ti.RootWorkingFolder, ti.name, analysisTask.analysis.dependency[i].analysisId, anInfoDependency.Select(x => x.femBaseType).ToList(), analysisTask.analysis.id, anInfo.femBaseType, null, null, null, 1f);
                                            Functions.MoveFiles(SolverMc.Manager.Files.FemBase.Strain, ti.name, ti.RootWorkingFolder, ti.WorkingFolder, analysisTask.analysis.id.ToString(VD.globalStructureSettings.nDigitsFormat));
                                        }
                                        break;
                                    // Imperfection dependencies need no files here.
                                    case VelkaData.Dependency.type.Imperfection:
                                        break;
                                    case VelkaData.Dependency.type.Influence:
                                        // An influence dependency copies nothing and only checks
                                        // that none of the referenced analyses ended with an
                                        // error.
                                        for (int ti2 = 0; ti2 < anInfoDependency.Count; ti2++)
                                        {
                                            if (anInfoDependency[ti2].error) throw new Exception($"Error during dependency processing. Analysis {anInfoDependency[ti2].num} ended with error.");
                                        }
                                        break;
                                    case VelkaData.Dependency.type.Mesh:
                                        {
                                            // Path.Combine with a single argument returns that
                                            // path unchanged, so this is just the folder of the
                                            // first dependency run.
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder);
                                            Mlink.CopyFiles(SolverMc.Manager.Files.Nexx.OutputTr, analysisTask.analysis.dependency[i].analysisId[0].Item1.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                        }
                                        break;
                                    case VelkaData.Dependency.type.GeotechnicStiffness:
                                        {
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder);

                                            // Only files whose extension, without the leading dot,
                                            // is in the soil result list are counted. The null
                                            // check below guards the LINQ chain, although ToList
                                            // returns an empty list rather than null when nothing
                                            // matches.
                                            List<string> files = System.IO.Directory.EnumerateFiles(dependencyWorkingFolder)?.Where(file => SolverMc.Manager.Files.Soilin.Result.Contains(System.IO.Path.GetExtension(file).TrimStart(new char[] { '.' })))?.ToList();
                                            if (files == null) files = new(0);

                                            if (files.Count > 0)
                                            {
                                                // Copies soil results twice. The first call takes
                                                // unnumbered source files and passes the dependency
                                                // run number as an extra argument. The second takes
                                                // files suffixed with the dependency analysis id.
                                                Mlink.CopyFiles(SolverMc.Manager.Files.Soilin.Result, string.Empty, ti.name, dependencyWorkingFolder, ti.WorkingFolder, null, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat));
                                                Mlink.CopyFiles(SolverMc.Manager.Files.Soilin.Result, analysisTask.analysis.dependency[i].analysisId[0].Item1.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                            }
                                        }
                                        break;
                                    case VelkaData.Dependency.type.Substructure:
                                        {
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder);
                                            // A missing source folder skips this dependency only.
                                            // Inside the switch, continue moves on to the next
                                            // dependency in the for loop.
                                            if (!System.IO.Directory.Exists(dependencyWorkingFolder)) continue;
                                            var directories = System.IO.Directory.GetDirectories(dependencyWorkingFolder);
                                            for (int d = 0; d < directories.Length; d++)
                                            {
                                                string substrDir = directories[d];
                                                string dirName = new System.IO.DirectoryInfo(substrDir).Name;
                                                // Numeric subfolder names are reformatted with the
                                                // global digit format, so with a format such as
                                                // "000" a folder named 7 gives 007. Non-numeric
                                                // names are used as they are.
                                                string substrNumber = int.TryParse(dirName, out int substrId) ? substrId.ToString(VD.globalStructureSettings.nDigitsFormat) : dirName;
                                                // Each substructure's ELIM file is copied into the
                                                // working folder, with the substructure number
                                                // passed as the extra naming argument.
                                                Mlink.CopyFiles(new List<string>() { "ELIM" }, string.Empty, ti.name, substrDir, ti.WorkingFolder, null, substrNumber);
                                            }
                                            break;
                                        }
                                    case VelkaData.Dependency.type.ELF_irs:
                                        {
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder);
                                            // Both numbered results, from the reduction run, and
                                            // unnumbered results, collected across runs, are
                                            // copied so the current analysis has both sets.
                                            SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.ELF.Result, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);//reduction results
                                            SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.ELF.Result, string.Empty, ti.name, dependencyWorkingFolder, ti.WorkingFolder);//collected results

                                            // Reduction data lives in a "<name>.reduct" subfolder
                                            // on both sides. The target subfolder is created
                                            // before the copies so they have somewhere to land.
                                            string name_reduct = ti.name + ".reduct";
                                            string ti_working_folder_reduct = System.IO.Path.Combine(ti.WorkingFolder, name_reduct);
                                            dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder, name_reduct);
                                            System.IO.Directory.CreateDirectory(ti_working_folder_reduct);
                                            SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.AE.Input, string.Empty, "reduct", dependencyWorkingFolder, ti_working_folder_reduct);
                                            SolverMc.Mlink.CopyFiles(new List<string>(1) { "RM" }, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), "reduct", dependencyWorkingFolder, ti_working_folder_reduct);
                                        }
                                        break;
                                    case VelkaData.Dependency.type.AE:
                                        {
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder);
                                            // The dependency's .PRO file, suffixed with the first
                                            // dependency analysis id, must exist in its run
                                            // folder. When it does not, the error is logged twice,
                                            // to the error log and as a warning, and the whole
                                            // method aborts.
                                            string dependencyFilePro = System.IO.Path.Combine(dependencyWorkingFolder, ti.name + ".PRO" + analysisTask.analysis.dependency[i].analysisId.First().Item1.ToString(VD.globalStructureSettings.nDigitsFormat));
                                            if (!System.IO.File.Exists(dependencyFilePro))
                                            {
                                                ti.actions.EnqueueMy(new AddTextToLogErr("Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + "." + Environment.NewLine));
                                                ti.actions.EnqueueMy(new AddTextToLog("WARNING -> Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + "." + Environment.NewLine));
                                                throw new Exception("WARNING -> Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + ".");
                                            }
                                            // An EIGEN line in the .PRO file selects the eigen
                                            // path. Without one, the else branch copies AE input
                                            // from the reduct subfolder instead.
                                            if (Functions.TryGetProLine(dependencyFilePro, "EIGEN", out string proLineEigen))
                                            {
                                                // An eigen run without REDUCT in its EIGEN line
                                                // contributes nothing, and the loop moves to the
                                                // next dependency.
                                                if (!proLineEigen.Contains("REDUCT")) continue;
                                                Mlink.CopyFiles(new List<string>(1) { "PRO" }, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);//.PRO
                                                Mlink.CopyFiles(new List<string>(1) { "IR" }, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                string ti_working_folder_reduct = System.IO.Path.Combine(ti.WorkingFolder, ti.name + ".reduct");
                                                System.IO.Directory.CreateDirectory(ti_working_folder_reduct);
                                                Mlink.CopyFiles(new List<string>(1) { "RC" }, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti_working_folder_reduct, "reduct");
                                                // When the .PRO file also has a DCOMB line, its
                                                // integer part names a further analysis. That
                                                // analysis is appended as an ELF_irs dependency and
                                                // is processed later by this same loop through the
                                                // ELF_irs case.
                                                if (Functions.TryGetProLine(dependencyFilePro, "DCOMB", out string proLineDcmb) && Functions.TryGetProValueIntegerNumericPart(proLineDcmb, out string str_ipr))
                                                {
                                                    if (int.TryParse(str_ipr, out int ipr))
                                                        analysisTask.analysis.dependency.Add(new VelkaData.Dependency(ipr, VelkaData.Dependency.type.ELF_irs));
                                                }
                                            }
                                            else
                                            {
                                                // Non-eigen AE dependencies copy the AE input files
                                                // from the dependency's reduct subfolder into a
                                                // matching subfolder here, both the numbered and the
                                                // unnumbered variants.
                                                string name_reduct = ti.name + ".reduct";
                                                string ti_working_folder_reduct = System.IO.Path.Combine(ti.WorkingFolder, name_reduct);
                                                dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependency[0].folder, name_reduct);
                                                System.IO.Directory.CreateDirectory(ti_working_folder_reduct);
                                                Mlink.CopyFiles(SolverMc.Manager.Files.AE.Input, anInfoDependency[0].num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), "reduct", dependencyWorkingFolder, ti_working_folder_reduct);
                                                Mlink.CopyFiles(SolverMc.Manager.Files.AE.Input, string.Empty, "reduct", dependencyWorkingFolder, ti_working_folder_reduct);
                                            }
                                        }
                                        break;
                                    // All other dependency types share this loop over every
                                    // referenced run. Some steps run only for the first run (j ==
                                    // 0) or only when exactly one run is referenced.
                                    default:
                                        for (int j = 0; j < anInfoDependency.Count; j++)
                                        {
                                            var anInfoDependecyNow = anInfoDependency[j];
                                            string dependencyWorkingFolder = System.IO.Path.Combine(anInfoDependecyNow.folder);
                                            // For type All, the LX results of all referenced runs
                                            // are combined once, on the first pass, into a single
                                            // .LXNF file suffixed with this analysis id.
                                            if (j == 0 && analysisTask.analysis.dependency[i].typ == VelkaData.Dependency.type.All)
                                            {
                                                FileLX.TryCombinateLxAndWriteResultLx(
                                                        ti.WorkingFolder,
                                                        ti.name,
                                                        analysisTask.analysis.dependency[i].analysisId,
                                                        anInfoDependency.Select(x => Path.Combine(x.folder)).ToList(),
                                                        anInfoDependency.Select(x => x.femBaseType).ToList(),
                                                        ti,
                                                        Files,
                                                        ".LXNF" + analysisTask.analysis.id.ToString(VD.globalStructureSettings.nDigitsFormat),
                                                        null, ai: anInfoDependecyNow);
                                            }
                                            // The numbered FBI file of each dependency run is
                                            // copied as the unnumbered .FBI of this task. With
                                            // several runs, each later copy replaces the earlier
                                            // one.
                                            if (analysisTask.analysis.dependency[i].typ == VelkaData.Dependency.type.All)
                                            {
                                                string fileFbiDefdef = ti.name + ".FBI" + anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat);
                                                if (System.IO.File.Exists(System.IO.Path.Combine(dependencyWorkingFolder, fileFbiDefdef)))
                                                    Mlink.CopyFile(System.IO.Path.Combine(dependencyWorkingFolder, fileFbiDefdef), System.IO.Path.Combine(ti.WorkingFolder, ti.name + ".FBI"));
                                            }
                                            if (analysisTask.analysis.dependency[i].typ == VelkaData.Dependency.type.All && VD.sections.member_sections_table.sections_geometry.Count > 0)
                                            {
                                                string file = ti.name + ".PXDS";
                                                string file_num = file + anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat);
                                                // The unnumbered PXDS file is copied under the
                                                // numbered name only when the dependency folder has
                                                // no numbered PXDS of its own. This happens only if
                                                // member sections exist.
                                                if (!System.IO.File.Exists(System.IO.Path.Combine(dependencyWorkingFolder, file_num)) && System.IO.File.Exists(System.IO.Path.Combine(dependencyWorkingFolder, file)))
                                                    Mlink.CopyFile(System.IO.Path.Combine(dependencyWorkingFolder, file), System.IO.Path.Combine(ti.WorkingFolder, file_num));
                                            }
                                            // With exactly one dependency run, its numbered
                                            // dependency files and unnumbered Nepr outputs are
                                            // copied. Each unnumbered Nepr output is then also
                                            // copied under the run number, unless that file is
                                            // already present.
                                            if (anInfoDependency.Count == 1)
                                            {
                                                Mlink.CopyFiles(SolverMc.Manager.Files.Dependency.Ext, anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                Mlink.CopyFiles(SolverMc.Manager.Files.Nepr.Output, string.Empty, ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                for (int mi = 0; mi < SolverMc.Manager.Files.Nepr.Output.Count; mi++)
                                                {
                                                    string file = "." + SolverMc.Manager.Files.Nepr.Output[mi];
                                                    string fileDepTaskAn = System.IO.Path.Combine(dependencyWorkingFolder, ti.name + file);
                                                    string fileCurrentTaskAn = System.IO.Path.Combine(ti.WorkingFolder, ti.name + file + anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat));
                                                    if (System.IO.File.Exists(fileDepTaskAn) && !System.IO.File.Exists(fileCurrentTaskAn)) Mlink.CopyFile(fileDepTaskAn, fileCurrentTaskAn);
                                                }

                                                // SetExt determines the dependency's ext from the
                                                // files now in the working folder. The PRO and Nexx
                                                // copy below runs only if that ext is non-empty.
                                                analysisTask.analysis.dependency[i].SetExt(ti.WorkingFolder, ti.name, VD.globalStructureSettings.nDigitsFormat, analysisTask.analysis.id);
                                                if (!string.IsNullOrEmpty(analysisTask.analysis.dependency[i].ext))
                                                {
                                                    string filePror = System.IO.Path.Combine(ti.WorkingFolder, ti.name + "." + analysisTask.analysis.dependency[i].ext);
                                                    // Extra PRO, Nexx output and SUPX files are copied
                                                    // only when all four conditions hold. These are: the
                                                    // dependency asks for an inistif PRO, the source run
                                                    // is not physically nonlinear, ext does not begin
                                                    // with "RN", and a dependency number can be read
                                                    // from the source PRO.
                                                    if (
                                                        analysisTask.analysis.dependency[i].WriteProInistif() &&
                                                        !anInfoDependency[0].IsPhysicalNonlinear(VD.globalStructureSettings.nDigitsFormat) &&
                                                        !analysisTask.analysis.dependency[i].ext.StartsWith("RN") &&
                                                        analysisTask.analysis.dependency[i].GetDependencyNumberFromProInistif(dependencyWorkingFolder, ti.name, VD.globalStructureSettings.nDigitsFormat, out string dependencyNumber))
                                                    {
                                                        Mlink.CopyFiles(new List<string>(1) { "PRO" }, anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                        Mlink.CopyFiles(SolverMc.Manager.Files.Nexx.Output, dependencyNumber, ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                        string supxExt = ".SUPX";
                                                        string fileDepSupx = System.IO.Path.Combine(dependencyWorkingFolder, ti.name + supxExt + dependencyNumber);
                                                        string fileCurrSupx = System.IO.Path.Combine(ti.WorkingFolder, ti.name + supxExt + dependencyNumber);
                                                        if (System.IO.File.Exists(fileDepSupx) && !System.IO.File.Exists(fileCurrSupx)) Mlink.CopyFile(fileDepSupx, fileCurrSupx);
                                                    }
                                                }

                                                // ext is computed again after the optional copies
                                                // above, so it reflects the final contents of the
                                                // working folder.
                                                analysisTask.analysis.dependency[i].SetExt(ti.WorkingFolder, ti.name, VD.globalStructureSettings.nDigitsFormat, analysisTask.analysis.id);
                                            }
                                            else if (j == 0)
                                            {
                                                // With several dependency runs, only the first run's
                                                // numbered .PRO file is copied.
                                                Mlink.CopyFiles(new List<string>(1) { "PRO" }, anInfoDependecyNow.num.Value.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);//.PRO

                                                // OST data is built in the root folder from all
                                                // referenced runs. It is then moved into the working
                                                // folder under "OST" plus the plain analysis id,
                                                // with no digit format applied, which differs from
                                                // the naming used elsewhere.
                                                if (analysisTask.analysis.dependency[i].MakeOst())
                                                {
                                                    SolverMc.FemBase.MakeOST(ti.RootWorkingFolder, ti.name, analysisTask.analysis.dependency[i].analysisId, anInfoDependency.Select(x => x.femBaseType).ToList(), analysisTask.analysis.id);
                                                    List<string> fileType = new List<string>(1) { "OST" + analysisTask.analysis.id.ToString() };
                                                    Functions.MoveFiles(fileType, ti.name, ti.RootWorkingFolder, ti.WorkingFolder, "");
                                                }

                                                // For ext values beginning with "RT", the unnumbered
                                                // SUPX file of the source is also copied under the
                                                // dependency number, unless that file already
                                                // exists.
                                                if (analysisTask.analysis.dependency[i].WriteProInistif() && analysisTask.analysis.dependency[i].GetDependencyNumberFromProInistif(dependencyWorkingFolder, ti.name, VD.globalStructureSettings.nDigitsFormat, out string dependencyNumber))
                                                {
                                                    Mlink.CopyFiles(SolverMc.Manager.Files.Nexx.Output, dependencyNumber, ti.name, dependencyWorkingFolder, ti.WorkingFolder);
                                                    if (analysisTask.analysis.dependency[i].ext.StartsWith("RT"))
                                                    {
                                                        string supxExt = ".SUPX";
                                                        string fileDepSupx = System.IO.Path.Combine(dependencyWorkingFolder, ti.name + supxExt);
                                                        string fileCurrSupx = System.IO.Path.Combine(ti.WorkingFolder, ti.name + supxExt + dependencyNumber);
                                                        if (System.IO.File.Exists(fileDepSupx) && !System.IO.File.Exists(fileCurrSupx)) Mlink.CopyFile(fileDepSupx, fileCurrSupx);
                                                    }
                                                }
                                                // This SetExt call passes the analysis id a second
                                                // time and a false flag, unlike the single-run calls
                                                // above.
                                                analysisTask.analysis.dependency[i].SetExt(ti.WorkingFolder, ti.name, VD.globalStructureSettings.nDigitsFormat, analysisTask.analysis.id, analysisTask.analysis.id, false);
                                            }
                                            // A linear stability dependency reads its own data
                                            // first, then combines LX files into .LX<id>, passing
                                            // the number of a previous nonlinear stability run.
                                            if (analysisTask.analysis.dependency[i].typ == VelkaData.Dependency.type.LinStability)
                                            {
                                                analysisTask.analysis.dependency[i].TryReadDataForLinStab(anInfoDependecyNow, VD.globalStructureSettings.nDigitsFormat);
                                                FileLX.TryCombinateLxAndWriteResultLx(
                                                    ti.WorkingFolder,
                                                    ti.name,
                                                    analysisTask.analysis.dependency[i].analysisId,
                                                    anInfoDependency.Select(x => Path.Combine(x.folder)).ToList(),
                                                    anInfoDependency.Select(x => x.femBaseType).ToList(),
                                                    ti,
                                                    Files,
                                                    ".LX" + analysisTask.analysis.id.ToString(VD.globalStructureSettings.nDigitsFormat),
                                                    analysisTask.analysis.dependency[i].previousNonlinStabNumber, ai: anInfoDependecyNow
                                                    );

                                                // The copied set is the rest of the Nepr outputs
                                                // plus the SM outputs, minus the Genex outputs and
                                                // the transformation matrices, which are handled
                                                // separately.
                                                var allOutputFiles = SolverMc.Manager.Files.Nepr.OutputRest
                                                    .Concat(SolverMc.Manager.Files.SM.Output)
                                                    .Except(SolverMc.Manager.Files.Genex.Output)
                                                    .Except(SolverMc.Manager.Files.TransMatrices.List) //transformation matrices are treated separately.
                                                    .ToList();
                                                for (int filesI = 0; filesI < allOutputFiles.Count; filesI++)
                                                {
                                                    string fileName = ti.name + "." + allOutputFiles[filesI];
                                                    string fileDep = System.IO.Path.Combine(dependencyWorkingFolder, fileName);
                                                    string fileCur = System.IO.Path.Combine(ti.WorkingFolder, fileName);
                                                    // For each file, the numbered source is preferred
                                                    // when it exists; otherwise the unnumbered source is
                                                    // used. Either way the file is written to the
                                                    // working folder without a number.
                                                    if (anInfoDependecyNow.num != null)
                                                        if (System.IO.File.Exists(fileDep + anInfoDependecyNow.num.Value.ToString(ti.nDigitsFormat))) fileDep = fileDep + anInfoDependecyNow.num.Value.ToString(ti.nDigitsFormat);
                                                    if (System.IO.File.Exists(fileDep)) SolverMc.Mlink.CopyFile(fileDep, fileCur);
                                                }
                                            }
                                            // A spectral dependency needs the .PRO file of its
                                            // first referenced analysis. If the copy did not place
                                            // it in the working folder, the error is logged and
                                            // the method aborts.
                                            if (analysisTask.analysis.dependency[i].typ == VelkaData.Dependency.type.Spectral)
                                            {
                                                SolverMc.Mlink.CopyFiles(new List<string>(1) { "PRO" }, analysisTask.analysis.dependency[i].analysisId.First().Item1.ToString(VD.globalStructureSettings.nDigitsFormat), ti.name, dependencyWorkingFolder, ti.WorkingFolder);//.PRO
                                                if (!System.IO.File.Exists(System.IO.Path.Combine(ti.WorkingFolder, ti.name + ".PRO" + analysisTask.analysis.dependency[i].analysisId.First().Item1.ToString(VD.globalStructureSettings.nDigitsFormat))))
                                                {
                                                    ti.actions.EnqueueMy(new AddTextToLogErr("Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + "." + Environment.NewLine));
                                                    ti.actions.EnqueueMy(new AddTextToLog("WARNING -> Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + "." + Environment.NewLine));
                                                    throw new Exception("WARNING -> Missing .PRO file for analysis " + tasks[0].GetTypeAndId() + ".");
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                                throw new Exception("Error during dependency processing.");
                        }
                    }
                }
                else if (task is VelkaData.SectionTask)
                {
                    VelkaData.SectionTask sectionTask = (VelkaData.SectionTask)task;
                    // Phased sections copy nothing here. A modified section derived from an
                    // original only needs the original's section subfolder to exist, and the
                    // method throws when it is missing.
                    if (sectionTask.sectionGeometry.phased_section)
                    {
                        if (sectionTask.sectionGeometry.id_org != null && sectionTask.sectionGeometry.modified)
                        {
                            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Section, ti.name, sectionTask.sectionGeometry.id_org.Value, out SolverMc.AnalysesInfo.AnInfo anInfo_org))
                            {
                                string fs = System.IO.Path.Combine(anInfo_org.folder, sectionTask.sectionGeometry.GetSection2SubfolderName());
                                if (!System.IO.Directory.Exists(fs))
                                    throw new Exception("Missing section folder: " + fs + " !");
                            }
                        }

                    }
                }
                // After each handled task the loop ends unless repeat is set, so without it only
                // tasks[0] is processed.
                if (!repeat) break;
            }
        }
        /// <summary>
        /// Copies the section files of every member section geometry into the Sections subfolder of
        /// WorkingFolder. Sections with their own run info are copied from their run folder.
        /// Sections without run info fall back to their parent section. A section with neither run
        /// info nor a parent throws. The subfolder is created only when at least one section
        /// exists.
        /// </summary>
        public static void CopyDependencySection_1d(VelkaData.Sections sections, string WorkingFolder, string RootWorkingFolder, string name)
        {
            List<int> keys = sections.member_sections_table.sections_geometry.Keys.ToList();
            if (keys.Count > 0)
            {
                string WorkingFolder_sections = System.IO.Path.Combine(WorkingFolder, SolverMc.Manager.WorkingFolders.Sections);
                System.IO.Directory.CreateDirectory(WorkingFolder_sections);
                foreach (int section_id in keys)
                {
                    var sectionGeometry = (VelkaData.Section_geometry)sections.GetMemberSectionById(section_id);

                    int section_geometry_id = section_id;
                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Section, name, section_geometry_id, out SolverMc.AnalysesInfo.AnInfo anInfo))
                    {
                        string fileName = sectionGeometry.CreateFemTorsName();
                        string fileCreateTo = null;
                        // If anInfo.folder is already a rooted path, Path.Combine returns it
                        // unchanged and RootWorkingFolder is ignored.
                        string fileFolder = System.IO.Path.Combine(RootWorkingFolder, anInfo.folder);
                        // A section derived from an original (id_org set) is copied under a name
                        // built from its own id, so it does not take the file name of the section
                        // it came from.
                        if (sectionGeometry.id_org.HasValue)
                            fileCreateTo = FemTors.CreateName(sectionGeometry.id);

                        SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.Section.Ext, string.Empty, fileName, fileFolder, WorkingFolder_sections, fileCreateTo);
                    }
                    else if (sectionGeometry.section_parent.HasValue)
                    {
                        // The copied files always take this section's own FemTors name, while
                        // their content comes from the parent section.
                        var fileToCreateTorsName = FemTors.CreateName(section_geometry_id);
                        // This first points at the parent's .CSCHARB file inside the Sections
                        // folder. It serves as a test of whether the parent's files were already
                        // copied there, for example by an earlier pass of this loop, since keys
                        // are processed in dictionary order.
                        string fileFolder = System.IO.Path.Combine(WorkingFolder_sections, FemTors.CreateName(sectionGeometry.section_parent.Value) + ".CSCHARB");
                        if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Section, name, sectionGeometry.section_parent.Value, out anInfo))
                        {
                            sectionGeometry = (VelkaData.Section_geometry)sections.GetMemberSectionById(sectionGeometry.section_parent.Value);
                            fileFolder = System.IO.Path.Combine(RootWorkingFolder, anInfo.folder);
                            SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.Section.Ext, string.Empty, sectionGeometry.CreateFemTorsName(), fileFolder, WorkingFolder_sections, fileToCreateTorsName);
                        }
                        else if (File.Exists(fileFolder))
                        {
                            // When the parent has no run info but its files are already in the
                            // Sections folder, a small text marker is appended for this section,
                            // and the parent files in the Sections folder become the source.
                            System.IO.File.AppendAllText(System.IO.Path.Combine(WorkingFolder_sections, fileToCreateTorsName + "._TDA_internal"), $"Internal TDA section from section {sectionGeometry.section_parent.Value}.{Environment.NewLine}");
                            fileFolder = WorkingFolder_sections;
                            sectionGeometry = (VelkaData.Section_geometry)sections.GetMemberSectionById(sectionGeometry.section_parent.Value);
                        }
                        else
                            throw new Exception("Missing of parent section geometry id: " + section_geometry_id.ToString() + "!");
                        // Runs after both parent branches above, copying the parent's section
                        // files from the folder chosen there under this section's own name.
                        SolverMc.Mlink.CopyFiles(SolverMc.Manager.Files.Section.Ext, string.Empty, sectionGeometry.CreateFemTorsName(), fileFolder, WorkingFolder_sections, fileToCreateTorsName);
                    }
                    else
                        throw new Exception("Missing of section geometry id: " + section_geometry_id.ToString() + "!");
                }
            }
        }
        /// <summary>
        /// Builds the transformation matrix data for the model of this task and writes it through
        /// FileTR. The bool returned is the outcome of the write.
        /// </summary>
        public static bool TransMatricesCreate(ref FilesMy files, TaskInfo taskInfo, ref VelkaData VD)
        {
            return FileTR.TryWrite(FileTR.Create(taskInfo, VD.globalStructureSettings.model, VD), VD.globalStructureSettings.model, taskInfo, files);
        }
        /// <summary>
        /// Like TransMatricesCreate, but derives the matrices from an existing FileTR and the PXDS
        /// section data, for the case of a section change.
        /// </summary>
        public static bool TransMatricesCreateSectionChange(ref FilesMy files, TaskInfo taskInfo, FileTR fileTR, FilPXDS filPXDS, ref VelkaData VD)
        {
            return FileTR.TryWriteSectionChange(FileTR.CreateSectionChange(fileTR, filPXDS, VD.globalStructureSettings.model, VD), VD.globalStructureSettings.model, taskInfo, files);
        }
        /// <summary>
        /// Builds element special characteristics from the reference temperatures and the mesh
        /// alone. From these it writes geotechnical solid spring data when there is any to write.
        /// The method returns true both when data is saved and when there is none. It returns false
        /// only when an exception occurs, and the exception itself is dropped.
        /// </summary>
        public static bool SDPCreate(ref FilesMy files, TaskInfo taskInfo, ref VelkaData VD)
        {
            bool is_ok = true;
            try 
            { 
                ElementsSpecialChar elementsSpecialChar = new ElementsSpecialChar();

                ElementsSpecialChar.FillData(
                    elementsSpecialChar,
                    VD.referenceTemperatures,
                    null,
                    null,
                    VD.mesh,
                    null,
                    null,
                    null,
                    null 
                    );
                // The spring degrees of freedom and their stiffness values are saved only if the
                // geotechnical models produce solid spring info for this model.
                if (VD.geotechnical_models.TryCreateGeotechSolidInfo(VD, elementsSpecialChar, out var spring_dof, out var spring_pound_in_per_degree))
                    VelkaData.Geotechnical_models.SaveGeotechSolidInfo(taskInfo, spring_dof, spring_pound_in_per_degree, files);
            }
            catch(Exception) 
            { 
                // Any exception from filling or saving is turned into a false result, so callers
                // see only success or failure.
                is_ok = false; 
            }
            return is_ok;
        }
    }
}
