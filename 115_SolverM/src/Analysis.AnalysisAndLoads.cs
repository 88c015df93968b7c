/*
 * Builds solver analysis definitions and the loadings they run on. The Analysis constructor stores
 * its inputs and then works in order: it trims the dependency list, derives a structure
 * modification for geotechnical bisection, checks that member codes agree, and validates the loads
 * for each analysis type, adding extra dependencies where a type needs them. Any broken rule
 * throws, so a constructed Analysis has passed these checks. After construction, callers can apply
 * deactivation to settings, loads and finite-element data, or replace the loads. Loads holds load
 * cases in an lc list, with matching factor and diagram lists filled at the same positions. It is
 * built from XML input, from combinations, or by copying other Loads, and its factors are scaled
 * by multipliers.
 */
using System.Linq;

namespace SolverM
{
    using SolverMi;
    using static VelkaData;
    using System.Collections.Concurrent;
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Formatting = Newtonsoft.Json.Formatting;
    using JsonConvert = Newtonsoft.Json.JsonConvert;
    using Serilog;

    public partial class VelkaData
    {
        /// <summary>
        /// A single analysis object.
        /// </summary>
        public partial class Analysis
        {
            /// <summary>
            /// After construction this holds the non-mesh dependencies that were passed in, then at
            /// most one Mesh dependency, then any dependencies the constructor derives itself
            /// (substructure, geotechnic stiffness, ELF or AE).
            /// </summary>
            public List<Dependency> dependency { get; private set; } = new List<Dependency>();
            /// <summary>
            /// For static, stability and modal analyses the constructor requires entry 0 to exist.
            /// That entry becomes the main loading, and entry 1 may be the mass loads added for
            /// dynamic relaxation.
            /// </summary>
            public List<Loads> loads { get; private set; } = new List<Loads>();
            public List<Discontinuity> discontinuity { get; private set; } = new List<Discontinuity>();
            /// <summary>
            /// The constructor assigns the parameter directly, so this becomes null when the caller
            /// omits it, replacing the empty initial list.
            /// </summary>
            public List<int> imperfection_analyses { get; private set; } = new List<int>();
            /// <summary>
            /// Every check in the body throws a plain Exception. The dependency argument must not
            /// be null, because its Count is read. It is stored without copying, so the Mesh
            /// filtering below also edits the caller's list.
            /// </summary>
            public Analysis(int id, int index, string tag, analysis_type type, List<Dependency> dependency, AnalysisSettings settings, List<Loads> loads, TimeDependent timeDependent, StructureModification modification, FiniteElementData finiteElementData,
            List<Discontinuity> discontinuity, int? imperfection, AnalysisGeotechnicalSettings geotechnicalSettings, Substructures substructures, ReductionForModalAnalysis reduction, bool additionalGeostaticStress = false, bool calculateCuttingPatterns = false, bool thermal_analysis = false, bool fluid_analysis = false, bool influence = false, int? irs_ref = null, int? elf_ref = null, int? spectral_elf_ref = null, List<int> imperfection_analyses = null, NodalLoad_deformation.ImportDeformation artificial_shape_for_visualization = null, MovingLoads.Settings moving_loads = null)
            {
                this.id = id;
                this.ix = index;
                this.tag = tag;
                this.type = type;
                this.artificial_shape_for_visualization = artificial_shape_for_visualization;
                this.dependency = dependency;
                // Only the last Mesh dependency is kept, and it is moved after the others. For
                // example, [Mesh a, Load b, Mesh c] becomes [Load b, Mesh c].
                if (dependency.Count > 0)
                {
                    int ndep = dependency.Count;
                    List<Dependency> mesh_dependencies = new List<Dependency>();
                    // i advances only when nothing is removed, because RemoveAt shifts the next
                    // item into position i. Incrementing after a removal would skip that item.
                    for (int i = 0; i < ndep;)
                    {
                        if (dependency[i].typ == Dependency.type.Mesh)
                        {
                            mesh_dependencies.Add(dependency[i]);
                            this.dependency.RemoveAt(i);
                            ndep--;
                        }
                        else i++;
                    }
                    if (mesh_dependencies.Count > 0)
                        this.dependency.Add(mesh_dependencies.Last());
                }
                this.settings = settings;
                this.finiteElementData = finiteElementData;
                this.discontinuity = discontinuity;
                this.imperfection = imperfection;
                this.imperfection_analyses = imperfection_analyses;
                this.additionalGeostaticStress = additionalGeostaticStress;
                this.calculateCuttingPatterns = calculateCuttingPatterns;
                this.thermal_analysis = thermal_analysis;
                this.fluid_analysis = fluid_analysis;
                this.diffusion_analysis = diffusion_analysis;
                this.influence = influence;
                this.timeDependent = timeDependent;
                this.geotechnicalSettings = geotechnicalSettings;
                this.reduction = reduction;
                this.moving_loads = moving_loads;
                this.substructures = substructures;

                // A substructure reference makes the analysis depend on the referenced analysis
                // with factor 1.0.
                if (substructures != null && substructures.reference != null)
                    this.dependency.Add(new Dependency(substructures.reference.analysis_ref, Dependency.type.Substructure, 1.0));

                if (geotechnicalSettings is GeotechnicalAssignStiffnessSettings gass)
                    this.dependency.Add(new Dependency(gass.analysis, Dependency.type.GeotechnicStiffness, 1.0));
                else if (geotechnicalSettings is GeotechnicalSoilinSettings || geotechnicalSettings is GeotechnicalPasternakSettings)
                {
                    // Soilin and Pasternak geotechnical settings are accepted only for Static
                    // analyses. The exception text includes the settings serialized as JSON.
                    if (type != analysis_type.Static)
                        throw new Exception($"Wrong geotechnicalSettings in this analysis {this.tag} id={this.id} {Newtonsoft.Json.JsonConvert.SerializeObject(geotechnicalSettings, Formatting.None)}");
                }
                else if (geotechnicalSettings is GeotechnicalSolidsSettings gss)
                {
                    // Bisection data turns into extra solid and surface modifications, which share
                    // the bisection lambda.
                    if(gss.bisection_set.HasValue)
                    {
                        bisection = new GeotechnicalSolidsSettings.Bisection(gss.bisection_set.Value.Item1, gss.bisection_set.Value.Item2, gss.bisection_set.Value.Item3, gss.bisection_set.Value.Item4, gss.bisection_set.Value.Item5, gss.bisection_set.Value.Item6);
                        // With no modification given, a new one is created. Otherwise a deep clone
                        // is edited, so the caller's modification object is left unchanged, and
                        // the clone's id is negated.
                        if(modification == null)
                            modification = StructureModification.CreateModification();
                        else
                        {
                            modification = DeepClone(modification, false);
                            modification.id = -modification.id;
                        }
                        // The null-conditional Count yields null when the list is missing, and
                        // null > 0 is false, so an absent list adds nothing.
                        if (bisection.solids?.Count > 0)
                            modification.solids.Add(new StructureModification.SolidModification(bisection.solids, bisection.lambda));
                        if (bisection.surfaces?.Count > 0)
                            modification.surfaces.Add(new StructureModification.SurfaceModification(bisection.surfaces, bisection_lambda: bisection.lambda));
                    }
                }
                this.modification = modification;
                if (this.modification != null)
                {
                    // A member code coming from the modification must equal the one in static
                    // settings when both are present. For example, settings code 1 and
                    // modification code 2 throw, while a missing settings code passes.
                    var dmc = this.modification.GetCode();
                    if (dmc.HasValue)
                    {
                        if (settings is StaticAnalysisSettings sas)
                        {
                            if (sas.members_code != null)
                            {
                                if (sas.members_code.code != dmc.Value)
                                {
                                    throw new Exception($"Multiple member codes cannot by combined in one analysis[id={id};{tag}] (settings:{sas.members_code.code} and modification:{dmc.Value}).");
                                }
                            }
                        }
                    }
                }
                // A null loads argument keeps the empty list from the property initializer, so
                // this.loads is never null here.
                if (loads != null)
                {
                    this.loads = loads;
                }

                switch (type)
                {
                    case analysis_type.Static:
                    case analysis_type.Stability:
                    case analysis_type.Modal:
                        // More than one loading is allowed only for a Static analysis with moving
                        // loads. Stability, Modal, and Static without moving loads throw when
                        // given two or more.
                        if (this.loads.Count > 1)
                        {
                            if (!((moving_loads != null) && (type == analysis_type.Static)))
                            {
                                throw new Exception("Too many loads defined in Analysis ID=\"" + this.id + "\"!");
                            }
                        }
                        // An empty loads list makes this index access throw
                        // ArgumentOutOfRangeException, so these types need at least one loading.
                        this.loads[0].SetIdIx(id, 0);
                        // Dynamic relaxation gets an extra mass loading. Moving loads are rejected
                        // first, so at this point exactly one loading exists and the new one lands
                        // at index 1.
                        if (settings is StaticAnalysisSettings sas_ && sas_.nonlinear_method == nonlinear_method.DynamicRelaxation)
                        {
                            if (moving_loads != null)
                            {
                                throw new Exception("Moving loads cannot be calculated by DynamicRelaxation, defined in Analysis ID=\"" + this.id + "\"!");
                            }
                            Loads massLoads = new MassLoads(new List<OwnLoad> { new OwnLoad(0, 0, 10) });
                            this.loads.Add(massLoads);
                            this.loads[1].SetIdIx(id, 1);
                        }
                        break;
                    case analysis_type.Spectral:
                        // Spectral analyses must come without loads, because their input is taken
                        // from elsewhere.
                        if (this.loads.Count > 0)
                        {
                            throw new Exception("Loads defined in Spectral Analysis ID=\"" + this.id + "\"!");
                        }
                        break;
                    case analysis_type.Time:
                        // Each loading whose id differs from the analysis id gets a new id from a
                        // counter that skips the analysis id, and its list position as ix.
                        // Example: analysis id 2 with loadings 5, 6, 7 become (1,0), (3,1), (4,2).
                        // A loading whose id equals the analysis id is left untouched.
                        int j = 0;
                        for (int i = 0; i < this.loads.Count; i++)
                        {
                            // This reads the loads parameter, not the property. When the parameter
                            // is null, this.loads is empty, so the loop body never runs.
                            if (this.id != loads[i].id)
                            {
                                j++;
                                if (this.id == j) j++;
                                this.loads[i].SetIdIx(j, i);
                            }
                        }
                        break;
                    case analysis_type.Static_elf:
                        // An equivalent-lateral-force static analysis must name the analysis it
                        // takes irs data from. That analysis becomes a dependency with factor 1.0.
                        if (irs_ref != null)
                            this.dependency.Add(new Dependency(irs_ref.Value, Dependency.type.ELF_irs, 1.0));
                        else
                            throw new Exception("Missing elf references to irs \"!");
                        break;
                    case analysis_type.Static_ae:
                        // elf_ref takes precedence over spectral_elf_ref. Only one AE dependency
                        // is added, and having neither throws.
                        if (elf_ref != null)
                            this.dependency.Add(new Dependency(elf_ref.Value, Dependency.type.AE, 1.0));
                        else if (spectral_elf_ref != null)
                            this.dependency.Add(new Dependency(spectral_elf_ref.Value, Dependency.type.AE, 1.0));
                        else
                            throw new Exception("Missing elf references to irs \"!");
                        break;
                    case analysis_type.Static_unit:
                        break;
                    default:
                        throw new Exception("Unknown analysis_type \"" + type + "\"!");
                }
            }
            public void SetAdaptiveMesh(MeshSettings.Refinement.AutoMeshRefinement adaptiveMesh)
            {
                this.adaptiveMesh = adaptiveMesh;
            }
            public void SetFiniteElementData(FiniteElementData finiteElementData)
            {
                this.finiteElementData = finiteElementData;
            }
            /// <summary>
            /// Deactivation is applied to settings, then loads, then finite-element data. All three
            /// steps are skipped when there is no modification or it has no deactivation part.
            /// </summary>
            public void ApplyDeactivation(Mesh mesh)
            {
                if (DeactivationToApply())
                {
                    ApplyDeactivationOnSettings(this.modification.deactivation);
                    ApplyDeactivationOnLoads(this.modification.deactivation);
                    ApplyDeactivationOnFiniteElementData(this.modification.deactivation, mesh);
                }

            }
            public bool ModificationToApply()
            {
                return this.modification != null;
            }
            public bool DeactivationToApply()
            {
                return this.modification != null && this.modification.deactivation != null;
            }
            /// <summary>
            /// Moving loads first replace the whole loads list with the loads they generate. After
            /// that, every member load in every load case is re-linked to vd.members, but only when
            /// vd has at least one member.
            /// </summary>
            public void ModifyLoads(MinorTask.TaskInfo.BasicInfo tiBase, VelkaData vd)
            {
                if (this.moving_loads != null)
                {
                    loads = this.moving_loads.CreateLoads(tiBase, loads, vd);
                }
                // reload members
                if (vd.members != null && vd.members.member != null && vd.members.member.Count > 0)
                {
                    // The loop runs over the possibly replaced list, so generated loads are
                    // re-linked as well.
                    for (int i = 0; i < loads.Count; i++)
                    {
                        for (int il = 0; il < loads[i].lc.Count; il++)
                        {
                            for (int j = 0; j < loads[i].lc[il].member_load.Count; j++)
                            {
                                loads[i].lc[il].member_load[j].ReloadMembers(vd.members);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// A null modification or a null loads part leaves the stored temperature load as it
            /// was. Otherwise it is replaced.
            /// </summary>
            public void ModifyLoads(StructureModification.TemperatureLoadModification m)
            {
                if (m != null)
                {
                    if (m.loads != null)
                    {
                        this.specialTemperatureLoadForTemperatureMaterials = m.loads;

                        // The new load is stored before deactivation runs, so deactivation acts on
                        // the new load and not on the previous one.
                        if (this.DeactivationToApply())
                        {
                            this.ApplyDeactivationOnSpecialTemperatureLoadForTemperatureMaterials(modification.deactivation);
                        }
                    }
                }
            }
            /// <summary>
            /// Only StaticAnalysisSettings take part in deactivation. Other settings types pass
            /// through unchanged.
            /// </summary>
            private void ApplyDeactivationOnSettings(StructureModification.DeactivationModification deactivation)
            {
                if (deactivation != null)
                {
                    if (settings is StaticAnalysisSettings sas)
                    {
                        sas.Modify(deactivation);
                    }
                }
            }
            /// <summary>
            /// Each loading applies the deactivation to itself in list order.
            /// </summary>
            private void ApplyDeactivationOnLoads(StructureModification.DeactivationModification deactivation)
            {
                if (deactivation != null)
                {
                    int nlc = this.loads.Count;
                    for (int i = 0; i < nlc; i++)
                    {
                        this.loads[i].ApplyDeactivation(deactivation);
                    }
                }
            }

            private void ApplyDeactivationOnSpecialTemperatureLoadForTemperatureMaterials(StructureModification.DeactivationModification deactivation)
            {
                if (deactivation != null)
                {
                    if (this.specialTemperatureLoadForTemperatureMaterials != null)
                    {
                        this.specialTemperatureLoadForTemperatureMaterials.ApplyDeactivation(deactivation);
                    }
                }
            }
            /// <summary>
            /// Finite-element data needs the mesh for deactivation. Nothing is done when no
            /// finite-element data is set.
            /// </summary>
            private void ApplyDeactivationOnFiniteElementData(StructureModification.DeactivationModification deactivation, Mesh mesh)
            {
                if (deactivation != null)
                {
                    if (this.finiteElementData != null)
                    {
                        FiniteElementData.ApplyDeactivation(finiteElementData, deactivation, mesh);
                    }
                }
            }
            /// <summary>
            /// Returns the discontinuity ids in list order. Because the constructor stores its
            /// argument directly, a null discontinuity list makes the Count access throw
            /// NullReferenceException.
            /// </summary>
            public List<int> GetDiscontinuityIds()
            {
                var result = new List<int>(this.discontinuity.Count);
                for (int i = 0; i < this.discontinuity.Count; i++)
                {
                    result.Add(discontinuity[i].id);
                }
                return result;
            }
        }

        /// <summary>
        /// Loadings object containing loads and load combinations
        /// </summary>
        [Serializable]
        public partial class Loads
        {
            /// <summary>
            /// Analyses reset id and ix through SetIdIx. Loadings built for dynamic relaxation
            /// start at -1, -1.
            /// </summary>
            public int id { get; set; }
            public int ix { get; set; }
            /// <summary>
            /// Maps a load case id to its position in lc, which is used to merge repeated cases in
            /// combinations. Dictionary.Add throws ArgumentException when the same id is added
            /// twice.
            /// </summary>
            Dictionary<int, int> lcIds { get; set; } = new Dictionary<int, int>();  // idLoad, index in lc list
            public List<LoadCase> lc { get; private set; } = new List<LoadCase>();
            /// <summary>
            /// Holds the factor for the load case at the same position in lc.
            /// </summary>
            public List<double> lc_factor { get; private set; } = new List<double>();
            /// <summary>
            /// Holds an optional diagram id for the load case at the same position in lc. Null
            /// means no diagram.
            /// </summary>
            public List<int?> lc_diagram { get; private set; } = new List<int?>();
            public e_type typ { get; private set; }
            public ImperfectionCase imperfectionCase { get; private set; }
            public bool additionalGeostaticStress { get; set; } = false;
            public MovingLoads moving_loads { get; private set; }
            List<ImperfectionCase> imperfectionCases { get; set; } = new List<ImperfectionCase>();
            /// <summary>
            /// Maps an imperfection case id to its position in imperfectionCases.
            /// </summary>
            Dictionary<int, int> impIds { get; set; } = new Dictionary<int, int>();  // idImperfection, index in imp list

            /// <summary>
            /// create Loads
            /// </summary>
            public Loads(e_type typ)
            {
                this.typ = typ;
            }
            /// <summary>
            /// create dyn. relax. loads from own load
            /// </summary>
            public Loads(List<OwnLoad> ownLoad, e_type typ)
            {
                // The id and ix of -1 mark a loading that does not come from the input.
                this.typ = typ;
                this.id = -1;
                this.ix = -1;
                // A load case is added, with factor 1, only when CreateLoadCase reports success.
                // Otherwise the loading stays empty.
                if (LoadCase.CreateLoadCase(out LoadCase newLc, -1, -1, ownLoad, null, null, null, null, null, null)) this.AddLoadCase(newLc, 1.0);
            }

            /// <summary>
            /// Create Loading(s) from XML file solver_input si
            /// </summary>
            /// <param name="si"> SolverMi input </param>
            /// <param name="VD"> Velka data </param>
            /// <param name="typ"> type of Loadings (by Load case or by Moving Loads) </param>
            public Loads(ref SolverMi.XML.solver_input si, VelkaData VD, e_type typ)
            {
                // Each XML load case becomes an entry with factor 1 and no diagram, and is indexed
                // in lcIds. Duplicate load case ids throw in lcIds.Add.
                this.typ = typ;

                if (si.loading != null)
                {
                    if (si.loading.load_case != null)
                    {
                        int nlcs = si.loading.load_case.Length;
                        for (int i = 0; i < nlcs; i++)
                        {
                            // The last argument is false only for moving-load loadings.
                            LoadCase newLC = new LoadCase(ref si.loading.load_case[i], VD, i, typ != e_type.MovingLoads);
                            lc.Add(newLC);
                            lc_factor.Add(1);
                            lc_diagram.Add(null);
                            lcIds.Add(newLC.id, newLC.ix);
                        }
                    }
                    // Moving loads are read only when the input has both moving loads and moving
                    // load sets.
                    if (si.loading.moving_load != null && si.loading.moving_load_set != null)
                    {
                        moving_loads = new MovingLoads(si.loading.moving_load, VD, si.loading.moving_load_set);
                        foreach (var moving_load in this.moving_loads.moving_load)
                        {
                            // For 2D moving loads, every line they travel along that belongs to no
                            // member and to no surface boundary is flagged persistent.
                            if (moving_load._2D)
                            {
                                // Seznam všech prvků pohyblivého zatížení 2D
                                var movingElems = moving_load
                                    .GetSeqLinesSets()
                                    .SelectMany(innerList => innerList)
                                    .SelectMany(innerInnerList => innerInnerList)
                                    .Distinct()
                                    .ToList();

                                // Seznam všech prvků obsažených v plochách a prutech
                                var elemsSurfacesAndMembers = VD.members.member
                                    .Select(x => x.line.id)
                                    .Concat(VD.surfaces.surface.SelectMany(x => x.geometry.lines.Select(a => a.id)))
                                    .ToHashSet(); // Použití HashSet pro rychlejší vyhledání (vyhýbání se vícenásobnému to list)

                                // Projde všechny prvky patřící pohyblivým zatížením 2D a nastaví jim vlastnost persistent
                                foreach (var movingElem in movingElems)
                                {
                                    // Lines already used by members or surfaces are left
                                    // unchanged. Only the lines that carry nothing but moving
                                    // loads get the flag.
                                    if (!elemsSurfacesAndMembers.Contains(movingElem)) 
                                        VD.GetLineById(movingElem).persistent = true;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Create Loading(s) from XML file solver_input si
            /// </summary>
            public Loads(SolverMi.XML.load_case[] lcs, VelkaData VD, e_type typ)
            {
                // Each case gets factor 1, and duplicate ids throw in lcIds.Add.
                this.typ = typ;

                if (lcs != null)
                {
                    int nlcs = lcs.Length;
                    for (int i = 0; i < nlcs; i++)
                    {
                        LoadCase newLC = new LoadCase(ref lcs[i], VD, i, typ != e_type.MovingLoads);
                        lc.Add(newLC);
                        lc_factor.Add(1);
                        lcIds.Add(newLC.id, newLC.ix);
                    }
                }
            }
            /// <summary>
            /// Fill imperfection cases from XML file solver_input si
            /// </summary>
            public void LoadImperfectionCases(ref SolverMi.XML.solver_input si, ref VelkaData VD)
            {
                // impIds records each case's position, so duplicate imperfection ids throw
                // ArgumentException.
                imperfectionCases = ImperfectionCases.LoadImperfectionCases(si, ref VD);
                for (int i = 0; i < imperfectionCases.Count; i++)
                {
                    impIds.Add(imperfectionCases[i].id, i);
                }
            }
            /// <summary>
            /// Create a combination of Load(s) from a xml_load_combination
            /// </summary>
            public Loads(ref SolverMi.XML.load_combination comb, ref VelkaData VD, int index, e_type typ)
            {
                // Builds a combination whose cases are the shared LoadCase objects from VD.loads,
                // not copies of them.
                this.typ = typ;

                id = System.Convert.ToInt32(comb.id);
                ix = index;

                int nLoadCases = 0;
                // A combination without load case references is rejected.
                if (comb.load_case != null) nLoadCases = comb.load_case.Length;
                else throw new Exception("Combination \"" + comb.id + "\" does not have defined any loads.");

                for (int j = 0; j < nLoadCases; j++)
                {
                    LoadCase newLC = VD.loads.GetLoadCaseById(System.Convert.ToInt32(comb.load_case[j].@ref));
                    // Repeated references to one case are merged by adding up their multipliers,
                    // with 1 used when none is given. Example: case 3 referenced with multiplier
                    // 1.5 and then without one gives a single entry with factor 2.5.
                    if (lcIds.TryGetValue(newLC.id, out int newLCix))
                    {
                        if (comb.load_case[j].multiplierSpecified) lc_factor[newLCix] += comb.load_case[j].multiplier;
                        else lc_factor[newLCix] += 1;
                    }
                    else
                    {
                        lc.Add(newLC);
                        if (comb.load_case[j].multiplierSpecified) lc_factor.Add(comb.load_case[j].multiplier);
                        else lc_factor.Add(1);
                        lcIds.Add(newLC.id, lc.Count - 1);
                    }
                }
            }
            /// <summary>
            /// Create a combination of Load(s) from load cases and load combinations
            /// </summary>
            public Loads(e_type typ, List<Tuple<int, double>> load_case, List<int> load_combination, int? imperfection_case,
                VelkaData VD, double multiplier, LoadCase manualLc = null, List<int?> loadCaseDiagrams = null, List<int?> loadCombinationDiagrams = null)
            {
                // Unlike the XML combination constructor, this one does not merge repeated cases.
                // Each reference is appended as its own entry.
                this.typ = typ;

                int lcn = 0;
                int lcombn = 0;
                if (load_case != null) lcn = load_case.Count;
                if (load_combination != null) lcombn = load_combination.Count;

                // Each load case factor is the global multiplier times its own factor. Its diagram
                // is taken by position from loadCaseDiagrams, or null when that list is missing or
                // too short.
                for (int i = 0; i < lcn; i++)
                {
                    lc.Add(VD.loads.GetLoadCaseById(load_case[i].Item1));
                    lc_factor.Add(multiplier * load_case[i].Item2);
                    lc_diagram.Add(loadCaseDiagrams == null || i >= loadCaseDiagrams.Count ? null : loadCaseDiagrams[i]);
                }

                for (int i = 0; i < lcombn; i++)
                {
                    // Only the factors appended from this combination are scaled, starting at
                    // oldBoundary. Example: multiplier 2 and combination factors [1.35, 1.5]
                    // append [2.7, 3.0] and leave earlier entries alone.
                    int oldBoundary = lc_factor.Count;
                    Loads l = VD.load_combinations.GetLoadCombinationById(load_combination[i]);
                    lc.AddRange(l.lc);
                    lc_factor.AddRange(l.lc_factor);
                    int? combO = loadCombinationDiagrams == null || i >= loadCombinationDiagrams.Count ? null : loadCombinationDiagrams[i];
                    for (int j = oldBoundary; j < lc_factor.Count; j++)
                    {
                        lc_factor[j] *= multiplier;
                    }
                    // The combination's diagram is given to every case it contributes.
                    for (int ic = 0; ic < l.lc.Count; ic++)
                    {
                        lc_diagram.Add(combO);
                    }
                }

                // A manual load case takes the plain multiplier as its factor and has no diagram.
                if (manualLc != null)
                {
                    lc.Add(manualLc);
                    this.lc_factor.Add(multiplier);
                    lc_diagram.Add(null);
                }

                // The imperfection case is looked up by id in VD.loads.
                if (imperfection_case != null) imperfectionCase = VD.loads.GetImperfection(System.Convert.ToInt32(imperfection_case));
            }
            /// <summary>
            /// Add load(s) into self from loads
            /// </summary>
            public void AddLoadsToDynRelaxMass(List<Loads> loads, double multiplicator = 1)
            {
                // The source loadings are deep-cloned, so building new load cases here leaves the
                // caller's loadings unchanged.
                List<Loads> newLoads = DeepClone(loads, false);
                for (int i = 0; i < newLoads.Count; i++)
                {
                    int nlc = newLoads[i].lc.Count;
                    for (int j = 0; j < nlc; j++)
                    {
                        // Own load is passed as null, so only nodal, member, line, surface, free
                        // and solid loads are carried over. Cases for which CreateLoadCase fails
                        // are skipped.
                        if (LoadCase.CreateLoadCase(out LoadCase newLoadCase, newLoads[i].lc[j].id, newLoads[i].lc[j].ix, null, newLoads[i].lc[j].nodal_load, newLoads[i].lc[j].member_load, newLoads[i].lc[j].line_load, newLoads[i].lc[j].surface_load, newLoads[i].lc[j].free_load, newLoads[i].lc[j].solid_load))
                        {
                            this.lc.Add(newLoadCase);
                            // Factor example: a source factor of 1.35 with multiplicator 2 adds
                            // 2.7.
                            this.lc_factor.Add(newLoads[i].lc_factor[j] * multiplicator);
                            // A source diagram list that is shorter than its case list gives null
                            // diagrams for the extra cases.
                            this.lc_diagram.Add(j < newLoads[i].lc_diagram.Count ? newLoads[i].lc_diagram[j] : null);
                            // Each added case is indexed in lcIds, so two source cases with the
                            // same id throw ArgumentException.
                            lcIds.Add(newLoads[i].lc[j].id, newLoads[i].lc[j].ix);
                        }
                    }
                }
            }
            /// <summary>
            /// Appends the case without a diagram and does not index it in lcIds.
            /// </summary>
            public void AddLoadCase(LoadCase lc, double factor = 1)
            {
                this.lc.Add(lc);
                this.lc_factor.Add(factor);
                this.lc_diagram.Add(null);
            }
            /// <summary>
            /// Add mass loads to the static task!
            /// </summary>
            public void AddMassLoads(SolverMi.XML.analysis_base RFEManalysis, SolverMi.XML.load_case_ref_in_analysis[] load_case, SolverMi.XML.load_combination_ref_in_analysis[] load_combination, ref VelkaData VD, double multiplier)
            {
                // Appends referenced load cases and combinations to the existing entries without
                // merging any repeats.
                int lcn = 0;
                int lcombn = 0;
                if (load_case != null) lcn = load_case.Length;
                if (load_combination != null) lcombn = load_combination.Length;
                for (int i = 0; i < lcn; i++)
                {
                    lc.Add(VD.loads.GetLoadCaseById(System.Convert.ToInt32(load_case[i].@ref)));
                    lc_factor.Add(multiplier);
                    // A per-reference multiplier multiplies the global one. Example: multiplier
                    // 0.5 and a reference multiplier of 2 give a factor of 1.0.
                    if (load_case[i].multiplierSpecified) lc_factor[lc_factor.Count - 1] *= load_case[i].multiplier;
                    lc_diagram.Add(VelkaData.ResolveDiagramToFunctionId(load_case[i].diagram, VD));
                }
                for (int i = 0; i < lcombn; i++)
                {
                    // As in the combination constructor, only this combination's newly appended
                    // factors are scaled, and the combination's resolved diagram applies to all of
                    // its cases.
                    int oldBoundary = lc_factor.Count;
                    Loads l = VD.load_combinations.GetLoadCombinationById(System.Convert.ToInt32(load_combination[i].@ref));
                    lc.AddRange(l.lc);
                    lc_factor.AddRange(l.lc_factor);
                    int? newId = VelkaData.ResolveDiagramToFunctionId(load_combination[i].diagram, VD);
                    for (int ic = 0; ic < l.lc.Count; ic++)
                    {
                        lc_diagram.Add(newId);
                    }
                    for (int j = oldBoundary; j < lc_factor.Count; j++)
                    {
                        lc_factor[j] *= multiplier;
                    }
                }
            }
        }
    }
}
