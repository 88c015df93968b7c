/*
 * Writes and reads small per-task info files in the Info folder under the root working folder, and
 * cleans up the per-task error logs after calculation. Write picks a file name and a text body for
 * each task of a MinorTask and writes them. It also starts a matching _ERR log with a header line,
 * and for derived sections copies the text into the original section's SeRe folder. Read reloads
 * those infos in task order, using TryGetAnInfoType to pick the kind. PostCalc walks them to move
 * or delete the _ERR logs, retrying on IO errors. The two static lock objects serialize file
 * writes that several threads may reach.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static SolverM.VelkaData;

namespace SolverM
{
    public class AnalysesInfo
	{
        /// <summary>
        /// Guards creating the info file and its _ERR log, but only once a curve fitting file name
        /// has been set in the loop of Write; other tasks write without it.
        /// </summary>
        public static object zamek = new object();
        /// <summary>
        /// Guards creating the SeRe folder and writing a section reference file, which several
        /// Write calls may target for the same original section.
        /// </summary>
        public static object zamek_section_reference = new object();

        /// <summary>
        /// Maps a task to the info kind used for its file name and lookup. MeshTask and
        /// CuttingPatternTask both map to Mesh, and MinCurvatureTask maps to GeotechnicSurfaces.
        /// CleanTask still assigns Analysis but returns false. Any other type throws, with the task
        /// serialized to JSON in the message.
        /// </summary>
        public static bool TryGetAnInfoType(VelkaData.Task task, out SolverMc.AnalysesInfo.e_type AnInfoType)
        {
            bool success = false;
            switch(task)
            {
                case MeshTask t_mesh:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Mesh;
                    success = true;
                    break;
                case CuttingPatternTask t_cut_pattern:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Mesh;
                    success = true;
                    break;
                case SubStructureTask t_sub:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.SubStructure;
                    success = true;
                    break;
                case AnalysisTask t_an:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Analysis;
                    success = true;
                    break;
                case SectionTask t_sec:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Section;
                    success = true;
                    break;
                case DiscontinuityTask t_disc:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Discontinuity;
                    success = true;
                    break;
                case TransMatricesTask t_transm:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.TransMatrices;
                    success = true;
                    break;
                case NodalConstraintsTask t_ncs:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.NodalConstraints;
                    success = true;
                    break;
                case CurveFittingTask t_curve_f:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.CurveFitting;
                    success = true;
                    break;
                case MinCurvatureTask t_min_c:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.GeotechnicSurfaces;
                    success = true;
                    break;
                case CleanTask t_clean:
                    AnInfoType = SolverMc.AnalysesInfo.e_type.Analysis;
                    break;
                default:
                    throw new Exception($"Unknown task type: { JsonConvert.SerializeObject(task, Formatting.None) }");
            }
            return success;
        }

        /// <summary>
        /// Writes a three-line version file into the Info folder, creating the folder if needed: a
        /// leading 1, the fixed value below, and the assembly file version. SolverMc derives the
        /// file name from name.
        /// </summary>
        public static void WriteVersion(string name, string RootWorkingFolder)
        {
            string info_folder = Path.Combine(RootWorkingFolder, "Info");

            if (!Directory.Exists(info_folder))
            {
                Directory.CreateDirectory(info_folder);
            }

            string info_name = SolverMc.AnalysesInfo.GetVersionInfoFileName(name);
            string version = SolverMc.Functions.GetAssemblyFileVersion();
            object date = 20260720;
            string info_text = "1" + Environment.NewLine +
                                $"{date}" + Environment.NewLine +
                                $"{ version }" + Environment.NewLine;

            // The text always starts with 1 and so is never blank; in practice this check only
            // skips a blank file name.
            if (!string.IsNullOrWhiteSpace(info_text) && !string.IsNullOrWhiteSpace(info_name))
            {
                SolverMc.Functions.WriteAllText(Path.Combine(info_folder, info_name), info_text);
            }
        }

        public static void Write(string name, string RootWorkingFolder, string WorkingFolder, MinorTask t, out List<string> errorFile)
        {
            errorFile = new List<string>(t.task.Count);
            string info_folder = Path.Combine(RootWorkingFolder, "Info");

            if (!Directory.Exists(info_folder))
            {
                Directory.CreateDirectory(info_folder);
            }

            string curveFittingFile = string.Empty;
            (int id, int id_org, int? id_org2)? sec = null;
            string middlePath = string.Empty;

            for (int i = 0; i < t.task.Count; i++)
            {
                string info_text = string.Empty;
                string info_name = string.Empty;

                switch (t.task[i])
                {
                    case SubStructureTask sub_t:
                        info_name = SolverMc.AnalysesInfo.GetSubStructureInfoFileName(name, sub_t.subAnalysisId);
                        // For a task carrying a substructure, the info points at the parent of
                        // WorkingFolder rather than WorkingFolder itself.
                        string substructureFolder = sub_t.substructure != null ? Path.GetDirectoryName(WorkingFolder) : WorkingFolder;
                        // Strips the root plus separator to get a relative path, e.g. root C:\w
                        // and WorkingFolder C:\w\S1\A with a substructure give the parent C:\w\S1,
                        // hence S1. A folder equal to the root has no trailing separator, so it
                        // stays absolute.
                        middlePath = substructureFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine +
                                    $"{ sub_t.analysis.tag }" + Environment.NewLine;
                        break;

                    case AnalysisTask an_t:
                        info_name = SolverMc.AnalysesInfo.GetAnalysisInfoFileName(name, an_t.analysis.id);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine +
                                    $"{ an_t.GetFemBaseType(true).ToString() }" + Environment.NewLine +
                                    $"{ an_t.analysis.tag }" + Environment.NewLine;
                        break;

                    case MeshTask mesh_t:
                        info_name = SolverMc.AnalysesInfo.GetMeshInfoFileName(name);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;
                    case CuttingPatternTask cut_pattern_t:
                        // Cutting patterns use the mesh info file name, so they share one info
                        // file with a mesh task of the same name.
                        info_name = SolverMc.AnalysesInfo.GetMeshInfoFileName(name);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;

                    case SectionTask sec_t:
                        // Only sections derived from another one set sec, and nothing clears it
                        // for later tasks in the loop.
                        if(sec_t.sectionGeometry.id_org != null)
                        {
                            sec = (sec_t.sectionGeometry.id, sec_t.sectionGeometry.id_org.Value, sec_t.sectionGeometry.section2?.section_id);
                        }

                        info_name = SolverMc.AnalysesInfo.GetSectionInfoFileName(name, sec_t.sectionGeometry.id);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");
                        
                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine +
                                    $"{ sec_t.sectionGeometry.id.ToString() }" + Environment.NewLine;

                        // A blank AnInfoString is recorded as DefinedInInput, so the fourth line
                        // is never empty.
                        string anInfoSecGeo = sec_t.sectionGeometry.AnInfoString();
                        if (string.IsNullOrWhiteSpace(anInfoSecGeo))
                        {
                            info_text += "DefinedInInput" + Environment.NewLine;
                        }
                        else
                        {
                            info_text += anInfoSecGeo + Environment.NewLine;
                        }
                        break;

                    case DiscontinuityTask disc_t:
                        info_name = SolverMc.AnalysesInfo.GetDiscontinuityInfoFileName(name, disc_t.discontinuity.id);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;

                    case TransMatricesTask transm_t:
                        info_name = SolverMc.AnalysesInfo.GetTransMatricesInfoFileName(name);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;

                    case NodalConstraintsTask ncs_t:
                        info_name = SolverMc.AnalysesInfo.GetNodalConstraintInfoFileName(name, ncs_t.nodal_constraint.id);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");
                        
                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;

                    case CurveFittingTask cf_t:
                        // Once this name is set, the rest of the loop writes under the zamek lock,
                        // and the _ERR log is placed beside the fitting file in the working
                        // folder.
                        curveFittingFile = cf_t.fittingFunction.GetFileName(name);
                        info_name = SolverMc.AnalysesInfo.GetCurveFittingInfoFileName(name);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;

                    case MinCurvatureTask min_c_t:
                        info_name = SolverMc.AnalysesInfo.GetGeotechnicSurfacesInfoFileName(name, min_c_t.model.id);
                        middlePath = WorkingFolder.Replace(RootWorkingFolder + Path.DirectorySeparatorChar, "");

                        info_text = "1" + Environment.NewLine +
                                    $"{ middlePath }" + Environment.NewLine;
                        break;
                    // A clean task leaves both strings empty, so nothing is written and no _ERR
                    // path is added.
                    case CleanTask cln_t:
                        break;
                    default:
                        throw new Exception($"Unexpected type { JsonConvert.SerializeObject(t.task[i], Formatting.None) } in {nameof(AnalysesInfo)}.{nameof(Write)}().");
                }
                if (!string.IsNullOrWhiteSpace(info_text) && !string.IsNullOrWhiteSpace(info_name))
                {
                    // locked records whether Monitor.Enter ran, so the finally block exits the
                    // lock only when it was taken, even if a write throws.
                    var locked = false;
                    if (!string.IsNullOrWhiteSpace(curveFittingFile))
                    {
                        Monitor.Enter(zamek);
                        locked = true;
                    }
                    try
                    {
                        string info_file = Path.Combine(info_folder, info_name);
                        SolverMc.Functions.WriteAllText(info_file, info_text);
                        string errFile = info_file + "_ERR";

                        if (!string.IsNullOrWhiteSpace(curveFittingFile))
                        {
                            // For curve fitting the log goes to root/middlePath/fitting file name
                            // + _ERR instead of beside the info file.
                            errFile = Path.Combine(RootWorkingFolder, middlePath, curveFittingFile + "_ERR");
                        }

                        errorFile.Add(errFile);
                        // The log starts with a header line that LogLineStart builds from the
                        // task.
                        SolverMc.Functions.WriteAllText(errFile, $"-------------------- {MinorTask.TaskInfo.LogLineStart(t.task[i])} Log Start --------------------" + Environment.NewLine);
                    }
                    finally
                    {
                        if (locked)
                        {
                            Monitor.Exit(zamek);
                        }
                    }

                    // section reference inside section folder
                    if (sec != null)
                    {
                        // Both the original section and, when present, the second section get a
                        // reference file.
                        List<int> secIds = new List<int>(2) { sec.Value.id_org };
                        if (sec.Value.id_org2 != null)
                        {
                            secIds.Add(sec.Value.id_org2.Value);
                        }
                        foreach (int secId in secIds)
                        {
                            // Sections whose info cannot be loaded are skipped without error.
                            if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Section, name, secId, out SolverMc.AnalysesInfo.AnInfo mainSecInfo))
                            {
                                string sr_folder = Path.Combine(RootWorkingFolder, mainSecInfo.folder, "SeRe");
                                // The reference file is named name.guid of the MinorTask inside
                                // the original section's SeRe folder, giving one file per
                                // MinorTask and original section.
                                string sr_name = Path.Combine(sr_folder, name + "." + t.Task.guid.ToString());

                                // An existing reference is left unchanged; this existence check
                                // runs before the lock is taken.
                                if (!System.IO.File.Exists(sr_name))
                                {
                                    lock (zamek_section_reference)
                                    {
                                        if (!Directory.Exists(sr_folder))
                                        {
                                            Directory.CreateDirectory(sr_folder);
                                        }

                                        SolverMc.Functions.WriteAllText(sr_name, info_text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the info of each task in t in the same order, so infos[i] belongs to t.task[i], as
        /// PostCalc relies on. The result of TryGetAnInfoType is ignored, so a CleanTask is looked
        /// up as Analysis, and each loaded info is added whatever TryLoadAnInfo returns. Creates
        /// the Info folder if it is missing.
        /// </summary>
        public static List<SolverMc.AnalysesInfo.AnInfo> Read(string name, string RootWorkingFolder, MinorTask t)
        {
            List<SolverMc.AnalysesInfo.AnInfo> infos = new List<SolverMc.AnalysesInfo.AnInfo>();
            string info_folder = Path.Combine(RootWorkingFolder, "Info");
            if (!Directory.Exists(info_folder))
            {
                Directory.CreateDirectory(info_folder);
            }

            for (int i = 0; i < t.task.Count; i++)
            {
                TryGetAnInfoType(t.task[i], out SolverMc.AnalysesInfo.e_type type);
                SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, type, name, t.task[i].GetInternalId(), out SolverMc.AnalysesInfo.AnInfo info);
                infos.Add(info);
            }

            return infos;
        }

        /// <summary>
        /// After calculation, handles the _ERR log of each task that is marked ok and has an info.
        /// With debug the log becomes, or is appended to, a _LOG file; then the _ERR file is
        /// deleted. ok needs an entry per task and is updated in place. Returns the IO error text
        /// only if the last task needing cleanup failed all its retries; a later success clears it.
        /// </summary>
        public static string PostCalc(string name, string RootWorkingFolder, MinorTask t, List<bool> ok, bool debug)
		{
			string message = string.Empty;
			List<SolverMc.AnalysesInfo.AnInfo> infos = Read(name, RootWorkingFolder, t);

			for (int i = 0; i < t.task.Count; i++)
			{
				if (ok[i] && infos[i] != null)
				{
					string output_info_errorfile = infos[i].filePath + "_ERR";
                    // Curve fitting logs get a _guid suffix on the _LOG name, so fittings sharing
                    // one info file keep separate debug logs.
                    string curveFile = infos[i].typ == SolverMc.AnalysesInfo.e_type.CurveFitting ? $"_{t.task[i].guid}" : string.Empty;
                    if (File.Exists(output_info_errorfile))
                    {
                        bool fail = true;
						// Up to 10 attempts, one second apart. A failure on the tenth still sleeps
						// a second before the loop ends, so a locked file costs about 10 s.
						int tries = 10;
						int iTry = 0;
						while (iTry < tries)
						{
							iTry++;
							try
							{
                                if (debug)
                                {
                                    var output_info_debugfile = infos[i].filePath + "_LOG" + curveFile;
                                    if (!File.Exists(output_info_debugfile))
                                    {
                                        // debug file does not exist yet
                                        File.Move(output_info_errorfile, output_info_debugfile);
                                    }
                                    else
                                    {
                                        // debug file exists, append the log to it
                                        File.AppendAllText(output_info_debugfile, File.ReadAllText(output_info_errorfile, Encoding.UTF32), Encoding.UTF32);
                                    }
                                }
                                // After a move the _ERR file is already gone; after an append it
                                // still exists and is removed here. Without debug it is always
                                // deleted. The append reads and writes UTF-32.
                                if (!debug || File.Exists(output_info_errorfile))//File.Move can delete old file
                                {
                                    File.Delete(output_info_errorfile);
                                }

                                fail = false;
                                ok[i] = true;
                                message = string.Empty;
                            }
                            catch (Exception ex)
							{
								// Only the last failed attempt marks the task failed and records
								// the message; earlier exceptions just lead to another try.
								if(iTry == tries)
								{
									ok[i] = false;
									message = $"System.IO error: {ex.Message}";
								}
							}
							if (!fail)
							{
								break;
							}

							Thread.Sleep(1000);
						}
					}
				}
			}

			return message;
		}
	}
}
