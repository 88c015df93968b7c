/*
 * Builds the binary and text input files a finite-element solver run needs, task by task, plus a
 * smaller set for minimum-curvature terrain regions. CreateBinaryFile walks the tasks in order and
 * fills a BinaryFile with transformation, special-character, header, support, element, contact,
 * section and load data. Later steps read what earlier ones stored: TR and PXDSn feed most
 * writers, and the material id maps grow as sections are matched against a previous phase. In Lin
 * and Probat merges the model files come from the first task only, and later tasks add just their
 * load files. EntitiesRheologicalTime holds per-element activation times that are taken from a
 * dependent analysis, shifted by its duration and saved as versioned JSON.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text;
using Serilog;
using SolverM;
using static SolverM.Errors;
using Newtonsoft.Json;
using static SolverM.VelkaData;

namespace SolverM {
	public class InputBinaryFile {

		public InputBinaryFile() { }

		/// <summary>
		/// Holds the data objects built for one task so later writers can reuse them. The private
		/// constructor and private setters mean only the static builders here create and fill it.
		/// </summary>
		public class BinaryFile {
			public HeaderFile header { get; private set; }
			/// <summary>
			/// Filled only by CreateBinaryFileMinCurvature. CreateBinaryFile writes its load files
			/// straight to disk and never adds them here.
			/// </summary>
			public List<FileLX> LX { get; private set; } = new List<FileLX>();
			/// <summary>
			/// key = Tuple(material.visualId, surface_layer_id) value = id for binary file
			/// </summary>
			public System.Collections.Generic.Dictionary<System.ValueTuple<int, int?>, int> list_material_viscosity_id { get; private set; } = new Dictionary<(int material_id, int? layerId), int>();
			/// <summary>
			/// key = Tuple(material.visualId, surface_layer_id) value = material info for binary file
			/// </summary>
			public System.Collections.Generic.Dictionary<System.ValueTuple<int, int?>, FilPXDS.MaterialDataInfo> list_material_viscosity { get; private set; } = new Dictionary<(int material_id, int? layerId), FilPXDS.MaterialDataInfo>();
			
			/// <summary>
			/// key = Tuple(material.visualId, surface_layer_id) value = id for binary file
			/// </summary>
			public System.Collections.Generic.Dictionary<System.ValueTuple<int, int?>, int> list_material_viscosity_id_previous { get; private set; } = new Dictionary<(int material_id, int? layerId), int>();
			/// <summary>
			/// Per-id vertical range set only when LoadGeotechSolidInfo succeeds. Otherwise it
			/// stays null, and the null is handed on to the support, element and layer builders.
			/// </summary>
			public Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechSolidInfo { get; private set; }
			public Dictionary<int, (double min_z_geotech, double max_z_geotech)> geotechNodesInfo { get; private set; }
			/// <summary>
			/// Built only when the task has loads, a special temperature load or soil depth on the
			/// mesh. Otherwise it stays null for the rest of the task.
			/// </summary>
			public ElementsSpecialChar specChar { get; private set; }
			public FileTR TR { get; private set; }
			public FilPXDS PXDSn { get; private set; }
			public FileSUPX SUPX { get; private set; }
			public EntitiesRheologicalTime entitiesReologicalTime { get; private set; }
			private BinaryFile() { }
			#region Binary File

			/// <summary>
			/// Create Binary input files for Solver.
			/// </summary>
			public static bool CreateBinaryFile(List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo, VelkaData VD, SolverMc.FilesMy inputfile) {
				// Becomes true only after all tasks finish. A caught task error leaves it false.
				bool ret = false;
				try {
					CFunctions femFunc = new CFunctions();
					VelkaData.model_type type = VD.globalStructureSettings.model;
					BinaryFile inputFile = null;
					// Tasks are handled in list order. In Lin and Probat merges the model files
					// made at index 0 serve all tasks, so the order decides whose model data is
					// written.
					for (int indexTask = 0; indexTask < tasks.Count; indexTask++) {
						VelkaData.AnalysisTask task = (VelkaData.AnalysisTask)tasks[indexTask];
						
						// The mass matrix type and the four sparse tables start empty on every
						// pass. Only FileSUPX.TryCreate inside the model block fills the tables,
						// so merged tasks after the first pass null tables to FileLX.TryCreate.
						mass_matrix_type? mass_type = null;
                        SortedDictionary<Tuple<int, int>, double> tmp_new_sys = null;
                        SortedDictionary<Tuple<int, int>, double> tmp_old_sys = null;
                        SortedDictionary<Tuple<int, int, int>, double> tmp_old_beam = null;
                        SortedDictionary<Tuple<int, int, int>, double> tmp_new_finl = null;
                        // In ordinary runs the model block runs for every task. In Lin or Probat
                        // merges it runs only for the first task, and later tasks go straight to
                        // the load-file section after the block's closing brace.
                        if (!taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Lin) && !taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) || indexTask == 0) {
                            inputFile = new BinaryFile();
                            string fileTrNameEnding = string.Empty;
                            // firstTask is set to true and never changed. Every Probat check below
                            // that adds && firstTask therefore holds whenever this block runs in a
                            // Probat merge.
                            bool firstTask = true; // If probat or Lin abalyses
                            // Collects every task's analysis id in the shared digit format. These
                            // ids are the copy targets passed to CopyFiles in Probat merges.
                            var taskIDs = new List<string>();
                            for (int i = 0; i < tasks.Count; i++) {
                                VelkaData.AnalysisTask atask = (VelkaData.AnalysisTask)tasks[i];
                                taskIDs.Add(atask.analysis.id.ToString(taskInfo.nDigitsFormat));
                            }
                            // A single task with moving loads gets one id per moving load instead,
                            // numbered from 1. With three moving loads and format 000 the list
                            // becomes 001, 002, 003.
                            if (task.analysis.loads.Any(x => x.typ == VelkaData.Loads.e_type.MovingLoads) && taskIDs.Count() < 2) {
                                taskIDs = new List<string>();
                                for (int i = 0; i < task.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).Count(); i++) {
                                    taskIDs.Add((i + 1).ToString(taskInfo.nDigitsFormat));
                                }
                            }
							// The settings type decides the mass matrix type and whether file
							// names carry the analysis id. An unrecognised settings type stops the
							// whole run.
							var analysisSetting = task.analysis.settings;
							if (analysisSetting is StaticAnalysisSettings staticAnalysisSettings) {
								// Nonlinear or large-deformation static runs get the analysis id
								// as suffix: for id 12 and format 000 the support file is
								// name.SUPX012. Linear static runs keep unsuffixed names.
								if (staticAnalysisSettings.Physical_nonlinearity() || staticAnalysisSettings.geometric_nonlinearity == geometric_nonlinearity.LargeDeformations) {
									fileTrNameEnding = task.analysis.id.ToString(taskInfo.nDigitsFormat);
								}
							} else if (analysisSetting is ModalAnalysis modalAnalysis) {
								mass_type = modalAnalysis.mass_mtrx_type;
							} else if (analysisSetting is LinearStabilityAnalysis || analysisSetting is SpectralAnalysis) {
                                //no mass matrix type to set
                            } else if (analysisSetting is TimeAnalysis timeAnalysis) {
								// These three time analyses set no mass type, and further down no
								// suffix either.
								if (timeAnalysis is TimeAnalysis.FootfallAnalysis
									|| timeAnalysis is TimeAnalysis.HarmonicAnalysisEigen
									|| timeAnalysis is TimeAnalysis.ModalTimeAnalysis) {
								} else {
									if (timeAnalysis is TimeAnalysis.HarmonicAnalysisFull harmonicAnalysisFull) {
										mass_type = harmonicAnalysisFull.mass_mtrx_type;
									} else if (timeAnalysis is TimeAnalysis.NewmarkLinearAnalysis newmarkLinearAnalysis) {
										mass_type = newmarkLinearAnalysis.mass_mtrx_type;
									} else if (timeAnalysis is TimeAnalysis.NewmarkNonlinearAnalysis newmarkNonlinearAnalysis) {
										mass_type = newmarkNonlinearAnalysis.mass_mtrx_type;
									} else if (timeAnalysis is TimeAnalysis.ExplicitAnalysis explicitAnalysis) {
										mass_type = explicitAnalysis.mass_mtrx_type;
									}
								}
								// Every other time analysis gets the analysis id as suffix,
								// including one not matched by the mass-type chain above.
								if (timeAnalysis is not TimeAnalysis.ModalTimeAnalysis && timeAnalysis is not TimeAnalysis.HarmonicAnalysisEigen && timeAnalysis is not TimeAnalysis.FootfallAnalysis) {
									fileTrNameEnding = task.analysis.id.ToString(taskInfo.nDigitsFormat);
								}
							} else {
								throw new Exception("Unknown analysis type!!!");
							}
							// Probat merges always use unsuffixed names, because their files are
							// copied afterwards to every id in taskIDs.
							if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
								fileTrNameEnding = string.Empty;
							}

							//TR -----------------------------------
							//TR nacist ze souboru z driveho vypoctu nebo vyrobit prvni
							Input.XTRANS(task, taskInfo, VD.globalStructureSettings.nDigitsFormat);
							// TR is read with the suffix chosen above, after XTRANS has run for
							// this task. All later writers in this task use this TR.
							inputFile.TR = FileTR.Read(VD, taskInfo, fileTrNameEnding);
							
							// TR - BTRI ------------------------------
							string fileBtri = taskInfo.name + ".BTRI" + fileTrNameEnding;
							// The three transformation file names share the same suffix. Here they
							// are used only in Probat merges, where each is copied to the other
							// ids.
							string fileEtri = taskInfo.name + ".ETRI" + fileTrNameEnding;
							string fileVtri = taskInfo.name + ".VTRI" + fileTrNameEnding;
							if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
								SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, fileBtri), true, taskIDs);
								SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, fileEtri), true, taskIDs);
								SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, fileVtri), true, taskIDs);
							}
                        // A task depending on a linear stability run skips the rest of this
                        // iteration through continue, including its load files further down.
                        if (task.analysis.dependency.Any(x => x.typ == VelkaData.Dependency.type.LinStability)) {
							continue;
                        }

						// Solid and node ranges are assigned only when loading succeeds. Because
						// the BinaryFile was just created, a failed load leaves both null.
						if (VelkaData.Geotechnical_models.LoadGeotechSolidInfo(taskInfo, out Dictionary<int, (double min, double max)> solidData, out Dictionary<int, (double min, double max)> nodesData)) {
							inputFile.geotechSolidInfo = solidData;
							inputFile.geotechNodesInfo = nodesData;
						}
						// Fluid-flow data may rewrite the ranges before specChar is built. The
						// returned flag is not used at this point.
						_ = VelkaData.Geotechnical_models.TryRewriteGeotechInfoWithFluidFlow(VD, task.analysis, taskInfo, inputFile.geotechSolidInfo, inputFile.geotechNodesInfo);

						//L0 - 3D (SPECCHAR) --------------------------
						//................... tepelne zatizeni, sila, poruchy

						if (
							task.analysis.loads.FirstOrDefault() != null
							|| task.analysis.specialTemperatureLoadForTemperatureMaterials != null
							|| VD.mesh.soilDepth != null
							) {
							// specChar is built from static loads only, plus the special
							// temperature load when present. Loads of any other type are left out
							// of this list.
							inputFile.specChar = new ElementsSpecialChar();
							List<VelkaData.Loads> loads = new List<VelkaData.Loads>();
							if (task.analysis.loads.Count > 0) {
                                loads.AddRange(task.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.StaticalLoads).ToList());
							}
							if (task.analysis.specialTemperatureLoadForTemperatureMaterials != null) {
								loads.Add(task.analysis.specialTemperatureLoadForTemperatureMaterials);
							}
							ElementsSpecialChar.FillData(inputFile.specChar, VD.referenceTemperatures, inputFile.TR, loads, VD.mesh, VD.members.member, VD.surfaces.surface, VD.solids.solid, VD.mesh.soilDepth);
							// Solid water flags are updated from fluid flow after FillData, so
							// they act on the finished specChar.
							VelkaData.Geotechnical_models.UpdateSolidWaterFlagsFromFluidFlow(VD, 
								inputFile.geotechSolidInfo, 
								inputFile.geotechNodesInfo, 
								inputFile.specChar);

							if (SolverMc.GData.IsDebugFiles()) {
								File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_Soil") + ".json", JsonConvert.SerializeObject(inputFile.specChar, Newtonsoft.Json.Formatting.Indented));
							}
						}
						// The rewrite runs again here. When it returns true and specChar exists,
						// specChar is marked as depending on fluid flow.
						if (VelkaData.Geotechnical_models.TryRewriteGeotechInfoWithFluidFlow(VD, task.analysis, taskInfo, inputFile.geotechSolidInfo, inputFile.geotechNodesInfo) && inputFile.specChar != null)
                        {
                            inputFile.specChar.FluidFlowDependency = true;
						}

						//L1 - HEADER CONTAIN VERISON --------------------------
						inputFile.header = HeaderFile.Create(VD, task.analysis);

						//L2 - CSB -----------------------------
						bool Is_nonlinear_analysis = task.analysis.timeDependent != null ? !task.analysis.timeDependent.IsLinear() : false;
						// A task counts as nonlinear only when it has time-dependent settings that
						// are not linear; without them it is treated as linear. The CSB and
						// PNL_MATX names use the same suffix as the other files.
						string CSband_out_name = taskInfo.name + ".CSB" + fileTrNameEnding;
						string PNL_MATX_band_out_name = taskInfo.name + ".PNL_MATX" + fileTrNameEnding;
                        // A first CSB is written under a jed-prefixed name using the current
                        // material map. The plain-named CSB is written later from the CSB returned
                        // by the PXDS builder.
                        FileCSB.TryCreateCSB(VD, task.analysis.finiteElementData, out var fileCsb);
                        FileCSB.TryWriteCSB(inputFile.list_material_viscosity_id, VD, inputfile, "jed" + CSband_out_name, fileCsb, Is_nonlinear_analysis);
						// The map is replaced by an empty one before the support, element and
						// layer builders receive it. The ids they assign therefore start from an
						// empty map.
						inputFile.list_material_viscosity_id = new Dictionary<(int material_id, int? layerId), int>(); // free memory, not there anymore, id is same as in file ">*Материалы*<"

						//L3 - SUPP + LX ---------------------------
						FileSUPX oldSup = null;
						string oldSupName = null;
						string oldLxName = null;
						// Stiffness-type dependencies locate the previous analysis. When several
						// match, the last one whose info loads sets oldLxName and oldSupName.
						foreach (var dependency in task.analysis.dependency) {
							switch (dependency.typ) {
								case VelkaData.Dependency.type.All:
								case VelkaData.Dependency.type.MaterialStiffness:
								case VelkaData.Dependency.type.Stiffness:
								case VelkaData.Dependency.type.Strain:
								case VelkaData.Dependency.type.GeotechnicStiffness:
                                _ = Path.Combine(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.GetRelativeAnalysisInfoFilePath(taskInfo.name, 8000001));
                                // Analysis info is loaded for the dependency's analysis ids. Its
                                // first entry gives the folder, the base name and an optional
                                // number.
                                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, dependency.GetAnInfoType(), taskInfo.name, dependency.analysisId.Select(x => (int?)x.Item1).ToList(), out var anInfo, false)) {
                                    oldLxName = anInfo[0].folder;
                                    // The support file is looked for first without a suffix, then
                                    // with the numbered one, for example name.SUPX then
                                    // name.SUPX005. If neither exists, break leaves the switch:
                                    // oldSup keeps its earlier value, while oldLxName and
                                    // oldSupName are already set.
                                    var supFullPath = Path.Combine(anInfo[0].folder, anInfo[0].name) + ".SUPX";
                                    oldSupName = anInfo[0].num is not null ? anInfo[0].num.Value.ToString(taskInfo.nDigitsFormat) : null;
                                    if (!File.Exists(supFullPath)) {
                                        supFullPath += oldSupName;
                                        if (!File.Exists(supFullPath)) { break; }
                                    }
                                    _ = FileSUPX.TryRead(supFullPath, out oldSup);
                                }
                                break;
							}
						}

						//velka kotva bin souboru bez plosnych prvku
						FileSUPX.TryCreate(task, taskInfo, inputfile, indexTask, VD, inputFile.header, task.analysis.thermal_analysis, task.analysis.fluid_analysis, task.analysis.diffusion_analysis, task.analysis.loads, inputFile.list_material_viscosity_id, oldSup, out var SUPX, ref tmp_new_sys, ref tmp_old_sys, ref tmp_old_beam, ref tmp_new_finl, inputFile.geotechNodesInfo);
                        
						// Supports are first created from the task's loads, physics flags and node
						// ranges, with the sparse tables filled through ref. When a previous
						// support file was read, its added supports are carried over and
						// geotechnical 2D springs may be rescaled; without one, neither happens.
						if (oldSup != null) {
							int[] supHeader = oldSup.header_array!;
							// The enum value is used as an index into the previous header. A
							// positive count there means the previous file has added supports.
							var index = FileSUPX.Header.e_ix.SPX_SUP_ADD_POC.GetHashCode();
							if (supHeader[index] > 0) {
								foreach (var sup in oldSup.support) {
									if (sup.type == FileSUPX.Data.type_add.None) { continue; }
									// A previous added support is appended only when its index
									// exceeds the current count. With 5 supports, an old one with
									// index 7 is appended and one with index 3 is not. Each append
									// raises the count, so later checks use the new size.
									if (SUPX.support.Count < sup.index) {
										SUPX.support.Add(sup);
									}
								}
							}
							if (task.analysis.geotechnicalSettings != null) {
								if (task.analysis.geotechnicalSettings is GeotechnicalAssignStiffnessSettings geotechnicalSoilinSettings) {
									if (geotechnicalSoilinSettings.surface_coeficients != null) {
										// The factor is the geometric mean of c1_x and c1_z, so 4
										// and 9 give 6. A factor of exactly 1 leaves the springs
										// as they are; any other value is passed to every
										// Geotechnical2dModel support.
										double C2factor = Math.Sqrt(geotechnicalSoilinSettings.surface_coeficients.c1_x * geotechnicalSoilinSettings.surface_coeficients.c1_z);
										if (C2factor != 1) {
											foreach (var sup in SUPX.support) {
												if (sup.type == FileSUPX.Data.type_add.Geotechnical2dModel) {
													sup.CspringCoef(C2factor);
												}
											}
										}
									}
								}
							}
						}
						inputFile.SUPX = SUPX;
						if (SolverMc.GData.IsDebugFiles()) {
							File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_Supx") + ".json", JsonConvert.SerializeObject(SUPX, Newtonsoft.Json.Formatting.Indented));
						}
						string binarniSouborSUPXouput = taskInfo.name + ".SUPX" + fileTrNameEnding;
						// The support file is written under the suffixed name. In Probat merges it
						// is then copied to every id.
						FileSUPX.TryWrite(inputFile.SUPX, taskInfo.WorkingFolder, binarniSouborSUPXouput, "999", inputfile, taskInfo.set);
						if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborSUPXouput), true, taskIDs);
						}

						//L4 - PXDS ----------------------------------------
						FilPXDS.TryCreate(VD, task, inputFile.header, inputFile.TR, inputFile.specChar, Is_nonlinear_analysis, inputFile.list_material_viscosity_id, inputFile.list_material_viscosity, taskInfo, VD.geotechnical_models, inputFile.geotechNodesInfo, mass_type, VD.globalStructureSettings.model_real, out FilPXDS pxds, out FileCSB fileCsb2, VD.entitiesRheologicalTime);
						inputFile.PXDSn = pxds;
						// For mesh-dependent tasks with a CTRE file in the working folder, the
						// file's changes are applied to the PXDS data. A failed read stops the
						// run.
						if (task.analysis.dependency.Any(x => x.typ == VelkaData.Dependency.type.Mesh) && File.Exists(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".CTRE"))) {
							FileTR.CtreData data = new FileTR.CtreData();
							if (FileTR.TryReadCTRE(taskInfo, out data)) {
								FilePKON.ApplyCTREChange( data, inputFile.PXDSn.data);
							} else {
								throw new Exception("There was a problem with reading CTRE file.");
							}
						}
                        // overwrite csb file
                        FileCSB.TryWriteCSB(inputFile.list_material_viscosity_id, VD, inputfile, CSband_out_name, fileCsb2, Is_nonlinear_analysis);
                        // Probat merges copy both the CSB file and the PNL_MATX file with the same
                        // suffix to every id.
                        if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, CSband_out_name), true, taskIDs);
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, PNL_MATX_band_out_name), true, taskIDs);
						}

						if (SolverMc.GData.IsDebugFiles()) {
							File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_PxdsPkon") + ".json", JsonConvert.SerializeObject(pxds, Newtonsoft.Json.Formatting.Indented));
						}
						string binarniSouborPXDSoutput = taskInfo.name + ".PXDS" + fileTrNameEnding;
						string binarniSouborPKONoutput = taskInfo.name + ".PKON" + fileTrNameEnding;
						// Contacts of each dimension are taken from the PXDS data and written to
						// the PKON file.
						FilePKON.TryWrite(inputFile.PXDSn.data.contact_0d, inputFile.PXDSn.data.contact_1d, inputFile.PXDSn.data.contact_2d, inputFile.PXDSn.data.contact_3d, taskInfo, binarniSouborPKONoutput, inputfile, inputFile.header);
						if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborPKONoutput), true, taskIDs);
						}

						//L1-3a BTRI ------------------------------------
						if (inputFile.TR.modified_1d) {
							string binarniSouborBTRIoutput = taskInfo.name + ".BTRI" + fileTrNameEnding;
							FileTR.TryWriteBtriExc(inputFile.PXDSn, inputFile.TR, type, taskInfo, inputfile, binarniSouborBTRIoutput);
							if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
								SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborBTRIoutput), true, taskIDs);
							}
						}

						//LX - CTRE
						if (task.analysis.imperfection.HasValue) {
							var loadsWithImperfection = task.analysis.loads.Where(load => load.imperfectionCase?.imp?.Count > 0);
							var isGeometricDeformation = loadsWithImperfection.Any(load => load.imperfectionCase.IsGeometricDeformation());
							var isNonDeformationImperfection = loadsWithImperfection.Any(load => load.imperfectionCase.IsNonDeformationImperfection());
							if (isGeometricDeformation && !isNonDeformationImperfection) {
								// Macro ranges are listed as 2D, then 1D, then 3D, with codes 1, 2
								// and 3. Two 2D macros and one 1D macro give types 1, 1, 2 with
								// their first and last element ids; without an mto all three
								// arrays are empty.
								List<int> geoCase_macro_types = new List<int>();
								List<int> geoCase_first_elements = new List<int>();
								List<int> geoCase_last_elements = new List<int>();
								if (VD.mesh?.mto is { } mto) {
									foreach (var item in mto.macro2d.Values) {
										geoCase_macro_types.Add(1);
										geoCase_first_elements.Add(item.firstElem);
										geoCase_last_elements.Add(item.lastElem);
									}
									foreach (var item in mto.macro1d.Values) {
										geoCase_macro_types.Add(2);
										geoCase_first_elements.Add(item.firstElem);
										geoCase_last_elements.Add(item.lastElem);
									}
									foreach (var item in mto.macro3d.Values) {
										geoCase_macro_types.Add(3);
										geoCase_first_elements.Add(item.firstElem);
										geoCase_last_elements.Add(item.lastElem);
									}
								}
								var geoCase_macro_types_array = geoCase_macro_types.ToArray();
								var geoCase_first_elements_array = geoCase_first_elements.ToArray();
								var geoCase_last_elements_array = geoCase_last_elements.ToArray();
								// The deformation fields of all such loads are combined. Rotations
								// in TR and PXDS are updated only for a non-empty field.
								var deformation = FileTR.BuildCombinedDeformationField(loadsWithImperfection, VD.mesh, taskInfo);
								if (deformation is not null && deformation.Length > 0) {
									//geometric imperfection, We should not affect YO - yet. 
									FileTR.CalculateRotationChange(deformation, VD.mesh, inputFile.TR, inputFile.PXDSn, taskInfo);
								}
								//geometric imperfection
								if (FileTR.TryWrite(inputFile.TR, type, taskInfo, inputfile, true, fileTrNameEnding, false)) {
									SolverMc.AnalysesInfo.AnInfo.WriteRNFile(deformation,
										VD.mesh.xyz?.count ?? 0,
										VD.mesh.elem1d?.count ?? 0,
										VD.mesh.elem2d?.count ?? 0,
										VD.mesh.elem3d?.count ?? 0,
										(int)type,
										geoCase_macro_types_array,
										geoCase_first_elements_array,
										geoCase_last_elements_array,
										taskInfo.nDigitsFormat,
										taskInfo.WorkingFolder,
										taskInfo.name,
										task.analysis.id);
									FileTR.CreateCTREFile(inputFile.PXDSn.data, taskInfo);
								} 
							}
						}

						//L4a - Entities rheological time 
						inputFile.entitiesReologicalTime = VD.entitiesRheologicalTime;
						if (inputFile.entitiesReologicalTime != null) {
							inputFile.entitiesReologicalTime.Write(task.analysis.id, taskInfo, VD);
							// In Probat or Lin merges the model block runs only once, so the file
							// is also written under every other task's id. Later tasks in the
							// merge never reach this code.
							if (((taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) 
							     || taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Lin))) {
								//for Probat are some files (without current task) without id in name, so we need create rheological files for not current tasks
								for (int tmpId = 0; tmpId < tasks.Count; tmpId++) {
									VelkaData.AnalysisTask tmpTask = (VelkaData.AnalysisTask)tasks[tmpId];
									if (tmpTask.analysis.id == task.analysis.id) { continue; }
									inputFile.entitiesReologicalTime.Write(tmpTask.analysis.id, taskInfo, VD);
								}
							}
						}
						// Section-change transformation matrices are built only from the first
						// task. inputfile and VD are passed by reference.
						if (indexTask == 0) {
							//trans matrix #SECTION_CHANGE
							Input.TransMatricesCreateSectionChange(ref inputfile, taskInfo, inputFile.TR, inputFile.PXDSn, ref VD);
						}
						//Patra
						if (task.analysis.reduction != null && task.analysis.reduction is ImprovedReducedSystem patra) {
							// IRS reduction needs a diagonal mass matrix. A missing mass type, or
							// any other type, stops the run before the CPO file is made.
							if (!mass_type.HasValue || (mass_type.HasValue && mass_type.Value != VelkaData.mass_matrix_type.Diagonal)) {
								throw new Exception("In analyses IRS is not posible use mass_matrix_type: " + mass_type);
							}
							FileCPO.TryCreate(patra, out FileCPO fileCPO);

							if (SolverMc.GData.IsDebugFiles()) {
								File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_Patra") + ".json", JsonConvert.SerializeObject(fileCPO, Newtonsoft.Json.Formatting.Indented));
							}
							string binarniSouborCPOoutput = taskInfo.name + ".CPO" + fileTrNameEnding;

							FileCPO.TryWrite(fileCPO, task, taskInfo, inputfile, binarniSouborCPOoutput, type);
							if ((taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat)) && firstTask) {
								SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborCPOoutput), true, taskIDs);
							}
						}
						//PNL_INB
						_ = FilePNL_INB.FillData(VD.mesh,
							VD.surfaces,
							VD.solids,
							VD.materials,
							task,
							inputFile.geotechSolidInfo,
							inputFile.list_material_viscosity_id,
							inputFile.PXDSn,
							VD.sections,
							inputFile.specChar,
							VD.functions.function,
							Is_nonlinear_analysis,
							taskInfo.vacatko,
							out FilePNL_INB fileInb);

						// The PNL_INB name has no suffix. The previous PXDS name takes the old
						// number, and a null oldSupName adds nothing to the string.
						string binarniSouborPNL_INBoutput = taskInfo.name + ".PNL_INB";
						string binarniSouborPXDSinput = taskInfo.name + ".PXDS" + oldSupName;

						//creat new material when nessesery
						if (oldSupName is not null && oldLxName is not null) {
							if (!(task.analysis.dependency.Count == 1 && task.analysis.dependency[0].typ == VelkaData.Dependency.type.GeotechnicStiffness)) {
								// Maps a pair of current and previous material ids to the binary
								// id already given to the cloned previous material, so each
								// differing pair is cloned once.
								var integration_mat_previous_new = new Dictionary<(int id_integration_new, int id_integration_previous), (bool added, int id_integration_binary)>();
								_ = FilePNL_INB.TryRead(Path.Combine(oldLxName, binarniSouborPNL_INBoutput), out var old_PNL_INB, null);
								_ = FilPXDS.TryRead(Path.Combine(oldLxName, binarniSouborPXDSinput), out var old_PXDS);
								if (old_PNL_INB != null && old_PXDS != null) {
									// Each current section whose id also exists in the previous
									// file is compared. Sections that are new in this phase are
									// left unchanged.
									foreach (var item in fileInb.sections.section) {
										if (old_PNL_INB.sections.section.TryGetValue(item.Value.section_id, out var old_sec)) {
											if (item.Value is FilePNL_INB.Sections.SectionOneLayer sec_o && old_sec is FilePNL_INB.Sections.SectionOneLayer sec_o_old) {
												// The binary reference is turned back into a
												// material key by searching the map by value. The
												// first match is used; with no match the default key
												// yields id 0.
												var material_binary_id = inputFile.list_material_viscosity_id.FirstOrDefault(x => x.Value == sec_o.material_reference).Key.Item1;

												fileInb.materials.materialIds.TryGetValue(material_binary_id, out var material_taskId);
												old_PNL_INB.materials.materialIds.TryGetValue(sec_o_old.material_reference, out var old_material_taskId);

												// Both ids index their material collections. A
												// failed TryGetValue above leaves the id at 0.
												var material = fileInb.materials.material[material_taskId];
												var old_material = old_PNL_INB.materials.material[old_material_taskId];

												if (integration_mat_previous_new.TryGetValue((material_taskId, old_material_taskId), out var new_mat_task_id)) {
													//material is created
													sec_o.SetPreviouMaterial(new_mat_task_id.id_integration_binary);
												} else {
													// Equal materials need nothing and are not cached,
													// so the pair is compared again on its next use. A
													// differing previous material object is renumbered,
													// added, and the section is pointed at it.
													if (!material.Equals(old_material)) {
														//new material is created
														var newMatIntegration = fileInb.materials.materialIds.Keys.Max() + 1;
														var newMatCalcul = fileInb.materials.materialIds.Values.Max() + 1;
														old_material.SetIdIx(newMatIntegration, newMatIntegration, newMatCalcul);
														fileInb.materials.AddMaterial(old_material);
														//create references
														var material_visual_id = new System.ValueTuple<int, int?>(newMatIntegration, null);
														var idForBinaryFile = inputFile.list_material_viscosity_id.Count + 1;
														inputFile.list_material_viscosity_id.Add(material_visual_id, idForBinaryFile);
														// The previous map records which previous material
														// each new binary id came from. It is passed to the
														// PNL_INB writer.
														inputFile.list_material_viscosity_id_previous.Add(material_visual_id, old_material_taskId);
														integration_mat_previous_new.Add((material_taskId, old_material_taskId), (true, idForBinaryFile));
														sec_o.SetPreviouMaterial(idForBinaryFile);
													}
												}
											} else if (item.Value is FilePNL_INB.Sections.SectionLaminate sec_l && old_sec is FilePNL_INB.Sections.SectionLaminate sec_l_old) {
												// A laminate must keep the same shear coupling
												// deactivation as in the previous phase; a change
												// stops the run.
												if (sec_l.shear_coupling_deactivation != sec_l_old.shear_coupling_deactivation) {
													throw new Exception($"Wrong setting shear_coupling_deactivation with previously section, for section id: {sec_l.section_id}\".");
												}
												// Layers are paired by position, so the previous
												// laminate needs at least as many layers as the
												// current one. The same id steps are then applied
												// per layer.
												for (int j = 0; j < sec_l.layer.Count; j++) {
                                                    var material_binary_id = inputFile.list_material_viscosity_id.FirstOrDefault(x => x.Value == sec_l.layer[j].material_reference).Key.Item1;

                                                    fileInb.materials.materialIds.TryGetValue(material_binary_id, out var material_taskId);
													old_PNL_INB.materials.materialIds.TryGetValue(sec_l_old.layer[j].material_reference, out var old_material_taskId);

													var material = fileInb.materials.material[material_taskId];
													var old_material = old_PNL_INB.materials.material[old_material_taskId];

													if (integration_mat_previous_new.TryGetValue((material_taskId, old_material_taskId), out var new_mat_task_id)) {
														//material is created
														sec_l.layer[j].SetPreviouMaterial(new_mat_task_id.id_integration_binary);
													} else {
														if (!material.Equals(old_material)) {
															//new material is created
															var newMatIntegration = fileInb.materials.materialIds.Keys.Max() + 1;
															var newMatCalcul = fileInb.materials.materialIds.Values.Max() + 1;
															old_material.SetIdIx(newMatIntegration, newMatIntegration, newMatCalcul);
															fileInb.materials.AddMaterial(old_material);
															//create references
															var material_visual_id = new System.ValueTuple<int, int?>(newMatIntegration, null);
															var idForBinaryFile = inputFile.list_material_viscosity_id.Count + 1;
															inputFile.list_material_viscosity_id.Add(material_visual_id, idForBinaryFile);
															inputFile.list_material_viscosity_id_previous.Add(material_visual_id, old_material_taskId);
															integration_mat_previous_new.Add((material_taskId, old_material_taskId), (true, idForBinaryFile));
															sec_l.layer[j].SetPreviouMaterial(idForBinaryFile);
														}
													}
												}
											} else {
												// A section that switched between one-layer and
												// laminate kinds stops the run.
												throw new Exception($"Diffrent section in phase. New section id: {item.Value.section_id} previous section id:{old_sec.section_id}\".");
											}
										}
									}
								}
							}
						}

						if (SolverMc.GData.IsDebugFiles()) {
							File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_BinarniSouborPNL") + ".json", JsonConvert.SerializeObject(fileInb, Newtonsoft.Json.Formatting.Indented));
						}

						// PNL_INB is written with both material maps, after matching has added any
						// cloned materials.
						FilePNL_INB.TryWrite(fileInb, inputFile.list_material_viscosity_id, inputFile.list_material_viscosity_id_previous, taskInfo.WorkingFolder, binarniSouborPNL_INBoutput, "999", inputfile, taskInfo.set);
						if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborPNL_INBoutput), true, taskIDs);
						}

						// Additional material data are filled from the final material list and
						// map. Materials added by matching therefore reach the PXDS write that
						// follows.
						FilPXDS.TryFillAddData(VD, fileInb.materials, Is_nonlinear_analysis, inputFile.list_material_viscosity_id, inputFile.list_material_viscosity);
						FilPXDS.TryWrite(inputFile.PXDSn, inputFile.list_material_viscosity, inputFile.header, taskInfo, inputfile, binarniSouborPXDSoutput, VD.globalStructureSettings.model);
						if (taskInfo.IsMergeType(MinorTask.TaskInfo.e_merge_type.Probat) && firstTask) {
							SolverMc.Functions.CopyFiles(Path.Combine(taskInfo.WorkingFolder, binarniSouborPXDSoutput), true, taskIDs);
						}

						//v pripade, ze je treba generovat odpor k posunuti ISB .................
						if (task.analysis.geotechnicalSettings != null && task.analysis.geotechnicalSettings.surfaceMassive != null) {
							VelkaData.GeotechnicalPasternakSettings.calc_C_type? calcC = null;
							bool generate_edge_lines_springs = true;
							bool generate_edge_nodes_springs = false;
							FileISB.Settings fISBsettings = null;

							if (task.analysis.geotechnicalSettings is GeotechnicalSoilinSettings geotechnicalSoilinSettings) {
								fISBsettings = new FileISB.Settings(VD.globalStructureSettings.globalAxisDown, geotechnicalSoilinSettings.maximum_number_iteration, geotechnicalSoilinSettings.code, geotechnicalSoilinSettings.precision_test_value, geotechnicalSoilinSettings.max_contact_stress, geotechnicalSoilinSettings.c1_x, geotechnicalSoilinSettings.c1_y, geotechnicalSoilinSettings.c1_z, geotechnicalSoilinSettings.c2_x, geotechnicalSoilinSettings.c2_y, geotechnicalSoilinSettings.soil_rigid_factor, geotechnicalSoilinSettings.structural_strength_coefficient);
								generate_edge_lines_springs = geotechnicalSoilinSettings.generate_edge_lines_springs;
								generate_edge_nodes_springs = geotechnicalSoilinSettings.generate_edge_nodes_springs;
							} else if (task.analysis.geotechnicalSettings is GeotechnicalPasternakSettings geotechnicalPasternakSettings) {
								fISBsettings = new FileISB.Settings(VD.globalStructureSettings.globalAxisDown, geotechnicalPasternakSettings.maximum_number_iteration, FileISB.Settings.soilin_code.EC, geotechnicalPasternakSettings.precision_test_value, geotechnicalPasternakSettings.max_contact_stress, geotechnicalPasternakSettings.c1_x, geotechnicalPasternakSettings.c1_y, geotechnicalPasternakSettings.c1_z, geotechnicalPasternakSettings.c2_x, geotechnicalPasternakSettings.c2_y, geotechnicalPasternakSettings.soil_rigid_factor);
								generate_edge_lines_springs = geotechnicalPasternakSettings.generate_edge_lines_springs;
								generate_edge_nodes_springs = geotechnicalPasternakSettings.generate_edge_nodes_springs;
								calcC = geotechnicalPasternakSettings.calc_type;
							}

							// Only the first massive id is looked up; a missing id stops the run.
							if (VD.geotechnical_models.geotechnical_masive.TryGetValue(task.analysis.geotechnicalSettings.surfaceMassive.First(), out var geoS)) {
								FileISB isb = null;
								// Solid groups need a non-empty Soilin depth table before SMA and
								// ISB are made. Surface groups always make both, and only they
								// receive fISBsettings.
								if (geoS is VelkaData.Geotechnical_models.SolidGroup solidGroup) {
									if (VD.mesh.soilDepthSoilin != null && VD.mesh.soilDepthSoilin.tableIdIx.Count > 0) {
										FileSMA.TryCreate(inputFile.PXDSn, VD.mesh.mto, VD.contacts.line_releases, VD.surfaces.surface, VD.mesh, out var sma);
										_ = FileSMA.TryWrite(sma, taskInfo, inputfile);

										FileISB.TryCreate(VD, solidGroup, task.analysis.geotechnicalSettings.surfaceMassive, VD.globalStructureSettings.globalAxisDown, inputFile.PXDSn, calcC, inputFile.header, generate_edge_nodes_springs, generate_edge_lines_springs, out isb);
									}
								} else if (geoS is VelkaData.Geotechnical_models.SurfaceGroup surfaceGroup) {
									FileSMA.TryCreate(inputFile.PXDSn, VD.mesh.mto, VD.contacts.line_releases, VD.surfaces.surface, VD.mesh, out var sma);

									_ = FileSMA.TryWrite(sma, taskInfo, inputfile);
									_ = FileISB.TryCreate(taskInfo.RootWorkingFolder, task.analysis.geotechnicalSettings.surfaceMassive.First(), task.analysis.geotechnicalSettings.surfaceMassive, VD.geotechnical_models.geotechnical_masive, taskInfo.name, VD.mesh, VD.materials, surfaceGroup, VD.globalStructureSettings.globalAxisDown, inputFile.PXDSn, calcC, generate_edge_nodes_springs, generate_edge_lines_springs, inputFile.header, fISBsettings, out isb);
								}

								// The ISB file is written only when a builder returned one.
								if (isb != null) {
									if (SolverMc.GData.IsDebugFiles()) {
										File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + "_Isb") + ".json", JsonConvert.SerializeObject(isb, Newtonsoft.Json.Formatting.Indented));
									}
									FileISB.TryWrite(isb, inputFile.header, taskInfo, inputfile, indexTask);
								}
							} else {
								throw new Exception("Missing geotechnical masive");
							}
						}
                        }

						// Load files are made for every task that reaches here, merged later tasks
						// included, except linear stability runs.
						if (!(task.analysis.settings is VelkaData.LinearStabilityAnalysis)) {
							int countStaticLoadCases = 0;
							int countLoadsWithLoadAlternatives = 0;
							// A load uses alternatives when any entry of its lc_diagram has a
							// value. This moves normal loads onto their own counter below.
							bool loadsWithLoadAlternatives = task.analysis.loads.Any(x => x.lc_diagram != null && x.lc_diagram.Any(d => d.HasValue));
							bool movingLoads = task.analysis.loads.Any(x => x.typ == VelkaData.Loads.e_type.MovingLoads);
							int countNormalLoadCases = 0;
                            List<VelkaData.Loads> loads = null;
							List<VelkaData.Loads> statLoads = null;
							(FileLX mvlMin, FileLX mvlMax)? stan_rot_mvl = null;
							// Moving loads are split from the rest. Each moving load later forms
							// one case together with all the other loads.
							if (movingLoads) {
								statLoads = task.analysis.loads.Where(x => x.typ != VelkaData.Loads.e_type.MovingLoads).ToList();
								loads = task.analysis.loads.Where(x => x.typ == VelkaData.Loads.e_type.MovingLoads).ToList();
                                // With an influence reference, the referenced results are opened
                                // and each moving load's influence is integrated to find the
                                // extreme rotations.
                                if (task.analysis.moving_loads.influence_ref_id != null) {
									bool write = true;
                                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, taskInfo.name, (int)task.analysis.moving_loads.influence_ref_id, out var anInfo, false)) {
                                        // An influence analysis that ended in error stops the run.
                                        if (anInfo.error) {
                                            throw new Exception("Error during dependency ion influence analysis processing.");
                                        }
										CLI.CFemBaseNetW CFBW = new CLI.CFemBaseNetW(System.IO.Path.Combine(anInfo.folder, anInfo.name), CLI.Const.FBW_PLANE_XY());
										CLI.CFemBaseResW CFBRes = new CLI.CFemBaseResW(CFBW.GetPointer(), false);
										// Results are read from one result set with factor 1 and
										// no load case.
										List<(int, double)> IDsOfFemBase = new List<(int, double)>(1) { (anInfo.num.Value, 1) };
										List<int> typesOfBaseKeys = new List<int>(1) { anInfo.femBaseType };
										List<int?> nonLoadCases = new List<int?>(1) { null };
										SolverMc.FemBase.SetResults(CFBRes, IDsOfFemBase, typesOfBaseKeys, nonLoadCases);
										var stan_rot_axis = new List<(FileLX INFLUENCE_MVL_X, FileLX INFLUENCE_MVL_Z)>();
										(int axis, double value) minmax_rot_axis = (-1, double.MaxValue);
										(int axis, double value) minmax_rot_axisRight = (-1, double.MinValue);
										// 3D runs integrate with the line supports and the result
										// reader. 2D runs use the 2D routine with sign 1 when the
										// local axis points down and -1 otherwise.
										for (int s = 0; s < loads.Count; s++) {
											(double rotmax, double rotmin) inf_results = (double.MinValue, double.MaxValue);
											FileLX INFLUENCE_MVL_X = null;
											FileLX INFLUENCE_MVL_Z = null;

											if (!task.analysis.moving_loads.moving_load._2D) {
												//use of binary result instead of calculating new one
												inf_results = VelkaData.InfluenceLineIntegration(loads[s], inputFile.PXDSn, inputFile.TR, VD.mesh, VD.supports.line_support, taskInfo.system, anInfo.folder, anInfo.name, IDsOfFemBase, typesOfBaseKeys, nonLoadCases, out INFLUENCE_MVL_X, out INFLUENCE_MVL_Z, CFBRes);
												stan_rot_axis.Add((INFLUENCE_MVL_X, INFLUENCE_MVL_Z));
											} else {
												inf_results = VelkaData.InfluenceLineIntegration2D(loads[s], inputFile.PXDSn, inputFile.TR, VD.mesh, taskInfo.system, VD.globalStructureSettings.model, femFunc, anInfo.folder, anInfo.name, task.analysis.moving_loads.influence_ref_id.Value, IDsOfFemBase, typesOfBaseKeys, nonLoadCases, VD.globalStructureSettings.localAxisDown ? 1 : -1, out FileLX INFLUENCE_MVL, out FileLX INFLUENCE_MVL_, null);
												stan_rot_axis.Add((INFLUENCE_MVL, INFLUENCE_MVL_));
											}
											// The load with the smallest rotmin and the one with
											// the largest rotmax are tracked. rotmin values -2,
											// -5, -1 select load 1, and rotmax values 3, 8, 4 also
											// select load 1.
											if (inf_results.rotmin < minmax_rot_axis.value) {
												minmax_rot_axis = (s, inf_results.rotmin);
											}
											if (inf_results.rotmax > minmax_rot_axisRight.value) {
												minmax_rot_axisRight = (s, inf_results.rotmax);
											}
											//log to Log
											if (write) {
                                                taskInfo.actions?.EnqueueMy(new NewCommunication.AddTextToLog($"     MVL - influence calculacion {s + 1}: min={inf_results.rotmin} max={inf_results.rotmax}.{Environment.NewLine}"));
                                            }
                                        }
                                        //choose from each top calculation on rotation axises and min values accelerogram for time analysis
										stan_rot_mvl = (stan_rot_axis[minmax_rot_axis.axis].INFLUENCE_MVL_X, stan_rot_axis[minmax_rot_axisRight.axis].INFLUENCE_MVL_Z);
										//result to Log
										if (write) {
                                            taskInfo.actions?.EnqueueMy(new NewCommunication.AddTextToLog($"     MVL - influence calculacion RESULT: min={minmax_rot_axis.value} max={minmax_rot_axisRight.value}.{Environment.NewLine}"));
                                        }
										//change for active only one moving load for improve efficience...
										loads.Clear();
										// The moving loads are replaced by two entries of one new
										// moving load, and the task's own load list is overwritten
										// with them. The loop below then makes two cases: the
										// first gets the minimum field, the second the maximum.
										var tmp = new VelkaData.Loads(VelkaData.Loads.e_type.MovingLoads);
										loads.Add(tmp);
										loads.Add(tmp);
										task.analysis.loads.Clear();
										task.analysis.loads.AddRange(loads);
										CFBW.Dispose();
										CFBRes.Dispose();
									}
								}
							} else {
								// Without moving loads, every task load is its own case.
								loads = task.analysis.loads;
							}
							for (int i = 0; i < loads.Count; i++) {
								// The case suffix defaults to the analysis id; the rules below can
								// replace it.
								string currentLoadType = task.GetCharacteristicLetter(loads[i]);
								string lcString = task.analysis.id.ToString(taskInfo.nDigitsFormat);
								List<VelkaData.Loads> tmpLoads = new List<VelkaData.Loads>() { loads[i] };
								//movingLoads
								if (movingLoads) {
									// Moving cases are numbered 1, 2, and so on, and each carries
									// all static loads plus this moving load.
									countLoadsWithLoadAlternatives++;
									lcString = countLoadsWithLoadAlternatives.ToString(taskInfo.nDigitsFormat);
									tmpLoads = statLoads.ToList();
									tmpLoads.Add(loads[i]);
								}

								// Unit-load analyses number cases by position, but the chain below
								// still overrides this for time loads and alternative normal
								// loads.
								if (task.analysis.settings is StaticAnalysisUnitLoad) {
									lcString = (i + 1).ToString(taskInfo.nDigitsFormat);
								}
								// Time loads get one running count and normal loads with
								// alternatives another. Mass loads in a dynamic-relaxation static
								// run use 0, formatted for example as 000.
								if (loads[i] is TimeLoads) {
									lcString = (++countStaticLoadCases).ToString(taskInfo.nDigitsFormat);
								} else if (loadsWithLoadAlternatives && currentLoadType == "N") {
									lcString = (++countNormalLoadCases).ToString(taskInfo.nDigitsFormat);
								} else {
									if (loads[i] is MassLoads) {
										if (task.analysis.settings is StaticAnalysis stAn && stAn.nonlinear_method == nonlinear_method.DynamicRelaxation) {
											lcString = (0).ToString(taskInfo.nDigitsFormat);
										}
									}
								}
								// Builds the load file from the earlier structures and the sparse
								// tables from the support step.
								_ = FileLX.TryCreate(VD,
									tmpLoads,
									taskInfo,
									inputfile,
									inputFile.specChar,
									inputFile.PXDSn,
									inputFile.TR,
									inputFile.SUPX,
									inputFile.header,
									femFunc,
									task,
									lcString,
									tmp_new_sys,
									tmp_old_sys,
									tmp_old_beam,
									tmp_new_finl,
									out FileLX lx,
									inputFile.geotechNodesInfo);
								// The name is the base name, LX, the load letter and the case
								// suffix, for example name.LXN003.
								string lxoutputFullName = taskInfo.name + ".LX" + currentLoadType + lcString;
								// After the influence step, the first case adds the minimum field
								// and the second the maximum, each with weight 1.
								if (stan_rot_mvl is not null) {
									FileLX.LxCombinate(new List<FileLX>() { (i == 0) ? stan_rot_mvl.Value.mvlMin : stan_rot_mvl.Value.mvlMax }, new List<double>() { 1 }, lx);
								}
								FileLX.TryWrite(lx, lxoutputFullName, taskInfo.set, inputfile);

								//influence graph
								if (lx.influence is not null && inputfile is not null) {
									// Influence data are appended to the IINFL file as four lines:
									// the ids and value, the element counts, the 2D element ids
									// and the 3D element ids.
									var influenceGraphFile = taskInfo.name + ".IINFL";
									List<String> returnList = new List<string>();
									if (File.Exists(Path.Combine(taskInfo.WorkingFolder, influenceGraphFile))) {
										// Existing lines are read back with their newlines, and
										// the last one is dropped before appending.
										returnList = File.ReadAllLines(Path.Combine(taskInfo.WorkingFolder, influenceGraphFile), new UTF8Encoding(false)).Select(x => x + Environment.NewLine).ToList();
										returnList.RemoveAt(returnList.Count - 1); //remove last line
									}
									returnList.Add(String.Format(CultureInfo.InvariantCulture, "{0,10}{1,10}{2,10}{3,15:F7}", task.analysis.id, lx.influence.internal_foquantity_id, lx.influence.node_id, lx.influence.value) + Environment.NewLine);
									returnList.Add(String.Format("{0,10}{1,10}", lx.influence.elem_2D_with_node.Count, lx.influence.elem_3D_with_node.Count) + Environment.NewLine);
                                    string lineWithData = string.Empty;
									for (int j = 0; j < lx.influence.elem_2D_with_node.Count; j++) {
										lineWithData += String.Format("{0,10}", lx.influence.elem_2D_with_node[j]);
									}
									returnList.Add(lineWithData + Environment.NewLine);
									lineWithData = string.Empty;
									for (int j = 0; j < lx.influence.elem_3D_with_node.Count; j++) {
										lineWithData += String.Format("{0,10}", lx.influence.elem_3D_with_node[j]);
									}
									// Without 3D elements, the fourth line holds three zero fields
									// and a 0. field instead.
									if (lx.influence.elem_3D_with_node.Count == 0) {
										for (int j = 0; j < 3; j++) {
											lineWithData += String.Format("{0,10}", 0);
										}
										lineWithData += String.Format("{0,10}", 0 + ".");
									}
									returnList.Add(lineWithData + Environment.NewLine);
									inputfile.AddFile(new SolverMc.FilesMy.File(influenceGraphFile, returnList));
								}
								//kombinace vystupu
								lxoutputFullName = Path.Combine(taskInfo.WorkingFolder, lxoutputFullName);
								// When a matching LXNF file exists, outside modal runs and D
								// loads, the load file is rewritten as itself minus the LXNF file.
								string otherLXoutputFullName = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".LXNF" + lcString);
								if (!(task.analysis.settings is ModalAnalysis) && File.Exists(otherLXoutputFullName) && currentLoadType != "D") {
									_ = FileLX.TryCombinateLxAndWriteResultLx(new List<string> { lxoutputFullName, otherLXoutputFullName },
										new List<double> { 1, -1 },
										lxoutputFullName,
										taskInfo.set,
										inputfile,
										new List<bool> { false, true },
										new List<bool> { false, true },
										lx.shrinkage_1D, lx.shrinkage_2D); //omezeni viz TryCombinateLxAndWriteResultLx
								}

								// Accelerograms, when a load has them, give extra load files
								// numbered from 1 under the same letter, such as name.LX plus the
								// letter plus 001.
								_ = FileLX.TryCreateAccelerogram(VD,
								new List<VelkaData.Loads>() { loads[i] },
								taskInfo,
								inputfile,
								inputFile.specChar,
								inputFile.PXDSn,
								inputFile.TR,
								inputFile.SUPX,
								inputFile.header,
								femFunc,
								task,
								out var lxList);

								if (lxList != null && lxList.Count > 0) {
									for (int j = 0; j < lxList.Count; j++) {
										string lxoutputFullName2 = taskInfo.name + ".LX" + currentLoadType + (j + 1).ToString(taskInfo.nDigitsFormat);
										FileLX.TryWrite(lxList[j], lxoutputFullName2, taskInfo.set, inputfile);
									}
								}
							}

							// Pushover runs get a load file from
							// FortranFunctions.Pushover_CreateLX. The node id is passed only for a
							// nodal deformation limit; otherwise it is 0.
							if (task.analysis.settings is PushoverAnalysis) {
								string currentLoadType = task.GetCharacteristicLetter(null);
								string lcString = task.analysis.id.ToString(taskInfo.nDigitsFormat);
								string vpuSubor21 = Path.Combine(taskInfo.WorkingFolder, taskInfo.name) + ".LX" + currentLoadType + lcString;
								PushoverAnalysis settings = ((PushoverAnalysis)task.analysis.settings);

								string fileName = "LX_Pushover";
								int id = 0;
								if (settings.limitValue is AnalysisSettings.LimitNodalDeformation lnd) {
									id = lnd.nodeId;
								}
								if (!FortranFunctions.Pushover_CreateLX(Path.Combine(taskInfo.WorkingFolder, taskInfo.name), taskInfo.nDigits, fileName, settings.Modal_analysis.Item1, settings.GetDirection(), settings.Modal_analysis.Item2, id, out int pushover_out)) {
									throw new Exception($"Function {nameof(FortranFunctions.Pushover_CreateLX)} returned error = {pushover_out}");
								}

								// The created file must exist. It is added to an existing LX file
								// with weights 1 and 1, or copied in when there is none.
								fileName = Path.Combine(taskInfo.WorkingFolder, taskInfo.name) + "." + fileName;
								if (!File.Exists(fileName)) {
									throw new Exception($"Function {nameof(FortranFunctions.Pushover_CreateLX)} did not created file {fileName}!");
								}

								if (File.Exists(vpuSubor21)) {
									_ = FileLX.TryCombinateLxAndWriteResultLx(
										new List<string>() { vpuSubor21, fileName },
										new List<double>() { 1, 1 },
										vpuSubor21,
										taskInfo.set,
										inputfile);
								} else {
									File.Copy(fileName, vpuSubor21);
								}
							}

							// Full harmonic runs patch the existing LXD file: the header is read,
							// tables are appended at the end, and the header is rewritten at
							// offset 0 with their positions.
							if (task.analysis.settings is VelkaData.TimeAnalysis.HarmonicAnalysisFull ha) {
								var TaskIDsoubor23 = task.analysis.id.ToString(taskInfo.nDigitsFormat);
								string outputFile = Path.Combine(taskInfo.WorkingFolder, taskInfo.name) + ".LXD" + TaskIDsoubor23;
								int bufferOverflowSize = 512;
								using (FileStream fs = new FileStream(outputFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) {
									using (BinaryReader reader = new BinaryReader(fs)) {
										using (BinaryWriter binaryWriter = new BinaryWriter(fs)) {
											bool writeToFile = false;
											fs.Seek(0, SeekOrigin.Begin);
											// The first 512 bytes are read as the int header. The
											// stream then moves to the end so new tables are
											// appended.
											int[] ints = SolverMc.Functions.ConvertByteToArrayInt(reader.ReadBytes(bufferOverflowSize).ToArray());
											fs.Seek(0, SeekOrigin.End);
											//write it into file (header was created before moving loads... header has to be update)
											//write frequency table (omega)
											if (ha.time.freq_tab != null && ha.time.freq_tab.Length > 0) {
												// Frequencies are stored as float angular
												// frequencies, multiplied by 2π, so 1.0 becomes
												// about 6.283. Header slot 46 gets their offset and
												// slot 44 their count.
												writeToFile = true;
												var posFreq = fs.Position;
												SolverMc.Functions.Write(binaryWriter, SolverMc.Functions.ConvertArrayDoubleToArrayFloat(SolverMc.Functions.MultiplyVector(2 * Math.PI, ha.time.freq_tab)));
												ints[46] = (int)posFreq;
												ints[44] = ha.time.freq_tab.Length;
											}
											//if other table exist (phase shift)
											List<float> lst = new List<float>();
											// Phase shifts of time loads are stored in degrees, 0
											// when unset, so π/2 becomes 90. Slot 49 gets their
											// offset and slot 17 their count.
											foreach (var lc in loads) {
												if (lc is VelkaData.TimeLoads load) {
													lst.Add(((float)(load.phase_shift == null ? 0 : (double)load.phase_shift * (180.0 / Math.PI))));
												}
											}
											if (lst.Count > 0) {
												writeToFile = true;
												var posFreq = fs.Position;
												SolverMc.Functions.Write(binaryWriter, lst.ToArray());
												ints[49] = (int)posFreq;
												ints[17] = lst.Count;
											}
											// The header is rewritten only when at least one table
											// was appended.
											if (writeToFile) {
												SolverMc.Functions.WriteToPos(binaryWriter, 0, ints);
											}
											reader.Close();
											fs.Close();
										}
									}
								}
							}
						}
					}
					ret = true;
				} catch (Exception ex) when (ex is BaseExceptionTask eseTask && eseTask.number_error >= 0) {
					ret = false;
					var ese = (BaseExceptionTask)ex;
					ese.solver_task_error.SetGuid(taskInfo.guid);
					taskInfo.actions.EnqueueMy(new NewCommunication.Message(ese.solver_task_error));
					taskInfo.logger?.ForEach(x => x.Error(ex.Message));
				} catch (Exception ex) {
					throw new Exception("Wrong Input Binary Files! Contact Jan Novak.", ex);
				}
				return ret;
			}
			/// <summary>
			/// Create Binary input files for fem library.
			/// </summary>
			public static bool CreateBinaryFileMinCurvature(string name, MinorTask.TaskInfo taskInfo, SolverMc.FilesMy inputfile, VelkaData.MinCurvatureTask t, bool global_axis_down) {
				// Returns the TR write result of the last region; with no regions it returns
				// false.
				bool ret = false; ;
				//Geometric properties
				foreach (var region in t.model.geological_regions) {
					// Each region's files go into a subdirectory named by its id, and its mesh is
					// loaded from the matching folder.
					inputfile.SetSubDir($"{region.id}");
					InputBinaryFile.BinaryFile inputFile = new InputBinaryFile.BinaryFile();
					string taskID = region.id.ToString();
					VelkaData.Mesh femBaseMesh = VelkaData.Mesh.LoadMesh(Path.Combine(taskInfo.WorkingFolder, taskID), name);

					string CTazeni_ID = string.Empty;

					//TR vytvor
					model_type modelType = model_type.PLATE;
					// Surfaces outside the region are deleted from the DeepClone result before the
					// plate-model TR is built from it.
					var surfaces = VelkaData.DeepClone(t.model.surfaces);
					surfaces.DeleteSurfaces(surfaces.surfaceIds.Keys.Except(region.surfaces).ToList());
					inputFile.header = HeaderFile.Create(femBaseMesh, modelType, modelType);
					inputFile.TR = new FileTR();
					inputFile.TR.elem_trn = FileTR.CreateETRI(surfaces, femBaseMesh, modelType);
					ret = FileTR.TryWrite(inputFile.TR, modelType, taskInfo, inputfile);
					// The suffix is empty, so these files carry no case id.
					string binarniSouborSUPXoutput = taskInfo.name + ".SUPX" + CTazeni_ID;
					_ = FileSUPX.TryCreate(region.node_id, inputFile.header, global_axis_down, out FileSUPX SUPX);
					inputFile.SUPX = SUPX;
					if (SolverMc.GData.IsDebugFiles()) {
						File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, binarniSouborSUPXoutput) + ".json", JsonConvert.SerializeObject(SUPX, Newtonsoft.Json.Formatting.Indented));
					}
					FileSUPX.TryWrite(inputFile.SUPX, taskInfo.WorkingFolder, binarniSouborSUPXoutput, "999", inputfile, taskInfo.set);
					//PXDS
					string binarniSouborPXDSoutput = taskInfo.name + ".PXDS" + CTazeni_ID;
					FilPXDS.TryCreate(
						inputFile.header,
						femBaseMesh,
						inputFile.TR,
						surfaces.surface,
						out var pxds);
					inputFile.PXDSn = pxds;
					if (SolverMc.GData.IsDebugFiles()) {
						File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, binarniSouborPXDSoutput) + ".json", JsonConvert.SerializeObject(pxds, Newtonsoft.Json.Formatting.Indented));
					}
					FilPXDS.TryWrite(inputFile.PXDSn, null, inputFile.header, taskInfo, inputfile, binarniSouborPXDSoutput, modelType);

					// Collects the case names after CASE = for the control files written at the
					// end.
					SolverMc.Functions.StringProValues loadValue = new SolverMc.Functions.StringProValues("CASE = ", 40);
					List<int> modifiedSurfaceIndex = region.node_id;
					switch (t.model.typ) {
						// Soilin tables give one load file for each non-column entry of this
						// region, named after the entry.
						case VelkaData.Geotechnical_models.SurfaceGroup.e_type.soilin:
							foreach (var fileMin in t.model.table_data) {
								if (fileMin.Key.regionId != region.id) { continue; }
								if (fileMin.Value.isColumn) { continue; }
								loadValue.AddValue(fileMin.Value.name);
								FileLX.TryCreate(
									modifiedSurfaceIndex,
									fileMin.Key.type,
									fileMin.Value.data,
									inputFile.SUPX,
									inputFile.header,
									out var fileLX);
								inputFile.LX.Add(fileLX);
								string LXoutput = taskInfo.name + ".LX" + fileMin.Value.name.ToString(taskInfo.nDigitsFormat);
								FileLX.TryWrite(fileLX, LXoutput, taskInfo.set, inputfile);
							}
							break;
						case VelkaData.Geotechnical_models.SurfaceGroup.e_type.minCurvaruteFunction:
							//teren
							modifiedSurfaceIndex = t.model.minCurvarutenodes.Select(x => x.Item1).ToList();
							int vihradlaCounter = t.model.minCurvarutenodes.First().Item2.Count;
							for (int ordinationPostition = 0; ordinationPostition < vihradlaCounter; ordinationPostition++) {
								int i = ordinationPostition + 1;
								List<double> nodeData = t.model.minCurvarutenodes.Select(x => x.Item2[ordinationPostition]).ToList();
								loadValue.AddValue(i);
								FileLX.TryCreate(
									modifiedSurfaceIndex,
									VelkaData.Geotechnical_models.SurfaceGroup.SoilDataValueType.teren,
									nodeData,
									inputFile.SUPX,
									inputFile.header,
									out var fileLX);
								inputFile.LX.Add(fileLX);
								string lxName = taskInfo.name + ".LX" + i.ToString(taskInfo.nDigitsFormat);
								FileLX.TryWrite(fileLX, lxName, taskInfo.set, inputfile);
							}
							break;
						default:
							throw new Exception($"Unknown min curvature input type.");
					}
					// Fixed control lines plus the CASE line are written three times: as PRO, as
					// PROL, and as PROL with suffix 1.
					List<string> sbox = new List<string>();
					sbox.Add("SYSTEM = " + taskInfo.GetSystemProString() + Environment.NewLine);
					sbox.Add("ULOHA = " + name + Environment.NewLine);
					sbox.Add("NE = 10" + Environment.NewLine);
					sbox.Add("VOLBY = FFFTFFFFFF" + Environment.NewLine);
					sbox.Add("VYPOCET = FFFFTTTTTTFFFF" + Environment.NewLine);
					sbox.Add("MFFORM = NODAL" + Environment.NewLine);
					sbox.Add("NDIGITS = " + taskInfo.nDigits + Environment.NewLine);
					sbox.Add("LAGRANGE = CONSTR" + Environment.NewLine);
					sbox.Add("SOLVER = DIRECT, NOCONSING" + Environment.NewLine);
					sbox.Add(loadValue + Environment.NewLine);
					int pro_tasknumber = 1;
					inputfile.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PRO", sbox));
					inputfile.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PROL", sbox));
					inputfile.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".PROL" + pro_tasknumber.ToString(taskInfo.nDigitsFormat), sbox));
				}
				// The subdirectory is reset so later files go to the base folder.
				inputfile.SetSubDir(string.Empty);
				return ret;
			}
			#endregion

			/// <summary>
			/// Per-element activation times for time-dependent runs: e1d by member part, e2d by
			/// surface layer, e3d by solid. They are saved as JSON after a version line.
			/// </summary>
			[Serializable]
			public class EntitiesRheologicalTime {
				public enum e_type { linear, nonlinear }
				/// <summary>
				/// Stays nonlinear unless CreateCore sets it from the analysis.
				/// </summary>
				public e_type typ = e_type.nonlinear;
				public long analysis_time;
				public long analysis_start_time;
				public Dictionary<(int lodID, int elemID), long> eSup;
				public Dictionary<int, long> e0d;
				public Dictionary<int, List<(int elemPart, int nodeId, long time)>> e1d;
				public Dictionary<int, List<(int layerId, long time)>> e2d;
				public Dictionary<int, long> e3d;
				private EntitiesRheologicalTime() { }
				/// <summary>
				/// Shifts e1d, e2d and e3d times by analysis_time: a time of 5 with analysis_time
				/// 28 becomes 33. eSup and e0d are not shifted, and each list is replaced by a new
				/// one.
				/// </summary>
				private void MoveTimes() {
					if (e1d != null) {
						foreach (var key in e1d.Keys.ToList()) {
							e1d[key] = e1d[key].Select(x => (x.elemPart, x.nodeId, x.time + analysis_time)).ToList();
						}
					}
					if (e2d != null) {
						foreach (var key in e2d.Keys.ToList()) {
							e2d[key] = e2d[key].Select(x => (x.layerId, x.time + analysis_time)).ToList();
						}
					}
					if (e3d != null) {
						foreach (var key in e3d.Keys.ToList()) {
							e3d[key] = e3d[key] + analysis_time;
						}
					}
				}

				public static EntitiesRheologicalTime Create(FilPXDS pxds, VelkaData.AnalysisTask task, MinorTask.TaskInfo taskInfo, VelkaData vd) {
					// This overload always throws.
					throw new Exception("This function shall not be used, see the function below!");
				}

				/// <summary>
				/// Reads the rheological file of the last All, Stiffness or MaterialStiffness
				/// dependency and shifts it. Returns null when there is no such dependency or
				/// nothing can be read.
				/// </summary>
				public static EntitiesRheologicalTime LoadOld(
					VelkaData.Analysis analysis,
					MinorTask.TaskInfo.BasicInfo tiBase, VelkaData vd) {

					EntitiesRheologicalTime old = null;
					int dependedAnalysisIndex = analysis.dependency.FindLastIndex(x => x.typ == VelkaData.Dependency.type.All
								|| x.typ == VelkaData.Dependency.type.Stiffness
								|| x.typ == VelkaData.Dependency.type.MaterialStiffness);

					if (dependedAnalysisIndex >= 0) {
						if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(tiBase.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, tiBase.name, analysis.dependency[dependedAnalysisIndex].analysisId.First().Item1, out var anInfo, false)) {
							old = EntitiesRheologicalTime.ReadFile(Path.Combine(tiBase.RootWorkingFolder, anInfo.folder), CreateFileName(analysis.dependency[dependedAnalysisIndex].analysisId.First().Item1, tiBase.name, tiBase.nDigitsFormat));
							old?.MoveTimes();
						}
					}
					return old;
				}
				/// <summary>
				/// Builds time entries for a member's parts. New members use their age converted to
				/// long; with a previous record, times come from it and missing ones are 0.
				/// </summary>
				private static List<(int Item1, int Item2, long Item3)> BuildMemberPartTimes(VelkaData.Member m, VelkaData vd, Dictionary<(int elemPart, int nodeId), long> o_rec) {
					var ret = new List<(int elemPart, int nodeId, long time)>(1);
					long timeRecordValue = 0;
					long time = o_rec != null ? 0 : m.age.HasValue ? System.Convert.ToInt64(m.age.Value.t) : 0;
					bool found = false;
					if (!found && vd.sections.member_sections_table.sections_geometry.ContainsKey(m.parts.First().start_section.id)) {
						var sg = (VelkaData.Section_geometry)vd.sections.GetMemberSectionById(m.parts.First().start_section.id);
						// Part entries are made when the section has deactivation or the previous
						// record already had part entries. Deactivated nodes, lines and surfaces
						// are skipped, using part codes 0, 1 and 2.
						if (sg.deactivation != null || (o_rec is not null && o_rec.Any(x => x.Key.Item1 > -1))) {
							foreach (var n in sg.physical_nodes) {
								if (sg.deactivation?.nodes.Contains(n.id) == true) { continue; }
								ret.Add((0, n.id, o_rec is not null ? o_rec.TryGetValue((0, n.id), out timeRecordValue) ? timeRecordValue : 0 : time));
							}
							foreach (var n in sg.physical_lines) {
								if (sg.deactivation?.lines.Contains(n.id) == true) { continue; }
								ret.Add((1, n.id, o_rec is not null ? o_rec.TryGetValue((1, n.id), out timeRecordValue) ? timeRecordValue : 0 : time));
							}
							foreach (var n in sg.physical_surfaces) {
								if (sg.deactivation?.surfaces.Contains(n.id) == true) { continue; }
								ret.Add((2, n.id, o_rec is not null ? o_rec.TryGetValue((2, n.id), out timeRecordValue) ? timeRecordValue : 0 : time));
							}
							found = true;
						}
					}
					// Otherwise a single (-1, 0) entry holds the previous value or the member
					// time.
					if (!found) {
						ret.Add((-1, 0, o_rec?.TryGetValue((-1, 0), out timeRecordValue) == true ? timeRecordValue : time));
					}
					return ret;
				}

				/// <summary>
				/// Follows the same scheme for surfaces: only laminated sections get per-layer
				/// entries, and all others get one -1 entry.
				/// </summary>
				private static List<(int layerId, long time)> BuildSurfaceLayerTimes(VelkaData.Surface s, VelkaData.SurfaceSection section, Dictionary<int, long> o_rec) {
					var ret = new List<(int layerId, long time)>(1);
					long timeRecordValue = 0;
					long time = o_rec != null ? 0 : s.age.HasValue ? System.Convert.ToInt64(s.age.Value.t) : 0;
					bool found = false;
					if (!found) {
						if (section.deactivation != null || (o_rec is not null && o_rec.Any(x => x.Key > -1))) {
							if (section is VelkaData.SurfaceSection_laminated laminate) {
								foreach (var n in laminate.layers) {
									if (laminate.deactivation?.layers.Contains(n.id) == true) { continue; }
									ret.Add((n.id, o_rec is not null ? o_rec.TryGetValue((n.id), out timeRecordValue) ? timeRecordValue : 0 : time));
								}
								found = true;
							}
						}
					}
					if (!found) {
						ret.Add((-1, o_rec?.TryGetValue((-1), out timeRecordValue) == true ? timeRecordValue : time));
					}
					return ret;
				}
				/// <summary>
				/// Works like LoadOld but does not shift; CreateForChain shifts the result itself.
				/// </summary>
				private static EntitiesRheologicalTime LoadOldFromFolders(VelkaData.Analysis analysis, string rootWorkingFolder, string name, string nDigitsFormat) {
					EntitiesRheologicalTime old = null;
					int dependedAnalysisIndex = analysis.dependency.FindLastIndex(x => x.typ == VelkaData.Dependency.type.All
								|| x.typ == VelkaData.Dependency.type.Stiffness
								|| x.typ == VelkaData.Dependency.type.MaterialStiffness);
					if (dependedAnalysisIndex >= 0) {
						if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, name, analysis.dependency[dependedAnalysisIndex].analysisId.First().Item1, out var anInfo, false)) {
							old = EntitiesRheologicalTime.ReadFile(Path.Combine(rootWorkingFolder, anInfo.folder), CreateFileName(analysis.dependency[dependedAnalysisIndex].analysisId.First().Item1, name, nDigitsFormat));
						}
					}
					return old;
				}

				/// <summary>
				/// Without time-dependent settings the result is null. Previous times come from the
				/// given object, otherwise from disk, and are shifted; a reference analysis with no
				/// previous times returns null instead of throwing.
				/// </summary>
				public static EntitiesRheologicalTime CreateForChain(
					VelkaData.Analysis analysis,
					VelkaData vd,
					EntitiesRheologicalTime old_in_memory,
					string rootWorkingFolder,
					string name,
					string nDigitsFormat) {

					if (analysis.timeDependent == null) {
						return null;
					}

					EntitiesRheologicalTime old = null;

					if (old_in_memory != null) {
						old = old_in_memory.CreateMovedCopy();
					} else if (rootWorkingFolder != null && name != null) {
						old = LoadOldFromFolders(analysis, rootWorkingFolder, name, nDigitsFormat);
						old?.MoveTimes();
					}

					if (analysis.timeDependent.IsReference() && old == null) {
						return null;
					}

					return CreateCore(analysis, vd, old);
				}
				/// <summary>
				/// The dictionaries are new, but e1d and e2d start out sharing their lists.
				/// MoveTimes then assigns new lists, so the source keeps its times.
				/// </summary>
				private EntitiesRheologicalTime CreateMovedCopy() {
					var copy = new EntitiesRheologicalTime() {
						typ = this.typ
						, analysis_start_time = this.analysis_start_time
						, analysis_time = this.analysis_time
					};
					copy.eSup = this.eSup != null ? new Dictionary<(int, int), long>(this.eSup) : null;
					copy.e0d = this.e0d != null ? new Dictionary<int, long>(this.e0d) : null;
					copy.e1d = this.e1d != null
										? new Dictionary<int, List<(int, int, long)>>(this.e1d)
										: null;
					copy.e2d = this.e2d != null
										? new Dictionary<int, List<(int, long)>>(this.e2d)
										: null;

					copy.e3d = this.e3d != null ? new Dictionary<int, long>(this.e3d) : null;
					copy.MoveTimes();
					return copy;
				}

				/// <summary>
				/// Loads the previous times from disk, then builds. Reference types throw in
				/// CreateCore when nothing was found.
				/// </summary>
				public static EntitiesRheologicalTime Create(
					VelkaData.Analysis analysis,
					MinorTask.TaskInfo.BasicInfo tiBase, VelkaData vd) {
					EntitiesRheologicalTime old = EntitiesRheologicalTime.LoadOld(analysis, tiBase, vd);
					return CreateCore(analysis, vd, old);
				}

				/// <summary>
				/// Builds fresh times from the model, reusing previous times element by element.
				/// </summary>
				private static EntitiesRheologicalTime CreateCore(VelkaData.Analysis analysis, VelkaData vd, EntitiesRheologicalTime old) {
					EntitiesRheologicalTime ret = null;
					if (analysis.timeDependent != null) {
						ret = new EntitiesRheologicalTime();
						switch (analysis.timeDependent.typ) {
							case VelkaData.TimeDependent.e_type.linear:
								ret.typ = e_type.linear;
								break;
							case VelkaData.TimeDependent.e_type.nonlinear:
								ret.typ = e_type.nonlinear;
								break;
							case VelkaData.TimeDependent.e_type.reference:
								// Reference types take the type of the previous times and fail
								// without them.
								ret.typ = (old ?? throw new Exception("Analysis " + analysis.id + ": missing ERT of the source analysis, cannot resolve reference rheological time.")).typ;
								break;
							case VelkaData.TimeDependent.e_type.reference_linear:
								ret.typ = (old ?? throw new Exception("Analysis " + analysis.id + ": missing ERT of the source analysis, cannot resolve reference_linear rheological time.")).typ;
								break;
							default:
								throw new Exception("Wrong timeDependent typ!");
						}
						ret.analysis_start_time = System.Convert.ToInt64(analysis.timeDependent.time_start);
						ret.analysis_time = System.Convert.ToInt64(analysis.timeDependent.GetAnalysisTime());
						if (vd.members.member.Count > 0) {
							ret.e1d = new();
							for (int m = 0; m < vd.members.member.Count; m++) {
								var member = vd.members.member[m];
								vd.mesh.mto.GetMacro1d(member.id);
								(int firstElem, int countElems) = vd.mesh.mto.GetMacro1dElems(member.id);
								// The loop runs once, so only the first element of each member
								// macro gets an entry, keyed by its element id.
								for (int i = 0; i < 1; i++) {

									int elemId = firstElem + i;
									List<(int elemPart, int nodeId, long time)> age = null;
									Dictionary<(int, int), long> old_rec = null;
									if (old is not null && old.e1d?.TryGetValue(elemId, out age) == true) {
										old_rec = age.ToDictionary(x => (x.Item1, x.Item2), x => x.Item3);
									}
									var data = EntitiesRheologicalTime.BuildMemberPartTimes(member, vd, old_rec);
									ret.e1d.Add(elemId, data);
								}
							}
						}
						if (vd.surfaces.surface.Count > 0) {
							ret.e2d = new();
							for (int s = 0; s < vd.surfaces.surface.Count; s++) {
								var surface = vd.surfaces.surface[s];
								int sectionId = surface.GetSurfaceSectionId(0);
								// Surfaces with a section id below 1, or without a 2D macro, are
								// skipped.
								if (sectionId < 1) { continue; }
								var section = vd.sections.GetSurfaceSectionById(sectionId);
								if (vd.mesh.mto.macro2d.TryGetValue(surface.id, out var m2d)) {
									(int firstElem, int countElems) = (m2d.firstElem, m2d.lastElem - m2d.firstElem + 1);
									for (int i = 0; i < 1; i++) {
										int elemId = firstElem + i;
										List<(int layerId, long time)> age = null;
										Dictionary<int, long> old_rec = null;
										if (old is not null && old.e2d?.TryGetValue(elemId, out age) == true) {
											old_rec = age.ToDictionary(x => x.Item1, x => x.Item2);
										}
										var data = EntitiesRheologicalTime.BuildSurfaceLayerTimes(surface, section, old_rec);
										ret.e2d.Add(elemId, data);
									}
								}
							}
						}
						if (vd.solids.solid.Count > 0) {
							ret.e3d = new();
							for (int s = 0; s < vd.solids.solid.Count; s++) {
								var solid = vd.solids.solid[s];
								var m3d = vd.mesh.mto.GetMacro3d(solid.id);
								(int firstElem, int countElems) = (m3d.firstElem, m3d.lastElem - m3d.firstElem + 1);
								long time = 0;
								for (int i = 0; i < 1; i++) {
									int elemId = firstElem + i;
									long newTime = 0;
									// A solid keeps its previous time only when that time is
									// positive, otherwise 0. Solid age is not used.
									if (old is not null && old.e3d?.TryGetValue(elemId, out time) == true) {
										if (time > 0) {
											newTime = time;
										}
									}
									ret.e3d.Add(firstElem + i, newTime);
								}
							}
						}
					}
					return ret;
				}

				/// <summary>
				/// For name model, id 7 and format 000 this gives model.ERT007.
				/// </summary>
				public static string CreateFileName(int taskId, string name, string nDigitsFormat) {
					return name + ".ERT" + taskId.ToString(nDigitsFormat);
				}
				public void Write(int taskId, MinorTask.TaskInfo taskInfo, VelkaData vd) {
					string tmp = CreateFileName(taskId, taskInfo.name, taskInfo.nDigitsFormat);
					// The first line holds version 1, followed by indented JSON.
					string full = "1" + Environment.NewLine
						+ Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
					File.WriteAllText(Path.Combine(taskInfo.WorkingFolder, tmp), full);
				}

				public static EntitiesRheologicalTime ReadFile(string working_folder, string file) {
					EntitiesRheologicalTime ret = null;
					string fullPath = Path.Combine(working_folder, file);
					if (File.Exists(fullPath)) {
						// Symbolic links are read even when their length is zero. Empty files and
						// a non-integer first line give null.
						if (SolverMc.Mlink.IsSymbolic(fullPath) || new FileInfo(fullPath).Length > 0) {
							using (StreamReader file1 = File.OpenText(fullPath)) {
								if (int.TryParse(file1.ReadLine(), out int version)) {
									// Type names in the JSON are ignored while reading.
									ret = new Newtonsoft.Json.JsonSerializer {
										TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None
									}.Deserialize(file1, typeof(EntitiesRheologicalTime)) as EntitiesRheologicalTime;
								}
							}
						}
					}
					return ret;
				}
				/// <summary>
				/// Compares layer-time lists position by position. Lengths and every pair must
				/// match, so order matters.
				/// </summary>
				[Serializable]
				public class SurfKeyComparer : IEqualityComparer<List<(int, long)>> {
					public bool Equals(List<(int, long)> k1, List<(int, long)> k2) {
						bool same = false;
						if (k1.Count == k2.Count) {
							same = true;
							for (int j = 0; j < k1.Count; j++) {
								var itemOne = k1[j];
								var itemTwo = k2[j];
								if (itemOne.Item1 != itemTwo.Item1 || itemOne.Item2 != itemTwo.Item2) {
									same = false;
									break;
								}
							}
						}
						return same;
					}

					/// <summary>
					/// The hash comes from CombineHashes over the list and its count.
					/// </summary>
					public int GetHashCode(List<(int, long)> obj) {
						return SolverMc.Functions.CombineHashes(obj, obj.Count);
					}
				}
			}
		}
	}
}
