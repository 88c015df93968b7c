/*
 * Turns one analysis record from the XML input into the solver's internal analysis description.
 * `CreateAnalyses` tests the runtime type of the record and runs one branch per kind of analysis:
 * static, unit node load, influence, imperfection, modal, linear and nonlinear stability,
 * pushover, spectral, time, harmonic, footfall and substructure. Each branch resolves settings by
 * id from `VD` (or from the raw input `si` for spectral and footfall settings), collects
 * `Dependency` entries on other analyses, builds the load list, and then adds exactly one
 * `Analysis` using the current value of `index`, which it then increments. Some branches also
 * change `VD` by registering new or copied settings, so these calls affect the model and not just
 * the returned list.
 */
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM {
	public partial class VelkaData {
		public partial class Analyses {
			/// <summary>
			/// Builds the `Analysis` for record `AB` and returns it in a one-element list; any
			/// record type not matched below throws. `index` is shared with the caller and grows by
			/// one for each call that returns. `si` is read only to find spectral and time settings
			/// and load combinations in the raw input. The order of the type tests decides which
			/// branch handles a record that matches more than one type, so reordering them can
			/// change results.
			/// </summary>
			private List<Analysis> CreateAnalyses(analysis_base AB, ref solver_input si, ref VelkaData VD, ref int index) {
				// These locals hold the defaults that go into the `Analysis` constructor; each
				// branch overwrites only the ones it needs, and the others reach the constructor
				// as null, false or empty.
				List<Analysis> result = new List<Analysis>();
				List<Dependency> dependencies = new List<Dependency>();
				List<Loads> loadList = new List<Loads>();
				StructureModification structureModification = null;
				FiniteElementData feData = null;
				// Starts empty, but the influence and static branches set it to null when the
				// input has no imperfection_analyses. Other branches pass null or leave the
				// argument out.
				List<int> imper_analyses = new List<int>();
				List<Discontinuity> discontinuities = new List<Discontinuity>();
				TimeDependent timeDependent = null;
				AnalysisGeotechnicalSettings geotechnicalSettings_specific = null;
				Substructures substructures = null;
				// The checked cast throws `OverflowException` instead of wrapping if the unsigned
				// id is above `int.MaxValue`.
				int id = checked((int)AB.id);
				// Only some branches set this, from imperfection_case.
				// `GetAnalysesSettingsComplex` receives it by ref and may also change it.
				int? imper_load_case = new int?();
				bool geostaticInitialStresses = false;
				ReductionForModalAnalysis modal_reduction = null;
				int? equivalentLateralForcesId = null;
				int? accidentalEccentricityElfId = null;
				int? accidentalEccentricitySpectralId = null;
				bool thermal_analysis = false;
				bool fluid_flow_analysis = false;
				bool cuttingPatterns = false;
				// Each `*Specified` flag says whether the matching optional XML value was present;
				// the value is read only when its flag is true.
				if (AB.structure_modificationSpecified)
					structureModification = VD.modifications.GetStructureModificationById(checked((int)AB.structure_modification));
				if (AB.finite_element_data_blockSpecified)
					feData = VD.GetFiniteElementDataById(checked((int)AB.finite_element_data_block));
				// Substructure references from the base record apply to every analysis type. The
				// substructure branch replaces this object with one that also holds the generated
				// substructures.
				if (!(AB.substructure_ref == null))
					substructures = new Substructures((substructure_generation[])null, AB.substructure_ref);
				// The bool returned by `TryCreateGeotechnicalSettings` is ignored; the out value
				// is passed to the `Analysis` whatever it is.
				if (!(AB.geotechnic_settings == null))
					AnalysisGeotechnicalSettings.TryCreateGeotechnicalSettings(AB.geotechnic_settings, VD, out geotechnicalSettings_specific);
				if (AB.cutting_patternsSpecified)
					cuttingPatterns = AB.cutting_patterns;
				// A substructure analysis is a static analysis that carries a reference to another
				// analysis through `analysis_ref`.
				if (AB is analysis_substructure analysis_substructure) {
					substructures = new Substructures(analysis_substructure.substructures, AB.substructure_ref) {
						analysis_ref = ConvertUint(analysis_substructure.analysis_ref)
					};
					// The checked cast throws on ids above `int.MaxValue` instead of returning the
					// wrong settings.
					StaticAnalysisSettings staticAnalysisSettingsById = VD.GetStaticAnalysisSettingsById(checked((int)AB.settings));
					// All five arguments are passed by ref, so the settings, structure
					// modification, time dependence, imperfection case and dependency list used
					// below may be replaced here. Unlike the influence and static branches, no
					// time_dependent input is passed.
					GetAnalysesSettingsComplex(VD, ref staticAnalysisSettingsById, ref structureModification, ref timeDependent, ref imper_load_case, ref dependencies);
					// No load cases or combinations are given, so the only per-analysis load data
					// is the load factor taken from the resolved settings.
					loadList.Add(new StaticalLoads(null, null, null, VD, staticAnalysisSettingsById.LoadFactor(), null, null, Loads.e_type.StaticalLoads, null, null));
					// The four false flags say that geostatic stresses, cutting patterns, thermal
					// and fluid flow are off here, even if cutting_patterns was read from the
					// record.
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, staticAnalysisSettingsById, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, false, false, false, false, false, null, null, null, null, null, null));
				}
				else if (AB is analysis_influence analysis_influence) {
					// Influence settings are fetched before the dependency and imperfection data
					// are read, and are adjusted later by `GetAnalysesSettingsComplex`.
					StaticAnalysisSettings influenceSettings = VD.GetStaticAnalysisSettingsById(checked((int)AB.settings));
					if (analysis_influence.initial_state != null) {
						// `initial_state` may point to several earlier analyses, so
						// `CreateDependencies` can add more than one entry.
						dependencies.AddRange(Dependency.CreateDependencies(analysis_influence.initial_state));
					}
					if (analysis_influence.initial_shapeSpecified) {
						// The initial shape is a dependency on the mesh of the referenced
						// analysis, not on its results.
						dependencies.Add(new Dependency(ConvertUint(analysis_influence.initial_shape), Dependency.type.Mesh));
					}
					if (analysis_influence.imperfection_caseSpecified) {
						imper_load_case = new int?(ConvertUint(analysis_influence.imperfection_case));
					}
					// Copies ids one by one with an unchecked cast, so values above `int.MaxValue`
					// wrap to negative ids instead of throwing.
					if (analysis_influence.imperfection_analyses != null) {
						for (int i = 0; i < analysis_influence.imperfection_analyses.Length; i++) {
							imper_analyses.Add((int)analysis_influence.imperfection_analyses[i]);
						}
					}
					else {
						imper_analyses = null;
					}
					// Called after the imperfection case is read, so this call sees it and may
					// change it. The record's time_dependent data is passed on here.
					GetAnalysesSettingsComplex(VD, ref influenceSettings, ref structureModification, ref timeDependent, ref imper_load_case, ref dependencies, analysis_influence.time_dependent);
					StaticalLoads staticalLoads = new StaticalLoads();
					// The influence definition becomes plain nodal, member and free surface loads,
					// which are wrapped below into a single anonymous load case.
					LoadCase.ConvertInfluenceToLoad(analysis_influence, VD, out var nodal_loads, out var member_loads, out var free_surface_loads);
					// The -1 ids mark a load case built here rather than taken from the model. If
					// creation returns false, no `StaticalLoads` is added and the analysis runs
					// with an empty load list.
					if (LoadCase.CreateLoadCase(out var newLoadCase, -1, -1, null, nodal_loads, member_loads, null, null, free_surface_loads, null, null, null)) {
						// Without factor_for_unit_force the unit load keeps a factor of 1.0; a
						// factor of 2.5, for example, would double and a half the generated
						// forces.
						staticalLoads.AddLoadCase(newLoadCase, analysis_influence.factor_for_unit_forceSpecified ? analysis_influence.factor_for_unit_force : 1.0);
						loadList.Add(staticalLoads);
					}
					// This is the only branch that passes true as the fifth boolean flag; the
					// imperfection analyses list goes along as well.
					Analysis newAnalysis = new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, influenceSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, true, null, null, null, imper_analyses, null, null);
					result.Add(newAnalysis);
				}
				else if (AB is analysis_static_node_load analysis_static_node_load) {
					// The unit-load settings wrapper is filled only after
					// `GetAnalysesSettingsComplex` has adjusted `unitLoadSettings`, so moving
					// `Init` above that call would hide its changes.
					StaticAnalysisUnitLoad staticAnalysisUnitLoad = new StaticAnalysisUnitLoad();
					if (analysis_static_node_load.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_static_node_load.initial_state));
					}
					if (analysis_static_node_load.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_static_node_load.initial_shape), Dependency.type.Mesh));
					}
					StaticAnalysisSettings unitLoadSettings = VD.GetStaticAnalysisSettingsById(checked((int)AB.settings));
					GetAnalysesSettingsComplex(VD, ref unitLoadSettings, ref structureModification, ref timeDependent, ref imper_load_case, ref dependencies);
					staticAnalysisUnitLoad.Init(DeepClone(unitLoadSettings));
					List<int> nodes = ConvertUintArrayToList(analysis_static_node_load.nodes);
					List<direction> directions = new List<direction>();
					List<double> directionValues = new List<double>();
					SolverMi.XML.direction[] inputDirections = analysis_static_node_load.directions;
					// Every direction starts with a unit value of 1.0; `directions_values`, if
					// given, overwrites these by position.
					foreach (SolverMi.XML.direction inputDirection in inputDirections) {
						directions.Add(ConvertDirection(inputDirection));
						directionValues.Add(1.0);
					}
					// An empty direction list would produce no loads at all, so it is rejected.
					// The JSON dump of the record puts the faulty input into the message.
					if (directions.Count < 1) {
						throw new Exception("Missing directions in " + Newtonsoft.Json.JsonConvert.SerializeObject(analysis_static_node_load, Newtonsoft.Json.Formatting.None));
					}
					if (analysis_static_node_load.directions_values != null) {
						// Values are matched to directions by index, so the two arrays must have
						// the same length. For example, 3 directions with 2 values throws.
						if (directions.Count != analysis_static_node_load.directions_values.Length) {
							throw new Exception("Directions and directions_values have different number of values: " + Newtonsoft.Json.JsonConvert.SerializeObject(analysis_static_node_load, Newtonsoft.Json.Formatting.None));
						}
						for (int j = 0; j < analysis_static_node_load.directions_values.Length; j++) {
							directionValues[j] = analysis_static_node_load.directions_values[j];
						}
					}
					// One `StaticalLoads` is made for each node and direction pair, nodes in the
					// outer loop. Two nodes and three directions give six entries in the order
					// n1d1, n1d2, n1d3, n2d1, n2d2, n2d3. Each entry holds one load case with a
					// single nodal component of the chosen magnitude.
					for (int k = 0; k < nodes.Count; k++) {
						for (int l = 0; l < directions.Count; l++) {
							StaticalLoads nodeStaticalLoads = new StaticalLoads();
							if (LoadCase.CreateLoadCase(out var nodeLoadCase, -1, -1, null, new List<NodalLoad>(1)
							{
								new NodalLoad(-1, nodes[k], new NodalLoad_force_moment(new List<NodalLoad_component_base>(1)
								{
									new NodalLoad_component_base(directions[l], directionValues[l])
								}))
							}, null, null, null, null, null, null, null)) {
								// A pair is skipped without notice when `CreateLoadCase` returns
								// false, so the list can be shorter than nodes times directions.
								nodeStaticalLoads.AddLoadCase(nodeLoadCase);
								loadList.Add(nodeStaticalLoads);
							}
						}
					}
					// `Static_unit` goes with the unit-load wrapper as the settings object, not
					// the plain static settings.
					Analysis newAnalysis = new Analysis(id, index++, AB.tag, analysis_type.Static_unit, dependencies, staticAnalysisUnitLoad, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false, null, null, null, null, null, null);
					result.Add(newAnalysis);
				}
				else if (AB is analysis_static analysis_static) {
					// Thermal and fluid flow flags stay false unless the record sets them
					// explicitly.
					if (analysis_static.thermal_analysisSpecified) {
						thermal_analysis = analysis_static.thermal_analysis;
					}
					if (analysis_static.fluid_flow_analysisSpecified) {
						fluid_flow_analysis = analysis_static.fluid_flow_analysis;
					}
					if (analysis_static.fluid_flow_refSpecified) {
						// A fluid flow reference makes this analysis depend on the referenced
						// fluid flow analysis.
						dependencies.Add(new Dependency(ConvertUint(analysis_static.fluid_flow_ref), Dependency.type.FluidFlow));
					}
					// Thermal and fluid flow analyses need quadrangle elements. A mismatch is only
					// logged, and the analysis is still created.
					if ((thermal_analysis || fluid_flow_analysis) && VD.meshSettings.glob.FE_shape != MeshSettings.FEShape.Quadrangles) {
						Serilog.Log.Error("For analysis thermal or fluid must be used quadranqles elements! In XML parametres: shape_of_finite_elements");
						// When bit 12 of `VD.set` is set, the user interface notice is skipped and
						// only the log entry remains.
						if (!Functions.BitIsSet(VD.set, 12)) {
							Ui.Notify("For analysis thermal or fluid must be used quadranqles elements! In XML parametres: shape_of_finite_elements", null, UiIcon.Info);
						}
					}
					// Stays null unless submodeling asks for an artificial shape for
					// visualization.
					NodalLoad_deformation.ImportDeformation artificial_deformations = null;
					StaticAnalysisSettings staticSettings = VD.GetStaticAnalysisSettingsById(checked((int)AB.settings));
					if (analysis_static.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_static.initial_state));
					}
					if (analysis_static.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_static.initial_shape), Dependency.type.Mesh));
					}
					if (analysis_static.imperfection_caseSpecified) {
						imper_load_case = new int?(ConvertUint(analysis_static.imperfection_case));
					}
					if (analysis_static.imperfection_analyses != null) {
						for (int i = 0; i < analysis_static.imperfection_analyses.Length; i++) {
							imper_analyses.Add((int)analysis_static.imperfection_analyses[i]);
						}
					}
					else {
						imper_analyses = null;
					}
					// Discontinuities are resolved to model objects by id; the checked cast throws
					// on ids above `int.MaxValue`.
					if (analysis_static.discontinuities != null) {
						for (int i = 0; i < analysis_static.discontinuities.Length; i++) {
							discontinuities.Add(VD.GetDiscontinuityById(checked((int)analysis_static.discontinuities[i])));
						}
					}
					// Runs after the imperfection case and dependencies are gathered, so it can
					// see and adjust all of them together with the record's time_dependent data.
					GetAnalysesSettingsComplex(VD, ref staticSettings, ref structureModification, ref timeDependent, ref imper_load_case, ref dependencies, analysis_static.time_dependent);
					// True only when additional_stresses is present and its
					// geostatical_initial_stresses flag is set; a missing element counts as false.
					geostaticInitialStresses = analysis_static.additional_stresses != null && analysis_static.additional_stresses.geostatical_initial_stresses;
					analysis_type analysisTyp = analysis_type.Static;
					// Exactly one load source is used. Equivalent lateral forces win over
					// accidental eccentricity, and plain load cases and combinations are read only
					// when neither is present. Each source also sets its own analysis type.
					if (analysis_static.equivalent_lateral_forces != null) {
						// The referenced modal IRS analysis id is kept for the `Analysis` and
						// passed on as equivalentLateralForcesId.
						equivalentLateralForcesId = new int?(ConvertUint(analysis_static.equivalent_lateral_forces.modal_irs_ref));
						analysisTyp = analysis_type.Static_elf;
						loadList.Add(new StaticalLoadsELF_IRS(analysis_static.equivalent_lateral_forces, VD));
					}
					else if (analysis_static.accidental_eccentricity != null) {
						// Either reference can be absent; absent ones stay null.
						if (analysis_static.accidental_eccentricity.elf_refSpecified) {
							accidentalEccentricityElfId = new int?(ConvertUint(analysis_static.accidental_eccentricity.elf_ref));
						}
						if (analysis_static.accidental_eccentricity.spectral_refSpecified) {
							accidentalEccentricitySpectralId = new int?(ConvertUint(analysis_static.accidental_eccentricity.spectral_ref));
						}
						analysisTyp = analysis_type.Static_ae;
						loadList.Add(new StaticalLoadsAE(analysis_static.accidental_eccentricity, VD));
					}
					else {
						// One entry per referenced load case or combination, each holding that
						// entry's diagram id or null. The indexing below assumes these lists match
						// `loadCases` and `loadCombinations` in length and order.
						List<int?> loadCaseDiagrams = ConvertToDiagramList(analysis_static.load_case, VD);
						List<int?> loadCombinationDiagrams = ConvertToDiagramList(analysis_static.load_combination, VD);
						// When any entry has a diagram, each load case and combination gets its
						// own `StaticalLoads` so that it can carry its own diagram. Without
						// diagrams, all of them go into one `StaticalLoads`.
						if (loadCaseDiagrams.Any((int? d) => d.HasValue) || loadCombinationDiagrams.Any((int? d) => d.HasValue)) {
							List<Tuple<int, double>> loadCases = ConvertToListOfTuples(analysis_static.load_case);
							List<int> loadCombinations = ConvertToList(analysis_static.load_combination);
							// The imperfection case is attached only to the first entry across
							// both loops. For example, two load cases and one combination give
							// entry one the imperfection and entries two and three null, so it is
							// applied once.
							bool first = true;
							for (int k = 0; k < loadCases.Count; k++) {
								List<Tuple<int, double>> singleLoadCase = new List<Tuple<int, double>>();
								singleLoadCase.Add(loadCases[k]);
								int? imper_load_case2;
								if (!first) {
									imper_load_case2 = null;
								}
								else {
									imper_load_case2 = imper_load_case;
								}
								// The load case keeps its own factor from the tuple, and its
								// diagram is the one at the same index k.
								loadList.Add(new StaticalLoads(singleLoadCase, null, imper_load_case2, VD, staticSettings.LoadFactor(), staticSettings.mass_conversion_acceleration, null, Loads.e_type.StaticalLoads, new List<int?> { loadCaseDiagrams[k] }, null));
								first = false;
							}
							for (int k = 0; k < loadCombinations.Count; k++) {
								List<int> singleLoadCombination = new List<int>();
								singleLoadCombination.Add(loadCombinations[k]);
								int? imper_load_case2;
								if (!first) {
									imper_load_case2 = null;
								}
								else {
									imper_load_case2 = imper_load_case;
								}
								// Combinations continue the same `first` flag, so a combination
								// gets the imperfection only when there were no load cases.
								loadList.Add(new StaticalLoads(null, singleLoadCombination, imper_load_case2, VD, staticSettings.LoadFactor(), staticSettings.mass_conversion_acceleration, null, Loads.e_type.StaticalLoads, null, new List<int?> { loadCombinationDiagrams[k] }));
								first = false;
							}
						}
						else {
							// Without diagrams, every load case and combination shares one
							// `StaticalLoads`, which also carries the imperfection case.
							loadList.Add(new StaticalLoads(ConvertToListOfTuples(analysis_static.load_case), ConvertToList(analysis_static.load_combination), imper_load_case, VD, staticSettings.LoadFactor(), staticSettings.mass_conversion_acceleration, null, Loads.e_type.StaticalLoads, loadCaseDiagrams, loadCombinationDiagrams));
						}
					}
					if (analysis_static.submodeling != null) {
						if (analysis_static.submodeling.import_deformations != null) {
							// The current number of model load cases is passed to `CreateLoadCase`
							// together with the imported deformations.
							int loadCaseCount = VD.loads.lc.Count;
							if (LoadCase.CreateLoadCase(analysis_static.submodeling.import_deformations, loadCaseCount, out var importedLoadCase)) {
								// The imported deformations join the last load entry that was
								// built. If there is none, they get a new `StaticalLoads` with
								// factor 1.0.
								if (loadList.Count > 0) {
									loadList.Last().AddLoadCase(importedLoadCase);
								}
								else {
									loadList.Add(new StaticalLoads(null, null, null, VD, 1.0, null, importedLoadCase));
								}
							}
						}
						if (analysis_static.submodeling.create_artificial_shape_for_visualization != null) {
							// Built with this analysis id so the artificial shape belongs to this
							// analysis.
							artificial_deformations = new NodalLoad_deformation.ImportDeformation(analysis_static.submodeling.create_artificial_shape_for_visualization, id);
						}
					}
					MovingLoads.Settings movingLoads = null;
					if (analysis_static.moving_load != null) {
						// `First` throws `InvalidOperationException` when no moving load has the
						// referenced id. A missing multiplier means 1.0, and the influence
						// reference is optional.
						movingLoads = new MovingLoads.Settings(VD.loads.moving_loads.moving_load.First((MovingLoads.MovingLoad x) => x.id == ConvertUint(analysis_static.moving_load.moving_load)), analysis_static.moving_load.step, analysis_static.moving_load.multiplierSpecified ? analysis_static.moving_load.multiplier : 1.0, analysis_static.moving_load.analysis_influence_refSpecified ? new int?(ConvertUint(analysis_static.moving_load.analysis_influence_ref)) : null);
						if (movingLoads != null) {
							// The moving load's generated loads are scaled by the settings factor.
							// A referenced influence analysis becomes a dependency, so that it
							// runs before this one.
							loadList.Add(VD.loads.moving_loads.GetLoadsForMovingLoadId(movingLoads.moving_load.id, movingLoads.factor));
							if (movingLoads.influence_ref_id.HasValue) {
								dependencies.Add(new Dependency(movingLoads.influence_ref_id.Value, Dependency.type.Influence));
							}
						}
					}
					// The load entries above have already received the imperfection case. Clearing
					// it here only affects the `Analysis` argument when the imperfection turns out
					// to be just a load.
					if (imper_load_case.HasValue && VD.loads.GetImperfection(imper_load_case.Value).IsOnlyLoad()) {
						imper_load_case = null;
					}
					// This is the only branch that passes all of its collected extras: cutting
					// patterns, thermal and fluid flags, ELF and eccentricity ids, imperfection
					// analyses, artificial deformations and moving loads.
					result.Add(new Analysis(id, index++, AB.tag, analysisTyp, dependencies, staticSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, cuttingPatterns, thermal_analysis, fluid_flow_analysis, false, equivalentLateralForcesId, accidentalEccentricityElfId, accidentalEccentricitySpectralId, imper_analyses, artificial_deformations, movingLoads));

					// Scans every load case after the `Analysis` is built. Each load case that
					// inherits loads from another analysis adds a `LoadsFromAnalysis` dependency
					// to the same list object that was passed to the constructor.
					foreach (var loads in loadList) {
						for (int x = 0; x < loads.lc.Count; x++) {
							if (loads.lc[x].inherited_loads != null) {
								// Inheriting from itself would make the analysis depend on its own
								// results, so it throws. The exception leaves the method and the
								// result is lost.
								if ((long)analysis_static.id == loads.lc[x].inherited_loads.Value.Item1) {
									throw new Exception("Cannot inherit loads from the same analysis.");
								}
								dependencies.Add(new Dependency(loads.lc[x].inherited_loads.Value.Item1, Dependency.type.LoadsFromAnalysis));
							}
						}
					}
				}
				else if (AB is analysis_imperfection analysis_imperfection) {
					// An imperfection analysis has no load cases of its own; its load is the
					// imperfection case.
					if (analysis_imperfection.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_imperfection.initial_state));
					}
					if (analysis_imperfection.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_imperfection.initial_shape), Dependency.type.Mesh));
					}
					if (analysis_imperfection.imperfection_caseSpecified) {
						imper_load_case = new int?(ConvertUint(analysis_imperfection.imperfection_case));
					}
					if (analysis_imperfection.discontinuities != null) {
						for (int i = 0; i < analysis_imperfection.discontinuities.Length; i++) {
							discontinuities.Add(VD.GetDiscontinuityById(checked((int)analysis_imperfection.discontinuities[i])));
						}
					}
					StaticAnalysisSettings imperfectionSettings = VD.GetStaticAnalysisSettingsById(checked((int)AB.settings));
					// A local imperfection may refer to other analyses. Each one becomes an
					// `Imperfection` dependency so that it is computed first.
					if (imper_load_case.HasValue && VD.loads.GetImperfection(imper_load_case.Value).IsLocalImpDepOnAnalysis(out List<int> imperfectionAnalysisIds)) {
						for (int i = 0; i < imperfectionAnalysisIds.Count; i++) {
							dependencies.Add(new Dependency(imperfectionAnalysisIds[i], Dependency.type.Imperfection));
						}
					}
					// A deformation-type imperfection is applied by changing the structure, built
					// on top of any modification resolved earlier.
					if (imper_load_case.HasValue && VD.loads.GetImperfection(imper_load_case.Value).IsLoadDeformation()) {
						structureModification = StructureModification.CreateImperfectionModification(ref VD, structureModification);
					}
					// Linear settings are those with `geometric_nonlinearity` of 0 and no
					// iteration count. If an initial state pulls in everything (type `All`), they
					// are swapped for a copy made for a linear phase. Otherwise, if an
					// imperfection case is set, they are swapped for a copy made for an
					// imperfection. Nonlinear settings are kept as they are.
					if (dependencies.Any((Dependency x) => x.typ == Dependency.type.All)) {
						if (imperfectionSettings.geometric_nonlinearity == 0 && !imperfectionSettings.iterations.HasValue) {
							imperfectionSettings = VD.analyses_settings.GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(imperfectionSettings.id, AnalysesSettings.e_copyReason.linPhase);
						}
					}
					else if (imper_load_case.HasValue && imperfectionSettings.geometric_nonlinearity == 0 && !imperfectionSettings.iterations.HasValue) {
						imperfectionSettings = VD.analyses_settings.GetCopyOfStaticAnalysisSettingDueToImperfectionOrLinPhase(imperfectionSettings.id, AnalysesSettings.e_copyReason.imperfection);
					}
					// No load cases or combinations, only the imperfection case with the settings'
					// factor and mass conversion acceleration.
					loadList.Add(new StaticalLoads(null, null, imper_load_case, VD, imperfectionSettings.LoadFactor(), imperfectionSettings.mass_conversion_acceleration));
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, imperfectionSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, false, false, false, false, false, null, null, null, null));
				}
				else if (AB is analysis_modal analysis_modal) {
					// Without an initial state, a master modification is merged into the structure
					// modification. The time branch does the same for linear time analyses.
					if (analysis_modal.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_modal.initial_state));
					}
					else {
						structureModification = StructureModification.MergeWithMasterModification(structureModification, new StaticAnalysisSettings.MasterModification(null, null, true));
					}
					if (analysis_modal.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_modal.initial_shape), Dependency.type.Mesh));
					}
					ModalAnalysis modalAnalysisSettingsById = VD.GetModalAnalysisSettingsById(checked((int)AB.settings));
					if (analysis_modal.reductionSpecified) {
						// An optional reduction for the modal analysis, looked up by id in the
						// model.
						modal_reduction = VD.GetReductionForModalAnalysisById(ConvertUint(analysis_modal.reduction));
					}
					// Masses come from the referenced load cases and combinations with the
					// settings' mass conversion. `imper_load_case` is still null here because this
					// branch never sets it.
					loadList.Add(new MassLoads(ConvertToListOfTuples(analysis_modal.load_case), ConvertToList(analysis_modal.load_combination), imper_load_case, ref VD, modalAnalysisSettingsById.LoadFactor(), modalAnalysisSettingsById.GetMassConversion(), id));
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Modal, dependencies, modalAnalysisSettingsById, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, false, false, false, false, false));
				}
				else if (AB is analysis_stability_linear analysis_stability_linear) {
					// `increasing_state` needs an initial state with exactly one analysis and no
					// real multiplier. A multiplier of 1.0000000005 passes the 1e-9 tolerance,
					// while 1.001 throws error 10100.
					bool hasIncreasingState = analysis_stability_linear.increasing_state != null;
					if (hasIncreasingState && analysis_stability_linear.initial_state == null) {
						throw new Errors.BaseException(10100, "Linear stability analysis " + id + ": element \"increasing_state\" cannot be used without element \"initial_state\"!");
					}
					if (hasIncreasingState) {
						// A missing analysis array counts as zero references, so it fails the
						// exactly-one rule.
						int initialAnalysisCount = ((analysis_stability_linear.initial_state.analysis == null) ? 0 : analysis_stability_linear.initial_state.analysis.Length);
						if (initialAnalysisCount != 1) {
							throw new Errors.BaseException(10100, "Linear stability analysis " + id + ": element \"initial_state\" must refer to exactly one analysis when element \"increasing_state\" is used (found " + initialAnalysisCount + ")!");
						}
						if (analysis_stability_linear.initial_state.analysis[0].multiplierSpecified && Math.Abs(analysis_stability_linear.initial_state.analysis[0].multiplier - 1.0) > 1e-9) {
							throw new Errors.BaseException(10100, "Linear stability analysis " + id + ": attribute \"multiplier\" is not supported in element \"initial_state\" when element \"increasing_state\" is used!");
						}
					}
					// Called even when `initial_state` is null, so the method must build
					// dependencies for the initial state, the increasing state or both.
					dependencies.AddRange(Dependency.CreateDependenciesLinStability(analysis_stability_linear.initial_state, analysis_stability_linear.increasing_state));
					if (analysis_stability_linear.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_stability_linear.initial_shape), Dependency.type.Mesh));
					}
					AnalysisSettings stabilityAnalysisSettingsById = VD.GetStabilityAnalysisSettingsById(checked((int)AB.settings));
					// A stability analysis carries no load cases here; its loads come from the
					// analyses it depends on.
					loadList.Add(new StaticalLoads(null, null, null, VD, stabilityAnalysisSettingsById.LoadFactor()));
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Stability, dependencies, stabilityAnalysisSettingsById, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, false, false, false, false, false));
				}
				else if (AB is analysis_stability_nonlinear analysis_stability_nonlinear) {
					if (analysis_stability_nonlinear.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_stability_nonlinear.initial_state));
					}
					if (analysis_stability_nonlinear.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_stability_nonlinear.initial_shape), Dependency.type.Mesh));
					}
					// Nonlinear stability reuses the stability settings lookup but produces an
					// analysis of type `Static`.
					AnalysisSettings analysisSettings = VD.GetStabilityAnalysisSettingsById(checked((int)AB.settings));
					if (analysis_stability_nonlinear.imperfection_caseSpecified) {
						imper_load_case = new int?(ConvertUint(analysis_stability_nonlinear.imperfection_case));
					}
					// A deformation-type imperfection is rejected here instead of being turned
					// into a structure modification as in the imperfection branch.
					if (imper_load_case.HasValue && VD.loads.GetImperfection(imper_load_case.Value).IsLoadDeformation()) {
						throw new Exception($"Analysis {analysis_stability_nonlinear.tag} number {analysis_stability_nonlinear.id} contains inperfection_case with deformation load. This is not allowed.");
					}
					loadList.Add(new StaticalLoads(ConvertToListOfTuples(analysis_stability_nonlinear.load_case), ConvertToList(analysis_stability_nonlinear.load_combination), imper_load_case, VD, analysisSettings.LoadFactor()));
					// Geostatic initial stresses are read after the loads are built, and only when
					// additional_stresses is present.
					geostaticInitialStresses = analysis_stability_nonlinear.additional_stresses != null && analysis_stability_nonlinear.additional_stresses.geostatical_initial_stresses;
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, analysisSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false));
				}
				else if (AB is analysis_pushover analysis_pushover) {
					// The mode shape code is -1 for a uniform displacement pattern, 0 for
					// automatic modal choice, and otherwise the user's mode number. Any other
					// pattern type throws.
					int modeShape;
					if (analysis_pushover.normalized_displacement is push_over_normalized_displacement_type_uniform) {
						modeShape = -1;
					}
					else if (analysis_pushover.normalized_displacement is push_over_normalized_displacement_type_modal_automatic) {
						modeShape = 0;
					}
					else {
						if (!(analysis_pushover.normalized_displacement is push_over_normalized_displacement_type_modal_user push_over_normalized_displacement_type_modal_user)) {
							throw new NotImplementedException("Type " + analysis_pushover.normalized_displacement.ToString() + " is not supported!");
						}
						modeShape = ConvertUint(push_over_normalized_displacement_type_modal_user.mode_shape);
					}
					(int, int) tuple = (ConvertUint(analysis_pushover.modal_analysis), modeShape);
					dependencies.Add(new Dependency(tuple.Item1, Dependency.type.Pushover));
					if (analysis_pushover.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_pushover.initial_state));
					}
					NonlinearStabilityAnalysis pushoverSettings = VD.GetPushoverAnalysisSettingsById(checked((int)AB.settings));
					// The pushover settings are built from the nonlinear settings plus direction,
					// scale factor and optional z rotation. They receive the negated settings id,
					// so settings id 5 gives -5.
					AnalysisSettings pushoverAnalysis = PushoverAnalysis.CreatePushoverAnalysis(pushoverSettings, tuple, ConvertDirection(analysis_pushover.direction), analysis_pushover.scale_factor, analysis_pushover.rotation_zSpecified ? new double?(analysis_pushover.rotation_z) : null, -ConvertUint(AB.settings));
					if (imper_load_case.HasValue && VD.loads.GetImperfection(imper_load_case.Value).IsLoadDeformation()) {
						throw new Exception($"Analysis {analysis_pushover.tag} number {analysis_pushover.id} contains inperfection_case with deformation load. This is not allowed.");
					}
					loadList.Add(new StaticalLoads(ConvertToListOfTuples(analysis_pushover.load_case), ConvertToList(analysis_pushover.load_combination), imper_load_case, VD, pushoverAnalysis.LoadFactor()));
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, pushoverAnalysis, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false));
				}
				else if (AB is analysis_spectral_base analysis_spectral_base) {
					// `eu_id` is set only for equivalent load records, and it decides below
					// whether the result is a static ELF analysis or a spectral analysis.
					int? eu_id = null;
					direction? dir = null;
					double? scale_factors = null;
					(double, double, double)? eu = null;
					SpectralAnalysis.e_torsion_about_z_sign? signForRZZ = null;
					// Equivalent load and spectral records both give a direction, an optional z
					// rotation and a torsion sign. The coefficient variant instead gives a spatial
					// vector, normalised by `NormVectorToOne`, whose first three entries form
					// `eu`.
					if (analysis_spectral_base is analysis_equivalent_load analysis_equivalent_load) {
						eu_id = new int?(ConvertUint(analysis_equivalent_load.reference_to_static_analysis_settings));
						dir = new direction?(ConvertDirection(analysis_equivalent_load.direction));
						scale_factors = ((!analysis_equivalent_load.rotation_ZSpecified) ? new double?() : new double?(analysis_equivalent_load.rotation_Z));
						if (analysis_equivalent_load.torsion_about_z_signSpecified) {
							// Only `NEGATIVE` maps to `Negative`; any other specified sign maps to
							// `NO_SIGN_DELETES_Rzz`. An unspecified sign leaves it null.
							signForRZZ = ((analysis_equivalent_load.torsion_about_z_sign != sign_type.NEGATIVE) ? SpectralAnalysis.e_torsion_about_z_sign.NO_SIGN_DELETES_Rzz : SpectralAnalysis.e_torsion_about_z_sign.Negative);
						}
					}
					else if (analysis_spectral_base is analysis_spectral analysis_spectral) {
						dir = new direction?(ConvertDirection(analysis_spectral.direction));
						scale_factors = ((!analysis_spectral.rotation_ZSpecified) ? new double?() : new double?(analysis_spectral.rotation_Z));
						if (analysis_spectral.torsion_about_z_signSpecified) {
							signForRZZ = ((analysis_spectral.torsion_about_z_sign != sign_type.NEGATIVE) ? SpectralAnalysis.e_torsion_about_z_sign.NO_SIGN_DELETES_Rzz : SpectralAnalysis.e_torsion_about_z_sign.Negative);
						}
					}
					else {
						if (!(analysis_spectral_base is analysis_spectral_coeffs analysis_spectral_coeffs)) {
							throw new NotImplementedException("Unsupported type of analysis_spectral:" + analysis_spectral_base.ToString());
						}
						double[] coefficients = Functions.Mathematical.NormVectorToOne(analysis_spectral_coeffs.spatial_coeffs);
						eu = (coefficients[0], coefficients[1], coefficients[2]);
					}
					int modalAnalysisId = ConvertUint(analysis_spectral_base.modal_analysis);
					// Every spectral variant depends on its modal analysis, so that analysis must
					// run first.
					dependencies.Add(new Dependency(modalAnalysisId, Dependency.type.Spectral));
					List<int> modes = new List<int>();
					List<double> damping = new List<double>();
					int settingsIndex;
					// Spectral settings are looked up in the raw input by id rather than in `VD`,
					// and a missing section or id throws.
					if (si.analysis_settings != null && si.analysis_settings.spectral_analysis_settings != null) {
						settingsIndex = Array.FindIndex(si.analysis_settings.spectral_analysis_settings, (spectral_analysis x) => x.id == analysis_spectral_base.settings);
						if (settingsIndex < 0) {
							throw new Exception("Missing spectral_analysis_setting id=" + analysis_spectral_base.settings + "!");
						}
					}
					else {
						throw new Exception("Missing spectral_analysis_settings!");
					}
					SpectralAnalysis.MethodClass methodClass = SpectralAnalysis.MethodClass.CreateMethod(si.analysis_settings.spectral_analysis_settings[settingsIndex]);
					// Without mode_shapes, the modes and damping lists stay empty. Damping is read
					// only when modes are given.
					if (analysis_spectral_base.mode_shapes != null) {
						modes = ConvertUintArrayToList(analysis_spectral_base.mode_shapes.modes);
						if (analysis_spectral_base.mode_shapes.damping != null) {
							damping = ConverDoubleArrayToList(analysis_spectral_base.mode_shapes.damping);
						}
					}
					if (analysis_spectral_base.signed_results != null) {
						methodClass.SetSignedResults(SpectralAnalysis.MethodClass.ConvertSignedResultsSet(analysis_spectral_base.signed_results));
					}
					double? eccentricity_x = null;
					double? eccentricity_y = null;
					if (analysis_spectral_base.eccentricity_xSpecified) {
						eccentricity_x = analysis_spectral_base.eccentricity_x;
					}
					if (analysis_spectral_base.eccentricity_ySpecified) {
						eccentricity_y = analysis_spectral_base.eccentricity_y;
					}
					double? filterTotalModalMassRatio = null;
					double? filterMinModalMassRatio = null;
					if (analysis_spectral_base.filter_total_modal_mass_ratioSpecified) {
						filterTotalModalMassRatio = analysis_spectral_base.filter_total_modal_mass_ratio;
					}
					if (analysis_spectral_base.filter_min_modal_mass_ratioSpecified) {
						filterMinModalMassRatio = analysis_spectral_base.filter_min_modal_mass_ratio;
					}
					// `AddSpectralAnalysis` registers new settings in `VD` from the spectrum
					// diagram, modal analysis, modes, method and direction data, and returns them.
					// Each call adds another entry to the model.
					AnalysisSettings spectralSettings = VD.analyses_settings.AddSpectralAnalysis(VD.functions.GetSpectrumDiagramById(ConvertUint(analysis_spectral_base.response_spectrum_diagram)), modalAnalysisId, modes, damping, methodClass, dir, analysis_spectral_base.scale_factor, scale_factors, eu, (eccentricity_x, eccentricity_y), signForRZZ, filterTotalModalMassRatio, filterMinModalMassRatio);
					// Equivalent load: the spectral settings drive ELF loads, and the analysis
					// itself is static, using the referenced static settings adjusted by
					// `GetAnalysesSettingsComplex`.
					if (eu_id.HasValue) {
						loadList.Add(new StaticalLoadsELF((SpectralAnalysis)spectralSettings, VD));
						StaticAnalysisSettings elfSettings = VD.GetStaticAnalysisSettingsById(eu_id.Value);
						GetAnalysesSettingsComplex(VD, ref elfSettings, ref structureModification, ref timeDependent, ref imper_load_case, ref dependencies);
						Analysis newAnalysis = new Analysis(id, index++, AB.tag, analysis_type.Static, dependencies, elfSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, cuttingPatterns, thermal_analysis, fluid_flow_analysis, false, equivalentLateralForcesId, accidentalEccentricityElfId, accidentalEccentricitySpectralId, imper_analyses, null, null);
						result.Add(newAnalysis);
					}
					else {
						int spectralId = ConvertUint(analysis_spectral_base.id);
						// A plain spectral analysis has no load list and passes null for the
						// structure modification, dropping any modification resolved at the top of
						// the method.
						Analysis newAnalysis = new Analysis(spectralId, index++, AB.tag, analysis_type.Spectral, dependencies, spectralSettings, null, timeDependent, null, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, false, false, false, false, false);
						result.Add(newAnalysis);
					}
				}
				else if (AB is analysis_time analysis_time) {
					// Time settings are fetched first because the initial-state handling below
					// depends on whether they are nonlinear.
					TimeAnalysis timeAnalysis = VD.GetTimeAnalysisSettingsById(checked((int)AB.settings));
					if (analysis_time.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_time.initial_state));
					}
					else if (!timeAnalysis.IsNonlinearTimeAnalysis()) {
						structureModification = StructureModification.MergeWithMasterModification(structureModification, new StaticAnalysisSettings.MasterModification(null, null, true));
					}
					if (analysis_time.initial_shapeSpecified) {
						dependencies.Add(new Dependency(ConvertUint(analysis_time.initial_shape), Dependency.type.Mesh));
					}
					// Modal time and eigen harmonic analyses need results from their modal
					// analysis, so that analysis becomes a dependency.
					if (timeAnalysis is TimeAnalysis.ModalTimeAnalysis modalTimeAnalysis) {
						dependencies.Add(new Dependency(modalTimeAnalysis.modalAnalysis, Dependency.type.ModalTimeAnalysis));
					}
					else if (timeAnalysis is TimeAnalysis.HarmonicAnalysisEigen harmonicAnalysisEigen) {
						dependencies.Add(new Dependency(harmonicAnalysisEigen.modalAnalysis, Dependency.type.ModalTimeAnalysis));
					}
					if (analysis_time.load_case != null) {
						for (int i = 0; i < analysis_time.load_case.Length; i++) {
							// Each load case becomes its own `TimeLoads` with its own time diagram
							// and optional time slip.
							loadList.Add(new TimeLoads(ConvertToListOfTuples(analysis_time.load_case[i]), null, null, VD, timeAnalysis.LoadFactor(), null, ConvertUint(analysis_time.load_case[i].diagram1), analysis_time.load_case[i].time_slipSpecified ? new double?(analysis_time.load_case[i].time_slip) : null));
						}
					}
					if (analysis_time.load_combination != null) {
						for (int i = 0; i < analysis_time.load_combination.Length; i++) {
							double? combinationTimeSlip = (analysis_time.load_combination[i].time_slipSpecified ? new double?(analysis_time.load_combination[i].time_slip) : null);
							int? combinationDiagram = (analysis_time.load_combination[i].diagram1Specified ? new int?(ConvertUint(analysis_time.load_combination[i].diagram1)) : null);
							int loadCombinationId = ConvertUint(analysis_time.load_combination[i].@ref);
							// The combination is looked up in the raw input; `First` throws when
							// no combination has this id.
							load_combination loadCombination = si.loading.load_combination.First((load_combination x) => x.id == loadCombinationId);
							if (loadCombination != null) {
								// A diagram must be given exactly once per load case: either on
								// the combination, with none of its load cases having one, or on
								// every load case, with none on the combination. Both or neither
								// throws.
								if (combinationDiagram.HasValue) {
									if (loadCombination.load_case.Any((load_case_ref_in_time_analysis x) => x.diagram1Specified)) {
										throw new Exception($"Time diagram is defined multiple times at time analysis id={analysis_time.id} at load combination {loadCombination.id}!");
									}
								}
								else if (loadCombination.load_case.Any((load_case_ref_in_time_analysis x) => !x.diagram1Specified)) {
									throw new Exception($"Time diagram is not defined at time analysis id={analysis_time.id} at some load case in load combination {loadCombination.id}!");
								}
								for (int j = 0; j < loadCombination.load_case?.Length; j++) {
									load_case_ref_in_time_analysis obj = loadCombination.load_case[j];
									// With a combination slip, a case's slip adds to it: 2.0 and
									// 0.5 give 2.5, and 2.0 with no case slip gives 2.0. Without a
									// combination slip, the case's own slip is used, or null if it
									// has none.
									double? time_slip = ((!combinationTimeSlip.HasValue) ? ((!obj.time_slipSpecified) ? null : new double?(obj.time_slip)) : new double?(combinationTimeSlip.Value + (obj.time_slipSpecified ? obj.time_slip : 0.0)));
									// A combination diagram overrides the load case's diagram;
									// otherwise the case's own diagram is used, as checked above.
									loadList.Add(new TimeLoads(ConvertToListOfTuples(obj), null, null, VD, timeAnalysis.LoadFactor(), null, combinationDiagram ?? ConvertUint(obj.diagram1), time_slip));
								}
							}
						}
					}
					if (analysis_time.accelerogram != null) {
						// An accelerogram adds a load built from its reference, how it is applied,
						// z rotation and three axis multipliers.
						loadList.Add(new AccelerogramLoads(ConvertUint(analysis_time.accelerogram.@ref), AccelerogramLoads.ConvertApplication(analysis_time.accelerogram.apply_as), analysis_time.accelerogram.z_rotation, analysis_time.accelerogram.ax_multiplier, analysis_time.accelerogram.ay_multiplier, analysis_time.accelerogram.az_multiplier));
					}
					if (analysis_time.masses != null) {
						TimeAnalysis.HarmonicAnalysisFull harmonicAnalysisFull = timeAnalysis as TimeAnalysis.HarmonicAnalysisFull;
						// Only full harmonic settings provide a frequency table for the masses;
						// for other settings this is null.
						double[] frequencies_to_eigenvalue = harmonicAnalysisFull?.time.freq_tab;
						loadList.Add(new MassLoads(ConvertToListOfTuples(analysis_time.masses.load_case), ConvertToList(analysis_time.masses.load_combination), null, ref VD, timeAnalysis.LoadFactor(), CreateMassConversion(analysis_time.masses.loads_to_mass_conversion), id, frequencies_to_eigenvalue));
					}
					else if (!(timeAnalysis is TimeAnalysis.ModalTimeAnalysis) && !(timeAnalysis is TimeAnalysis.HarmonicAnalysisEigen)) {
						throw new Exception($"Missing masses at analysis {id}!");
					}
					geostaticInitialStresses = analysis_time.additional_stresses != null && analysis_time.additional_stresses.geostatical_initial_stresses;
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Time, dependencies, timeAnalysis, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false));
				}
				else if (AB is analysis_harmonic analysis_harmonic) {
					if (analysis_harmonic.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_harmonic.initial_state));
					}
					TimeAnalysis harmonicSettings = VD.GetTimeAnalysisSettingsById(checked((int)AB.settings));
					// A harmonic type in the record gives a deep clone with negated id, for
					// example 7 to -7, and its own frequency table and accuracy. Without a type,
					// the shared settings must already define frequencies.
					if (analysis_harmonic.type != null) {
						harmonicSettings = DeepClone(harmonicSettings);
						harmonicSettings.SetId(-harmonicSettings.id);
						var (freq_tab2, accuracy2) = ConvertHarmonicType(analysis_harmonic.type);
						harmonicSettings.time.SetTime(freq_tab2, accuracy2);
					}
					else if (harmonicSettings.time.freq_tab == null) {
						throw new Exception($"Wrong harmonic analysis input, frequency definition for analysis {analysis_harmonic.id} is missing!");
					}
					// Zero means no modal reference yet. The first consideration_of_force
					// reference found wins, and later ones are not compared against it.
					int modalAnalysisRef = 0;
					// At least one of load_case or load_combination must be present; both missing
					// throws error 10100.
					if (analysis_harmonic.load_case == null && analysis_harmonic.load_combination == null) {
						throw new Errors.BaseException(10100, "Wrong harmonic data analysis input, missing load for analysis " + analysis_harmonic.id + "!");
					}
					if (analysis_harmonic.load_case != null) {
						for (int i = 0; i < analysis_harmonic.load_case.Length; i++) {
							TimeLoads.ConsiderationOfForce? considerationOfForce = null;
							if (analysis_harmonic.load_case[i].consideration_of_force != null) {
								considerationOfForce = new TimeLoads.ConsiderationOfForce((int)analysis_harmonic.load_case[i].consideration_of_force.@ref, TimeLoads.ConsiderationOfForce.ConvertData(analysis_harmonic.load_case[i].consideration_of_force));
								if (modalAnalysisRef == 0) {
									modalAnalysisRef = considerationOfForce.Value.analysis_ref;
								}
							}
							// Harmonic loads use diagram 0 and no time slip. The phase angle is
							// optional, and consideration of force may be null.
							loadList.Add(new TimeLoads(ConvertToListOfTuples(analysis_harmonic.load_case[i]), null, null, VD, harmonicSettings.LoadFactor(), null, 0, null, analysis_harmonic.load_case[i].phase_angleSpecified ? new double?(analysis_harmonic.load_case[i].phase_angle) : null, considerationOfForce));
						}
					}
					if (analysis_harmonic.load_combination != null) {
						for (int i = 0; i < analysis_harmonic.load_combination.Length; i++) {
							int loadCombinationId = ConvertUint(analysis_harmonic.load_combination[i].@ref);
							load_combination loadCombination = si.loading.load_combination.First((load_combination x) => x.id == loadCombinationId);
							if (loadCombination == null) {
								continue;
							}
							// Every load case in the combination becomes its own `TimeLoads`. They
							// all share the combination's phase angle and consideration of force,
							// not values of their own.
							for (int j = 0; j < loadCombination.load_case?.Length; j++) {
								load_case_ref_in_time_analysis combinationLoadCase = loadCombination.load_case[j];
								TimeLoads.ConsiderationOfForce? considerationOfForce = null;
								if (analysis_harmonic.load_combination[i].consideration_of_force != null) {
									considerationOfForce = new TimeLoads.ConsiderationOfForce((int)analysis_harmonic.load_combination[i].consideration_of_force.@ref, TimeLoads.ConsiderationOfForce.ConvertData(analysis_harmonic.load_combination[i].consideration_of_force));
									if (modalAnalysisRef == 0) {
										modalAnalysisRef = considerationOfForce.Value.analysis_ref;
									}
								}
								loadList.Add(new TimeLoads(ConvertToListOfTuples(combinationLoadCase), null, null, VD, harmonicSettings.LoadFactor(), null, 0, null, analysis_harmonic.load_combination[i].phase_angleSpecified ? new double?(analysis_harmonic.load_combination[i].phase_angle) : null, considerationOfForce));
							}
						}
					}
					if (analysis_harmonic.masses != null) {
						loadList.Add(new MassLoads(ConvertToListOfTuples(analysis_harmonic.masses.load_case), ConvertToList(analysis_harmonic.masses.load_combination), null, ref VD, harmonicSettings.LoadFactor(), CreateMassConversion(analysis_harmonic.masses.loads_to_mass_conversion), id));
					}
					else if (!(harmonicSettings is TimeAnalysis.ModalTimeAnalysis) && !(harmonicSettings is TimeAnalysis.HarmonicAnalysisEigen)) {
						throw new Exception($"Missing masses at analysis {id}!");
					}
					// Eigen harmonic settings depend on their own modal analysis. Full harmonic
					// settings depend on the first consideration_of_force reference, and only when
					// one was found.
					if (!(harmonicSettings is TimeAnalysis.HarmonicAnalysisEigen harmonicAnalysisEigen2)) {
						if (harmonicSettings is TimeAnalysis.HarmonicAnalysisFull && modalAnalysisRef != 0) {
							dependencies.Add(new Dependency(modalAnalysisRef, Dependency.type.ModalTimeAnalysis));
						}
					}
					else {
						dependencies.Add(new Dependency(harmonicAnalysisEigen2.modalAnalysis, Dependency.type.ModalTimeAnalysis));
					}
					geostaticInitialStresses = analysis_harmonic.additional_stresses != null && analysis_harmonic.additional_stresses.geostatical_initial_stresses;
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Time, dependencies, harmonicSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false, null, null, null, null));
				}
				else if (AB is analysis_footfall analysis_footfall) {
					// Footfall settings come from the raw time_analysis_settings array. The cast
					// to `footfall_analysis` throws `InvalidCastException` if the referenced entry
					// has another type.
					int settingsIndex;
					if (si.analysis_settings != null && si.analysis_settings.time_analysis_settings != null) {
						settingsIndex = Array.FindIndex(si.analysis_settings.time_analysis_settings, (time_analysis_base x) => x.id == analysis_footfall.settings);
						if (settingsIndex < 0) {
							throw new Exception("Missing time_analysis_settings id=" + analysis_footfall.settings + "!");
						}
					}
					else {
						throw new Exception("Missing time_analysis_settings!");
					}
					// The registered footfall settings also record the modal analysis and the
					// footfall diagram referenced by the record.
					AnalysisSettings footfallSettings = VD.analyses_settings.AddFootfallAnalysis((footfall_analysis)si.analysis_settings.time_analysis_settings[settingsIndex], ConvertUint(analysis_footfall.modal_analysis), ConvertUint(analysis_footfall.footfall_diagram));
					if (analysis_footfall.initial_state != null) {
						dependencies.AddRange(Dependency.CreateDependencies(analysis_footfall.initial_state));
					}
					// A footfall record without load cases or combinations throws error 10100.
					if (analysis_footfall.load_case == null && analysis_footfall.load_combination == null) {
						throw new Errors.BaseException(10100, "Wrong harmonic data analysis input, missing load for analysis " + analysis_footfall.id + "!");
					}
					if (analysis_footfall.load_case != null) {
						for (int i = 0; i < analysis_footfall.load_case.Length; i++) {
							TimeLoads.ConsiderationOfForce? considerationOfForce = null;
							// Footfall load cases get no phase angle and no consideration of
							// force; only combination entries can carry them.
							loadList.Add(new TimeLoads(ConvertToListOfTuples(analysis_footfall.load_case[i]), null, null, VD, footfallSettings.LoadFactor(), null, 0, null, null, considerationOfForce));
						}
					}
					if (analysis_footfall.load_combination != null) {
						for (int i = 0; i < analysis_footfall.load_combination.Length; i++) {
							int loadCombinationId = ConvertUint(analysis_footfall.load_combination[i].@ref);
							load_combination loadCombination = si.loading.load_combination.First((load_combination x) => x.id == loadCombinationId);
							if (loadCombination == null) {
								continue;
							}
							for (int j = 0; j < loadCombination.load_case?.Length; j++) {
								load_case_ref_in_time_analysis combinationLoadCase = loadCombination.load_case[j];
								TimeLoads.ConsiderationOfForce? considerationOfForce = null;
								if (analysis_footfall.load_combination[i].consideration_of_force != null) {
									considerationOfForce = new TimeLoads.ConsiderationOfForce((int)analysis_footfall.load_combination[i].consideration_of_force.@ref, TimeLoads.ConsiderationOfForce.ConvertData(analysis_footfall.load_combination[i].consideration_of_force));
								}
								loadList.Add(new TimeLoads(ConvertToListOfTuples(combinationLoadCase), null, null, VD, footfallSettings.LoadFactor(), null, 0, null, analysis_footfall.load_combination[i].phase_angleSpecified ? new double?(analysis_footfall.load_combination[i].phase_angle) : null, considerationOfForce));
							}
						}
					}
					// The masses check exempts `FootfallAnalysis` settings as well as the modal
					// time and eigen harmonic types.
					if (analysis_footfall.masses != null) {
						loadList.Add(new MassLoads(ConvertToListOfTuples(analysis_footfall.masses.load_case), ConvertToList(analysis_footfall.masses.load_combination), null, ref VD, footfallSettings.LoadFactor(), CreateMassConversion(analysis_footfall.masses.loads_to_mass_conversion), id));
					}
					else if (!(footfallSettings is TimeAnalysis.ModalTimeAnalysis) && !(footfallSettings is TimeAnalysis.HarmonicAnalysisEigen) && !(footfallSettings is TimeAnalysis.FootfallAnalysis)) {
						throw new Exception($"Missing masses at analysis {id}!");
					}
					// The footfall analysis depends on the modal analysis stored in its settings.
					if (footfallSettings is TimeAnalysis.FootfallAnalysis footfallAnalysis) {
						dependencies.Add(new Dependency(footfallAnalysis.modal_analysis, Dependency.type.ModalTimeAnalysis));
					}
					geostaticInitialStresses = analysis_footfall.additional_stresses != null && analysis_footfall.additional_stresses.geostatical_initial_stresses;
					result.Add(new Analysis(id, index++, AB.tag, analysis_type.Time, dependencies, footfallSettings, loadList, timeDependent, structureModification, feData, discontinuities, imper_load_case, geotechnicalSettings_specific, substructures, modal_reduction, geostaticInitialStresses, false, false, false, false));
				}
				else {
					// Reached only when `AB` matches none of the record types above.
					throw new Exception("Unknown analysis type!");
				}
				// Every branch that does not throw adds exactly one `Analysis`, so the list always
				// has one element here.
				return result;
			}
		}
	}
}
