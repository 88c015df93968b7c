/*
 * Produces the solver's input and restart files for one task. Some files are only added to the
 * in-memory Files collection: the .EE$ environment file, PROBAT, RXC and GIRD. Others are written
 * straight to disk (PARADC, FBI) or copied from the folders of earlier analyses (XYZ, CTRE,
 * transformation, BEC and INTN files). Earlier analyses are located through the task's dependency
 * list, and AnInfo.TryLoadAnInfo supplies their folder, FEM base type and linearity. Methods that
 * write to disk or copy files need the task's working folder to exist before they are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;

namespace SolverM
{
    /// <summary>
    /// Specifies settings for advanced static analysis.
    /// </summary>
    [Serializable()]
    public partial class Input
    {
        /// <summary>
        /// Provides representation of all input files into the solver.
        /// </summary>
        public SolverMc.FilesMy Files;

        /// <summary>
        /// Converts list of integers into string representation with sequence separated by a comma.
        /// </summary>
        /// <param name="list">List of integers to convert.</param>
        /// <returns>Converted string from list of integers.</returns>
        string ConvertToString(List<int> list)
        {
            // Joins the values with ", " and no trailing separator, so [3, 5, 7] becomes "3, 5,
            // 7". An empty list gives an empty string, and a single value gives just that value.
            string ret = string.Empty;
            for (int i = 0, n = list.Count; i < n; i++)
            {
                if (i > 0)
                {
                    ret += ", " + list[i];
                }
                else
                {
                    ret += list[i];
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates content of the .EE$ file - environment information file.
        /// </summary>
        /// <param name="taskInfo">Information about the independent task to solve.</param>
        public void CreateEeFile(MinorTask.TaskInfo taskInfo)
        {
            // prepare file content
            List<string> content = new List<string>();
            // Six lines in fixed order: system, name, working folder, program folder, dialog set
            // and a solved flag. Each entry carries its own newline, and the order matches the
            // options built by CreateEeArguments.
            content.Add(taskInfo.GetSystemProString() + Environment.NewLine);
            content.Add(taskInfo.name + Environment.NewLine);
            content.Add(taskInfo.WorkingFolder + Environment.NewLine);
            content.Add(taskInfo.ProgramFolder + Environment.NewLine);
            content.Add(taskInfo.GetDialogSet() + Environment.NewLine);
            // The solved value is always written as 0, the same as the "-solved 0" option in
            // CreateEeArguments.
            content.Add(0 + Environment.NewLine);
            // add file
            Files.AddFile(new FilesMy.File(taskInfo.name + ".EE$", content));
            // The same lines are stored a second time under the .EE$_16 name.
            // UnicodeEncoding(false, false) writes them as little-endian UTF-16 with no byte order
            // mark.
            Files.AddFile(new FilesMy.File(taskInfo.name + ".EE$_16", content, new System.Text.UnicodeEncoding(false, false)));
        }

        /// <summary>
        /// Creates XYZ file with deformed geometry.
        /// </summary>
        /// <param name="VD">Input geometry data.</param>
        /// <param name="destWorkingFolder">Destination folder to solve mesh geometry modification.</param>
        /// <param name="sourceRootWorkingFolder">Source root working folder of analysis.</param>
        /// <param name="name">Name of analysis.</param>
        /// <param name="dep">Dependencies of task.</param>
        public void ChangeXyzFile(ref VelkaData VD, string sourceRootWorkingFolder, string destWorkingFolder, string name, List<VelkaData.Dependency> dep, bool changeAlsoData = true)
        {
            // FindLastIndex means the last Mesh dependency is used when there are several. Without
            // any Mesh dependency the method does nothing.
            if (dep.FindLastIndex(x => x.typ == VelkaData.Dependency.type.Mesh) is var meshIndex && meshIndex > -1)
            {
                // Loads analysis info for every analysis id of that mesh dependency. If loading
                // fails, the method returns quietly and writes or copies no XYZ file.
                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(sourceRootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, name, dep[meshIndex].analysisId.Select(x => (int?)x.Item1).ToList(), out List<SolverMc.AnalysesInfo.AnInfo> anInfoList, false) is var loaded && loaded)
                {
                    // Only the first loaded analysis is tested. Deformed geometry is built only
                    // when it is both geometrically nonlinear and third order; any other case
                    // copies the existing XYZ file unchanged.
                    if (anInfoList[0].IsGeomNonlinear(VD.globalStructureSettings.nDigitsFormat) && anInfoList[0].IsThirdOrder(VD.globalStructureSettings.nDigitsFormat))
                    {
                        // only allow  mesh independently from nonlinear calculations
                        if (dep[meshIndex].analysisId.Count > 1)
                        {
                            // A deformed mesh may come from exactly one nonlinear third-order
                            // calculation. Several ids raise this exception before anything is
                            // written.
                            throw new Exception("Cannot take mesh from multiple calculations other then linear!");
                        }
                        // Reads three values per node for the dependency's analysis ids. The same
                        // argument position receives ndof in CreatePARADC.
                        double[,] deformation = FemBase.ReadDeformation(sourceRootWorkingFolder, name, dep[meshIndex].analysisId, anInfoList.Select(x => x.femBaseType).ToList(), null, true, 0, 3, false, null);

                        // The destination file is always named after the analysis with the .XYZ
                        // extension, inside destWorkingFolder.
                        string xyzDest = Path.Combine(destWorkingFolder, name + ".XYZ");
                        // With changeAlsoData, ModifyXyz changes the coordinates held in VD before
                        // they are written, and VD is passed by ref. Otherwise
                        // WriteToFileModifiedXyz receives the deformation directly, and the
                        // ModifyXyz call on VD is skipped.
                        if (changeAlsoData)
                        {
                            VD.mesh.xyz.ModifyXyz(deformation);
                            VD.mesh.xyz.WriteToFile(xyzDest);
                        }
                        else
                        {
                            VD.mesh.xyz.WriteToFileModifiedXyz(xyzDest, deformation);
                        }
                    }
                    else
                    {
                        // copy XYZ file from source folder
                        Mlink.CopyFiles(new List<string>() {"XYZ"}, string.Empty, name, anInfoList[0].folder, destWorkingFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a binary PARADC file holding ndof doubles per node. A node and DOF selected by
        /// the import settings gets the deformation read from sourceFolder minus the deformation
        /// read from destFolder; every other entry is 0. Selection starts from all nodes of the
        /// selected surfaces with one common mask. DOFs listed in the node, line and surface tables
        /// are then subtracted from that mask.
        /// </summary>
        public static void CreatePARADC(VelkaData.NodalLoad_deformation.ImportDeformation id, VelkaData.Mesh mesh, string nDigitsFormat, string sourceRootWorkingFolder, string sourceFolder, string destFolder, string name, int analysisId, int ndof)
        {
            // If the analysis info cannot be loaded, no file is created and no error is raised.
            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(sourceRootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, name, analysisId, out SolverMc.AnalysesInfo.AnInfo anInfoDest))
            {
                // Both reads use the same single analysis id with factor 1.0 and the same FEM base
                // type. They differ only in folder: this one reads sourceFolder, the next one
                // reads destFolder.
                double[,] deformationDest = FemBase.ReadDeformation(sourceFolder, name,
                    new() {(analysisId, 1.0)}, new() { anInfoDest.femBaseType }, null, false, 0, ndof, false, null);

                double[,] deformationSource = FemBase.ReadDeformation(destFolder, name,
                    new() {(analysisId, 1.0)}, new() { anInfoDest.femBaseType }, null, false, 0, ndof, false, null);

                // Maps each node id to the bit mask of DOFs whose deformation is transferred. Only
                // nodes present here can ever get a non-zero value.
                var nodalDisplacements = new Dictionary<int, int>();
                // set all selected surface nodes
                var selectedBmm = VelkaData.NodalLoad_deformation.ImportDeformation.ConvertToMapedBits(Functions.BitSet(0, 9));
                foreach (var sId in id.selected_surfaces)
                {
                    foreach (var nodeId in mesh.GetMacro2dNodes(sId))
                    {
                        // A node shared by several selected surfaces keeps the first entry. All
                        // entries carry the same mask, so the order of surfaces does not matter.
                        if (!nodalDisplacements.ContainsKey(nodeId))
                        {
                            nodalDisplacements.Add(nodeId, selectedBmm);
                        }
                    }
                }
                // remove all nodes specified in tables
                if (id.nodes is not null)
                {
                    // The tables can only clear bits. Ids that are not already in the map from the
                    // selected surfaces are skipped, so a table never adds a node.
                    foreach (var (ids, dofs, _) in id.nodes)
                    {
                        var bmms = VelkaData.NodalLoad_deformation.ImportDeformation.ConvertToMapedBits(dofs);
                        foreach (var nodeId in ids)
                        {
                            if (nodalDisplacements.ContainsKey(nodeId))
                            {
                                nodalDisplacements[nodeId] = Functions.BitSubtract(nodalDisplacements[nodeId], bmms);
                            }
                        }
                    }
                }
                if (id.lines is not null)
                {
                    foreach (var (ids, dofs, _) in id.lines)
                    {
                        var bmms = VelkaData.NodalLoad_deformation.ImportDeformation.ConvertToMapedBits(dofs);
                        foreach (var lineId in ids)
                        {
                            // Line tables expand to every node on the line, and each such node
                            // already in the map loses the listed DOFs.
                            foreach (var nodeId in mesh.lin.GetNodesOnLine(lineId))
                            {
                                if (nodalDisplacements.ContainsKey(nodeId))
                                {
                                    nodalDisplacements[nodeId] = Functions.BitSubtract(nodalDisplacements[nodeId], bmms);
                                }
                            }
                        }
                    }
                }
                if (id.surfaces is not null)
                {
                    foreach (var (ids, dofs, _) in id.surfaces)
                    {
                        var bmms = VelkaData.NodalLoad_deformation.ImportDeformation.ConvertToMapedBits(dofs);
                        foreach (var surfId in ids)
                        {
                            // Surface tables clear DOFs on all macro 2D nodes of the listed
                            // surfaces, the same way as the node and line tables.
                            foreach (var nodeId in mesh.GetMacro2dNodes(surfId))
                            {
                                if (nodalDisplacements.ContainsKey(nodeId))
                                {
                                    nodalDisplacements[nodeId] = Functions.BitSubtract(nodalDisplacements[nodeId], bmms);
                                }
                            }
                        }
                    }
                }

                // The file name carries the analysis id formatted with nDigitsFormat. For example,
                // name "A", id 12 and format "000" give "A.PARADC012".
                string paradcPath = Path.Combine(destFolder, name + ".PARADC" + analysisId.ToString(nDigitsFormat));

                using FileStream fs = new FileStream(paradcPath, FileMode.Create);
                using BinaryWriter bw = new BinaryWriter(fs);

                fs.Seek(0, SeekOrigin.Begin);

                // Rows of the deformation array are taken as nodes. A count different from the
                // mesh node count throws after FileMode.Create has already created the file, so an
                // empty PARADC file is left behind.
                int nodeCount = deformationDest.GetUpperBound(0) + 1;
                if (nodeCount != mesh.xyz.count)
                {
                    throw new Exception("Wrong number of elements for PARADC creation.");
                }
                int dof_count = ndof;
                // Layout is node by node, each node with ndof doubles, and no header. Row j is
                // treated as node id j + 1. For example, 2 nodes with ndof 3 give 6 doubles.
                for (int j = 0; j < nodeCount; j++)
                {
                    int nodeId = j + 1;
                    for (int dof = 0; dof < dof_count; dof++)
                    {
                        bool exists = nodalDisplacements.ContainsKey(nodeId) && Functions.BitIsSet(nodalDisplacements[nodeId], dof);
                        // Worked case: with the bit set, a value of 0.5 from sourceFolder and 0.2
                        // from destFolder gives 0.3. With the bit clear the entry is 0.
                        double value = exists ? deformationDest[j, dof] : 0;
                        if (exists && nodalDisplacements.ContainsKey(nodeId) && Functions.BitIsSet(nodalDisplacements[nodeId], dof))
                        {
                            value -= deformationSource[j, dof];
                        }
                        bw.Write(value);
                    }
                }
            }
        }

        /// <summary>
        /// Creates TRANS file - transformation matrices of Parasolid files.
        /// </summary>
        /// <param name="t">Task to create TRANS files for.</param>
        /// <param name="ti">Information about the task to solve.</param>
        public static void XTRANS(VelkaData.AnalysisTask t, MinorTask.TaskInfo ti, string nDigitsFormat)
        {
            // XTRANS copies transformation-matrix files and the CTRE, BEC and INTN files from an
            // earlier analysis folder into the working folder. Unlike ChangeXyzFile, FindIndex
            // here picks the first Mesh dependency.
            int meshIndex = t.analysis.dependency.FindIndex(x => x.typ == VelkaData.Dependency.type.Mesh);

            List<SolverMc.AnalysesInfo.AnInfo> anInfoList = null;
            bool loaded = false;

            // both lists must be of the same size and content
            if (SolverMc.Manager.Files.Nexx.OutputTr.Count != SolverMc.Manager.Files.Nexx.InputTr.Count)
            {
                throw new Exception("Wrong list of transformation matrices!");
            }

            if (meshIndex > -1)
            {
                // With a Mesh dependency, only the first analysis id of that dependency is loaded,
                // using the dependency's own AnInfo type. Without one, TransMatrices info is
                // loaded with no id list.
                loaded = SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, t.analysis.dependency[meshIndex].GetAnInfoType(),
                    ti.name, new List<int?>() { t.analysis.dependency[meshIndex].analysisId.First().Item1 }, out anInfoList, false);
            }
            else
            {
                loaded = SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(ti.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.TransMatrices, ti.name, null, out anInfoList, false);
            }


            // Unlike ChangeXyzFile, failing to load analysis info is an error here.
            if (!loaded)
            {
                throw new Exception("Unable to create Transformation matrices!");
            }

            // The CTRE file is copied once, and only if it exists in the first loaded analysis
            // folder.
            string CTREsource = Path.Combine(anInfoList[0].folder, ti.name + ".CTRE");
            if (File.Exists(CTREsource))
            {
                string CTREdest = Path.Combine(ti.WorkingFolder, ti.name + ".CTRE");
                if (File.Exists(CTREsource))
                {
                    Mlink.CopyFile(CTREsource, CTREdest);
                }
            }

            // loop over all transformation matrices
            for (int i = 0; i < SolverMc.Manager.Files.Nexx.OutputTr.Count; i++)
            {
                string sourceFileName;
                string baseTRfileName = ti.name + "." + SolverMc.Manager.Files.Nexx.InputTr[i];
                if (meshIndex > -1)
                {
                    // Nonlinear analyses, and FEM base type 11, always use the numbered source
                    // name without checking that the file exists. For example, name "A", extension
                    // "TRX", id 5 and format "000" give "A.TRX005". Linear analyses use the
                    // numbered name only when that file exists.
                    if (anInfoList[0].IsLinear(nDigitsFormat) == false || anInfoList[0].femBaseType == 11)
                    {
                        // Nonlinear analyses, typically, change file number in results
                        sourceFileName = ti.name + "." + SolverMc.Manager.Files.Nexx.OutputTr[i] + t.analysis.dependency[meshIndex].analysisId.First().Item1.ToString(nDigitsFormat);
                    }
                    else if (t.analysis.dependency.Count > 0 && File.Exists(Path.Combine(anInfoList[0].folder, ti.name + "." + SolverMc.Manager.Files.Nexx.OutputTr[i] + t.analysis.dependency[meshIndex].analysisId.First().Item1.ToString(nDigitsFormat))))
                    {
                        // Linear analysis, typically results in same file without file number extension
                        sourceFileName = ti.name + "." + SolverMc.Manager.Files.Nexx.OutputTr[i] + t.analysis.dependency[meshIndex].analysisId.First().Item1.ToString(nDigitsFormat);
                    }
                    else
                    {
                        // The fallback uses the InputTr extension without a number, so the source
                        // name equals the destination file name.
                        sourceFileName = baseTRfileName;
                    }
                }
                else
                {
                    // Without a Mesh dependency, every source file has the plain name built from
                    // the InputTr extension.
                    sourceFileName = baseTRfileName;
                }


                string sourcePath = Path.Combine(anInfoList[0].folder, sourceFileName);
                string destPath = Path.Combine(ti.WorkingFolder, baseTRfileName);

                // A missing source file is skipped silently. Each found file is copied twice: here
                // under the plain name, then under a name carrying an analysis id.
                if (File.Exists(sourcePath))
                {
                    Mlink.CopyFile(sourcePath, destPath);
                }

                // The suffix is this task's own analysis id, not the dependency id used for the
                // source name.
                baseTRfileName += t.analysis.id.ToString(nDigitsFormat); // ".1234"

                destPath = Path.Combine(ti.WorkingFolder, baseTRfileName);

                if (File.Exists(sourcePath))
                {
                    Mlink.CopyFile(sourcePath, destPath);
                }

                // copy reactions to solve vector() properties
                if (i == 0)
                {
                    sourcePath = Path.Combine(anInfoList[0].folder, ti.name + ".BEC");
                    destPath = Path.Combine(ti.WorkingFolder, ti.name + ".BEC");
                    if (File.Exists(sourcePath))
                    {
                        Mlink.CopyFile(sourcePath, destPath);
                    }
                    sourcePath = Path.Combine(anInfoList[0].folder, ti.name + ".INTN");
                    destPath = Path.Combine(ti.WorkingFolder, ti.name + ".INTN");
                    if (File.Exists(sourcePath))
                    {
                        Mlink.CopyFile(sourcePath, destPath);
                    }
                }

            }
        }

        /// <summary>
        /// Creates string with default arguments to diff_cal program, to calculate surfaces in 2D mesh.
        /// </summary>
        /// <param name="taskInfo">Information about the task to solve.</param>
        /// <returns>Created default arguments - options of program.</returns>
        public static string CreateEeArguments(MinorTask.TaskInfo taskInfo)
        {
            // Options follow the same order as the lines of CreateEeFile. The folders are quoted
            // so paths with spaces stay single arguments, and the result starts with a space.
            string optionsString = string.Empty;
            optionsString += " -system " + taskInfo.GetSystemProString();
            optionsString += " -name " + taskInfo.name;

            optionsString += " -work_dir \"" + taskInfo.WorkingFolder + "\"";
            optionsString += " -prg_dir \"" + taskInfo.ProgramFolder + "\"";
            optionsString += " -no_dlg " + taskInfo.GetDialogSet();
            optionsString += " -solved " + 0;
            optionsString += " -expect_calculation_state ON";
            return optionsString;
        }

        /// <summary>
        /// Creates PROBAT file and add it to the internal storage of files.
        /// Program for generating probabilistic solution merging.
        /// </summary>
        /// <param name="VD">Structural geometry model data.</param>
        /// <param name="task">Tasks to solve.</param>
        /// <param name="taskInfo">Information about the task to solve.</param>
        public void CreateProBatFile(VelkaData VD, List<VelkaData.Task> task, MinorTask.TaskInfo taskInfo)
        {
            List<string> content = new List<string>();
            // Nothing is added unless the merge type is Probat.
            if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat))
            {
                // moving loads
                var analysis = task[0] as VelkaData.AnalysisTask;
                if (analysis is not null)
                {
                    if (analysis.analysis.moving_loads is not null)
                    {
                        // The content is the count of MovingLoads loads followed by the numbers 1
                        // to n, one per line. For example, 3 loads give "3", "1", "2", "3". With
                        // no such loads the file holds just "0".
                        int nPositions = analysis.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).Count();
                        content.Add(nPositions + Environment.NewLine);
                        for (int i = 0; i < nPositions; i++)
                        {
                            content.Add((i + 1) + Environment.NewLine);
                        }
                        Files.AddFile(new FilesMy.File(taskInfo.name + ".PROBAT" + analysis.analysis.id.ToString(taskInfo.nDigitsFormat), content));
                    }
                    else
                    {
                        // probabilistic calculation
                        content.Add(task.Count + Environment.NewLine);
                        for (int i = 0; i < task.Count; i++)
                        {
                            analysis = (VelkaData.AnalysisTask)task[i];
                            content.Add(analysis.analysis.id + Environment.NewLine);
                        }
                        analysis = (VelkaData.AnalysisTask)task[0];
                        Files.AddFile(new FilesMy.File(taskInfo.name + ".PROBAT" + analysis.analysis.id.ToString(taskInfo.nDigitsFormat), content));
                    }
                }
            }
        }

        /// <summary>
        /// Creates FBI restart file, where takes deformations from the calculated analysis to the new one.
        /// </summary>
        /// <param name="VD">Structural geometry model data.</param>
        /// <param name="task">Tasks to solve.</param>
        /// <param name="taskInfo">Information about the task to solve.</param>
        /// <param name="neprHack">Backward compatible mode. Do not explain.</param>
        public void CreateFbiFile(VelkaData VD, List<VelkaData.Task> task, MinorTask.TaskInfo taskInfo, bool neprHack = false)
        {
            // An AnalysisTask with an All dependency writes FBI plus its analysis id, carrying
            // data over from an existing .FBI. An AnalysisTask without an All dependency writes
            // nothing. The plain .FBI with node ids is written only for a MeshTask.
            var analysis = task[0] as VelkaData.AnalysisTask;
            if (analysis is not null)
            {
                int depIndex = analysis.analysis.dependency.FindLastIndex(x => x.typ == VelkaData.Dependency.type.All);
                if (depIndex > -1)
                {
                    List<int> restraints = new List<int>();
                    List<int> initialState = new List<int>();

                    // From old file
                    string restartFile = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".FBI");
                    // The old file is optional. Without it the restraint list stays empty and the
                    // initial state holds only the id added below.
                    if (File.Exists(restartFile))
                    {
                        using FileStream fs = new FileStream(restartFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); ;
                        using BinaryReader br = new BinaryReader(fs); ;
                        br.BaseStream.Seek(0, SeekOrigin.Begin);
                        long[] pointers = new long[64];
                        Functions.Read(br, pointers);
                        // The old data is used only if the 64-entry pointer header has 1 in entry
                        // 0 and at least 64 in entry 1. Entry 5 points to the initial-state block
                        // and entry 6 to the restraint block; 0 means the block is absent. Each
                        // block is an int count followed by that many ints.
                        if (pointers[0] == 1 && pointers[1] >= 64)
                        {
                            if (pointers[5] > 0)
                            {
                                br.BaseStream.Seek(pointers[5], SeekOrigin.Begin);
                                int nPs = br.ReadInt32();
                                if (nPs > 0)
                                {
                                    int[] arr = new int[nPs];
                                    Functions.Read(br, arr);
                                    initialState = arr.ToList();
                                }
                            }
                            if (pointers[6] > 0)
                            {
                                // nallct
                                br.BaseStream.Seek(pointers[6], SeekOrigin.Begin);
                                int nr = br.ReadInt32();
                                if (nr > 0)
                                {
                                    int[] arr = new int[nr];
                                    Functions.Read(br, arr);
                                    restraints = arr.ToList();
                                }
                            }
                        }
                        br.Close();
                        fs.Close();
                    }

                    // for FEMCOMP restarted LINPS numbers
                    initialState.Add(analysis.analysis.dependency[depIndex].analysisId[0].Item1);
                    using FileStream sw = new FileStream(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".FBI" + analysis.analysis.id.ToString(taskInfo.nDigitsFormat)), FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    using BinaryWriter bw = new BinaryWriter(sw);
                    // The header is written first as a placeholder so the blocks start right after
                    // it. It is rewritten at the end, once their positions are known.
                    bw.BaseStream.Seek(0, SeekOrigin.Begin);
                    long[] Pointers = new long[64];
                    Pointers[0] = 1;
                    Pointers[1] = 64;
                    Functions.Write(bw, Pointers);

                    // The restraint block is written only when restraints were read, and
                    // Pointers[6] then holds its offset. Otherwise that entry stays 0.
                    if (restraints.Count > 0)
                    {
                        long Restralct_pointer = bw.BaseStream.Position;
                        Pointers[6] = Restralct_pointer;
                        bw.Write(restraints.Count);
                        Functions.Write(bw, restraints, 0);
                    }

                    // The initial-state block is always written and never empty, because one id
                    // was just added.
                    long periodics_pointer = bw.BaseStream.Position;
                    Pointers[5] = periodics_pointer;
                    bw.Write(initialState.Count);
                    Functions.Write(bw, initialState, 0);

                    // Rewriting the header from offset 0 stores the real block offsets; a reader
                    // depends on these pointers.
                    bw.BaseStream.Seek(0, SeekOrigin.Begin);
                    Functions.Write(bw, Pointers);
                    bw.Close();
                    sw.Close();
                }
            }
            else
            {
                if (task[0] is VelkaData.MeshTask meshTask)
                {
                    // Collects the ids of all nodes not flagged as ghost. If there are none, no
                    // file is written.
                    var nodeIds = VD.nodes.node
                        .Where(x => !x.ghost)
                        .Select(x => x.id).ToList();
                    if (nodeIds.Count > 0)
                    {
                        using FileStream sw = new FileStream(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".FBI"), FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        using BinaryWriter bw = new BinaryWriter(sw);
                        bw.BaseStream.Seek(0, SeekOrigin.Begin);
                        long[] Pointers = new long[64];
                        Pointers[0] = 1;
                        Pointers[1] = 64;
                        Functions.Write(bw, Pointers);
                        // In this branch the node id block is pointed to by entry 6, the same slot
                        // as restraints in the analysis branch. Entry 5 stays 0.
                        long periodics_pointer = bw.BaseStream.Position;
                        Pointers[6] = periodics_pointer;
                        bw.Write(nodeIds.Count);
                        Functions.Write(bw, nodeIds, 0);
                        bw.BaseStream.Seek(0, SeekOrigin.Begin);
                        Functions.Write(bw, Pointers);
                        bw.Close();
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Creates FBirx restart file with moving loads.
        /// </summary>
        /// <param name="VD">Structural geometry model data.</param>
        /// <param name="task">Tasks to solve.</param>
        /// <param name="taskInfo">Information about the task to solve.</param>
        public void CreateRxcFile(VelkaData VD, List<VelkaData.Task> task, MinorTask.TaskInfo taskInfo)
        {
            // Builds the RXC file in memory and adds it to Files only when there are moving loads.
            // It is never written to disk here.
            var analysis = task[0] as VelkaData.AnalysisTask;
            if (analysis is not null)
            {
                if (analysis.analysis.moving_loads is not null)
                {
                    int nPositions = analysis.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).Count();
                    if (nPositions > 0)
                    {
                        string fileName = taskInfo.name + ".RXC" + analysis.analysis.id.ToString(taskInfo.nDigitsFormat);

                        using MemoryStream ms = new();
                        using BinaryWriter binWriter = new(ms);

                        bool createdInMemoryStreamInformation = false;

                        binWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                        // The header has 20 longs, and entry 1 stores that length. Entry 3 is
                        // filled below with the offset of the moving-load block.
                        long[] Pointers = new long[20];
                        Pointers[0] = 1;
                        Pointers[1] = Pointers.Length;
                        Functions.Write(binWriter, Pointers);
                        // This repeats the count checked above, so here it is always positive and
                        // the block is always written.
                        int nmlp = analysis.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).Count();
                        if (nmlp > 0)
                        {
                            createdInMemoryStreamInformation = true;
                            long pointer = binWriter.BaseStream.Position;
                            var mlps = Functions.CreateSequence(nmlp, 1, 1);
                            Pointers[3] = pointer;
                            // The block is the record count, the value 24, then one record per
                            // sequence value from Functions.CreateSequence(nmlp, 1, 1). Each
                            // record is six ints: the value, the FEM base type, 1, then three
                            // zeros.
                            binWriter.Write(mlps.Count);
                            binWriter.Write(24);
                            var feMbasetype = analysis.GetFemBaseType(false);
                            foreach (var mlp in mlps)
                            {
                                binWriter.Write(mlp);
                                binWriter.Write((int)feMbasetype);
                                binWriter.Write(1);
                                binWriter.Write((int)0);
                                binWriter.Write((int)0);
                                binWriter.Write((int)0);
                            }
                        }

                        // The header is rewritten after the data so that Pointers[3] holds the
                        // block offset.
                        binWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                        Functions.Write(binWriter, Pointers);
                        binWriter.Close();
                        ms.Flush();

                        // add into stream files only if necessary
                        if (createdInMemoryStreamInformation)
                        {
                            // MemoryStream.ToArray still returns the bytes after the writer has
                            // closed the stream.
                            Files.AddFile(new FilesMy.File(fileName, ms.ToArray()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads RXC restart file with moving loads.
        /// </summary>
        /// <param name="filePath">Path to the RXC file where to load results.</param>
        /// <param name="ven">Data in file with RXC moving load.</param>
        public void LoadRxcFile(string filePath, out List<(int, int, int, int, int, int)> ven)
        {
            // Delegates to Results.LoadRxcFile. Each tuple has six ints, like each record written
            // by CreateRxcFile.
            Results.LoadRxcFile(filePath, out ven);
        }

        /// <summary>
        /// Creates GIRD file, where automatic mesh refinement is done within DIANA template.
        /// </summary>
        /// <param name="taskInfo">Information about the task to solve.</param>
        /// <param name="refinement">Mesh refinement set</param>
        public static void CreateGirdFile(MinorTask.TaskInfo taskInfo, VelkaData.IndependentMeshSettings.IndependentMeshRefinement refinement, SolverMc.FilesMy files)
        {
            // A GIRD file is produced only when an automatic refinement set exists.
            if (refinement.automaticGenexSet is not null)
            {
                // Example with refine_slave true, refine_master false, layers 3, style 2 and
                // max_tree_levels 4: "AUTO  1 0 3 2 4 1". The two flags each bring their own
                // leading space, so "AUTO" is followed by two spaces.
                var girdfileContent = $"AUTO {(refinement.automaticGenexSet.refine_slave ? " 1" : " 0")}{(refinement.automaticGenexSet.refine_master ? " 1" : " 0")} {refinement.automaticGenexSet.layers} {(int)refinement.automaticGenexSet.refinement_layers_style} {refinement.automaticGenexSet.max_tree_levels} 1{Environment.NewLine}";
                files.AddFile(new FilesMy.File(taskInfo.name + ".GIRD", girdfileContent));
            }
        }
    }
}
