/*
 * Generates the input files for an external solver from the model held in VelkaData: cut-line
 * definitions, cutting patterns, multi-cut pattern definitions, a binary list of load case
 * numbers, and section material text. Most Create methods build a list of text lines or a byte
 * array and register it through Files.AddFile under a task or given name plus an extension.
 * CreateDiscontinuitiesFiles works differently: it copies a .CRI file from a discontinuity working
 * folder into the task working folder, then runs RunFindCrack with log messages queued before and
 * after it. The text formats are keyword records such as SURF, TYPE, GDSC, PLANE and LINE, each
 * ending with Environment.NewLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.NewCommunication;
using static SolverM.VelkaData;
using System.IO;
using static SolverM.MinorTask;
using static SolverMc.Manager;
using static SolverM.VelkaData.Loads;

namespace SolverM
{
    public partial class Input
    {

        /// <summary>
        /// Only the first discontinuity in the list is read, because the loop bound is 1; any later
        /// entries are ignored.
        /// </summary>
        public void CreateDiscontinuitiesFiles(TaskInfo taskInfo, List<Discontinuity> discontinuity)
        {
            if (discontinuity.Count>0)
            {
                for (int i = 0; i < 1; i++)
                {
                    // The folder name is WorkingFolders.Discontinuity with the discontinuity id
                    // appended directly. For id 3, that prefix followed by "3" is looked up under
                    // the root working folder.
                    var work = Path.Combine(taskInfo.RootWorkingFolder, WorkingFolders.Discontinuity + discontinuity[i].id);
                    if (Directory.Exists(work))
                    {
                        var source = Path.Combine(work, taskInfo.name + ".CRI");
                        var dest = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".CRI");
                        SolverMc.Mlink.CopyFile(source, dest);
                    }
                }
            }

            // This check does not depend on the copy above. A .CRI already present in the working
            // folder also triggers the crack run, and if no .CRI exists nothing is logged.
            if (File.Exists(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".CRI")))
            {
                taskInfo.actions.EnqueueMy(new AddTextToLog("     Calculation of CRO file - start." + Environment.NewLine));
                MinorTask.RunFindCrack(taskInfo);
                taskInfo.actions.EnqueueMy(new AddTextToLog("     Calculation of CRO file - end." + Environment.NewLine));
            }

            return;
        }

        /// <summary>
        /// Writes one block of records per id in vd.lines.cutLines, in collection order. The file
        /// is registered only when there is at least one cut line, so an empty list produces no
        /// .CUTD file.
        /// </summary>
        public void CreateCutdFile(VelkaData vd, string name)
        {
            List<string> outFile = new List<string>();
            string N = string.Empty;
            var count = vd.lines.cutLines.Count;
            for (int i = 0; i < count; ++i)
            {
                int id = vd.lines.cutLines.ElementAt(i);
                // Every id in cutLines must resolve to a CutLine. For any other line type the
                // as-cast returns null, and the member access that follows throws.
                var cutLine = vd.lines.GetLineById(id) as VelkaData.CutLine;

                N = "SURF ";
                // An empty surface list on the cut line stands for every model surface. For
                // example, surfaces with ids 1, 2 and 5 give "SURF  1 2 5"; the double space comes
                // from the trailing space in "SURF ".
                if (cutLine.surface.Count > 0)
                {
                    for (int c = 0; c < cutLine.surface.Count; ++c)
                    {
                        N += " " + cutLine.surface[c];
                    }
                }
                else
                {
                    for (int j = 0; j < vd.surfaces.surface.Count; ++j)
                    {
                        N += " " + vd.surfaces.surface[j].id;
                    }
                }
                outFile.Add(N + Environment.NewLine);
                
                N = "TYPE ";
                outFile.Add(N + " 0" + Environment.NewLine);

                N = "GDSC ";
                // A GDSC record is written only for the geodesic and section types; any other type
                // value leaves it out.
                switch (cutLine.type)
                {
                    case VelkaData.CutLine.cut_line_types.geodesic:
                        outFile.Add(N + " 1" + Environment.NewLine);
                        break;
                    case VelkaData.CutLine.cut_line_types.section:
                        outFile.Add(N + " 0" + Environment.NewLine);
                        break;
                }
                N = "PLANE";
                // All coordinate arrays are flattened in order, each value formatted with six
                // decimals. For example, {0,0,1} becomes " 0.000000 0.000000 1.000000". The
                // decimal separator follows the current culture.
                for (int j = 0; j < cutLine.definiton_plane.Count; ++j)
                {
                    for (int c = 0; c < cutLine.definiton_plane[j].Length; c++)
                    {
                        N += " " + cutLine.definiton_plane[j][c].ToString("0.000000");
                    }
                }
                outFile.Add(N + Environment.NewLine);
                // UNIFY appears only when a tolerance is set. The value is written with its
                // default ToString.
                if (cutLine.multi_cut_tolerance != null)
                {
                    outFile.Add("UNIFY " + cutLine.multi_cut_tolerance.Value.ToString() + Environment.NewLine);
                }
                N = "LINE ";
                outFile.Add(N + " " + id + Environment.NewLine);
            }

            if (count > 0)
            {
                Files.AddFile(new SolverMc.FilesMy.File(name + ".CUTD", outFile));
            }
        }

        /// <summary>
        /// Writes one block per pattern: PATT with the pattern id and its line ids, SURF with the
        /// pattern's surfaces or all model surfaces when none are given, and LINE with the pattern
        /// lines that are not cut lines. Unlike .CUTD, this file is added even when there are no
        /// patterns.
        /// </summary>
        public void CreatePatdFile(VelkaData.CuttingPatternTask cutPat, VelkaData vd, string name)
        {
            List<string> outFile = new List<string>();
            string N = string.Empty;
            foreach (var pattern in cutPat.pattern)
            {
                N = "PATT " + pattern.id;
                foreach (var line in pattern.lines)
                {
                    N += " " + line;
                }
                outFile.Add(N + Environment.NewLine);

                N = "SURF ";
                if (pattern.Surfaces.Count > 0)
                {
                    pattern.Surfaces.ForEach(x => N += " " + x);
                }
                else
                {
                    vd.surfaces.surface.ForEach(x => N += " " + x.id);
                }
                outFile.Add(N + Environment.NewLine);

                N = "LINE ";
                foreach (var line in pattern.lines)
                {
                    if (!vd.lines.cutLines.Contains(line))
                    {
                        N += " " + line;
                    }
                }
                outFile.Add(N + Environment.NewLine);
            }

            Files.AddFile(new SolverMc.FilesMy.File(name + ".PATD", outFile));
        }

        /// <summary>
        /// Writes a block for each cut line whose multi-cut mode is not none. No file is added when
        /// cutLines is null, but an empty list, or one where every mode is none, still adds an
        /// empty .OPATD. The file goes through input.Files rather than this instance's Files.
        /// </summary>
        public void CreateOpatdFile(VelkaData VD, Input input, string name)
        {
            if (VD.lines.cutLines == null)
            {
                return;
            }
            List<string> outFile = new List<string>();

            string N = string.Empty;
            foreach (var id in VD.lines.cutLines)
            {
                var cutLine = VD.lines.GetLineById(id) as VelkaData.CutLine;
                if (cutLine.multi_cut == VelkaData.CutLine.multi_cuts.none)
                    continue;

                N = "TYPE ";
                // Mode codes are 1 for parallel, 2 for rotated and 3 for according_guideline.
                switch (cutLine.multi_cut)
                {
                    case VelkaData.CutLine.multi_cuts.parallel:
                        outFile.Add(N + " 1" + Environment.NewLine);
                        break;
                    case VelkaData.CutLine.multi_cuts.rotated:
                        outFile.Add(N + " 2" + Environment.NewLine);
                        break;
                    case VelkaData.CutLine.multi_cuts.according_guideline:
                        outFile.Add(N + " 3" + Environment.NewLine);
                        break;
                }

                // Unlike .CUTD, there is no fallback to all model surfaces here; an empty surface
                // list gives a bare "SURF ".
                N = "SURF ";
                for (int c = 0; c < cutLine.surface.Count; ++c)
                {
                    N += " " + cutLine.surface[c];
                }

                outFile.Add(N + Environment.NewLine);

                N = "GDSC ";
                switch (cutLine.type)
                {
                    case VelkaData.CutLine.cut_line_types.geodesic:
                        outFile.Add(N + " 1" + Environment.NewLine);
                        break;
                    case VelkaData.CutLine.cut_line_types.section:
                        outFile.Add(N + " 0" + Environment.NewLine);
                        break;
                }

                // UNIFY is fixed at 0.01 here; the cut line's own multi_cut_tolerance goes to the
                // TOL record instead.
                outFile.Add("UNIFY 0.01" + Environment.NewLine);
                N = "PLANE";
                for (int j = 0; j < cutLine.definiton_plane.Count; ++j)
                {
                    for (int c = 0; c < cutLine.definiton_plane[j].Length; c++)
                    {
                        // Coordinates use the default ToString, not the six-decimal format that
                        // .CUTD uses.
                        N += " " + cutLine.definiton_plane[j][c];
                    }
                }
                outFile.Add(N + Environment.NewLine);
                // LEFT and RIGHT -1 are written for the parallel and guideline modes and left out
                // for rotated.
                if (cutLine.multi_cut != VelkaData.CutLine.multi_cuts.rotated)
                {
                    N = "LEFT ";
                    outFile.Add(N + " -1" + Environment.NewLine);
                    N = "RIGHT";
                    outFile.Add(N + " -1" + Environment.NewLine);
                }

                N = "WIDTH ";
                outFile.Add(N + " " + cutLine.multi_cut_width + Environment.NewLine);

                N = "TOL  ";
                // If the tolerance is null, the concatenation adds an empty string, so the record
                // has no value after "TOL".
                outFile.Add(N + " " + cutLine.multi_cut_tolerance + Environment.NewLine);
                N = "ROT  ";
                outFile.Add(N + " 1" + Environment.NewLine);
                // The rotated mode adds a full 360-degree ANGLE. The guideline mode describes the
                // guideline's geometry through LTYPE and LNODE records.
                switch (cutLine.multi_cut)
                {
                    case VelkaData.CutLine.multi_cuts.rotated:
                        N = "ANGLE";
                        outFile.Add(N + " 360" + Environment.NewLine);
                        break;
                    case VelkaData.CutLine.multi_cuts.according_guideline:
                        N = "LTYPE";
                        // The LTYPE code comes from the runtime class of the guideline: 1 for
                        // straight, 2 for arc, 3 for spline. Any other class writes LTYPE with no
                        // code.
                        var defLine = VD.lines.GetLineById(cutLine.multi_cut_def_line);
                        if (defLine is VelkaData.Straight_line)
                        {
                            N += " 1";
                        }
                        else if (defLine is VelkaData.Arc_line)
                        {
                            N += " 2";
                        }
                        else if (defLine is VelkaData.Spline_line)
                        {
                            N += " 3";
                        }
                        outFile.Add(N + Environment.NewLine);

                        // One LNODE record is written per node of the guideline, followed by one
                        // per additional node. Additional nodes are looked up by id in VD.nodes,
                        // and First throws if no node has that id.
                        for (int j = 0; j < defLine.node.Count; ++j)
                        {
                            N = "LNODE";
                            for (int c = 0; c < defLine.node[j].coordinate.Length; c++)
                            {
                                N += " " + defLine.node[j].coordinate[c];
                            }
                            outFile.Add(N + Environment.NewLine);
                        }
                        for (int j = 0; j < defLine.addnodes.Count; ++j)
                        {
                            N = "LNODE";
                            var node = VD.nodes.node.First(x => x.id == defLine.addnodes[j]);
                            for (int c = 0; c < node.coordinate.Length; c++)
                            {
                                N += " " + node.coordinate[c];
                            }
                            outFile.Add(N + Environment.NewLine);
                        }
                        break;
                }
            }

            input.Files.AddFile(new SolverMc.FilesMy.File(name + ".OPATD", outFile));
        }

        /// <summary>
        /// Collects load case numbers and writes them as a BinaryWriter stream: the count first,
        /// then each number as a 32-bit little-endian integer.
        /// </summary>
        public void CreateNxlFile(VelkaData VD, List<VelkaData.Task> tasks, TaskInfo taskInfo)
        {
            List<int> nonlin = new List<int>();

            switch (tasks[0])
            {
                // When the first task is a static unit-load analysis, the numbers are 1 through n,
                // where n is that task's load count. Any remaining tasks are not examined.
                case AnalysisTask task when task.analysis.settings is StaticAnalysisUnitLoad:
                    for (int i=0; i<task.analysis.loads.Count; ++i)
                    {
                        nonlin.Add(Convert.ToInt32(i + 1));
                    }
                    break;
                default:
                    for (int j = 0; j < tasks.Count; ++j)
                    {
                        switch (tasks[j])
                        {
                            case AnalysisTask task:
                                // A task with d moving loads adds 1 through d; a task without
                                // moving loads adds its analysis id. For example, a first task
                                // with 3 moving loads and a second task with none and id 12 give
                                // 1, 2, 3, 12, stored after the count 4.
                                var d = task.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).Count();
                                if (d > 0)
                                {
                                    for (int i=0; i< d; ++i)
                                    {
                                        nonlin.Add(Convert.ToInt32(i + 1));
                                    }
                                }
                                else
                                {
                                    nonlin.Add(Convert.ToInt32(task.analysis.id));
                                }
                                break;
                        default:
                            // Any task in the list that is not an analysis task stops generation
                            // with an exception.
                            throw new Exception("NXL file shall be generated only for Analysis tasks.");
                        }
                    }
                    break;
            }

            if (nonlin != null)
            {
                using (var ms = new MemoryStream())
                {
                    BinaryWriter BinWriteData = new BinaryWriter(ms);
                    BinWriteData.Write(nonlin.Count);

                    foreach (var nl in nonlin)
                    {
                        BinWriteData.Write(nl);
                    }
                    BinWriteData.Flush();
                    // Flush pushes any buffered bytes into the memory stream before ToArray takes
                    // the bytes.
                    Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".NXL", ms.ToArray()));
                }
            }
            else
            {
             throw new Exception("NXL file shall be generated only for Analysis tasks.");
            }
        }

        public void CreateDiscontinuitesXFEM(VelkaData VD, VelkaData.Task[] tasks, MinorTask.TaskInfo taskInfo)
        {

        }

        /// <summary>
        /// Delegates to Section_geometry.CreateMatcsString, passing the geometry and the optional
        /// action queue for logging.
        /// </summary>
        public static List<string> CreateMatcsString(Section_geometry sectionGeometry, VelkaData.Materials materials, MyQueue<NewCommunication.Action> actions = null)
        {
            return Section_geometry.CreateMatcsString(sectionGeometry, actions);
        }

        /// <summary>
        /// Stores the generated material text under the name returned by CreateFemTorsName with the
        /// .MATCSX extension, and always returns true.
        /// </summary>
        public bool CreateMatcs(TaskInfo ti, VelkaData.SectionTask t, Input input, VelkaData VD)
        {
            var matcs = VelkaData.Section_geometry.CreateMatcsString(t.sectionGeometry, ti.actions);
            Files.AddFile(new SolverMc.FilesMy.File(t.sectionGeometry.CreateFemTorsName() + ".MATCSX", matcs));
            return true;
        }
    }
}
