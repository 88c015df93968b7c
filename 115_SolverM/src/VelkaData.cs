/*
 * Builds and holds a complete structural model in memory: the object graph of nodes, lines,
 * members, surfaces, solids, sections, supports, contacts, loads, analyses and tasks. TryCreate
 * picks a name, constructs the object and calls Load, which dispatches on the file suffix; LoadXML
 * then fills the collections in a fixed order because later constructors read collections built
 * earlier through the instance. Assigning the mesh later finishes the mesh-dependent setup. Modify
 * clones the model for an analysis task, applies deactivations, time-dependent rules and load
 * changes to the clone, and rewires the task list to the clone's tasks. ControlNTHA lists every
 * model feature that nonlinear time analysis rejects.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using static SolverM.NewCommunication;
using Serilog;
using static SolverM.VelkaData;
using static SolverM.VelkaData.Analyses;
using static SolverM.InputBinaryFile.BinaryFile;
using Action = SolverM.NewCommunication.Action;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Full path of the input file; its last dot-separated token selects the loader, and
        /// LoadXML takes it by ref, so the XML loader can change it.
        /// </summary>
        private string filePath;
        public string workingFolder { get; private set; }
        public string programFolder { get; private set; }
        public string name { get; private set; }
        /// <summary>
        /// Bit-flag word tested through SolverMc.Functions.BitIsSet; bits 5, 6, 7 and 10 are read
        /// here, and bit 10 is also set here when the file is RFEMX.
        /// </summary>
        public int set { get; set; }
        /// <summary>
        /// Stays Guid.Empty until LoadXML either parses the uuid from the calculation settings or
        /// generates a new one.
        /// </summary>
        public Guid guid { get; private set; } = Guid.Empty;
        /// <summary>
        /// True only when the uuid came from the input file; only then does GetRootWorkingFolder
        /// add a per-model subfolder.
        /// </summary>
        public bool use_guid { get; private set; }
        /// <summary>
        /// Scratch data that exists only while LoadXML runs; it is set to null at the end of
        /// loading.
        /// </summary>
        public Temp temp { get; private set; }
        /// <summary>
        /// Set to false when Load catches an exception, before the exception is rethrown.
        /// </summary>
        public bool ok = true;
        /// <summary>
        /// Guard flag for GeometrySectionsInterpolation, so the member interpolation runs at most
        /// once, whether it is triggered during loading or by the mesh setter.
        /// </summary>
        public bool geometrySectionsInterpolationLoaded;

        public Functions functions;
        public MemberNonlinearities member_nonlinearities;
        public Nodes nodes;
        public Lines lines;
        public EntitiesRheologicalTime entitiesRheologicalTime;
        private Mesh _mesh;
        public MeshSettings meshSettings;
        public Openings openings;
        public Members members;
        public StructureModifications modifications;
        public Surfaces surfaces;
        public Solids solids;
        public Geotechnical_models geotechnical_models;
        public Materials materials;
        public Sections sections;
        public Supports supports;
        /// <summary>
        /// Created eagerly, unlike most collections, because LoadXML calls Load1 and Load2 on this
        /// existing instance rather than replacing it.
        /// </summary>
        public Contacts contacts = new Contacts();
        public Sprut sprut;
        public Loads loads;
        /// <summary>
        /// Private and assigned only in LoadXML; no other shown member reads it.
        /// </summary>
        private LoadCombinations load_combinations;
        public Analyses analyses = new Analyses();
        public Tasks tasks = new Tasks();
        public AnalysesSettings analyses_settings;
        public CalculationSettings CalcSet;
        public GlobalStructureSettings globalStructureSettings;
        public ReductionsForModalAnalysis reduction_modal_analysis;
        public Discontinuities discontinuities;
        public Rotations rotations;
        public Eccentricities eccentricities;
        public FiniteElementsData finiteElementsData;
        public ReferenceTemperatures referenceTemperatures;

        /// <summary>
        /// Initialised to false and not changed by any member shown here; it is presumably
        /// consulted by ApplyAgingAges.
        /// </summary>
        private bool aging_ages_applied = false;

        /// <summary>
        /// Assigning a mesh also runs the mesh-dependent setup of supports, surfaces, aging ages,
        /// contacts and member sections; assigning null only clears the field.
        /// </summary>
        public Mesh mesh
        {
            get { return _mesh; }
            set
            {
                _mesh = value;
                if (_mesh != null)
                {
                    // Warping supports are created from the new mesh before the supports are
                    // indexed, so the index also covers them.
                    if (supports != null)
                    {
                        supports.CreateWarpingSupports(_mesh, null);
                        supports.IndexSupports();
                    }

                    if (surfaces != null)
                        surfaces.Columns(_mesh);

                    ApplyAgingAges();

                    // The member-related steps run only when at least one member exists; a model
                    // of surfaces or solids alone skips contact meshing and section interpolation.
                    if (members != null && members.member.Count > 0)
                    {
                        contacts.LoadMesh(this);
                        // If LoadXML already interpolated from temp.mesh, the flag makes this call
                        // do nothing, and Load2 then works on the sections from that first pass.
                        GeometrySectionsInterpolation(_mesh, members, sections);
                        sections.Load2(this, analyses);
                        FileTR.INTN.CreateINTNMembers(this);
                        members.FixSubrotationNodes(_mesh);
                    }
                }
            }
        }

        /// <summary>
        /// Only the x, y and z directions count as translations; every other direction value
        /// returns false.
        /// </summary>
        public bool IsTranslationDOF(direction direction)
        {
            return direction == direction.x || direction == direction.y || direction == direction.z;
        }

        /// <summary>
        /// Maps each supported projection value to the same value; any other enum value throws.
        /// </summary>
        public static projection CloneProjection(projection pro)
        {
            switch (pro)
            {
                case projection.Element:
                    return projection.Element;
                case projection.Projection:
                    return projection.Projection;
                default:
                    throw new Exception("Unknown projection:\"" + pro.GetType().ToString() + "\".");
            }
        }

        /// <summary>
        /// Parameterless constructor leaves every path, the name and the collections other than
        /// contacts, analyses and tasks unset; the object is not usable until those are filled.
        /// </summary>
        public VelkaData()
        {
        }

        /// <summary>
        /// Takes paths and name from the manager but leaves set at zero, so no bit-controlled
        /// behaviour applies until set is assigned.
        /// </summary>
        public VelkaData(Manager manager)
        {
            this.filePath = manager.filePath;
            this.workingFolder = manager.WorkingFolder;
            this.programFolder = manager.ProgramFolder;
            this.name = manager.Name;
        }

        public VelkaData(string filePath, string workingFolder, string programFolder, string name, int set)
        {
            this.set = set;
            this.filePath = filePath;
            this.workingFolder = workingFolder;
            this.programFolder = programFolder;
            this.name = name;
        }

        /// <summary>
        /// Returns true when loading finishes; on any failure it marks ok as false, logs the error,
        /// may show a notification, and rethrows wrapped as "Wrong XML file." whatever the file
        /// type.
        /// </summary>
        public bool Load(MyQueue<Action> actions)
        {
            bool result= false;
            try
            {
                Load(actions, this);
                result = true;
            }
            catch (Exception e)
            {
                this.ok = false;
                Console.WriteLine("{0} Exception caught.{1}", e, Environment.NewLine);
                actions.EnqueueMy(new AddTextToLogErr(e.ToString() + Environment.NewLine));
                // The user notification appears only when bit 5 of set is on and bit 6 is off;
                // logging and the rethrow happen in all cases.
                if (SolverMc.Functions.BitIsSet(set, 5) && !SolverMc.Functions.BitIsSet(set, 6))
                    SolverMc.Ui.Notify("Wrong XML file." + Environment.NewLine + e.ToString(), null, SolverMc.UiIcon.Info);
                throw new Exception("Wrong XML file.", e);
            }

            return result;
        }

        /// <summary>
        /// With use_guid on, a master folder "C:\\work" and guid g, the result is "C:\\work\\g";
        /// otherwise the master folder is returned unchanged.
        /// </summary>
        public string GetRootWorkingFolder(string masterRootFolder)
        {
            return use_guid ? Path.Combine(masterRootFolder, guid.ToString()) : masterRootFolder;
        }

        /// <summary>
        /// Creates and loads a model from a file, reporting start and end with elapsed time to both
        /// the Serilog log and the action queue; VD is null whenever the method does not return
        /// true.
        /// </summary>
        public static bool TryCreate(MyQueue<Action> actions, string filePath, string workingFolder, string programFolder, int set, out VelkaData VD)
        {
            bool succesfull = false;

            VD = null;
            var start = DateTime.Now;
            string name = Path.GetFileNameWithoutExtension(filePath);
            Log.Information("Data from file {@filePath} processing start.", filePath);
            actions.EnqueueMy(new AddTextToLog("Data from file " + filePath + " processing start." + Environment.NewLine));

            // A file name containing a space throws before any model object is created, so VD
            // stays null and nothing is loaded.
            if (name.Contains(' '))
                throw new Exception("Name of file \"" + name + "\" contains spaces!");


            VD = new VelkaData(filePath, workingFolder, programFolder, name, set);
            succesfull = VD.Load(actions);

            // The "g" format gives a culture-dependent general time span, for example 0:00:03.5
            // for three and a half seconds.
            string span = DateTime.Now.Subtract(start).ToString("g");
            if (succesfull)
            {
                Log.Information("Data from file {@filePath} processed. Timespan: {time}", filePath, span);
                actions.EnqueueMy(new AddTextToLog("Data from file " + filePath + " processed. Timespan: " + span.ToString() + Environment.NewLine));
            }
            else
            {
                Log.Error("Data from file {@filePath} has NOT been processed. Timespan: {time}", filePath, span);
                actions.EnqueueMy(new AddTextToLog("Data from file " + filePath + " has NOT been processed. Timespan: " + span.ToString() + Environment.NewLine));
            }

            if (!succesfull)
                VD = null;

            return succesfull;
        }

        /// <summary>
        /// Dispatches on the text after the last dot, ignoring case: "model.v2.xml" gives "XML"; a
        /// path with no dot throws.
        /// </summary>
        private void Load(MyQueue<Action> actions, VelkaData VD)
        {
            string[] words = filePath.Split('.');
            if (words.Length < 2) throw new Exception("File " + filePath + " does not have suffix!");

            switch (words[words.Length - 1].ToUpper())
            {
                case "XML":
                    LoadXML(actions, ref VD);
                    break;
                case "SENX":
                    LoadXML(actions, ref VD);
                    break;
                case "RFEMX": 
                    // RFEMX files get bit 10 of set switched on before the XML loader runs;
                    // ApplyModification later checks this bit and throws for nodal release
                    // deactivation under geometric nonlinearity.
                    VD.set = SolverMc.Functions.BitSet(VD.set, 10); // z důvodu nemožnosti krátit synchroní vlákna pomocí aktivovaných a deaktivvaovaných monitoringů (např. pře penetračních úlohách)
                    LoadXML(actions, ref VD);
                    break;
                case "JSON":
                    LoadJSON();
                    break;
                case "BIN":
                    LoadBINARY(); 
                    break;
                default:
                    throw new Exception("Unknown file suffix of file " + filePath + "!");
            }
        }

        /// <summary>
        /// Builds every collection in dependency order from one parsed solver_input; several
        /// constructors receive this instance by ref and read collections that earlier lines have
        /// already assigned.
        /// </summary>
        private void LoadXML(MyQueue<Action> actions, ref VelkaData VD)
        {
            SolverMi.XML.solver_input input = new SolverMi.XML.solver_input();
            // The parser reports failure through its return value and an out exception, which
            // becomes the inner exception of the thrown error.
            if (!(SolverMi.XML.Load(ref filePath, ref input, out Exception e)))
                throw new Exception("Unable to load file " + filePath + "!", e);

            actions.EnqueueMy(new AddTextToLog("File " + filePath + " loaded." + Environment.NewLine));

            // Calculation settings are read first because the uuid that fixes guid and use_guid
            // comes from them.
            CalcSet = new CalculationSettings(input, VD);
            
            if (Guid.TryParse(CalcSet.uuid, out Guid gid))
            {
                guid = gid;
                use_guid = true;
            }
            else
                guid = Guid.NewGuid();

            // The JavaScript script file is written only when bit 7 of set is on, and it is
            // written from the input before parameter substitution changes it.
            if (SolverMc.Functions.BitIsSet(set, 7)) FileScriptJS.TryCreate(input, VD.workingFolder.ToString(), VD.name.ToString());

            // Parameters are substituted in the input before any model object is built, so every
            // constructor below sees the substituted values.
            Functions.ParametersSubstitution(input);
            SI = input;
            temp = new Temp(input, VD);
            globalStructureSettings = new GlobalStructureSettings(input);
            functions = new Functions(input, VD);
            // Needs globalStructureSettings from the line above, read through the instance, for
            // its temperature.
            referenceTemperatures = new ReferenceTemperatures(ref input, VD.globalStructureSettings.temperature);
            rotations = new Rotations(ref input);
            eccentricities = new Eccentricities(input);
            member_nonlinearities = new MemberNonlinearities(ref input, ref VD);
            nodes = new Nodes(ref input, ref VD);
            lines = new Lines(ref input, ref VD);
            meshSettings = new MeshSettings(input, VD);
            // Openings are built from the line collection created two lines earlier; when the
            // input has no structure or no openings, null is passed.
            openings = Openings.CreateOpenings(input.structure?.openings != null ? input.structure.openings : null, VD.lines);
            Materials.Load(ref input, ref VD);
            sections = new Sections(ref input, ref VD);
            // Sections are loaded in stages: Load0 here, Load1 and Load2 after analyses are
            // loaded, and Load2 again when a mesh is assigned.
            sections.Load0(VD);
            finiteElementsData = new FiniteElementsData(ref input);
            supports = new Supports(ref input, ref VD);
            this.contacts.Load1(ref input, ref VD);
            surfaces = new Surfaces(ref input, ref VD);
            solids = new Solids(ref input, ref VD);
            geotechnical_models = new Geotechnical_models(ref input, ref VD);
            members = new Members(ref input, ref VD);
            // If the input carried a mesh in temp, member sections are interpolated now that
            // members and sections exist, and the temporary mesh is dropped so it is not kept in
            // memory.
            if (this.temp.mesh != null)
            {
                GeometrySectionsInterpolation(this.temp.mesh, members, sections);
                this.temp.mesh = null;
            }
            // Contacts are completed in a second pass after members exist; Load1 ran before
            // surfaces, solids and members were built.
            this.contacts.Load2(ref input, VD);
            this.meshSettings.SetIndependentMesh(input, VD);
            loads = new Loads(ref input, VD, Loads.e_type.GeneralInputTable);
            // Imperfection cases are read into the load collection after the general load table is
            // built.
            loads.LoadImperfectionCases(ref input, ref VD);
            load_combinations = new LoadCombinations(ref input, ref VD);

            reduction_modal_analysis = new ReductionsForModalAnalysis(ref input, ref VD);
            modifications = new StructureModifications(input, ref VD);
            discontinuities = new Discontinuities(ref input, ref VD);
            analyses_settings = AnalysesSettings.Create(ref input, ref VD);
            // Analyses must be loaded before sections.Load2 and tasks, because both receive or
            // read them.
            analyses.Load(ref input, ref VD);

            sections.Load1(VD);
            sections.Load2(VD, this.analyses);
            this.tasks.Load(input, VD);
            this.sprut = new Sprut(input);

            // Temp is released only after every step has run; if an exception occurs earlier, it
            // stays set.
            temp = null;
        }

        #region CNTM
        /// <summary>
        /// Interpolace geometrický se přečká do sekcí ze všech prutů. Mesh je potřeba nahrát až po načtení všech dat.
        /// </summary>
        public void GeometrySectionsInterpolation(Mesh mesh, Members members, Sections sections)
        {
            // Runs only on the first call with a non-null mesh; later calls, or calls with a null
            // mesh, do nothing, even when a different mesh is passed.
            if (!geometrySectionsInterpolationLoaded && mesh != null)
            {
                geometrySectionsInterpolationLoaded = true;
                for (int i = 0; i < members.member.Count; i++)
                    members.member[i].SectionsInterpolation(sections, mesh);
            }
        }
        #endregion

        /// <summary>
        /// True when at least one surface reports IsMaso; an empty surface collection gives false.
        /// </summary>
        public bool IsMaso()
        {
            return surfaces.surface.Any(x => x.IsMaso());
        }

        #region control of tasks

        /// <summary>
        /// Checks the model only for nonlinear time analyses and returns true for anything else.
        /// Every unsupported feature is reported through CommunicationMessagesError rather than stopping at the first, so
        /// one call lists all problems.
        /// </summary>
        public bool ControlNTHA(AnalysisSettings set, MinorTask.TaskInfo taskInfo)
        {
            bool success = true;

            // Analyses other than nonlinear time analyses skip every check and return true.
            if (set is TimeAnalysis && ((TimeAnalysis)set).IsNonlinearTimeAnalysis())
            {
                if (((TimeAnalysis)set).HasBeta())
                {
                    CommunicationMessagesError(taskInfo, 10799, null, null, null, null, null, null, "Beta damping is different from 0.");
                    success = false;
                }

                // Creep materials and materials for which IsMaterialForFempnlin is true are
                // rejected together with the IsMaso surfaces under one message.
                if (IsMaso() || materials.material.Any(x => x.creep == true || x.IsMaterialForFempnlin() == true))
                {
                    CommunicationMessagesError(taskInfo, 10799, null, null, null, null, null, null, "Nonlinear materials are not supported.");
                    success = false;
                }

                if (sections.surface_sections.Any(x => x is SurfaceSection_laminated))
                {
                    CommunicationMessagesError(taskInfo, 10799, null, null, null, null, null, null, "Layered surface section.");
                    success = false;
                }

                if (members.pulley_old?.Count > 0)
                {
                    CommunicationMessagesError(taskInfo, 10795, null, null, members.pulley_old.ToArray(), null, null, null, null);
                    success = false;
                }

                // Cable members that satisfy IsPulleyCable are reported with code 10795, the same
                // code used for the pulley_old list above.
                int[] pulley_id = members.member.Where(IsPulleyCable).Select(x => x.id).ToArray();
                if (pulley_id != null && pulley_id.Length > 0)
                {
                    CommunicationMessagesError(taskInfo, 10795, null, null, pulley_id, null, null, null, null);
                    success = false;
                }

                if (surfaces.surface.Count > 0)
                {
                    // Rejects modelling surfaces with subsoil and duplicated surfaces that carry a
                    // section or a subsoil; the as-casts give null for other surface types, so
                    // they are not flagged.
                    int[] id = surfaces.surface.Where(x => ((x as Surface_modelling)?.subsoil != null) || ((x as DuplicatedSurface)?.section != null) || ((x as DuplicatedSurface)?.subsoil != null)).Select(x => x.id).ToArray();
                    if (id != null && id.Length > 0)
                    {
                        CommunicationMessagesError(taskInfo, 10796, null, null, null, id, null, null, null);
                        success = false;
                    }
                }

                // Any solid at all fails the check, and every solid id is reported.
                if (solids.solid.Count > 0)
                {
                    CommunicationMessagesError(taskInfo, 10797, null, null, null, null, solids.solid.Select(x => x.id).ToArray(), null, null);
                    success = false;
                }

                if (globalStructureSettings.model != SolverM.VelkaData.model_type.SHELL && globalStructureSettings.model != SolverM.VelkaData.model_type.MEMBRANE)
                {
                    CommunicationMessagesError(taskInfo, 10799, null, null, null, null, null, null, "Only models SHELL and MEMBRANE are supported.");
                    success = false;
                }

                // Any line support fails the check; the reported ids are the lines that carry
                // supports, taken from GetListOfSupportedLines.
                if (supports.line_support.Count > 0)
                {
                    CommunicationMessagesError(taskInfo, 10794, null, supports.GetListOfSupportedLines().ToArray(), null, null, null, null, null);
                    success = false;
                }

                // Flags nodal supports with a nonlinear spring component other than a tension-only
                // or compression-only inefficacy spring or a function-type spring. For example, an
                // inefficacy spring of type Ineffective_In_Tension passes, while another nonlinear
                // spring type fails, and every node of that support is reported.
                int[] nodalSupport = supports.nodal_support.Where(x => x.Value.components.Any(xx =>
                                            {
                                                if (xx is Spring_nonlinear)
                                                {
                                                    if (xx is Spring_inefficacy)
                                                        if ((xx as Spring_inefficacy).type == sup_inefficacy_type.Ineffective_In_Tension || (xx as Spring_inefficacy).type == sup_inefficacy_type.Ineffective_In_Compresion)
                                                            return false;

                                                    if (xx is Spring_function_stiffness_diagram || xx is Spring_function)
                                                        return false;

                                                    return true;
                                                }
                                                else return false;
                                            }
                                        )
                                    ).SelectMany(x => x.Value.node.Select(xx => xx.Item1)).ToArray();
                if (nodalSupport != null && nodalSupport.Length > 0)
                {
                    CommunicationMessagesError(taskInfo, 10793, nodalSupport, null, null, null, null, null, null);
                    success = false;
                }

                // Line releases are reported by line id with the same code as line supports; null
                // line entries are dropped.
                if (contacts.line_releases.Count > 0)
                {
                    CommunicationMessagesError(taskInfo, 10794, null, contacts.line_releases.SelectMany(x => x.lines).Where(x => x != null).Select(x => x.Value).ToArray(), null, null, null, null, null);
                    success = false;
                }

                if (contacts.surface_releases.Count > 0)
                {
                    CommunicationMessagesError(taskInfo, 10796, null, null, null, contacts.surface_releases.SelectMany(x => x.surfaces).Where(x => x != null).Select(x => x.Value).ToArray(), null, null, null);
                    success = false;
                }
            }

            return success;
        }

        #endregion

        #region modifications

        /// <summary>
        /// Returns true when the first task requires model modification; then venVD is a deep clone
        /// of the stored model, changed for that task, and entries in the task list are replaced
        /// with the clone's own task objects. Otherwise venVD is the shared model, or stays null
        /// when the first task is neither an analysis nor a substructure.
        /// </summary>
        public static bool Modify(MinorTask.TaskInfo.BasicInfo tiBase, VD_data _Data, List<Task> task, out VelkaData venVD)
        {
            bool anyModification = false;

            venVD = null;
            // Only the first task in the list decides whether modification happens, and its
            // analysis drives ApplyModification for the whole list.
            if (task[0].type == e_task.Analysis || task[0].type == e_task.SubStructure)
            {
                if (task[0] is AnalysisTask atask)
                {
                    if (task[0].IsModification(_Data.vd, tiBase))
                    {
                        anyModification = true;
                        // When a buffer is present it is passed to DeepClone together with the
                        // model; otherwise a plain clone is made.
                        if (_Data.vd_buffer != null)
                            venVD = DeepClone(_Data.vd, _Data.vd_buffer);
                        else
                            venVD = DeepClone(_Data.vd);

                        // Substructure tasks are skipped when analyses are reloaded against the
                        // clone; all other tasks are pointed at venVD.
                        foreach (AnalysisTask atask1 in task)
                        {
                            if (!(atask1 is SubStructureTask))
                                atask1.ReloadAnalysis(venVD);
                        }

                        for (int i = 0; i < task.Count; i++)
                        {
                            // Tasks are looked up by guid in the clone's task list, so the
                            // deactivation is applied to the clone's analysis and the clone's
                            // mesh, not to the original.
                            if (task[i] is AnalysisTask atask1 && atask1.analysis.DeactivationToApply())
                            {
                                atask1 = (AnalysisTask)venVD.tasks.GetTask(atask1.guid);
                                atask1.analysis.ApplyDeactivation(venVD.mesh);
                                task[i] = atask1;
                            }
                        }

                        // The structural modification is applied after deactivations are applied
                        // to the mesh, and before loads are modified below.
                        venVD.ApplyModification(tiBase, atask.analysis);

                        for (int i = 0; i < task.Count; i++)
                        {
                            if (task[i] is AnalysisTask atask1)
                            {
                                atask1 = (AnalysisTask)venVD.tasks.GetTask(atask1.guid);
                                atask1.analysis.ModifyLoads(tiBase, venVD);
                                // The temperature load of the first task's modification is applied
                                // to every analysis task in the list, not only to the first.
                                if (atask.analysis?.modification?.temperatureLoad != null)
                                    atask1.analysis.ModifyLoads(atask.analysis.modification.temperatureLoad);
                                task[i] = atask1;
                            }
                        }

                        // Clears data that the modification steps above may have created on the
                        // clone; it must run last.
                        venVD.DeleteUselessData(); // potřeba v případě výpočtů na modelu s deaktivacemi, který je jiný než model v analýze, kdy někdy tyto data mohou vzniknout
                    }
                    else
                        venVD = _Data.vd;
                }
                else
                    venVD = _Data.vd;
            }

            return anyModification;
        }

        /// <summary>
        /// Converts an older rheological time definition into a TimeDependent setting when needed,
        /// then applies deactivation, rheological entities, other modifications and imperfections
        /// to this model in that order.
        /// </summary>
        private void ApplyModification(MinorTask.TaskInfo.BasicInfo tiBase, Analysis a)
        {
            StructureModification structModif = a.modification;

            if (a.timeDependent == null)
            {
                // Only reached when the analysis has no time-dependent setting; if LoadOld returns
                // null, nothing is converted.
                EntitiesRheologicalTime rt = EntitiesRheologicalTime.LoadOld(a, tiBase, this);
                if (rt != null)
                {

                    TimeDependent.e_type ty;
                    switch (rt.typ)
                    {
                        case EntitiesRheologicalTime.e_type.linear:
                            ty = TimeDependent.e_type.reference_linear;
                            break;
                        case EntitiesRheologicalTime.e_type.nonlinear:
                            ty = TimeDependent.e_type.reference;
                            break;
                        default:
                            throw new Exception("Wrong old TimeDependent type!");
                    }
                    // The new setting is also copied to the analysis with the same id in this
                    // model's analyses, so both objects share it.
                    a.timeDependent = new TimeDependent(ty);
                    (analyses.GetAnalysisById(a.id)).timeDependent = a.timeDependent;
                }
            }

            if (a.timeDependent?.typ == TimeDependent.e_type.nonlinear ||
                a.timeDependent?.typ == TimeDependent.e_type.reference)
            {
                // The nonlinear and reference time-dependent types switch sections to fiber mode;
                // reference_linear and linear do not.
                sections.fiber = true;
            }

            if (structModif != null || a.timeDependent != null)
            {
                if (structModif?.deactivation != null)
                {
                    ApplyDeactivation(a, structModif);
                }

                //jestli je analýza na typ rheological_time, je potřeba pro ni vytvořit pomocný entity s informací, kdy se které prvky tam uvnitř vyskytují
                entitiesRheologicalTime = EntitiesRheologicalTime.Create(a, tiBase, this);
                if (entitiesRheologicalTime != null)
                {
                    if (structModif == null)
                    {
                        structModif = StructureModification.CreateModification();
                        a.modification = structModif;
                    }
                    structModif.Modify(entitiesRheologicalTime, this);
                }

                // Runs whenever a modification or a time-dependent setting exists, even when
                // neither deactivation nor rheological entities apply.
                ApplyModificationOnly(a);


                ApplyImperfectionModification(structModif);
                if (structModif?.deactivation != null)
                {
                    bool geom_nonlin = false;
                    // Geometric nonlinearity is true for static settings with large deformations
                    // and for Newmark nonlinear or explicit time settings; every other settings
                    // type leaves it false.
                    switch (a.settings.GetSettings())
                    { 
                        case StaticAnalysisSettings staticSettings:
                            geom_nonlin = (staticSettings.geometric_nonlinearity == SolverM.VelkaData.geometric_nonlinearity.LargeDeformations);
                            break;
                        case TimeAnalysis.NewmarkNonlinearAnalysis:
                        case SolverM.VelkaData.TimeAnalysis.ExplicitAnalysis:
                            geom_nonlin = true;
                            break;
                    }

                    if (geom_nonlin)
                    {
                        // Throws only when bit 10 of set is on, which Load sets for RFEMX files,
                        // and a deactivated contact reports a nodal release deactivation.
                        if (structModif.deactivation.Contacts.Any(x => x.NodalReleaseDeactivation()) && SolverMc.Functions.BitIsSet(set, 10))
                            throw new Exception("Deactivation of nodal_releases is not supported for geometrical nonlinearity!");
                    }
                }
            }
        }

        /// <summary>
        /// Removes deactivated entities from this model's collections, then changes the sections,
        /// nonlinearities and warping that the deactivation lists; each step runs only when its
        /// list is non-empty.
        /// </summary>
        private void ApplyDeactivation(Analysis a, StructureModification modification)
        {
            var a1 = modification.deactivation;
            if (a1 != null)
            {
                //deletion del
                int count_N = a1.Nodes.Count;
                int count_NS = a1.Nodal_supports.Count;
                int count_LS = a1.Line_supports.Count;
                int count_SS = a1.Surface_supports.Count;
                int count_subM = a1.Subsoil_on_members.Count;
                int count_subS = a1.Subsoil_on_surfaces.Count;
                int count_M = a1.Members.Count;
                int count_S = a1.Surfaces.Count;
                int count_SO = a1.Solids.Count;
                int count_C = a1.Contacts.Count;

                if (count_N > 0)
                    nodes.DeleteNodes(a1.Nodes);
                // Deleting nodal supports also receives the surfaces collection; line and surface
                // support deletion does not.
                if (count_NS > 0)
                    supports.DeleteSupports(a1.Nodal_supports, surfaces);
                if (count_LS > 0)
                    supports.DeleteSupports(a1.Line_supports);
                if (count_SS > 0)
                    supports.DeleteSupports(a1.Surface_supports);
                if (count_subM > 0)
                    members.DeleteMemberSubsoils(a1.Subsoil_on_members);
                if (count_subS > 0)
                    surfaces.DeleteSurfaceSubsoils(a1.Subsoil_on_surfaces);
                if (count_M > 0)
                {
                    List<int> memToDel = new List<int>();
                    // Builds the set of member ids passed to DeleteMembers together with the
                    // deactivated members. It starts with members whose part start sections appear
                    // in sections_geometry, then section swaps adjust it: a swap to a section in
                    // that table adds its members, a swap to any other section removes them. For
                    // example, if member 4 starts in a geometry section but is swapped to a plain
                    // section, 4 is dropped.
                    if (sections.member_sections_table.sections_geometry.Count > 0)
                    {
                        memToDel = members.member.Where(x => x.parts.Any(xx => sections.member_sections_table.sections_geometry.ContainsKey(xx.start_section.id))).Select(x => x.id).ToList();
                        foreach (StructureModification.MemberModification_base item in modification.members)
                        {
                            if (item is VelkaData.StructureModification.MemberModificationSectionSwap m_SS)
                            {
                                if (sections.member_sections_table.sections_geometry.ContainsKey(m_SS.new_section))
                                {
                                    memToDel.AddRange(m_SS.members);
                                }
                                else
                                {
                                    memToDel.RemoveAll(x => m_SS.members.Contains(x));
                                }
                            }
                        }
                    }
                    // A member id added twice by the steps above is collapsed by ToHashSet.
                    members.DeleteMembers(a1.Members, memToDel.ToHashSet());
                }
                if (count_S > 0)
                    surfaces.DeleteSurfaces(a1.Surfaces);
                // Deleted solids are also removed from contacts, so contacts keep no links to
                // removed solids.
                if (count_SO > 0)
                {
                    solids.DeleteSolids(a1.Solids);
                    contacts.DeleteSolids(a1.Solids);
                }
                if (count_C > 0)
                    contacts.Modify(a1.Contacts);

                //modification
                if (a1.Member_section_parts.Count > 0)
                    sections.ModifySections(a1.Member_section_parts);
                if (a1.Surface_section_layers.Count > 0)
                    sections.ModifySections(a1.Surface_section_layers);

                // When any nonlinearity deactivation is present, it is passed to materials,
                // reference temperatures, contacts, members, sections and supports in turn;
                // surface nonlinear types are cleared only when their own flag is set.
                if (a1.Nonlinearities.IsAny())
                {
                    var nL = a1.Nonlinearities;
                    materials.ModifyMaterials(nL);
                    referenceTemperatures.Modify(nL);
                    contacts.Modify(nL);
                    members.ModifyMembers(a, nL);
                    sections.ModifySections(nL);
                    supports.ModifyDeactivate(a, nL);
                    if (nL.surface_nonlinearity_types)
                        surfaces.ModifyDeactivateSurfaceNonlinearTypes();
                }

                if (a1.Deactivate_section_warping)
                    sections.ModifySections(a1.Deactivate_section_warping);
            }
        }


        #endregion
    }
}
