/*
 * Groups one or more VelkaData.Task items that share a VD_data model and runs them through
 * external solver, mesher and section processes. The first entry of the task list is the primary
 * task; other tasks join it through TryAddAditionalTask and are dropped again by ReverseMerging. A
 * TaskInfo built from a MinorTask works out spec and merge bit masks, result file extensions, the
 * working folder and the list of solver parts. The static Run method then dispatches on the task
 * type to RunAnalysis, RunMesh or RunSection, and RunAnalysis goes either to RunSolver or to the
 * iterative Run2dSoil loop. RunSolver starts one process per solver part, in series, and turns
 * their results into one bool per merged task, while RequiredRam separately estimates memory in
 * bytes.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static SolverM.NewCommunication;

namespace SolverM
{
	/// <summary>
	/// Holds the task list, the shared model and run options; TaskInfo copies useAllCores,
	/// resources and the task list when it is built from an instance.
	/// </summary>
	public class MinorTask
	{

		/// <summary>
		/// Index 0 is the primary task, and every later entry was appended by TryAddAditionalTask
		/// or by CreateMinorTask_ArtifitialDef, which fills the list directly.
		/// </summary>
		public List<VelkaData.Task> task { get; private set; } = [];
		/// <summary>
		/// Reading Task on an empty list throws, because the List indexer rejects index 0 when
		/// Count is 0.
		/// </summary>
		public VelkaData.Task Task {
			get
			{
				return task[0];
			}
			private set
			{
				// The private setter may only supply the first element, so the constructor is the
				// one place that seeds the list through it.
				if (task.Count > 0)
				{
					throw new Exception("Forbidden acces to MinorTask.Task element");
				}
				task.Add(value);
			}
		}
		public VelkaData.VD_data vd { get; private set; }
		public bool useAllCores;
		public bool limitedRam;
		/// <summary>
		/// CreateMinorTask_ArtifitialDef copies this reference, not a new Resources object, so both
		/// MinorTasks then refer to the same instance.
		/// </summary>
		public MinorTasks.Resources resources { get; set; } = new MinorTasks.Resources(); 
		public int set { get; set; }
		private System.Action UpdateMasterVdBuffer { get; set; }
		private Guid? orgTaskMovedTo = null;// not null if MinorTask was merged with another MinorTask, is set to guid of a new master task, to which was the MinorTask merged;


		/// <summary>
		/// Leaves task empty; CreateMinorTask_ArtifitialDef uses this constructor and then adds its
		/// clones straight to the list, which can hold several entries.
		/// </summary>
		public MinorTask()
		{
		}

		/// <summary>
		/// Assigning through the Task setter makes the list hold exactly this one task.
		/// </summary>
		public MinorTask(VelkaData.Task task, VelkaData.VD_data vd)
		{
			this.Task = task;
			this.vd = vd;
		}

		public void SetVd(VelkaData.VD_data vd)
		{
			this.vd = vd;
		}

		/// <summary>
		/// Looks the task up by guid in the master task's model, and the new MinorTask shares the
		/// master's VD_data object.
		/// </summary>
		public static MinorTask CreateMinorTask(MasterTask mt, Guid guid)
		{
			return new MinorTask(mt.vd.vd.tasks.GetTask(guid), mt.vd);
		}
		/// <summary>
		/// Builds a second MinorTask from deep clones of the tasks that are marked in cRun and are
		/// analysis tasks with an artificial visualization shape and at least one modification
		/// surface; cRunMap records each clone's index in mt.task. For example, cRun
		/// [true,false,true] with tasks 0 and 2 qualifying gives two clones and cRunMap [0,2]. cRun
		/// needs at least as many entries as mt.task. Returns true only when at least one task
		/// qualified and every load case was created.
		/// </summary>
		public static bool CreateMinorTask_ArtifitialDef(MinorTask mt, List<bool> cRun, out MinorTask ven, out List<int> cRunMap)
		{
			bool success = false;
			ven = new ();
			cRunMap = new();
			for (int i = 0; i < mt.task.Count; i++)
			{
				if (cRun[i])
				{
					if(mt.task[i] is VelkaData.AnalysisTask aTask)
					{
						if (aTask.analysis.artificial_shape_for_visualization != null)
						{
							// The null-conditional Count check is false when modification or
							// surfaces is null, so only tasks with a non-null surface list reach
							// the loop that walks those surfaces.
							if (aTask.analysis.modification?.surfaces?.Count > 0)
							{
								ven.task.Add(VelkaData.DeepClone(aTask));
								cRunMap.Add(i);
							}
						}
					}
				}
			}
			ven.vd = mt.vd;
			ven.set = mt.set;
			ven.useAllCores = mt.useAllCores;
			ven.limitedRam = mt.limitedRam;
			ven.resources = mt.resources;
			for (int i = 0; i < ven.task.Count; i++)
			{
				VelkaData.AnalysisTask aTask = (VelkaData.AnalysisTask)ven.task[i];
				// The modification is cloned once more before its surfaces are changed, so the
				// semirigid reset below is applied to this copy.
				aTask.analysis.modification = VelkaData.DeepClone(aTask.analysis.modification);
				for (int j = 0; j < aTask.analysis.modification.surfaces.Count; j++)
				{
					if(aTask.analysis.modification.surfaces[j].semirigid_diaph_type != null)
					{
						aTask.analysis.modification.surfaces[j].Set_semirigid_diaph_type(null);
					}
				}
				// On the first failed load case the loop stops, so later clones keep their
				// original loads and the method returns false.
				if (!VelkaData.LoadCase.CreateLoadCase(out VelkaData.LoadCase loadCase2, 0, 0, importDeformation: aTask.analysis.artificial_shape_for_visualization))
				{
					success = false;
					break;
				}
				else
				{
					success = true;
					aTask.analysis.loads.Clear();
					// Replaces all loads with one StaticalLoads that carries the load case built
					// from the artificial shape, with empty lists and a null passed for the other
					// inputs.
					aTask.analysis.loads.Add(new VelkaData.StaticalLoads(new List<Tuple<int, double>>(), new List<int>(), null, ven.vd.vd, 1, manualLc: loadCase2));
				}
			}

			return success;

		}

		/// <summary>
		/// Only Mesh, CurveFitting, Section and NodalConstraints refresh the model buffer; the
		/// listed analysis-side types do nothing, and any other type throws. The switch looks only
		/// at the primary task.
		/// </summary>
		public void CallAtTheEnd()
		{
			switch (Task.type)
			{
				case e_task.Mesh:
				case e_task.CurveFitting:
				case e_task.Section:
				case e_task.NodalConstraints:
					vd.UpdateVdBuffer();
					break;
				case e_task.Analysis:
				case e_task.Clean:
				case e_task.Discontinuity:
				case e_task.TransMatrices:
				case e_task.CuttingPattern:
				case e_task.GeotechnicalSurfaces:
				case e_task.SubStructure:
					break;
				default:
					throw new NotImplementedException("Unsupported task type: " + Task.type + "!");
			}
		}


		/// <summary>
		/// Appends the other MinorTask's primary task to this list and stamps it with this task's
		/// guid. Returns false without changing anything when this MinorTask has no primary task. A
		/// MinorTask that already carries an orgTaskMovedTo value causes an exception, so each
		/// MinorTask can be merged into at most one other.
		/// </summary>
		public bool TryAddAditionalTask(MinorTask t)
		{
			bool ven = false;
			if (task.Count > 0)
			{
				task.Add(t.Task);
				if (t.orgTaskMovedTo.HasValue)
				{
					throw new Exception("Error during MinorTask merging, MinorTask guid " + t.Task.guid + " was merged with more than 1 another MinorTask, to "+ t.orgTaskMovedTo.Value + " and now trying to merge to " + this.Task.guid + "!");
				}
				t.orgTaskMovedTo = this.Task.guid;
				ven = true;
			}

			return ven;
		}

		/// <summary>
		/// Trims the list back to the primary task. Only this instance's own orgTaskMovedTo is
		/// cleared.
		/// </summary>
		public void ReverseMerging()
		{
			if (task.Count > 1)
			{
				task.RemoveRange(1, task.Count - 1);
			}
			orgTaskMovedTo = null;
		}

		/// <summary>
		/// Runs VelkaData.Modify over every task in the list. On success it swaps in a fresh
		/// VD_data built without a buffer and reports the elapsed time in "c" format, such as
		/// 00:00:01.2345678. The return value is true either way, so callers tell success from a
		/// non-empty modificationTime.
		/// </summary>
		public bool Modify(TaskInfo.BasicInfo tiBase, out string modificationTime)
		{
			modificationTime = string.Empty;
			DateTime startTime = DateTime.Now;
			if (VelkaData.Modify(tiBase, vd, task, out VelkaData VD))
			{
				vd = VelkaData.VD_data.CreateVD_dataWithoutBuffer(VD);
				modificationTime = DateTime.Now.Subtract(startTime).ToString("c");
			}
			return true;
		}
		public static bool CreateMinorTask(VelkaData.Task task, VelkaData vd, out MinorTask t)
		{
			t = null;
			return false;
		}




		/// <summary>
		/// Each tuple is (solver part, progress offset, progress span), and CreateCalcTaskNew
		/// passes the two floats as -scale_progress offset:span. In most branches the spans chain
		/// to 1, for example Nexx 0+0.1, Newmark 0.1+0.7, Sprut 0.8+0.2. Tasks with no branch of
		/// their own, such as a mesh task without adaptive mesh, get an empty list.
		/// </summary>
		static List<(SolverParts, float, float)> CreateSolverPartsArray(VelkaData.Task task)
		{
			List <(SolverParts, float, float)> ven = new();
			if (task is VelkaData.SubStructureTask)
			{
				ven = [(SolverParts.Nexx, 0, 1)];
			}
			else if (task is VelkaData.AnalysisTask aTask)
			{
				switch (aTask.analysis.settings)
				{
					case VelkaData.TimeAnalysis sett:
						// switch (true) with when guards picks the first matching TimeAnalysis
						// subtype in the order written; any other TimeAnalysis subtype falls to
						// the default sequence.
						switch (true)
						{
							case bool _ when sett is VelkaData.TimeAnalysis.ModalTimeAnalysis: 
								// When accelerogram loads are present, the Nexx step is left out
								// and Newmark starts at progress 0.
								if (aTask.analysis.loads.Any(x => x is VelkaData.AccelerogramLoads))
								{
									ven = [
										(SolverParts.Newmark, 0f, 0.8f),
										(SolverParts.Sprut, 0.8f, 0.2f)];
								}
								else
								{
									ven = [
										(SolverParts.Nexx, 0f, 0.1f),
										(SolverParts.Newmark, 0.1f, 0.7f),
										(SolverParts.Sprut, 0.8f, 0.2f)];
								}
								break;
							case bool _ when sett is VelkaData.TimeAnalysis.HarmonicAnalysisEigen:
								// A frequency or period analysis adds a final Sprut step; without
								// it, Newmark takes the rest of the progress range up to 1.
								if (sett.time.FrequencyPeriodAnalysis())
								{
									ven = [
										(SolverParts.Nexx, 0f, 0.1f),
										(SolverParts.Newmark, 0.1f, 0.7f),
										(SolverParts.Sprut, 0.8f, 0.2f)];
								}
								else
								{
									ven = [
										(SolverParts.Nexx, 0f, 0.1f),
										(SolverParts.Newmark, 0.1f, 0.9f)];
								}
								break;
							case bool _ when sett is VelkaData.TimeAnalysis.FootfallAnalysis:
								ven = [
									(SolverParts.Nexx, 0f, 0.1f),
									(SolverParts.Newmark, 0.1f, 0.7f)];
								break;
							case bool _ when sett is VelkaData.TimeAnalysis.HarmonicAnalysisFull: 
								if (sett.time.FrequencyPeriodAnalysis())
								{
									ven = [
										(SolverParts.Nexx, 0f, 0.9f),
										(SolverParts.Sprut, 0.9f, 0.1f)];
								}
								else
								{
									ven = [
										(SolverParts.Nexx, 0, 1)];
								}
								break;
							default:
								ven = [
									(SolverParts.Newmark, 0f, 0.1f),
									(SolverParts.Nexx, 0.1f, 0.8f),
									(SolverParts.Sprut, 0.9f, 0.1f)];
								break;
						}
						break;
					case VelkaData.SpectralAnalysis sett:
						// An eccentricity or the residual method adds Nexx and Sprut after
						// FemDynam; otherwise FemDynam alone covers the whole range.
						if (sett.Eccentricity != null || sett.Method.Residual)
						{
							ven = [
								(SolverParts.FemDynam, 0f, 0.6f),
								(SolverParts.Nexx, 0.6f, 0.2f),
								(SolverParts.Sprut, 0.8f, 0.2f)];
						}
						else
						{
							ven = [
								(SolverParts.FemDynam, 0, 1)];
						}
						break;
					default:
						// Analyses that are neither time nor spectral pick Soilin or Pasternak by
						// the type of geotechnical settings, and Nexx otherwise.
						if(aTask.analysis.geotechnicalSettings != null && aTask.analysis.geotechnicalSettings is VelkaData.GeotechnicalSoilinSettings)
						{
							ven = [
								(SolverParts.Soilin, 0f, 0.9f),
								(SolverParts.Sprut, 0.9f, 0.1f)];
						}
						else if (aTask.analysis.geotechnicalSettings != null && aTask.analysis.geotechnicalSettings is VelkaData.GeotechnicalPasternakSettings)
						{
							ven = [
								(SolverParts.Pasternak, 0f, 0.9f),
								(SolverParts.Sprut, 0.9f, 0.1f)];
						}
						else
						{
							ven = [
								(SolverParts.Nexx, 0, 0.8f),
								(SolverParts.Sprut, 1, 0)];
						}
						break;
				}
			}

			else if (task is VelkaData.MeshTask mTask)
			{
				// An adaptive mesh iteration gets one Sprut step whose window is its share of all
				// iterations. For example, max_iterations 4 and iteration 2 give scaleIter 0.25,
				// offset 0.5 and span 0.25.
				if(mTask.adaptiveMesh != null)
				{
					float scaleIter = 1f / Convert.ToSingle(mTask.adaptiveMesh.max_iterations);
					ven = [(SolverParts.Sprut, mTask.adaptiveMesh.iteration * scaleIter, scaleIter)];
				}
			}
			else if (task is VelkaData.DiscontinuityTask dTask)
			{
			}
			else if (task is VelkaData.SectionTask sTask)
			{
				// A SectionTask throws here, and so does any type not listed; TaskInfo calls this
				// method only for analysis, mesh and MinCurvature tasks.
				throw new Exception("Unknown Task!");
			}
			else if (task is VelkaData.MinCurvatureTask)
			{
				ven = [(SolverParts.Nexx, 0, 1)];
			}
			else if (task is VelkaData.TransMatricesTask tmTask)
			{
			}
			else
			{
				throw new Exception("Unknown Task!");
			}

			return ven;
		}
		/// <summary>
		/// Starts from an all-false list with one entry per merged task. Mesh, Discontinuity and
		/// CuttingPattern go through RunMesh and set only entry 0, TransMatrices succeeds at once,
		/// and analysis and substructure results come back per task from RunAnalysis. Any exception
		/// is rethrown wrapped in a new exception with the original as its inner exception.
		/// </summary>
		public static async Task<List<bool>> Run(TaskInfo taskInfo)
		{
			List<bool> ven = taskInfo.GetDefaultResult();
			try
			{
				switch (taskInfo.task)
				{
					case e_task.Analysis:
					case e_task.SubStructure:
						ven = await RunAnalysis(taskInfo).ConfigureAwait(false);
						break;
					case e_task.Mesh:
						ven[0] = RunMesh(taskInfo);
						break;
					case e_task.Discontinuity:
						ven[0] = RunMesh(taskInfo);
						break;
					case e_task.CuttingPattern:
						ven[0] = RunMesh(taskInfo);
						break;
					case e_task.Section:
						ven[0] = await RunSection(taskInfo).ConfigureAwait(false);
						break;
					case e_task.TransMatrices:
						ven[0] = true;
						break;
					case e_task.GeotechnicalSurfaces:
						// Each geological region id gets its own subfolder under the current
						// working folder, for example id 7 gives <folder>\7. The original folder
						// is kept here so it can be restored after the loop.
						string workinDirORG = taskInfo.WorkingFolder;
						foreach (var item in taskInfo.ids)
						{
							taskInfo.TempWorkingFolderChange(Path.Combine(workinDirORG, $"{item}"));
							// The gesu_mesh and gesu_calculation bits decide whether the mesh
							// step, the analysis step or both run for each region.
							if (Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.gesu_mesh))
							{
								ven[0] = RunMesh(taskInfo);
							}
							if (Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.gesu_calculation))
							{
								ven = await RunAnalysis(taskInfo).ConfigureAwait(false);
							}
							// The first region with any false result stops the loop, so later
							// regions are not processed.
							if (ven.Any(x => x == false))
							{
								break;
							}
						}
						taskInfo.TempWorkingFolderChange(workinDirORG);
						break;
					case e_task.Clean:
					default:
						throw new Exception("Unknown Task!");
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error in MinorTask.Run()", ex);
			}
			return ven;
		}
		/// <summary>
		/// With solverSkip set, the solver runs at once; GetCalculationSolverParts then keeps only
		/// the Sprut parts. Because this check comes first, solverSkip wins over the pasternak bit.
		/// </summary>
		public static async Task<List<bool>> RunAnalysis(TaskInfo taskInfo)
		{
			List<bool> response = taskInfo.GetDefaultResult();
			if (Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.solverSkip))
			{
				response = await RunSolver(taskInfo).ConfigureAwait(false);
				return response;
			}
			if (Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.pasternak))
			{
				response = await Run2dSoil(taskInfo).ConfigureAwait(false);
			}
			else
			{
				response = await RunSolver(taskInfo).ConfigureAwait(false);
			}
			return response;
		}
		/// <summary>
		/// WfId must parse as an int no larger than 9999999, because FemTors.CreateName builds the
		/// file name from it. Otherwise a warning and an internal error are queued to the logs and
		/// false is returned without starting FemTors.
		/// </summary>
		public static async Task<bool> RunSection(TaskInfo taskInfo)
		{
			bool ven = false;

			if (!int.TryParse(taskInfo.WfId, out int Oid) || Oid > 9999999)
			{
				taskInfo.actions.EnqueueMy(new AddTextToLog("WARNING -> Some error in " + taskInfo.logLineStart + " -> see error log" + Environment.NewLine));
				taskInfo.actions.EnqueueMy(new AddTextToLogErr("Internal Error in: " + taskInfo.logLineStart + " -> " + taskInfo.WfId + " could not be transformed to proper file Femtors name!" + Environment.NewLine));
				return ven;
			}
			string id = SolverMc.FemTors.CreateName(Oid);
			try
			{
				// The cyrcle_section bit, which the TaskInfo constructor sets for section_type 6,
				// is turned back into the argument 6 here, and into 0 when the bit is clear.
				ven = await SolverMc.FemTors.ParallelFemTorsExe(id, taskInfo.WorkingFolder, taskInfo.ProgramFolder, taskInfo.PrurezInfo,
					Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.phase_section), Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.cyrcle_section) ? 6 : 0, taskInfo.femTorsEcc, taskInfo.femTorsUserDelta).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				string exmsg2 = "Exception in FemTors.Call!" + Environment.NewLine + ex.ToString();
				taskInfo.actions.EnqueueMy(new AddTextToLog("WARNING -> Some error in " + taskInfo.logLineStart + " -> see error log" + Environment.NewLine));
				taskInfo.actions.EnqueueMy(new AddTextToLogErr("Internal Error in: " + taskInfo.logLineStart + " -> " + exmsg2 + Environment.NewLine));
				ven = false;
			}
			return ven;
		}
		/// <summary>
		/// Returns whether meshing succeeded. When the mesher fails and reports an iteration count,
		/// a solver-task error is queued, built from the task guid, that count and the index
		/// translations.
		/// </summary>
		public static bool RunMesh(TaskInfo taskInfo)
		{
			bool ven = false;
			int? iterations = null;
			List<int> indTraslations = new();
			// Independent refinement first copies the working folder into Mesh_org under the root,
			// deleting any earlier copy, so the pre-refinement state can be put back.
			if (Functions.BitIsSet(taskInfo.spec, (int)TaskInfo.e_spec.independentMeshRefinement))
			{
				string sor = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_org);
				if (Directory.Exists(sor))
				{
					Directory.Delete(sor, true);
				}
				Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, sor);
				ven = Genex_PUVODNI.CallIndependentPart(taskInfo.ProgramFolder, Path.Combine(taskInfo.WorkingFolder, taskInfo.name), out iterations, out indTraslations, taskInfo);
				// On failure the failed folder is kept in Mesh_independent_err, the working folder
				// is rebuilt from the Mesh_org copy, and ven becomes true, so the result counts as
				// success and no error message is queued. On success the Mesh_org copy is left in
				// place.
				if (!ven)
				{
					Mlink.CopyContentOfFolder(taskInfo.WorkingFolder, Path.Combine(taskInfo.RootWorkingFolder, SolverMc.Manager.WorkingFolders.Mesh_independent_err));
					Directory.Delete(taskInfo.WorkingFolder, true);

					Mlink.CopyContentOfFolder(sor, taskInfo.WorkingFolder);
					Directory.Delete(sor, true);
					ven = true;
				}
			}
			else
			{
				// Before the ordinary mesher call, a MESH_GENERATION operation message for the
				// first task id is queued.
				taskInfo.actions.EnqueueMy(new NewCommunication.Message(new TaskOperation(taskInfo.tasksIds[0], Enum.GetName(typeof(e_task_operation), e_task_operation.MESH_GENERATION))));
				ven = Genex_PUVODNI.Call(taskInfo.ProgramFolder, Path.Combine(taskInfo.WorkingFolder, taskInfo.name), out iterations, out indTraslations, taskInfo);
			}
			if (!ven && iterations != null)
			{
				taskInfo.actions.EnqueueMy(new NewCommunication.Message(Genex_PUVODNI.TryConvertToSolverTaskError(taskInfo.guid, iterations.Value, indTraslations)));
			}
			return ven;
		}
		public static bool RunFindCrack(TaskInfo taskInfo)
		{
			string fileName = Path.Combine(taskInfo.WorkingFolder, taskInfo.name);
			return Genex_PUVODNI.CallFindCrack(taskInfo.ProgramFolder, fileName);
		}
		public static bool RunMesh_PUVODNI(TaskInfo taskInfo)
		{
			return true;
		}
		/// <summary>
		/// TaskInfo is a class, so mockTaskInfo is the same object as taskInfo, and SetSolverParts
		/// changes the caller's solver parts: first to Nexx over the whole range, and at the end to
		/// Sprut alone. After an initial Pasternak call, each loop pass runs the solver, updates
		/// the soil layer data from contact stresses when deformation is Calculate, calls Pasternak
		/// again and writes the RSOIL file. The loop ends once Pasternak reports presneDokonceno.
		/// </summary>
		public static async Task<List<bool>> Run2dSoil(TaskInfo taskInfo)
		{
			List<bool> response = taskInfo.GetDefaultResult();
			var mockTaskInfo = taskInfo;
			mockTaskInfo.SetSolverParts([(SolverParts.Nexx, 0, 1)]);
			int it = 0;

			if (Functions.BitIsSet(mockTaskInfo.spec, (int)TaskInfo.e_spec.pasternak))
			{
				bool presneDokonceno = false;
				SoilinData.TryRead(taskInfo.WorkingFolder, taskInfo.name, out var bucek);
				// rozpoustet is false only for the TORTETRA system; the loop's Pasternak calls use
				// this value, while the initial call uses bucek.rozpoustet.
				bool rozpoustet = taskInfo.system != Manager.e_system.TORTETRA;
				FileISB isb;
				FileISB.TryRead(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".ISB"), out isb);
				FileSUPX read_supx_orig;
				FileSUPX.TryRead(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".SUPX" + taskInfo.ext), out read_supx_orig);

				FileSP.SoilinPreperData(taskInfo.WorkingFolder, taskInfo.name, 3, out var mesh, out var macro2d, out var margin_elem);


				FileSP.PreperNodeDataPasternak(mesh, margin_elem, out var vne, out var node_angle);

				FileSP0 fileSP0_compare = null;
				SortedDictionary<int, double> elem_area = [];
				FileRSOIL rsoil;
				FileRSOIL.TryCreateInput(isb, out rsoil, 0.4, true);

				if (isb.pasternak_deformation_type == FileISB.e_type.Calculate)
				{
					foreach (var mac in macro2d) //poradi nemusi byt stejne jak v rsoil, ukladam RSOIL v poradi podle macro2d
					{
						// Elements run from firstElem to lastElem inclusive; for example, 10 to 12
						// gives o = 0..2 and elements 10, 11 and 12. Dictionary.Add throws if one
						// element appears in two macros.
						for (int o = 0; o < mac.lastElem - mac.firstElem + 1; o++)
						{
							int elem = mac.firstElem + o;
							FileLX.LXFunction.TryGetAreaSurface(elem, null, mesh, out var area);
							elem_area.Add(elem, area);
						}
					}
					FileRSOIL.TryCalcCoef(rsoil, elem_area);
				}
				Pasternak.PasternakCall(taskInfo.WorkingFolder, taskInfo.name, taskInfo.ext, 0,
						mesh, isb, read_supx_orig, margin_elem, bucek.line_id_node_sberna, node_angle, ref fileSP0_compare, rsoil, bucek.rozpoustet, bucek.global_axis_z_down, out presneDokonceno);
				// If the initial Pasternak call already reports presneDokonceno, the loop never
				// runs, response stays all false, and the final Sprut step is skipped.
				while (!presneDokonceno)
				{
					it++;
					response = taskInfo.GetDefaultResult();
					response = await RunSolver(mockTaskInfo);
					if (isb.pasternak_deformation_type == FileISB.e_type.Calculate)
					{
						if (rsoil.elem_soil?.Count > 0)
						{
							// The contact stress array is indexed by element number minus one,
							// using column 0, since element numbers start at 1.
							double[,] contactLoadOne_z = FemBase.ReadContactStress(taskInfo.WorkingFolder, taskInfo.name, [(bucek.analys_id, 1)], [bucek.type_FemBase], [0], false);
							rsoil.summa = 0;
							foreach (var elem_soil in rsoil.elem_soil)
							{
								int elem = elem_soil.Key;
								double delta = contactLoadOne_z[elem - 1, 0];
								elem_area.TryGetValue(elem, out var area);
								double fElem = area * delta;
								// summa is the sum of area times contact stress over all soil
								// elements, rebuilt from zero on each pass.
								rsoil.summa += fElem;

								elem_soil.Value.layers.First().SetSigma_z(Math.Abs(delta));
								// Each deeper layer's stress sums the neighbours' area times
								// stress, divided by the square of that layer's H and multiplied
								// by the coefficient. For example, area 2, stress -5, H 4 and
								// coefficient 0.5 give -0.3125, stored as 0.3125.
								for (int l = 1; l < elem_soil.Value.layers.Count; l++)
								{
									rsoil.elem_coeff.TryGetValue(elem, out var xxx);
									double h = elem_soil.Value.layers[l].H;
									double H = xxx[l].Item1;

									double sum_inf = 0;

									foreach (var cco in xxx[l].Item2)
									{
										int elemci = cco.Item1;
										double deltaci = contactLoadOne_z[elemci - 1, 0];
										elem_area.TryGetValue(elemci, out var areaci);
										double fElemci = areaci * deltaci;
										sum_inf += fElemci / Math.Pow(elem_soil.Value.layers[l].H, 2) * cco.Item2;
									}
									elem_soil.Value.layers[l].SetSigma_z(Math.Abs(sum_inf));
								}
								bool op = false;
								// Looks for the first layer pair where the next layer's Sigma_nad
								// is above this layer's Sigma_z, and interpolates a depth between
								// the two layer depths. The first hit sets Deff_h and stops the
								// search.
								for (int l = 0; l < elem_soil.Value.layers.Count - 1; l++)
								{
									double delta_z1 = Math.Min(elem_soil.Value.layers[l].Sigma_nad, elem_soil.Value.layers[l].Sigma_nad);
									double delta_z = Math.Min(elem_soil.Value.layers[l + 1].Sigma_nad, elem_soil.Value.layers[l + 1].Sigma_nad);

									if (delta_z > elem_soil.Value.layers[l].Sigma_z)
									{
										double d_rel = Functions.LinearInterpolationRelativ(delta_z1, delta_z, elem_soil.Value.layers[l].Sigma_z);
										double poz = Functions.LinearInterpolation(elem_soil.Value.layers[l].H, elem_soil.Value.layers[l + 1].H, d_rel);
										elem_soil.Value.SetDeff_h(poz);
										op = true;
										break;
									}
								}
								// A positive contact stress sets status -1, whatever depth the
								// search found. Without a positive stress and without a hit, the
								// depth falls back to the last layer's H.
								if (delta > 0)
								{
									elem_soil.Value.SetStatus(-1);
								}
								else if (!op)
								{
									isb.sondy_teziste.TryGetValue(elem, out var result);
									bool presah = result.Skala == 1;// if skala 1 elem = region
									elem_soil.Value.SetDeff_h(elem_soil.Value.layers.Last().H);
									elem_soil.Value.SetNeoGeo();
									if (presah)
									{
										elem_soil.Value.SetStatus(2);
									}
								}
							}
							rsoil.summaS = rsoil.summa;
						}
					}
					Pasternak.PasternakCall(taskInfo.WorkingFolder, taskInfo.name, taskInfo.ext, it,
						mesh, isb, read_supx_orig, margin_elem, bucek.line_id_node_sberna, node_angle, ref fileSP0_compare, rsoil, rozpoustet, bucek.global_axis_z_down, out presneDokonceno);
					string fileName = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".RSOIL");
					// From the second pass on, the previous RSOIL file is kept under a four-digit
					// suffix before it is overwritten. For example, at it = 2 the file written in
					// pass 1 is copied to name.RSOIL0001.
					if(it > 1)
					{
						File.Copy(fileName, fileName + (it-1).ToString("D4"), true);
					}
					FileRSOIL.TryWrite(rsoil, fileName, 0, null);
				}
				taskInfo.logger?.ForEach(lg => lg.Information($"Pasternak done at {it} iterations."));
			}

			//pokud vse ok = true
			if (response.All(x => x == true))
			{
				mockTaskInfo.SetSolverParts([(SolverParts.Sprut, 0.9f, 0.1f)]);
				response = await RunSolver(mockTaskInfo);
			}
			return response;
		}
		/// <summary>
		/// Puts one CalcTask per solver part into a single ManagerTask and runs it through a serial
		/// CalculationManager. It then logs RAM and time use and maps the process results to one
		/// bool per merged task; if DoWork returns false, every entry stays false.
		/// </summary>
		public static async Task<List<bool>> RunSolver(TaskInfo taskInfo)
		{
			List<bool> response = taskInfo.GetDefaultResult();
			ManagerTask managerTask = new();
			CalculationManager calculationManager = new(CalculationManager.eRun.Serial);
			List<(SolverParts, float, float)> parts = taskInfo.GetCalculationSolverParts();
			foreach (var part in parts)
			{
				managerTask.list.Add(CreateCalcTaskNew(part, taskInfo));
			}
			calculationManager.list.Add(managerTask);
			bool solveIt = await calculationManager.DoWork().ConfigureAwait(false);
			{
				string ss = string.Empty;
				long maxRam = 0;
				TimeSpan time1 = TimeSpan.Zero;
				TimeSpan timeTotal = TimeSpan.Zero;
				long localRam = 0;
				ss = taskInfo.logLineStart + " RAM & TIME usage:" + Environment.NewLine;
				var xxx = "RAM usage:";
				var ii = parts.Count();
				// Each process's time is cut to whole seconds before it is summed. For example,
				// 1.6 s and 2.9 s add up to 00:00:03, and the RAM maximum is taken over all
				// processes.
				for (int i00 = 0; i00 < calculationManager.list.Count; i00++)
				{
					for (int i01 = 0; i01 < calculationManager.list[i00].list.Count; i01++)
					{
						localRam = calculationManager.list[i00].list[i01].processProperties.max_working_ram;
						time1 = TimeSpan.FromSeconds((long)calculationManager.list[i00].list[i01].processProperties.total_process_time.TotalSeconds);
						// Per-part lines are written only when the process count matches the parts
						// count, so parts[i01] names the right process.
						if (ii == calculationManager.list[i00].list.Count)
						{
							ss = ss + "\t\t\t" + parts[i01].ToString() + " RAM:" + Functions.Size.SizeWithSuffix(localRam) + ", TIME " + time1.ToString("c") + Environment.NewLine;
							xxx = xxx + "    " + parts[i01].ToString() + " RAM:" + Functions.Size.SizeWithSuffix(localRam) + ", " + time1.ToString("c");
						}
						if (maxRam < localRam)
						{
							maxRam = localRam;
						}
						timeTotal = timeTotal + time1;
					}
				}
				ss = ss + "\t\t\tmaximum: " + Functions.Size.SizeWithSuffix(maxRam) + ", TIME:" + timeTotal.ToString("c") + Environment.NewLine;
				xxx = xxx + "    maxRAM:" + Functions.Size.SizeWithSuffix(maxRam) + ", TIME:" + timeTotal.ToString("c");
				taskInfo.logger?.ForEach(lg => lg.Information(xxx));
				taskInfo.actions.EnqueueMy(new AddTextToLog(ss));
			}
			if (solveIt)
			{
				for (int i = 0; i < response.Count; i++)
				{
					response[i] = true;
				}
				// A process with a non-null batch log resets every result to false and then sets
				// it again from that process's results. Later such processes overwrite earlier
				// ones.
				for (int i00 = 0; i00 < managerTask.list.Count; i00++)
				{
					if (managerTask.list[i00].file_name_BatLog != null)
					{
						for (int i = 0; i < response.Count; i++)
						{
							response[i] = false;
						}
						if (taskInfo.IsMergeType(TaskInfo.e_merge_type.Moving_load))
						{
							// For moving-load merges, all tasks share one flag that is true only
							// if none of the process results is an error.
							bool resu = managerTask.list[i00].processProperties.result.All(x => !SolverTaskError.IsError(x));
							for (int i = 0; i < response.Count; i++)
							{
								response[i] = resu;
							}
						}
						else
						{
							// Otherwise result i maps to task i; tasks past the end of the process
							// result list stay false.
							for (int i = 0; i < managerTask.list[i00].processProperties.result.Count; i++)
							{
								response[i] = !SolverTaskError.IsError(managerTask.list[i00].processProperties.result[i]);
							}
						}
					}
				}
			}
			return response;
		}
		private enum ECommand : int
		{
			Nexx, Sprut, Newmark, Genex, Copy, Move, Nepr
		}
		public enum TaskStatus : int
		{
			Todo, InProcess, Done, Error
		}
		[Serializable]
		private class Command
		{
			public ECommand eCommand { get; set; }
			public string[] arg { get; set; }
		}

		/// <summary>
		/// Reading MainModule can throw, and the empty catch leaves path null, so the
		/// program-folder fallback is used.
		/// </summary>
		private static string GetSelfWorkerExePath(TaskInfo taskInfo)
		{
		    string path = null;
		    try
		    {
		        path = Process.GetCurrentProcess().MainModule?.FileName;
		    }
		    catch
		    {
		    }
		    // The worker reuses the running executable only when its name starts with SolverM.
		    // Otherwise it falls back to SolverM.exe in the program folder (SolverM, without the
		    // extension, where the system names its programs so).
		    if (!string.IsNullOrEmpty(path) && Path.GetFileNameWithoutExtension(path).StartsWith("SolverM", StringComparison.OrdinalIgnoreCase))
		    {
		        return path;
		    }
		    string exe = Path.Combine(taskInfo.ProgramFolder, "SolverM.exe");
		    // On Windows the .exe path is returned whether or not the file exists; elsewhere the
		    // extensionless name is used when no .exe file is present.
		    return OperatingSystem.IsWindows() || File.Exists(exe) ? exe : Path.ChangeExtension(exe, null);
		}

		/// <summary>
		/// The independentMesh bit in set picks the Solver.exe binary with process type Solver;
		/// otherwise this worker executable runs with process type SolverM. A Sprut part yields
		/// arguments like " -caller MANAGER -file_ee &lt;folder&gt;\name.EE$ ... -lang CSY -spec
		/// sprut -scale_progress 0.8:0.2", plus guid, IP and port when a server address is set.
		/// </summary>
		private static CalcTask CreateCalcTaskNew((SolverParts, float, float) SolverPart, TaskInfo taskInfo)
		{
		    bool isLegacy = Functions.BitIsSet(taskInfo.set, (int)TaskInfo.e_spec.independentMesh);
		    var pt = isLegacy ? CalcTask.process_type.Solver : CalcTask.process_type.SolverM;
		    string run = isLegacy ? Path.Combine(taskInfo.ProgramFolder, "Solver.exe") : GetSelfWorkerExePath(taskInfo);
		    string arguments = "";
		    arguments += " -caller MANAGER";
		    arguments = arguments + " -file_ee " + Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".EE$");
		    arguments += Input.CreateEeArguments(taskInfo);
		    arguments += " -lang CSY";
		    switch (SolverPart.Item1)
		    {
		        case SolverParts.Nepr:
		            arguments += " -spec nepr14";
		            break;
		        case SolverParts.Nexx:
		            arguments += " -spec solver";
		            break;
		        case SolverParts.Sprut:
		            arguments += " -spec sprut";
		            break;
		        case SolverParts.FemDynam:
		            arguments += " -spec femdynam_sm";
		            break;
		        case SolverParts.Newmark:
		            arguments += " -spec newmark_sm";
		            break;
		        case SolverParts.Soilin:
		            arguments += " -spec soilin_sm";
		            break;
		        case SolverParts.Pasternak:
		            arguments += " -spec pasternak_sm";
		            break;
		        default:
		            throw new Exception("Unknown SolverPart.");
		    }
		    arguments += $" -scale_progress {SolverPart.Item2}:{SolverPart.Item3}";
		    if (taskInfo.serverAddress != null)
		    {
		        arguments = arguments + " -guid " + taskInfo.guid.ToString();
		        arguments = arguments + " -ip_adress " + taskInfo.serverAddress.ip.ToString();
		        arguments = arguments + " -port " + taskInfo.serverAddress.port.ToString();
		    }
		    return new CalcTask(pt, run, arguments, taskInfo);
		}

		/// <summary>
		/// Builds positional arguments instead: the EE$ file path, " CZ" and an upper-case part
		/// keyword for every part except Nexx. The binary is Solver.exe with the independentMesh
		/// bit set and Solver64.exe without it.
		/// </summary>
		private static CalcTask CreateCalcTask(SolverParts SolverPart, TaskInfo taskInfo)
		{
			string atsFlag = "Solver" + (Functions.BitIsSet(taskInfo.set, (int)TaskInfo.e_spec.independentMesh) ? "" : "64") + ".exe";


			var run = System.IO.Path.Combine(taskInfo.ProgramFolder, atsFlag);
			string arguments = "";
			switch (SolverPart)
			{
				case SolverParts.Nexx:
					arguments = System.IO.Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".EE$") + " CZ";
					break;
				case SolverParts.Sprut:
					arguments = taskInfo.WorkingFolder + taskInfo.name + ".EE$" + " CZ";
					arguments += " SPRUT";
					break;
				case SolverParts.FemDynam:
					arguments = taskInfo.WorkingFolder + taskInfo.name + ".EE$" + " CZ";
					arguments += " FEMDYNAM";
					break;
				case SolverParts.Newmark:
					arguments = taskInfo.WorkingFolder + taskInfo.name + ".EE$" + " CZ";
					arguments += " NEWMARK";
					break;
				default:
					throw new Exception("Unknown SolverPart.");
			}
			return new CalcTask(CalcTask.process_type.Solver, run, arguments, taskInfo);
		}

		/// <summary>
		/// Estimates stored matrix entries as dof squared times (node-element connections plus
		/// nodes). For example, dof 6, 1000 connections and 200 nodes give 36 * 1200 = 43200.
		/// </summary>
		private static long GetElementsSymSOEApprox(VelkaData vd)
		{
			long sum = 0;
			int dof = vd.globalStructureSettings.GetDOF();
			sum += dof* dof * (vd.mesh.GetTotalNodeElementConnectionsApprox() + vd.mesh.xyz.count);
			return sum;
		}
		/// <summary>
		/// mkl is passed by ref, so GetTotalNodeElementConnections can update the MKL settings that
		/// RequiredRam checks afterwards.
		/// </summary>
		private static long GetElementsSymSOE(VelkaData vd, ref FortranFunctions.MKL mkl, bool useMKL = false)
		{
			long sum = 0;
			int dof = vd.globalStructureSettings.GetDOF();
			return sum + vd.mesh.GetTotalNodeElementConnections(dof, ref mkl, useMKL);
		}
		/// <summary>
		/// Counts memory in doubles, changes the count to bytes, and then adds solver workspace,
		/// nonlinear material data and a reserve before applying a 10% margin. Mesh, Clean and
		/// unlisted tasks add nothing, so they return 0.
		/// </summary>
		public static long RequiredRam(VelkaData.Task task, VelkaData vd, int ncpu = 0)
		{
			long required = 0;
			long nonlinearMaterialsData = 0;
			bool nonlinerMaterialData = false;
			long systemMatrixInMemorySparse = 0;
			long coreApprox = 0;
			long labour = 0L;
			long labourExtended = 0L;
			long reserveRam = 0L;
			long sizeDP = 8;// double precision
			int fi = 6;// degrees of freedom per node
			switch (task)
			{
				case VelkaData.AnalysisTask aTask:
					int mklMethod = 0;//0 -direct, 1 -PCG, 2 -BICGSTAB
					FortranFunctions.MKL matrixPropertiesMkl = new(false);
					// A negative ncpu is clamped to 0 before it is passed as the core count.
					FortranFunctions.MKL.SetCoreNum(ref matrixPropertiesMkl, Math.Max(ncpu, 0));
					FortranFunctions.MKL.SetSym(ref matrixPropertiesMkl, true);
					// The 100 MiB reserve is added after the change to bytes, so it is not
					// multiplied by sizeDP, but the final 1.1 margin applies to it.
					reserveRam = 100L * 1024 * 1024;

					// labour counts vector entries: fi per node plus fi per supported node and per
					// 0D element, and labourExtended counts the 0D elements twice. For example,
					// 1000 nodes, 50 supported nodes and no 0D elements give 6000 + 300 = 6300.
					labour = (long)fi * vd.mesh.xyz.count + (long)fi * (vd.supports.GetNumberOfSupportedNodesApproximate(vd.mesh) + vd.mesh.elem0d.elements_0d_member.Count + vd.mesh.elem0d.elements_0d_solid.Count + vd.mesh.elem0d.elements_0d_solid_contactr.Count + vd.mesh.elem0d.elements_0d_surface.Count);
					labourExtended = (long)fi * vd.mesh.xyz.count + (long)fi * (vd.supports.GetNumberOfSupportedNodesApproximate(vd.mesh) + 2 * vd.mesh.elem0d.elements_0d_member.Count + 2 * vd.mesh.elem0d.elements_0d_solid.Count + 2 * vd.mesh.elem0d.elements_0d_solid_contactr.Count + 2 * vd.mesh.elem0d.elements_0d_surface.Count);
					// Every connection adds 6*6*6 = 216 sparse matrix entries, and each one that
					// is not a line connection also adds fi to labour and 5*fi to labourExtended.
					for (int i = 0; i < vd.contacts.connection.Count; i++)
					{
						if (vd.contacts.connection[i] is not VelkaData.LineConnection)
						{
							labour += fi;
							labourExtended += fi * 5;
						}
						systemMatrixInMemorySparse += fi * fi * 6;
					}
					systemMatrixInMemorySparse += GetElementsSymSOE(vd, ref matrixPropertiesMkl, false);

					coreApprox += (long)fi * vd.mesh.xyz.count;
					coreApprox += (long)3 * fi * vd.supports.GetNumberOfSupportedNodesApproximate(vd.mesh);
					coreApprox += (long)2 * (vd.mesh.elem0d.elements_0d_member.Count + vd.mesh.elem0d.elements_0d_solid.Count + vd.mesh.elem0d.elements_0d_solid_contactr.Count + vd.mesh.elem0d.elements_0d_surface.Count) * fi;
					coreApprox += (long)4 * vd.mesh.elem1d.count * sizeDP;
					coreApprox += (long)4 * vd.mesh.elem2d.count * sizeDP;
					coreApprox += (long)8 * vd.mesh.elem3d.count * sizeDP;

					if (vd.supports.surface_subsoil.Count > 0)
					{
						coreApprox += (long)4 * vd.mesh.elem2d.count * sizeDP;
					}
					if (vd.supports.member_subsoil.Count > 0)
					{
						coreApprox += (long)2 * vd.mesh.elem1d.count * sizeDP;
						coreApprox += (long)4 * vd.mesh.elem1d.count;
					}

					coreApprox += (long)(int)vd.mesh.dimension * vd.mesh.xyz.count;
					coreApprox += (long)2 * vd.mesh.elem1d.count * sizeDP;
					coreApprox += (long)4 * vd.mesh.elem2d.count * sizeDP;
					coreApprox += (long)8 * vd.mesh.elem3d.count * sizeDP;


					// Each branch adds to required the count for its analysis kind; an unknown
					// kind throws before any change to bytes.
					switch (aTask.analysis.settings.GetSettings())
					{
						case VelkaData.StaticAnalysisSettings staStt:
							if (vd.materials.material_FemPnLin.Count == 0 && vd.materials.Section_method == VelkaData.e_section_method.None)
							{
								// Without FemPnLin materials or a section method, nonlinear
								// material data is needed only for a nonlinear time-dependent
								// analysis with visco parameters.
								nonlinerMaterialData = aTask.analysis.timeDependent?.typ == VelkaData.TimeDependent.e_type.nonlinear && (vd.materials.materialViscoParameters?.material_visco_parameter.Count > 0 == true);
							}
							else
							{
								nonlinerMaterialData = true;
							}

							// Unsymmetric solvers double the matrix estimate. mklMethod 1 or 2
							// later replaces the direct solver's workspace term with a vector
							// term.
							switch (staStt.numerical_solver)
							{
								case VelkaData.numerical_solver.DirectUnsym:
									systemMatrixInMemorySparse *= 2;
									
									FortranFunctions.MKL.SetSym(ref matrixPropertiesMkl, false);
									break;
								case VelkaData.numerical_solver.IterativeUnsym:
									mklMethod = 2;
									systemMatrixInMemorySparse *= 2;
									break;
								case VelkaData.numerical_solver.Iterative:
									mklMethod = 1;
									break;
							}

							switch (staStt)
							{
								case VelkaData.StaticAnalysis:
									// Starts with 3 solution vectors, adds 2 for any nonlinearity
									// and 1 more when a dependency of type All exists.
									int k_vector_count = 3;
									if (staStt.geometric_nonlinearity != VelkaData.geometric_nonlinearity.Linear || staStt.Physical_nonlinearity())
									{
										k_vector_count += 2;
									}
									if (aTask.analysis.dependency.Any(x => x.typ == VelkaData.Dependency.type.All))
									{
										++k_vector_count;
									}
									if(staStt.geometric_nonlinearity == VelkaData.geometric_nonlinearity.Linear && !staStt.Physical_nonlinearity())
									{
										// A linear run keeps only the larger of core data and
										// solver data, because the two do not add up. For example,
										// core 50000 against 200000 + 6300 + 3*6300 + 6300 =
										// 231500 gives 231500.
										required += Math.Max(coreApprox, systemMatrixInMemorySparse + labour + k_vector_count * labour + labourExtended);
									}	
									else
									{
										required += systemMatrixInMemorySparse + coreApprox + labour + k_vector_count * labour + labourExtended;
									}
									break;
								case VelkaData.NonlinearStabilityAnalysis:
									int m = 3;
									if (aTask.analysis.dependency.Any(x => x.typ == VelkaData.Dependency.type.All))
									{
										++m;
									}
									required += systemMatrixInMemorySparse + Math.Max(2 * systemMatrixInMemorySparse, coreApprox + m * labour + labourExtended);
									break;
								default:
									throw new Exception("Wrong RAM calculation!");
							}
							break;
						case VelkaData.LinearStabilityAnalysis staModStt:
							long memoryEOMvectors = 0;
							switch (staModStt.method)
							{
								case VelkaData.eigenvalue_method.Lanczos:
									memoryEOMvectors = (long)2 * systemMatrixInMemorySparse;
									break;
								case VelkaData.eigenvalue_method.Polynom:
									memoryEOMvectors = (long)2 * systemMatrixInMemorySparse;
									break;
								case VelkaData.eigenvalue_method.SubspaceIteration:
									memoryEOMvectors = (long)2 * systemMatrixInMemorySparse;
									break;
								default:
									break;
							}
							// Each of the three eigenvalue methods listed reserves twice the
							// matrix for eigenvectors; any other method reserves none.
							required += Math.Max(systemMatrixInMemorySparse + memoryEOMvectors, coreApprox);
							break;
						case VelkaData.ModalAnalysis staModStt:
							long ars = 0;
							long ars2 = 0;
							bool fullMass = staModStt.mass_mtrx_type == VelkaData.mass_matrix_type.Full;
							if (fullMass)
							{
								ars = systemMatrixInMemorySparse + (long)2 * labour;
							}
							else
							{
								ars = (long)2* labour;
							}
							if (staModStt.method == VelkaData.eigenvalue_method.Lanczos || staModStt.method == VelkaData.eigenvalue_method.Polynom || staModStt.method == VelkaData.eigenvalue_method.SubspaceIteration)
							{
								// Subspace-type methods need twice the matrix with a full mass
								// matrix, or the matrix plus one vector with a lumped one. The
								// larger of this and the mass term is then used.
								ars2 = fullMass ? 2 * systemMatrixInMemorySparse : systemMatrixInMemorySparse + labour;
							}
							else if (!fullMass)
							{
								ars2 = labour;
							}
							ars2 = Math.Max(ars2, ars);
							required += Math.Max(systemMatrixInMemorySparse + ars2, coreApprox);
							break;
						case VelkaData.TimeAnalysis staModStt:
							long memoryEOMvectorsTA = 0;
							memoryEOMvectorsTA = labour + labour;
							// Assigned, not OR-ed, so for time analyses the flag is true only for
							// these listed subtypes and false for all others.
							nonlinerMaterialData = staModStt is VelkaData.TimeAnalysis.NewmarkLinearAnalysis or VelkaData.TimeAnalysis.ModalTimeAnalysis or VelkaData.TimeAnalysis.HarmonicAnalysisFull
								or VelkaData.TimeAnalysis.HarmonicAnalysisEigen or VelkaData.TimeAnalysis.FootfallAnalysis;

							required += labour;
							required += (long)fi * fi * vd.mesh.xyz.count;
							required += 3L * (aTask.analysis.loads.Count + 1) * labour;
							required += labourExtended;
							required += memoryEOMvectorsTA;
							required += labour;

							required += 2 * coreApprox;
							required += (long)2 * vd.mesh.elem1d.count;

							required += (long)aTask.analysis.loads.Count * labour;

							// Only explicit time analysis leaves the system matrix out of the
							// estimate.
							if (staModStt is not VelkaData.TimeAnalysis.ExplicitAnalysis)
							{
								required += systemMatrixInMemorySparse;
							}
							break;
						case VelkaData.SpectralAnalysis:
							long memoryEOMvectorsSA = 0;
							memoryEOMvectorsSA = labour;
							required += labour;
							required += (long)fi * fi * vd.mesh.xyz.count;
							required += 3L * (aTask.analysis.loads.Count + 1) * labour;
							required += labourExtended;
							required += memoryEOMvectorsSA;
							required += labour;
							break;
						default:
							throw new Exception("Wrong RAM calculation!");
					}
					required *= sizeDP;
					// The direct solver adds its workspace after the change to bytes. Because
					// GetElementsSymSOE with useMKL true may update matrixPropertiesMkl, MTYPE is
					// read only after that call.
					if (mklMethod < 1)
					{
						long maxElemetsInRow = GetElementsSymSOE(vd, ref matrixPropertiesMkl, true);
						if (matrixPropertiesMkl.MTYPE == 11)// real unsymmetric
						{
							required += 2 * maxElemetsInRow + 25 * fi * maxElemetsInRow;
						}
						else
						{
							required += FortranFunctions.GetPardisoSize(ref matrixPropertiesMkl);
						}
					}
					else
					{
						// Iterative solvers add mklMethod vectors of labour doubles; for example
						// PCG with labour 6300 adds 1 * 8 * 6300 = 50400 bytes.
						required += (long)mklMethod * sizeDP * labour;
					}
					break;
				case VelkaData.SectionTask stask:
					// For example, 2 surfaces, 10 nodes and 10 lines give 800 + 100 + 100 = 1000
					// doubles, or 8000 bytes.
					required += ((long)stask.sectionGeometry.physical_surfaces.Count * 20 * 20) + ((long)stask.sectionGeometry.physical_nodes.Count * 10) + ((long)stask.sectionGeometry.physical_lines.Count * 10);
					required *= sizeDP;
					break;
				case VelkaData.DiscontinuityTask t:
					if (t.discontinuity.surfaces != null)
					{
						required += t.discontinuity.surfaces.surface.Count() * (long)20 * 20;
					}
					required *= sizeDP;
					break;
				case VelkaData.TransMatricesTask:
					required += (long)vd.mesh.elem1d.count * 9 * 3;
					required += (long)vd.mesh.elem2d.count * 9;
					required += (long)vd.mesh.elem3d.count * 9;
					required *= sizeDP;
					// The fixed 65536 bytes are added after the change to bytes.
					required += 65536L;
					break;
				case VelkaData.MeshTask:
				case VelkaData.CleanTask:
					break;
				default:
					break;
			}
			if (nonlinerMaterialData)
			{
				nonlinearMaterialsData = vd.RequiredRam_NonlinearMaterialsData();
			}
			required += nonlinearMaterialsData;
			required += reserveRam;
			// Convert.ToInt64 rounds the scaled double to the nearest whole number; for example,
			// 1000 becomes 1100.
			required = Convert.ToInt64(required * 1.1);
			return required;
		}

		/// <summary>
		/// Run parameters derived once from a MinorTask: spec and merge bit masks, extensions,
		/// folders, solver parts and logging. The working folder starts at RootWorkingFolder and
		/// moves only through the SetWorkingFolder and TempWorkingFolderChange methods.
		/// </summary>
		[Serializable]
		public class TaskInfo
		{
			private int analysisMergeType;
			public List<Logger> logger;
			public int spec { get; private set; }
			public string name => basicInfo.name;
			public Guid guid => basicInfo.guid;
			public List<int> ids { get; private set; }
			public string MasterRootWorkingFolder => basicInfo.MasterRootWorkingFolder;
			public string RootWorkingFolder => basicInfo.RootWorkingFolder;
			public string WorkingFolder { get; private set; }
			public string ProgramFolder => basicInfo.ProgramFolder;
			public int nDigits => basicInfo.nDigits;
			public string nDigitsFormat => basicInfo.nDigitsFormat;
			public string logLineStart { get; private set; }
			public Communication.Address serverAddress { get; set; }
			public string WfId
			{
				get
				{
					return wfId;
				}
				private set
				{
					wfId = value;
				}
			}
			/// <summary>
			/// The first extension in extList, or an empty string when none was added.
			/// </summary>
			public string ext
			{
				get
				{
					if (extList.Count > 0)
					{
						return extList[0];
					}
					return string.Empty;
				}
				private set
				{
				}
			}
			public e_task task => basicInfo.task;
			public Manager.e_system system { get; private set; }
			public bool vacatko { get; private set; }
			public bool useAllCores { get; private set; }
			public Manager.e_system solver { get; private set; }
			private List<(SolverParts, float, float)> solverParts { get; set; }
			public VelkaData.parallelism_level tasks_parallelism_level { get; private set; }
			public NewCommunication.MyQueue<NewCommunication.Action> actions { get; private set; }
			public int tasksCount { get; private set; }
			/// <summary>
			/// BasicInfo is a struct, so its bit is set on a copy and the copy is stored back;
			/// calling SetSet on the property's value alone would change only a temporary copy.
			/// </summary>
			public int set
			{
				get
				{
					return basicInfo.set;
				}
				private set
				{
					BasicInfo info = basicInfo;
					info.SetSet((e_spec)value);
					basicInfo = info;
				}
			}
			public (double, double)? femTorsEcc { get; private set; }
			public double femTorsUserDelta { get; private set; }
			public BasicInfo basicInfo { get; private set; }
			private string wfId = string.Empty;
			private List<string> extList { get; set; } = new();
			public List<int> tasksIds { get; private set; } = new();
			/// <summary>
			/// Sections replace this 100-element default with their own array, which RunSection
			/// passes to FemTors.
			/// </summary>
			public double[] PrurezInfo = new double[100];

			/// <summary>
			/// Needs at least one task, and the primary task's type decides every setting. A
			/// BasicInfo passed in is reused; otherwise one is built from the arguments. The merge
			/// type, log prefix and folder id come from the first task, and the solver executable
			/// must exist in the program folder, or the constructor throws.
			/// </summary>
			public TaskInfo(MinorTask minorTask, VelkaData vd, string IWorkingFolder, string IProgramFolder, Manager.e_system Isystem, int InDigits, Communication.Address serverAdr, VelkaData.parallelism_level tasks_parallelism_level, bool vacatko, NewCommunication.MyQueue<NewCommunication.Action> actions, int set, BasicInfo? basicInfo = null)
			{
				this.basicInfo = basicInfo ?? new BasicInfo(minorTask, vd, IWorkingFolder, IProgramFolder, InDigits, actions, set);
				List<VelkaData.Task> tasks = minorTask.task;
				tasksCount = minorTask.task.Count;
				useAllCores = minorTask.useAllCores;
				this.vacatko = vacatko;
				this.actions = actions;
				serverAddress = serverAdr;
				logLineStart = LogLineStart(tasks[0]);
				WfId = GetWorkingFolderIdString(tasks[0]);
				WorkingFolder = RootWorkingFolder;
				analysisMergeType = GetMergeType(vd, tasks);
				this.tasks_parallelism_level = tasks_parallelism_level;
				system = Isystem;
				// The solver executable named in set must exist. Its file description chooses RFEM
				// or TORTETRA, and any unrecognized description is treated as TORTETRA.
				string solverExe = "Solver" + (Functions.BitIsSet(set, (int)e_spec.independentMesh) ? "" : "64") + ".exe";
				string solverPath = Path.Combine(IProgramFolder, solverExe);
				if (!File.Exists(solverPath))
				{
					if (ShowMsgBox())
					{
						Ui.Notify(solverPath + " not found!", null, UiIcon.Info);
					}
					throw new Exception(solverPath + " not found!");
				}
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(solverPath);
				if (versionInfo.FileDescription == "SolverExeRfem64")
				{
					solver = Manager.e_system.RFEM;
				}
				else if (versionInfo.FileDescription == "SolverExeEsa64")
				{
					solver = Manager.e_system.TORTETRA;
				}
				else
				{
					solver = Manager.e_system.TORTETRA;
				}
				// tasksIds keeps the same order as the task list, so tasksIds[0] is the primary
				// task's id.
				tasks.ForEach(x => tasksIds.Add(x.id));

				switch (tasks[0])
				{
					case VelkaData.AnalysisTask aTask:
						solverParts = CreateSolverPartsArray(tasks[0]);
						if (aTask.analysis.adaptiveMesh != null)
						{
							// The task counts as a slave when its own guid is listed among the
							// adaptive mesh's slave tasks; otherwise it is the master of the
							// adaptive run.
							if (aTask.analysis.adaptiveMesh.slave_tasks.Any(x => x.Item1 == aTask.guid))
							{
								spec = Functions.BitSet(spec, (int)e_spec.autoAdaptiveMeshSlave);
							}
							else
							{
								spec = Functions.BitSet(spec, (int)e_spec.autoAdaptiveMesh);
							}
						}
						if (tasks.Any(x => ((VelkaData.AnalysisTask)x).analysis.artificial_shape_for_visualization != null))
						{
							spec = Functions.BitSet(spec, (int)e_spec.artificial_shape_for_visualization);
						}
						if (aTask.analysis.bisection != null)
						{
							spec = Functions.BitSet(spec, (int)e_spec.stability_reduction_bisection);
						}
						switch (aTask.analysis.settings)
						{
							case VelkaData.StaticAnalysisSettings sett:
								// Nonlinear and large-deformation analyses get one extension per
								// task, formatted from the analysis id; for example, id 7 with
								// nDigits 3 gives "007". All others share a single empty
								// extension.
								if (sett.Physical_nonlinearity() || sett.geometric_nonlinearity == VelkaData.geometric_nonlinearity.LargeDeformations)
								{
									for (int i = 0; i < tasks.Count; i++)
									{
										int? analysisId = tasks[i].GetAnalysisId();
										if (analysisId.HasValue)
										{
											extList.Add(analysisId.Value.ToString(nDigitsFormat));
										}
									}
								}
								else
								{
									extList.Add(string.Empty);
								}
								if (aTask.analysis.geotechnicalSettings != null && aTask.analysis.geotechnicalSettings is VelkaData.GeotechnicalSoilinSettings)
								{
									spec = Functions.BitSet(spec, (int)e_spec.soilin);
								}
								else if (aTask.analysis.geotechnicalSettings != null && aTask.analysis.geotechnicalSettings is VelkaData.GeotechnicalPasternakSettings)
								{
									spec = Functions.BitSet(spec, (int)e_spec.pasternak);
								}
								if (aTask.analysis.type == VelkaData.analysis_type.Static)
								{
									if (tasks.Any(x => x.ContainsStaticalLoadsELF()))
									{
										spec = Functions.BitSet(spec, (int)e_spec.containsStaticalLoadsELF);
									}
								}
								List<VelkaData.Imperfection_base> localImperfections = aTask.analysis.loads
									.Where(x => x.imperfectionCase != null)
									.SelectMany(x => x.imperfectionCase.imp)
									.Where(i => i is VelkaData.ImperfectionLocal || i is VelkaData.ImperfectionLoads || i is VelkaData.ImperfectionSurface)
									.ToList();
								List<VelkaData.Imperfection_base> deformationImperfections = aTask.analysis.loads
									.Where(x => x.imperfectionCase != null)
									.SelectMany(x => x.imperfectionCase.imp)
									.Where(i => i is VelkaData.ImperfectionDeformationTable || i is VelkaData.ImperfectionDeformationStatic || i is VelkaData.ImperfectionDeformationEigen)
									.ToList();
								// solverSkip is set only when deformation imperfections exist,
								// none of them uses imposed_def, and there are no local
								// imperfections; RunAnalysis and GetCalculationSolverParts then
								// run Sprut alone.
								if (deformationImperfections.Count > 0)
								{
									bool imposedDeformation = false;
									foreach (VelkaData.Imperfection_base imp in deformationImperfections)
									{
										if ((imp is VelkaData.ImperfectionDeformationTable table && table.method == VelkaData.Imperfection_base.imperfection_method.imposed_def)
											|| (imp is VelkaData.ImperfectionDeformationEigen eigen && eigen.method == VelkaData.Imperfection_base.imperfection_method.imposed_def)
											|| (imp is VelkaData.ImperfectionDeformationStatic stat && stat.method == VelkaData.Imperfection_base.imperfection_method.imposed_def))
										{
											imposedDeformation = true;
										}
									}
									if (localImperfections.Count != 0)
									{
										imposedDeformation = true;
									}
									if (!imposedDeformation)
									{
										spec = Functions.BitSet(spec, (int)e_spec.solverSkip);
									}
								}
								break;
							case VelkaData.ModalAnalysis:
							case VelkaData.LinearStabilityAnalysis:
							case VelkaData.SpectralAnalysis:
								extList.Add(string.Empty);
								break;
							case VelkaData.TimeAnalysis timeAnalysis:
								// These three time analyses share one empty extension, while the
								// other time analyses get one per task id, as nonlinear static
								// ones do.
								if (timeAnalysis is VelkaData.TimeAnalysis.ModalTimeAnalysis || timeAnalysis is VelkaData.TimeAnalysis.HarmonicAnalysisEigen || timeAnalysis is VelkaData.TimeAnalysis.FootfallAnalysis)
								{
									extList.Add(string.Empty);
								}
								else
								{
									for (int i = 0; i < tasks.Count; i++)
									{
										int? analysisId = tasks[i].GetAnalysisId();
										if (analysisId.HasValue)
										{
											extList.Add(analysisId.Value.ToString(nDigitsFormat));
										}
									}
								}
								break;
							default:
								if (ShowMsgBox())
								{
									Ui.Notify("Unknown analysis type!!!", null, UiIcon.Info);
								}
								throw new Exception("Unknown analysis type!!!");
						}
						break;
					case VelkaData.MeshTask mTask:
						solverParts = CreateSolverPartsArray(tasks[0]);
						if (mTask.adaptiveMesh?.iteration > 0)
						{
							spec = Functions.BitSet(spec, (int)e_spec.autoAdaptiveMesh);
						}
						if (mTask.adaptiveMesh?.slave_tasks.Any(x => x.Item1 == mTask.guid) == true)
						{
							spec = Functions.BitSet(spec, (int)e_spec.autoAdaptiveMeshSlave);
						}
						if (vd.meshSettings.independent_mesh != null)
						{
							spec = Functions.BitSet(spec, (int)e_spec.independentMesh);
						}
						break;
					case VelkaData.CuttingPatternTask cpTask:
						if (cpTask.pattern.Count > 0)
						{
							spec = Functions.BitSet(spec, (int)e_spec.patterns);
						}
						if (cpTask.optimized_pattern.Count > 0)
						{
							spec = Functions.BitSet(spec, (int)e_spec.optimized_patterns);
						}
						break;
					case VelkaData.SectionTask sTask:
						if (sTask.sectionGeometry.phased_section)
						{
							spec = Functions.BitSet(spec, (int)e_spec.phase_section);
						}
						if (sTask.sectionGeometry.section_type == 6)
						{
							spec = Functions.BitSet(spec, (int)e_spec.cyrcle_section);
						}
						femTorsEcc = sTask.sectionGeometry.ecc;
						femTorsUserDelta = sTask.sectionGeometry.user_delta;
						PrurezInfo = sTask.sectionGeometry.PrurezInfo;
						break;
					case VelkaData.DiscontinuityTask:
					case VelkaData.TransMatricesTask:
					case VelkaData.NodalConstraintsTask:
					case VelkaData.CurveFittingTask:
						break;
					case VelkaData.MinCurvatureTask mcTask:
						solverParts = CreateSolverPartsArray(tasks[0]);
						// Each geological region id becomes a subfolder that Run visits in turn.
						// Only gesu_mesh is set here, so gesu_calculation must be added through
						// SetSpec for the analysis step to run.
						ids = mcTask.model.geological_regions.Select(f => f.id).ToList();
						spec = Functions.BitSet(spec, (int)e_spec.gesu_mesh);
						break;
					case VelkaData.CleanTask:
						break;
					default:
						if (ShowMsgBox())
						{
							Ui.Notify("Unknown Task!", null, UiIcon.Info);
						}
						throw new Exception("Unknown Task!");
				}
			}

			public void SetSet(e_spec spec)
			{
				BasicInfo info = basicInfo;
				info.SetSet(spec);
				basicInfo = info;
			}

			public bool IsMergeType(e_merge_type merge_type)
			{
				return Functions.BitIsSet(analysisMergeType, (int)merge_type);
			}

			/// <summary>
			/// Creates one Serilog logger per path. Each logger's minimum level is the lowest level
			/// enabled on the static Log, and it writes through an async file sink with a 1 GiB
			/// size limit, shared access, Unicode text and a 10000-event buffer. A null or empty
			/// list leaves logger unchanged.
			/// </summary>
			public void SetLog(List<string> logPaths)
			{
				if (logPaths != null && logPaths.Count > 0)
				{
					logger = new List<Logger>(logPaths.Count);
					for (int i = 0; i < logPaths.Count; i++)
					{
						string logPath = logPaths[i];
						logger.Add(new LoggerConfiguration()
							.MinimumLevel.Is(Enum.GetValues(typeof(LogEventLevel)).Cast<LogEventLevel>().Where(Log.IsEnabled).Min())
							.WriteTo.Async(a => a.File(logPath, LogEventLevel.Verbose, "{Timestamp:yyyy/MM/dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
								fileSizeLimitBytes: 1073741824L, shared: true, rollingInterval: RollingInterval.Infinite, rollOnFileSizeLimit: false, retainedFileCountLimit: 1, encoding: Encoding.Unicode), 10000, false)
							.CreateLogger());
					}
				}
			}

			public bool ShowMsgBox()
			{
				// True when bit 5 of set is on and bit 6 is off; this gates every Ui.Notify call
				// in the class.
				return Functions.BitIsSet(set, 5) && !Functions.BitIsSet(set, 6);
			}

			public List<bool> GetDefaultResult()
			{
				// One false entry per merged task, in task-list order.
				List<bool> result = new(tasksCount);
				for (int i = 0; i < tasksCount; i++)
				{
					result.Add(false);
				}
				return result;
			}

			/// <summary>
			/// Returns a bit mask over e_merge_type positions, and only for non-spectral analyses.
			/// Static settings start with Probat; a fully linear static analysis swaps it for Lin,
			/// while a nonlinear stability analysis resets the whole mask, Moving_load included.
			/// Physical nonlinearity or nonlinear visco behaviour forces Probat back on and Lin
			/// off. A single task without moving loads gets 0.
			/// </summary>
			public static int GetMergeType(VelkaData VD, List<VelkaData.Task> task)
			{
				int mergeType = 0;
				if (task[0].type == e_task.Analysis && task[0] is VelkaData.AnalysisTask aTask && aTask.analysis.type != VelkaData.analysis_type.Spectral)
				{
					if (aTask.analysis.moving_loads != null)
					{
						mergeType = Functions.BitSet(0, (int)e_merge_type.Moving_load);
					}
					if (task.Count > 1 || mergeType > 0)
					{
						switch (aTask.analysis.settings)
						{
							case VelkaData.StaticAnalysisSettings sett:
								mergeType = Functions.BitSet(mergeType, (int)e_merge_type.Probat);
								if (sett.geometric_nonlinearity == VelkaData.geometric_nonlinearity.Linear)
								{
									if (!sett.Physical_nonlinearity())
									{
										if (sett is VelkaData.NonlinearStabilityAnalysis)
										{
											mergeType = 0;
										}
										else
										{
											mergeType = Functions.BitClear(mergeType, (int)e_merge_type.Probat);
											mergeType = Functions.BitSet(mergeType, (int)e_merge_type.Lin);
										}
									}
								}
								else if (sett.geometric_nonlinearity != VelkaData.geometric_nonlinearity.SecondOrder && sett.geometric_nonlinearity != VelkaData.geometric_nonlinearity.LargeDeformations)
								{
									throw new Exception("Unknown geometric nonlinearity!!!");
								}
								if (sett.Physical_nonlinearity() || (aTask.analysis.timeDependent?.typ == VelkaData.TimeDependent.e_type.nonlinear && VD.materials.materialViscoParameters?.material_visco_parameter.Count > 0))
								{
									mergeType = Functions.BitClear(mergeType, (int)e_merge_type.Lin);
									mergeType = Functions.BitSet(mergeType, (int)e_merge_type.Probat);
								}
								break;
							case VelkaData.ModalAnalysis:
							case VelkaData.LinearStabilityAnalysis:
								break;
							default:
								throw new Exception("Unknown analysis type!!!");
						}
					}
				}
				return mergeType;
			}

			public List<(SolverParts, float, float)> GetCalculationSolverParts()
			{
				bool sprutOnly = Functions.BitIsSet(spec, (int)e_spec.solverSkip);
				// With solverSkip only Sprut parts remain; otherwise every part except Nepr is
				// kept.
				return solverParts.Where(x => sprutOnly ? x.Item1 == SolverParts.Sprut : x.Item1 != SolverParts.Nepr).ToList();
			}

			public void SetExt()
			{
			}

			public int GetDialogSet()
			{
				return system == Manager.e_system.TORTETRA ? 1 : 0;
			}

			public static string LogLineStart(VelkaData.Task t)
			{
				// For example, id 12 gives "Task 12: " followed by the type and id text, while ids
				// of 0 or below give "Internal Task: ".
				string line = "Task " + t.id.ToString() + ": ";
				if (t.id <= 0)
				{
					line = "Internal Task: ";
				}
				line += VelkaData.Task.GetTypeAndId(t);
				return line;
			}

			public static string LogLineStart(List<VelkaData.Task> t)
			{
				return string.Empty + VelkaData.Task.GetTypeAndId(t);
			}

			/// <summary>
			/// Starts from the folder name for the task type. When vacatko is set and every task's
			/// stored analysis info points to one folder that no longer exists, that folder's name
			/// is reused, taken relative to the root with separators removed. For example, root
			/// C:\w and folder C:\w\ST_3 give ST_3. The result is then prepared as a fresh folder.
			/// </summary>
			public void SetWorkingFolder(List<VelkaData.Task> task = null)
			{
				string folder = GetWorkingFolder(this.task, task, WfId);
				if (vacatko && task != null && AnalysesInfo.TryGetAnInfoType(task[0], out var anType) && anType == default
					&& SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, anType, name, task[0].GetInternalId(), out var anInfo, true)
					&& !Directory.Exists(anInfo.folder))
				{
					bool sameFolder = true;
					foreach (VelkaData.Task t in task)
					{
						if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(RootWorkingFolder, anType, name, t.GetInternalId(), out var tInfo, true))
						{
							sameFolder = tInfo.folder == anInfo.folder;
						}
						else
						{
							sameFolder = false;
						}
						if (!sameFolder)
						{
							break;
						}
					}
					if (sameFolder)
					{
						folder = anInfo.folder.Replace(RootWorkingFolder, "").Replace(Path.DirectorySeparatorChar.ToString(), "");
					}
				}
				SetWorkingFolder(folder, e_WF_call.initialization, this.task);
			}

			/// <summary>
			/// Adds the task type's longest expected file path to the working folder length plus
			/// one separator and accepts totals below 248 characters. Static ELF and AE analyses
			/// also check a reduct file path, and artificial shapes add four characters for "ADC/".
			/// </summary>
			public bool TestPathLenght(List<VelkaData.Task> task)
			{
				int length = 0;
				switch (this.task)
				{
					case e_task.Analysis:
					case e_task.Discontinuity:
					case e_task.GeotechnicalSurfaces:
					case e_task.SubStructure:
						length = SolverMc.Manager.Files.SM.PathCheck.Analyses(name, nDigitsFormat);
						if (this.task == e_task.Analysis && task[0] is VelkaData.AnalysisTask aTask)
						{
							if (aTask.analysis.type == VelkaData.analysis_type.Static_elf || aTask.analysis.type == VelkaData.analysis_type.Static_ae)
							{
								length = Math.Max(length, Path.Combine(name + ".reduct", "reduct.xyzd7000001").Length);
							}
						}
						if (Functions.BitIsSet(spec, (int)e_spec.artificial_shape_for_visualization))
						{
							length += "ADC/".Length;
						}
						break;
					case e_task.Mesh:
					case e_task.CuttingPattern:
						length = SolverMc.Manager.Files.SM.PathCheck.Genex(name) + SolverMc.Manager.WorkingFolders.Mesh_org_not.Length;
						break;
					case e_task.Section:
						length = SolverMc.Manager.Files.SM.PathCheck.Sections(name);
						break;
					case e_task.TransMatrices:
						length = SolverMc.Manager.Files.TransMatrices.List.Max(x => x.Length);
						break;
					case e_task.NodalConstraints:
						foreach (VelkaData.Task t in task)
						{
							if (t is VelkaData.NodalConstraintsTask ncTask)
							{
								// For nodal constraints, the largest task id itself is taken as
								// the length figure before "NoCo" is added.
								length = Math.Max(length, ncTask.id);
							}
						}
						length += "NoCo".Length;
						break;
					case e_task.CurveFitting:
						length = ("CuFi_" + Guid.NewGuid().ToString()).Length;
						break;
					case e_task.Clean:
						break;
					default:
						throw new Exception("Unknown Task!");
				}
				length += WorkingFolder.Length + 1;
				return length < 248;
			}

			public static string GetWorkingFolder(e_task calcTask, List<VelkaData.Task> task, string workingFolderId)
			{
				string folder = string.Empty;
				switch (calcTask)
				{
					case e_task.Analysis:
					case e_task.SubStructure:
						VelkaData.AnalysisTask aTask = (VelkaData.AnalysisTask)task[0];
						// A single analysis with id 1 or more gets "<ext>_<id>" plus a cleaned tag
						// that fills the rest of 38 characters; merged or id-less analyses use the
						// guid instead.
						if (task.Count <= 1 && aTask.GetAnalysisId() >= 1)
						{
							folder = aTask.GetResultExtFolderName() + "_" + aTask.GetAnalysisId().ToString();
							int freeLength = 38 - folder.Length;
							if (freeLength > 0 && !string.IsNullOrWhiteSpace(aTask.analysis.tag))
							{
								string tag = Functions.RemoveDiacritics(aTask.analysis.tag.Trim());
								HashSet<char> replChars = Path.GetInvalidFileNameChars().Union(new[] { '.' }).ToHashSet();
								char[] replaced = tag.ToCharArray().Select(x => replChars.Contains(x) || x > 127 ? '_' : x).ToArray();
								char[] original = tag.ToCharArray();
								// Walks back from the end of the kept part of the tag and turns
								// trailing replaced characters into spaces, which Trim then
								// removes. For example, a tag "Wind/" becomes "Wind_", the '_'
								// becomes a space, and the result is "Wind".
								for (int i = Math.Min(freeLength, replaced.Length) - 1; i > -1; i--)
								{
									if (original[i] == replaced[i])
									{
										break;
									}
									replaced[i] = ' ';
								}
								string cleanTag = Functions.RemoveDiacritics(new string(replaced, 0, Math.Min(freeLength, replaced.Length)).Trim());
								folder = folder + "_" + cleanTag;
							}
						}
						else
						{
							folder = aTask.GetResultExtFolderName() + "_" + task[0].guid.ToString();
						}
						if (calcTask == e_task.SubStructure)
						{
							if (task[0] is VelkaData.SubStructureTask ssTask && ssTask.substructure != null)
							{
								// Substructures nest under the analysis folder, in a
								// SubStructure_<subAnalysisId> folder plus the substructure id, or
								// in a plain SubStructure folder without one.
								folder = Path.Combine(folder, SolverMc.Manager.WorkingFolders.SubStructure + "_" + ssTask.subAnalysisId.ToString(), ssTask.substructure.id.ToString());
							}
							else
							{
								folder = Path.Combine(folder, SolverMc.Manager.WorkingFolders.SubStructure);
							}
						}
						break;
					case e_task.Mesh:
					case e_task.CuttingPattern:
						folder = SolverMc.Manager.WorkingFolders.Mesh;
						break;
					case e_task.Section:
						folder = ((VelkaData.SectionTask)task[0]).sectionGeometry.WorkingFolderPath();
						break;
					case e_task.Discontinuity:
						folder = SolverMc.Manager.WorkingFolders.Discontinuity + workingFolderId;
						break;
					case e_task.TransMatrices:
						folder = SolverMc.Manager.WorkingFolders.TransMatrices;
						break;
					case e_task.NodalConstraints:
						folder = SolverMc.Manager.WorkingFolders.NodalConstraints;
						break;
					case e_task.CurveFitting:
						folder = SolverMc.Manager.WorkingFolders.CurveFitting;
						break;
					case e_task.GeotechnicalSurfaces:
						VelkaData.MinCurvatureTask mcTask = (VelkaData.MinCurvatureTask)task[0];
						folder = SolverMc.Manager.WorkingFolders.GeotechnicalSurfaces + mcTask.model.id.ToString();
						break;
					case e_task.Clean:
						break;
					default:
						throw new Exception("Unknown Task!");
				}
				return folder;
			}

			/// <summary>
			/// Sets an absolute path directly, without touching the disk; Run uses it to step into
			/// region subfolders and back.
			/// </summary>
			public void TempWorkingFolderChange(string newDir)
			{
				WorkingFolder = newDir;
			}

			public void SetSpec(int newSpec)
			{
				spec = newSpec;
			}

			/// <summary>
			/// On initialization, an existing folder is wiped and recreated, except for the listed
			/// task types, adaptive meshes and the root folder itself. Sections keep their SeRe and
			/// SectionModification subfolders and lose everything else. A failed delete is printed
			/// to the console and rethrown. A change call replaces WorkingFolder with folder
			/// exactly as given.
			/// </summary>
			public void SetWorkingFolder(string folder, e_WF_call call, e_task task_type)
			{
				WorkingFolder = Path.Combine(RootWorkingFolder, folder);
				switch (call)
				{
					case e_WF_call.initialization:
						if (task_type != e_task.NodalConstraints && task_type != e_task.CurveFitting && task_type != e_task.GeotechnicalSurfaces
							&& (task_type != e_task.Mesh || !Functions.BitIsSet(spec, (int)e_spec.autoAdaptiveMesh))
							&& WorkingFolder != RootWorkingFolder && Directory.Exists(WorkingFolder))
						{
							try
							{
								if (task_type == e_task.Section)
								{
									DirectoryInfo dir = new(WorkingFolder);
									foreach (DirectoryInfo subDir in dir.GetDirectories())
									{
										if (subDir.Name != "SeRe" && subDir.Name != SolverMc.Manager.WorkingFolders.SectionModification)
										{
											Directory.Delete(subDir.FullName, true);
										}
									}
									foreach (FileInfo file in dir.GetFiles())
									{
										File.Delete(file.FullName);
									}
								}
								else
								{
									Directory.Delete(WorkingFolder, true);
								}
							}
							catch (Exception ex)
							{
								string msg = "Could not delete folder " + WorkingFolder + "!" + Environment.NewLine + ex.ToString();
								if (ShowMsgBox())
								{
									Ui.Notify(msg, null, UiIcon.Info);
								}
								System.Console.WriteLine(msg);
								throw new Exception(msg);
							}
						}
						Directory.CreateDirectory(WorkingFolder);
						break;
					case e_WF_call.change:
						WorkingFolder = folder;
						break;
					default:
						if (ShowMsgBox())
						{
							Ui.Notify("Unexpected enum " + call.ToString(), null, UiIcon.Info);
						}
						throw new Exception("Unexpected enum " + call.ToString());
				}
			}

			public string GetWorkingFolderIdString(VelkaData.Task calcTask)
			{
				string id;
				switch (calcTask)
				{
					case VelkaData.AnalysisTask aTask:
						id = aTask.analysis.id.ToString();
						break;
					case VelkaData.MeshTask:
					case VelkaData.CuttingPatternTask:
						id = string.Empty;
						break;
					case VelkaData.SectionTask sTask:
						// A section with an id_org uses it in place of its own id.
						id = (sTask.sectionGeometry.id_org ?? sTask.sectionGeometry.id).ToString();
						break;
					case VelkaData.DiscontinuityTask dTask:
						id = dTask.discontinuity.id.ToString();
						break;
					case VelkaData.CleanTask:
					case VelkaData.TransMatricesTask:
					case VelkaData.NodalConstraintsTask:
					case VelkaData.CurveFittingTask:
					case VelkaData.MinCurvatureTask:
						id = string.Empty;
						break;
					default:
						if (ShowMsgBox())
						{
							Ui.Notify("Unknown Task!", null, UiIcon.Info);
						}
						throw new Exception("Unknown Task!");
				}
				return id;
			}

			public string GetSystemProString()
			{
				return Manager.GetSystemProString(system, true);
			}

			public void SetSolverParts(List<(SolverParts, float, float)> sp)
			{
				solverParts = sp;
			}

			/// <summary>
			/// A value type: every property setter is private, and changes go through SetSet on a
			/// copy that the owner stores back.
			/// </summary>
			[Serializable]
			public struct BasicInfo
			{
				public string MasterRootWorkingFolder { get; private set; }
				public string RootWorkingFolder { get; private set; }
				public string ProgramFolder { get; private set; }
				public int nDigits { get; private set; }
				public string nDigitsFormat { get; private set; }
				public string name { get; private set; }
				public e_task task { get; private set; }
				public Guid guid { get; private set; }
				public NewCommunication.MyQueue<NewCommunication.Action> actions { get; private set; }
				public int set { get; private set; }
				public MinorTasks.Resources resources { get; private set; }

				public BasicInfo(MinorTask minorTask, VelkaData vd, string IWorkingFolder, string IProgramFolder, int InDigits, NewCommunication.MyQueue<NewCommunication.Action> actions, int set)
				{
					List<VelkaData.Task> tasks = minorTask.task;
					task = tasks[0].type;
					guid = tasks[0].guid;
					resources = minorTask.resources;
					MasterRootWorkingFolder = IWorkingFolder;
					RootWorkingFolder = vd.GetRootWorkingFolder(MasterRootWorkingFolder);
					if (task == e_task.CuttingPattern)
					{
						// Cutting pattern tasks use a guid-specific root instead of the model's
						// root.
						RootWorkingFolder = VelkaData.CuttingPatternTask.GetRootWorkingFolder(MasterRootWorkingFolder, guid.ToString());
					}
					nDigits = InDigits;
					// For example, InDigits 3 gives "D3", which formats 7 as "007".
					nDigitsFormat = "D" + InDigits.ToString();
					ProgramFolder = IProgramFolder;
					name = vd.name;
					this.actions = actions;
					this.set = set;
				}

				public void SetSet(e_spec spec)
				{
					set = Functions.BitSet(set, (int)spec);
				}
			}

			public enum e_WF_call : int
			{
				initialization = 0,
				change = 1,
			}

			/// <summary>
			/// The values are bit positions passed to BitSet and BitIsSet, not mask values.
			/// </summary>
			public enum e_merge_type : int
			{
				Probat = 1,
				Lin = 2,
				Moving_load = 3,
			}

			/// <summary>
			/// Bit positions used in both spec and set; for example, CreateCalcTaskNew tests
			/// independentMesh in set, while the constructor sets it in spec for meshes with
			/// independent mesh settings.
			/// </summary>
			public enum e_spec : int
			{
				none = 0,
				phase_section = 1,
				soilin = 2,
				pasternak = 3,
				cyrcle_section = 4,
				gesu_mesh = 5,
				gesu_calculation = 6,
				patterns = 7,
				optimized_patterns = 8,
				autoAdaptiveMesh = 9,
				autoAdaptiveMeshSlave = 10,
				independentMesh = 11,
				artificial_shape_for_visualization = 12,
				stability_reduction_bisection = 13,
				independentMeshRefinement = 14,
				independentMeshNOT = 15,
				containsStaticalLoadsELF = 16,
				solverSkip = 17,
				surface_integration_ginx = 18,
			}
		}
	}
}
