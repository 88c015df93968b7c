/*
 * Builds the task objects that a VelkaData model splits into, and derives from an analysis's
 * settings the codes and names the solver stage uses. AnalysisTask reads its analysis settings to
 * pick a result-folder suffix, a numeric FEM base type and a characteristic letter. For static
 * analyses, CreateTuple packs the analysis's dependencies into a tuple, and in many cases puts a
 * fresh random Guid in it. The smaller task classes mostly store one input object and, where one
 * exists, take their guid from it. SectionTask.FemTors loads four native libraries, calls an
 * exported routine with a file name, and then frees every handle that loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using SolverMi;
using SolverM;
using static SolverM.VelkaData;

namespace SolverM
{
	public partial class VelkaData
	{
		public partial class AnalysisTask : Task
		{
            /// <summary>
            /// Returns null for every analysis type except Static. The tuple fields are: type,
            /// settings id, mesh modification id, finite-element data id, imperfection, a
            /// calculation Guid, a reduction Guid, and a nested tuple of flags and dependency ids.
            /// The reduction Guid starts as Guid.Empty and is replaced by Guid.NewGuid() when any
            /// of many conditions below holds. A fresh Guid is unique, so two tuples holding one
            /// never compare equal, while tuples that keep Guid.Empty can.
            /// </summary>
            private static (analysis_type, int, int?, int?, int?, Guid, Guid, (bool, bool, int?, int?, (int, int)?))? CreateTuple(Analysis a, VelkaData vd)
			{
				(analysis_type, int, int?, int?, int?, Guid, Guid, (bool, bool, int?, int?, (int, int)?))? result = null;
				analysis_type analysisType = a.settings.GetAnalysisType();

				if (analysisType == analysis_type.Static)
				{
					bool additionalGeostaticStress = false;
					bool influence = false;
					(int, int)? stiffness = null;
					int? mesh = null;
					int? section = null;
					int? imperfection = null;
					Guid calculation = Guid.Empty;
					Guid reduction = Guid.Empty;
					int? stiffness_hprb = null;
					int? e_irs = null;


					if (a.modification != null)
						mesh = a.modification.id;

					if (a.finiteElementData != null)
						section = a.finiteElementData.id;

					if (a.imperfection.HasValue)
						imperfection = a.imperfection;

					// Only the first GeotechnicStiffness dependency counts. First() throws if its
					// analysisId list is empty.
					int index = a.dependency.FindIndex(x => x.typ == VelkaData.Dependency.type.GeotechnicStiffness);
					if (index > -1)
						stiffness_hprb = a.dependency[index].analysisId.First().Item1;

					if (a.reduction != null)
						reduction = Guid.NewGuid();

					if (a.geotechnicalSettings != null)
					{
						// A reduction is forced only when coefficients are present and at least
						// one of the five checked coefficients differs from exactly 1.0. If all
						// are 1.0, or the coefficients are null, the reduction stays Guid.Empty.
						if (a.geotechnicalSettings is GeotechnicalAssignStiffnessSettings GodulaProfil)
						{
							if (GodulaProfil.surface_coeficients != null &&
								(GodulaProfil.surface_coeficients.c1_x != 1.0 ||
								GodulaProfil.surface_coeficients.c1_y != 1.0 ||
								GodulaProfil.surface_coeficients.c1_z != 1.0 ||
								GodulaProfil.surface_coeficients.c2_x != 1.0 ||
								GodulaProfil.surface_coeficients.c2_y != 1.0
								))
							{
								reduction = Guid.NewGuid();   // because Calc.dll cannot recognize this
							}
						}
						else if (a.geotechnicalSettings is GeotechnicalPasternakSettings Pasternak)
							reduction = Guid.NewGuid();
						else if (a.geotechnicalSettings is GeotechnicalSoilinSettings Soilin)
							reduction = Guid.NewGuid();
						else if (a.geotechnicalSettings is GeotechnicalSolidsSettings Solids)
						{
							if (Solids.bisection_set != null)
								reduction = Guid.NewGuid();
						}
					}


					// The calculation Guid is built from the Mesh dependency. With exactly one
					// referenced analysis it is deterministic, so the same reference always yields
					// the same Guid. With any other count it is random.
					index = a.dependency.FindIndex(x => x.typ == VelkaData.Dependency.type.Mesh);
					if (index > -1)
					{
						if (a.dependency[index].analysisId.Count == 1)
						{
							// Convert the dependency to the FEM calculation Guid, which is 16 bytes long
							byte[] incorrectAnalysisTypehack = new byte[16];

							int offset = 0;
							// The loop runs once, because Count is 1. Bytes 0–3 come from the
							// first 4 bytes of Item1's byte form and bytes 4–11 from the first 8
							// bytes of Item2's. Bytes 12–15 stay zero, so the offsets never pass
							// the 16-byte buffer.
							foreach (var ch in a.dependency[index].analysisId)
							{
								Buffer.BlockCopy(BitConverter.GetBytes(ch.Item1), 0, incorrectAnalysisTypehack, offset, 4);
								offset += 4;
								Buffer.BlockCopy(BitConverter.GetBytes(ch.Item2), 0, incorrectAnalysisTypehack, offset, 8);
								offset += 8;
							}
							calculation = new Guid(incorrectAnalysisTypehack);
						}
						else
							calculation = Guid.NewGuid();
					}

					// Only the first matching branch of this chain runs, but every branch assigns
					// the same kind of value, so the branch order does not change the outcome.
					if (vd != null && vd.materials.isThermalMaterial && a.loads.Any(x => x.lc.Any(y => y.isThermalLoad)))
					{
						reduction = Guid.NewGuid();
					}
					else if (a.artificial_shape_for_visualization != null)
					{
						reduction = Guid.NewGuid();
					}
					else if (vd != null && vd.materials.IsMaterialRVE())
					{
						reduction = Guid.NewGuid();
					}
					else
					{
						// This explicit cast throws if the settings object is not a
						// StaticAnalysis.
						var b = (StaticAnalysis)a.settings;
						if (b.save_each_increment)
							reduction = Guid.NewGuid();
						else if (b.form_finding != null)
							reduction = Guid.NewGuid();
						// Bisection for non-associated materials creates new materials, so it needs its own solver copy
						else if (a.bisection != null)
							reduction = Guid.NewGuid();
					}

					// Discontinuity causes the topology change, so if it is applied, one has to force
					// building of a new structure for each increment, since within the discontinuity
					// modification the topology is changing. Discontinuity can be used also in non-thermal analysis.
					if (a.discontinuity.Count > 0)
						reduction = Guid.NewGuid();

					if (a.dependency.Any(x => x.typ == Dependency.type.All))
						reduction = Guid.NewGuid();

					// A null timeDependent makes the expression null rather than false, so it
					// forces no reduction. Only an existing non-linear definition does.
					if (a.timeDependent?.IsLinear() == false)
						reduction = Guid.NewGuid();

					index = a.dependency.FindIndex(x => x.typ == VelkaData.Dependency.type.ELF_irs);
					if (index > -1)
						e_irs = a.dependency[index].analysisId.First().Item1;

					// Local imperfections force a reduction only when the result extension is
					// "RO", the linear static case.
					if (a.settings.GetResultExt() == "RO")
					{
						if (a.loads.Any(x => x.imperfectionCase != null && x.imperfectionCase.imp.Any(xx => xx is ImperfectionLocal)))
						{
							reduction = Guid.NewGuid();
						}
					}

					// Takes the first dependency of any of the three stiffness-like kinds. It
					// stores the dependency type as an int together with the first referenced
					// analysis id.
					index = a.dependency.FindIndex(x => x.typ == VelkaData.Dependency.type.Stiffness || x.typ == VelkaData.Dependency.type.MaterialStiffness || x.typ == VelkaData.Dependency.type.Strain);
					if (index > -1)
						stiffness = ((int)a.dependency[index].typ, a.dependency[index].analysisId.First().Item1);

					if (a.influence)
						influence = true;

					if (a.additionalGeostaticStress)
						additionalGeostaticStress = true;

					if (a.dependency.Any(x => x.typ == VelkaData.Dependency.type.AE))
						reduction = Guid.NewGuid();

					if (a.thermal_analysis || a.fluid_analysis || a.diffusion_analysis)
					{
						reduction = Guid.NewGuid();
					}

					if (a.loads.Any(x => x.typ == Loads.e_type.MovingLoads))
						reduction = Guid.NewGuid();

					// The nested tuple orders its items as geostatic flag, influence flag,
					// geotechnic stiffness id, ELF_irs id, then the stiffness pair. Callers that
					// deconstruct it rely on this order.
					result = (analysisType, a.settings.id, mesh, section, imperfection, calculation, reduction, (additionalGeostaticStress, influence, stiffness_hprb, e_irs, stiffness));
				}



				return result;
			}

            /// <summary>
            /// Maps the settings to a two-letter suffix. Static analysis gives "RO" only when both
            /// geometry and material are linear; otherwise it gives "RN". Modal gives "RM", linear
            /// stability "RS", spectral "RC" and time analysis "RT". Any other settings type or
            /// geometric mode throws.
            /// </summary>
            public string GetResultExtFolderName()
			{
				var ext = string.Empty;
				switch (analysis.settings)
				{
					case StaticAnalysisSettings extendedDefinition:
						switch (extendedDefinition.geometric_nonlinearity)
						{
							case geometric_nonlinearity.LargeDeformations:
								ext = "RN";
								break;
							case geometric_nonlinearity.Linear:
								if (!extendedDefinition.Physical_nonlinearity())
									ext = "RO";
								else
									ext = "RN";
								break;
							case geometric_nonlinearity.SecondOrder:
								ext = "RN";
								break;
							default:
								throw new Exception("Unknown geometric nonlinearity!!!");
						}
						break;
					case ModalAnalysis modalAnalysis:
						ext = "RM";
						break;
					case LinearStabilityAnalysis linearStabilityAnalysis:
						ext = "RS";
						break;
					case SpectralAnalysis spectralStabilityAnalysis:
						ext = "RC";
						break;
					case TimeAnalysis timeAnalysis:
						ext = "RT";
						break;
					default:
						throw new Exception("Unknown analysis type!!!");
				}

				return ext;
			}

            /// <summary>
            /// Returns an integer code for the calculation kind. Static nonlinear gives 3, or 16
            /// when save_each_increment is set; static linear gives 1; influence overrides either
            /// to 4. Modal gives 7, stability 8 and spectral 17. Time analysis gives 11, except
            /// footfall, which gives 1. For example, SecondOrder with save_each_increment gives 16,
            /// and with influence set it gives 4.
            /// </summary>
            public int GetFemBaseType(bool AnInfo = true)
			{
				var ret = 0;

				switch (analysis.settings)
				{
					case StaticAnalysisSettings extendedDefinition:
						switch (extendedDefinition.geometric_nonlinearity)
						{
							case geometric_nonlinearity.LargeDeformations:
								ret = 3;
								if (extendedDefinition.save_each_increment)
									ret = 16;
								break;
							case geometric_nonlinearity.Linear:
								if (!extendedDefinition.Physical_nonlinearity())
									ret = 1;
								else
								{
									ret = 3;
									if (extendedDefinition.save_each_increment)
										ret = 16;
								}
								break;
							case geometric_nonlinearity.SecondOrder:
								ret = 3;
								if (extendedDefinition.save_each_increment)
									ret = 16;
								break;
							default:
								throw new Exception("Unknown geometric nonlinearity!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(extendedDefinition.geometric_nonlinearity, Newtonsoft.Json.Formatting.None));
						}

						// Influence is checked after the geometry switch, so it replaces any code
						// chosen there, including 16.
						if (analysis.influence)
							ret = 4;

						break;
					case ModalAnalysis modalAnalysis:
						ret = 7;
						break;
					case LinearStabilityAnalysis linearStabilityAnalysis:
						ret = 8;
						break;
					case SpectralAnalysis spectralStabilityAnalysis:
						ret = 17;
						break;
					case TimeAnalysis timeAnalysis:
						switch (timeAnalysis)
						{
							case TimeAnalysis.ModalTimeAnalysis mtAnalysis:
								ret = 11;
								break;
							case TimeAnalysis.HarmonicAnalysisEigen haAnalysis:
								ret = 11;
								break;
							case TimeAnalysis.FootfallAnalysis faAnalysis:
								ret = 1;
								break;
							default:
								ret = 11;
								break;
						}
						break;
					default:
						throw new Exception("Unknown analysis type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(analysis.settings, Newtonsoft.Json.Formatting.None));
				}

				//footfall is computed by Start_transient2_Analysis = 9, but it is transient analysis without load case
				// => it can be covered by 'Start_transient_Analysis' which is type = 1

				if (AnInfo)
				{
					// If I have moving loads, then I want to start moving loads calculation instead of regular analysis
					// This means I start Start_transient2_Analysis => uses Message_EditItem 
					if (analysis.moving_loads != null)
						ret = 2;
				}

				// The moving-loads override to 2 comes last when AnInfo is true, so it replaces
				// every earlier code, influence's 4 included.
				return ret;
			}

		    /// <summary>
		    /// Static nonlinear analysis gives "N", which influence replaces with "I". Modal gives
		    /// "D" and generic time analysis gives "T"; the other cases give an empty string.
		    /// Unknown types throw as in GetFemBaseType.
		    /// </summary>
		    public string GetCharacteristicLetter(Loads loads = null)
		    {
		        var result = string.Empty;
		        switch (analysis.settings)
		        {
		            case StaticAnalysisSettings extendedDefinition:
		                switch (extendedDefinition.geometric_nonlinearity)
		                {
		                    case geometric_nonlinearity.LargeDeformations:
		                        result = "N";
		                        break;
		                    case geometric_nonlinearity.Linear:
		                        if (!extendedDefinition.Physical_nonlinearity())
		                            result = "";
		                        else
		                            result = "N";
		                        break;
		                    case geometric_nonlinearity.SecondOrder:
		                        result = "N";
		                        break;
		                    default:
		                        throw new Exception("Unknown geometric nonlinearity!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(extendedDefinition.geometric_nonlinearity, Newtonsoft.Json.Formatting.None));
		                }

		                if (analysis.influence)
		                    result = "I";

		                break;
		            case ModalAnalysis modalAnalysis:
		                result = "D";
		                break;
		            case LinearStabilityAnalysis linearStabilityAnalysis:
		                result = "";
		                break;
		            case SpectralAnalysis spectralStabilityAnalysis:
		                result = "";
		                break;
		            case TimeAnalysis timeAnalysis:
		                switch (timeAnalysis)
		                {
		                    case TimeAnalysis.ModalTimeAnalysis mtAnalysis:
		                        result = "";
		                        break;
		                    case TimeAnalysis.HarmonicAnalysisEigen haAnalysis:
		                        result = "";
		                        break;
		                    case TimeAnalysis.FootfallAnalysis faAnalysis:
		                        result = "";
		                        break;
		                    default:
		                        result = "T";
		                        break;
		                }
		                break;
		            default:
		                throw new Exception("Unknown analysis type!!! " + Newtonsoft.Json.JsonConvert.SerializeObject(analysis.settings, Newtonsoft.Json.Formatting.None));
		        }

		        // Mass loads override every settings-based letter with "D". The type test alone
		        // already excludes null.
		        if (loads != null && loads is MassLoads)
		        {
		            result = "D";
		        }

		        return result;
		    }
		}
        [Serializable]
		public class SubStructureTask : AnalysisTask
		{
		    public Substructure substructure { get; private set; }
		    public int subAnalysisId { get; private set; }
			
			/// <summary>
			/// Passes e_task.SubStructure to the base, so this task reports the substructure kind
			/// rather than a plain analysis.
			/// </summary>
			public SubStructureTask(Analysis analysis, VelkaData VD, int id, int index, Substructure substructure, int subAnalysisId) : base(analysis, VD, id, index, e_task.SubStructure)
			{
				this.substructure = substructure;
				this.subAnalysisId = subAnalysisId;
			}
		}

        [Serializable]
		public class MeshTask : Task
		{
		    public MeshSettings.Refinement.AutoMeshRefinement adaptiveMesh { get; private set; }
            public CuttingPatternTask patternTask { get; private set; }
            public bool onlyMesh { get; private set; }
            
			/// <summary>
			/// When autoMeshRefinement is true, the model must carry auto_mesh_refinement settings
			/// or construction throws. The task then writes itself into that shared settings
			/// object. Each such construction appends another entry to slave_tasks.
			/// </summary>
			public MeshTask(int taskId, VelkaData VD, int index, bool autoMeshRefinement, bool onlyMesh) : base(taskId, index, e_task.Mesh)
			{
                this.onlyMesh = onlyMesh;

				if (autoMeshRefinement)
				{
				    if (VD.meshSettings?.refinement?.auto_mesh_refinement == null)
				        throw new Exception("Auto adaptive mesh task id: " + taskId + " requires refinement parameters.");

					adaptiveMesh = VD.meshSettings.refinement.auto_mesh_refinement;
                    // mesh_task pairs this task's guid with its id. The same pair is added to
                    // slave_tasks, so the mesh task appears in its own slave list.
                    adaptiveMesh.mesh_task = (this.guid, taskId);
					adaptiveMesh.slave_tasks.Add(adaptiveMesh.mesh_task);
				}
			}

		    /// <summary>
		    /// Builds a mesh task for a cutting pattern, reusing the pattern task's id, index and
		    /// guid so both tasks share one identity.
		    /// </summary>
		    public MeshTask(CuttingPatternTask patternTask) : base(patternTask.id,
				    patternTask.ix, e_task.Mesh)
			{
			    this.patternTask = patternTask;
				SetGuid(this.patternTask.guid);
			}
		}

        [Serializable]
		public class CuttingPatternTask : Task
		{
			public int? fromAnalysisId { get; private set; }
			public int groupId { get; private set; }

			public List<(int id, List<int> lines, List<int> Surfaces)> pattern { get; private set; } = new List<(int id, List<int> lines, List<int> Surfaces)>(); // Normal: Id, lines, surfaces
            public List<(int, int)> optimized_pattern { get; private set; } = new List<(int, int)>();  // Optimized   : Id, line

			/// <summary>
			/// Reads one XML cutting-pattern group. Validation problems are collected into one
			/// message and thrown together at the end, so a group with several faults reports all
			/// of them at once. An unknown pattern element throws immediately instead.
			/// </summary>
			public CuttingPatternTask(int taskId, VelkaData VD, int index, SolverMi.XML.cutting_patterns_group_base cpgb) : base(taskId, index, e_task.CuttingPattern)
			{
				string error = string.Empty;

				if (cpgb.analysisSpecified)
					this.fromAnalysisId = VelkaData.ConvertUint(cpgb.analysis);

				this.groupId = VelkaData.ConvertUint(cpgb.id);

				for (int i = 0; i < cpgb.cutting_pattern.Length; i++)
				{
					switch (cpgb.cutting_pattern[i])
					{
						case SolverMi.XML.optimized_cutting_pattern_II x:
							optimized_pattern.Add((VelkaData.ConvertUint(x.id), VelkaData.ConvertUint(x.line)));
							// A line reference below 1 is reported as wrong, so 0 is rejected.
							if (optimized_pattern.Last().Item2 < 1)
								error += $"Wrong line reference in CuttingPattern id:{x.id}." + Environment.NewLine;
							break;
						case SolverMi.XML.cutting_pattern_I x:
							pattern.Add((VelkaData.ConvertUint(x.id), VelkaData.ConvertUintArrayToList(x.lines), VelkaData.ConvertUintArrayToList(x.surfaces)));
							if (pattern.Last().Item2.Count < 1)
								error += $"Number of lines in CuttingPattern id:{x.id} is 0." + Environment.NewLine;
							break;
						default:
							throw new NotImplementedException("This object loading is not implemented:" + cpgb.ToString());
					}
				}


				// Besides the count checks on each pattern, a group may hold at most one optimized
				// pattern and cannot mix optimized with normal ones.
				if (optimized_pattern.Count > 1)
					error += $"Maximum number of patterns for optimization (max. 1) exceeded in CuttingPatternGroup id:{cpgb.id}." + Environment.NewLine;

				if (optimized_pattern.Count > 0 && pattern.Count > 0)
					error += $"Task id:{taskId} CuttingPatternGroup id:{cpgb.id} must contain either optimized or unoptimized patterns." + Environment.NewLine;

				// The group's guid string must parse as a Guid; it becomes this task's guid.
				if (Guid.TryParse(cpgb.guid, out Guid guid))
					SetGuid(guid);
				else
					error += $"Wrong \"giud\" in CuttingPattern id:{cpgb.id}, this guid:{cpgb.guid} cannot be parsed to the regular GUID" + Environment.NewLine;

				if (!string.IsNullOrEmpty(error))
					throw new Exception(error);
			}
		
			/// <summary>
			/// Joins the master folder and the guid string with Path.Combine, giving one subfolder
			/// per guid.
			/// </summary>
			public static string GetRootWorkingFolder(string masterWorkingFolder, string guidStr)
			{
				return Path.Combine(masterWorkingFolder, guidStr);
			}

			public static string GetInternalCalculationFolderName()
			{
                return "calc";
			}
		}

		[Serializable]
		public class SectionTask : Task
		{
            public Section_geometry sectionGeometry { get; private set; }
			public SectionTask(SolverMi.XML.task_sections task, VelkaData VD, int index) : base((int)task.id, index, e_task.Section)
			{
				// The check compares exact runtime types, so a subclass of Section_geometry is
				// also rejected. The section is then looked up a second time for the cast.
				if(VD.sections.GetMemberSectionById((int)task.section).GetType() != typeof(Section_geometry))
					throw new Exception("Section referenced in task \"" + task.id + "\" is not \"member_section_geometry\" type.");
				
				sectionGeometry = (Section_geometry)VD.sections.GetMemberSectionById((int)task.section);
				// The task guid is the second item of the section's guid_info.
				this.SetGuid(sectionGeometry.guid_info.Item2);
			}

			/// <summary>
			/// Builds a section task directly from a geometry object, with task id 0.
			/// </summary>
			public SectionTask(Section_geometry sectionGeometry, int index) : base(0, index, e_task.Section)
			{
                this.sectionGeometry = sectionGeometry;
				this.SetGuid(this.sectionGeometry.guid_info.Item2);
			}

			public static class FemTors
			{
				/// <summary>
				/// Returns true only when the native routine reports error code 0. It throws if any
				/// of the four libraries fails to load or the FemTorsW export is missing.
				/// </summary>
				public static unsafe bool Call(string ProgramDirectory, string fileName, ref int error)
				{
					bool ret = false;
					bool mLibrary = false;
					bool pointer = false;

					var libraryPointers = new List<IntPtr>();

					int FemTorsRet = 0;
					// An array of 100 null pointers is passed to the native routine as the
					// property table.
					double*[] PropertiesInfo = new double*[100];

					// Fixed buffer of 520 bytes, which holds 260 UTF-16 characters. The name is
					// copied byte by byte, and the bytes after it stay zero.
					var scFileName = new byte[260*2];
					
					byte[] array_var = System.Text.Encoding.Unicode.GetBytes(fileName);
					for (int i = 0; i < array_var.Length; i++)
						scFileName[i] = array_var[i];

					double userDelta = 0;
					int typPrurezu = 0;
					void* Fibres =  null;
					void* SetProgressPos = null;


					  // Each library is tried first by bare name, then from ProgramDirectory. A
					  // zero handle from both attempts is kept in the list and makes the Any check
					  // below fail.
					  IntPtr hModuleSolveLib64 = NativeMethods.LoadLibrary("SolveLib64.dll");

					if (hModuleSolveLib64 == IntPtr.Zero)
						hModuleSolveLib64 = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "SolveLib64.dll"));

					libraryPointers.Add(hModuleSolveLib64);
					

					  IntPtr hModuleCrossSectionF64 = NativeMethods.LoadLibrary("CrossSectionF64.dll");

					if (hModuleCrossSectionF64 == IntPtr.Zero)
						hModuleCrossSectionF64 = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "CrossSectionF64.dll"));

					libraryPointers.Add(hModuleCrossSectionF64);


					  IntPtr hModuleFemBridge= NativeMethods.LoadLibrary("FemBridge.dll");

					if (hModuleFemBridge== IntPtr.Zero)
						hModuleFemBridge= NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "FemBridge.dll"));

					libraryPointers.Add(hModuleFemBridge);


					  IntPtr hModuleFemTors64 = NativeMethods.LoadLibrary("FemTors64.dll");

					if (hModuleFemTors64 == IntPtr.Zero)
						hModuleFemTors64 = NativeMethods.LoadLibrary(Path.Combine(ProgramDirectory, "FemTors64.dll"));

					libraryPointers.Add(hModuleFemTors64);

					if (!libraryPointers.Any(x => x == IntPtr.Zero))
						mLibrary = true;

					// Lets go
					if (mLibrary)
					{
						IntPtr pAddressOfFunctionToCall = NativeMethods.GetProcAddress(hModuleFemTors64, "FemTorsW");
						if (pAddressOfFunctionToCall != IntPtr.Zero)
							pointer = true;

						if (pointer)
						{
							var sectionCalculation = (SectionCalculation)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(SectionCalculation));


							int* fem_error;
							// The native routine writes its status through this pointer into
							// FemTorsRet, which is read right after the call.
							fem_error = &FemTorsRet;
							sectionCalculation(scFileName, PropertiesInfo, userDelta, typPrurezu, Fibres, SetProgressPos, fem_error);

							if (FemTorsRet == 0)
							{
								ret = true;
							}
						}
						else
							throw new Exception("Unable to load FemTors in FemTors64.dll.");
					}
					else
						throw new Exception("Unable to load FemTors64.dll.");

					
					// Only non-zero handles are freed, and they are released after the native call
					// has returned.
					foreach (var inP in libraryPointers)
					{
						if (inP != IntPtr.Zero)
							NativeMethods.FreeLibrary(inP);
					}


					return ret;
				}

				/// <summary>
				/// Cdecl matches the native export. The byte array reaches it as a pointer to the
				/// UTF-16 name, and err as a pointer to an int status.
				/// </summary>
				[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
				private unsafe delegate void SectionCalculation(byte[] Name, double*[] PrurezInfo, double userDelta, int typPrurezu, void* Fibres, void* SetProgressPos, int* err);
			}

			/// <summary>
			/// Thin wrappers that forward to SolverMc.NativeLib, keeping the load, lookup and free
			/// calls above short.
			/// </summary>
			private static class NativeMethods
            {
                public static IntPtr LoadLibrary(string dllToLoad) { return SolverMc.NativeLib.Load(dllToLoad); }
                public static IntPtr GetProcAddress(IntPtr hModule, string procedureName) { return SolverMc.NativeLib.GetExport(hModule, procedureName); }
                public static bool FreeLibrary(IntPtr hModule) { return SolverMc.NativeLib.Free(hModule); }
            }
		}

        [Serializable]
		public class DiscontinuityTask : Task
		{
		    public Discontinuity discontinuity { get; private set; }
			/// <summary>
			/// Discontinuity tasks use id 0; they are told apart by index and the stored
			/// discontinuity.
			/// </summary>
			public DiscontinuityTask(Discontinuity d, VelkaData VD, int index) : base(0, index, e_task.Discontinuity)
            {
                this.discontinuity = d;
            }
		}

        [Serializable]
		public class MinCurvatureTask : Task
		{
            public Geotechnical_models.SurfaceGroup model { get; private set; }
            /// <summary>
            /// Stores one geotechnical surface group and is registered under the
            /// GeotechnicalSurfaces task kind.
            /// </summary>
            public MinCurvatureTask(Geotechnical_models.SurfaceGroup sg, int index) : base(0, index, e_task.GeotechnicalSurfaces)
            {
                this.model = sg;
			}
		}

        [Serializable]
        public class TransMatricesTask : Task
		{
			/// <summary>
			/// Carries no data beyond its index and the TransMatrices kind.
			/// </summary>
			public TransMatricesTask(int index) : base(0, index, e_task.TransMatrices)
            {
			}
		}

        [Serializable]
		public class NodalConstraintsTask : Task
		{
			public NodalConstraint nodal_constraint { get; private set; }

			/// <summary>
			/// Wraps one nodal constraint with id 0.
			/// </summary>
			public NodalConstraintsTask(NodalConstraint nodal_constraint, int index) : base(0, index, e_task.NodalConstraints)
			{
				this.nodal_constraint = nodal_constraint;
			}
		}

        [Serializable]
		public class CurveFittingTask : Task
		{
            public Function.FittingFunction fittingFunction { get; private set; }
			public CurveFittingTask(Function.FittingFunction fittingFunction, int index) : base(0, index, e_task.CurveFitting)
            {
                this.fittingFunction = fittingFunction;
                // The task guid is taken from the fitting function, so both share one identity.
                SetGuid(this.fittingFunction.guid);
            }
		}
        [Serializable]
		public class CleanTask : Task
		{
            /// <summary>
            /// List with analyses Id.
            /// </summary>
			public List<int> analyses { get; private set; } = new List<int>();
			/// <summary>
			/// List with sections Id.
			/// </summary>
			public List<int> sections { get; private set; } = new List<int>();
            /// <summary>
            /// Delete mesh previously generated for this task.
            /// </summary>
            public bool mesh { get; private set; }
			/// <summary>
			/// Clean some, all or all results within master folder is performed.
			/// </summary>
			public Clean clean { get; private set; }
            /// <summary>
            /// Sets only the clean mode. The id lists stay empty and mesh stays false.
            /// </summary>
            public CleanTask(int id, int index, Clean clean) : base(id, index, e_task.Clean)
            {
                this.clean = clean;
            }

            /// <summary>
            /// Reads the XML clean task. The mesh flag is true whenever the mesh element exists,
            /// whatever its content. Analysis and section ids are cast to int, and null arrays
            /// leave the lists empty. The clean mode is not set here, so it keeps its default
            /// value, Some.
            /// </summary>
            public CleanTask(SolverMi.XML.task_clean_result_files task, VelkaData VD, int index)
				: base((int)task.id, index, e_task.Clean)
			{
				mesh = task.mesh != null;
				if (task.analyses != null)
				{
					for (int i = 0; i < task.analyses.Length; i++)
						analyses.Add((int)task.analyses[i]);
				}

				if (task.sections != null)
				{
					for (int i = 0; i < task.sections.Length; i++)
						sections.Add((int)task.sections[i]);
				}
			}

			public enum Clean
			{
				Some,
				All,
				AllResults,
			}
		}
	}
}
