/*
 * Builds a project's analysis model from the model definition objects, then looks up the
 * data-server ids that result requests and readers use. Each Create method resolves the objects it
 * refers to with Find or FindNodes and runs the build only through With, so a missing reference
 * logs an error and returns false. Add then rejects any id the model already holds.
 * SetServiceWrapper must be called before any other member, because the model, logging and
 * publishing all go through the wrapper. The mapping tables are cleared by both
 * RefreshModel_ToJalvaVex and InitializeResultsAPI, and the name lookups over results need the
 * ResultsApi that a successful InitializeResultsAPI stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ExternalResultsAPI;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.AnalysisDataModel.Subtypes;
using TORTETRA.OpenAPI.OpenAPIEnums;
using TORTETRA.OpenAPI.Results;
using TORTETRA.OpenAPI.ResultsCalculation;
using TORTETRA.OpenAPI.StructureModelDefinition;
using UnitsNet;

namespace TORTETRA.OpenAPI
{
    //! \brief The structural model of a TORTETRA Engineer project.
    /*! Each Create method adds one object of the model definition (StructureModelDefinition) to the project's
        analysis model, in SI units (m, N, N/m, N/m2). The objects it refers to by id (material, cross-section,
        nodes, load case, ...) must have been created first; otherwise the error is logged and false is
        returned. RefreshModel_ToJalvaVex publishes the model to the application; the Find methods give the
        application's data-server ids that results are read by.
     */
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("6C8E1F0A-3B52-4E0D-9C7A-2F41B8D6E593")]
    public class Structure
    {
        /// <summary>
        /// Inserts objects into the wrapper's model in Add; it holds no model of its own.
        /// </summary>
        private readonly IAnalysisModelService ModelService = new AnalysisModelService();
        /// <summary>
        /// Maps model ids to data-server ids for the support, load case, combination and class
        /// lookups; it is given the wrapper in SetServiceWrapper and cleared before publishing and
        /// before reading results.
        /// </summary>
        private readonly UniqueIdMappingTables MappingTables = new UniqueIdMappingTables();
        /// <summary>
        /// Null until SetServiceWrapper; Model, LogError, publishing and the calculation all
        /// dereference it.
        /// </summary>
        private AdmToAdmServiceWrapper ServiceWrapper;
        /// <summary>
        /// Set only by a successful InitializeResultsAPI; while it is null the name lookups over
        /// results log an error and return -1.
        /// </summary>
        private CXEP_SimpleResultsAPI ResultsApi;

        //! The service wrapper of the project's environment; set by the project.
        public void SetServiceWrapper(object serviceWrapper)
        {
            // The argument is typed object for the COM interface; any other type than
            // AdmToAdmServiceWrapper throws InvalidCastException here.
            ServiceWrapper = (AdmToAdmServiceWrapper)serviceWrapper;
            // The mapping tables need the same wrapper to resolve ids.
            MappingTables.SetServiceWrapper(ServiceWrapper);
        }

        /// <summary>
        /// Read anew from the wrapper's client on each use, so every Create, Find and Add works on
        /// the client's current analysis model.
        /// </summary>
        private AnalysisModel Model => ServiceWrapper.Client.AnalysisModel;

        #region Model building

        /// <summary>
        /// A node refers to nothing else, so it only has to pass the duplicate-id check in Add; X,
        /// Y and Z are read as metres.
        /// </summary>
        public bool CreateNode(StructNode node) =>
            Add(new StructuralPointConnection(node.Id, node.Name, Length.FromMeters(node.X), Length.FromMeters(node.Y), Length.FromMeters(node.Z)));

        //! Type is the material kind of the analysis model (MaterialType: steel 0, concrete 1, ...).
        public bool CreateMaterial(StructureModelDefinition.Material material) =>
            Add(new StructuralMaterial { Id = material.Id, Name = material.Name, Type = (MaterialType)material.Type, Quality = material.Quality });

        /// <summary>
        /// If the material id is unknown, Find logs it and With returns false before the section is
        /// built.
        /// </summary>
        public bool CreateCrossSection(CrossSectionManufactured crossSection) =>
            With(Find<StructuralMaterial>(crossSection.Material, "material"), material => Add(new StructuralManufacturedCrossSection
            {
                Id = crossSection.Id,
                Name = crossSection.Name,
                Material = material,
                Profile = crossSection.Profile,
                FormCode = (FormCode)crossSection.FormCode,
                DescriptionId = (DescriptionId)crossSection.DescriptionId
            }));

        //! ProfileType is the shape of the profile library (ProfileLibraryId), Parameters its dimensions in m.
        public bool CreateCrossSection(CrossSectionParametric crossSection) =>
            With(Find<StructuralMaterial>(crossSection.Material, "material"), material => Add(new StructuralParametricCrossSection
            {
                Id = crossSection.Id,
                Name = crossSection.Name,
                Material = material,
                Shape = (ProfileLibraryId)crossSection.ProfileType,
                Parameters = (crossSection.Parameters ?? new double[0]).Select(value => Length.FromMeters(value)).ToList()
            }));

        //! A beam along its nodes, one straight segment between each two of them.
        public bool CreateBeam(Beam beam)
        {
            // The nodes are resolved before the cross-section, so every missing node is logged
            // even when the cross-section is missing as well; a null result means at least one
            // node was not found.
            var nodes = FindNodes(beam.Nodes);
            // At least two nodes are needed: nodes A, B, C give the segments A–B and B–C, and a
            // single node returns false. The eccentricities are the same at the beginning and at
            // the end.
            return With(Find<StructuralCrossSection>(beam.Css, "cross-section"), crossSection => nodes != null && nodes.Count > 1 && Add(new StructuralCurveMember
            {
                Id = beam.Id,
                Name = beam.Name,
                CrossSection = crossSection,
                Curves = Enumerable.Range(0, nodes.Count - 1).Select(i => new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { nodes[i], nodes[i + 1] })).ToList(),
                SystemLine = (CurveAlignment)beam.CurveAlignment,
                AnalysisEccentricityYBegin = Length.FromMeters(beam.EccentricityEy),
                AnalysisEccentricityYEnd = Length.FromMeters(beam.EccentricityEy),
                AnalysisEccentricityZBegin = Length.FromMeters(beam.EccentricityEz),
                AnalysisEccentricityZEnd = Length.FromMeters(beam.EccentricityEz)
            }));
        }

        //! A slab of constant thickness (m) bounded by its nodes in their order; Type is the kind of 2D member (Member2DType).
        public bool CreateSlab(Slab slab)
        {
            // A null result means at least one boundary node was not found; each missing one has
            // been logged.
            var nodes = FindNodes(slab.Nodes);
            // At least three nodes are needed. The modulo closes the outline: nodes 0..3 give the
            // edges 0–1, 1–2, 2–3 and 3–0.
            return With(Find<StructuralMaterial>(slab.MaterialId, "material"), material => nodes != null && nodes.Count > 2 && Add(new StructuralSurfaceMember
            {
                Id = slab.Id,
                Name = slab.Name,
                Material = material,
                Type = (Member2DType)slab.Type,
                Thickness = new MemberThickness<StructuralPointConnection>(Length.FromMeters(slab.Thickness)),
                Edges = nodes.Select((node, i) => new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { node, nodes[(i + 1) % nodes.Count] })).ToList(),
                AnalysisEccentricityZ = Length.FromMeters(slab.Eccentricity)
            }));
        }

        //! Stiffnesses of a flexible constraint in N/m and Nm/rad.
        public bool CreatePointSupport(PointSupport support) =>
            With(Find<StructuralPointConnection>(support.NodeId, "node"), node => Add(new StructuralPointSupport
            {
                Id = support.Id,
                Name = support.Name,
                Node = node,
                TranslationX = Constraint(support.ConstraintX, support.StiffnessX, v => ForcePerLength.FromNewtonsPerMeter(v)),
                TranslationY = Constraint(support.ConstraintY, support.StiffnessY, v => ForcePerLength.FromNewtonsPerMeter(v)),
                TranslationZ = Constraint(support.ConstraintZ, support.StiffnessZ, v => ForcePerLength.FromNewtonsPerMeter(v)),
                RotationX = Constraint(support.ConstraintRx, support.StiffnessRx, v => RotationalStiffness.FromNewtonMetersPerRadian(v)),
                RotationY = Constraint(support.ConstraintRy, support.StiffnessRy, v => RotationalStiffness.FromNewtonMetersPerRadian(v)),
                RotationZ = Constraint(support.ConstraintRz, support.StiffnessRz, v => RotationalStiffness.FromNewtonMetersPerRadian(v))
            }));

        //! A support along a beam, or along an edge of a slab (IsOnSlabEdge); stiffnesses in N/m2 and Nm/rad/m.
        public bool CreateLineSupport(LineSupport support)
        {
            // The flag picks what the support is attached to: a slab edge with its EdgeIndex, or a
            // beam. Either way the stiffnesses go through the same Constraint helper, with
            // per-length units.
            if (support.IsOnSlabEdge)
            {
                // The member id is looked up among slabs only, so a beam's id here logs "no slab"
                // and returns false.
                return With(Find<StructuralSurfaceMember>(support.Member, "slab"), slab => Add(new StructuralEdgeConnection
                {
                    Id = support.Id,
                    Name = support.Name,
                    Member2D = slab,
                    Edge = support.EdgeIndex,
                    CoordinateSystem = (CoordinateSystem)support.CoordinationSystem,
                    CoordinateDefinition = Coordinates(support.CoordinateDefinition),
                    Origin = Origin(support.Origin),
                    StartPointRelative = support.StartPoint,
                    EndPointRelative = support.EndPoint,
                    TranslationX = Constraint(support.ConstraintX, support.StiffnessX, v => Pressure.FromPascals(v)),
                    TranslationY = Constraint(support.ConstraintY, support.StiffnessY, v => Pressure.FromPascals(v)),
                    TranslationZ = Constraint(support.ConstraintZ, support.StiffnessZ, v => Pressure.FromPascals(v)),
                    RotationX = Constraint(support.ConstraintRx, support.StiffnessRx, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v)),
                    RotationY = Constraint(support.ConstraintRy, support.StiffnessRy, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v)),
                    RotationZ = Constraint(support.ConstraintRz, support.StiffnessRz, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v))
                }));
            }

            // The member id is looked up among beams only; the rest mirrors the slab-edge branch
            // without Member2D and Edge.
            return With(Find<StructuralCurveMember>(support.Member, "beam"), beam => Add(new StructuralCurveConnection
            {
                Id = support.Id,
                Name = support.Name,
                Member = beam,
                CoordinateSystem = (CoordinateSystem)support.CoordinationSystem,
                CoordinateDefinition = Coordinates(support.CoordinateDefinition),
                Origin = Origin(support.Origin),
                StartPointRelative = support.StartPoint,
                EndPointRelative = support.EndPoint,
                TranslationX = Constraint(support.ConstraintX, support.StiffnessX, v => Pressure.FromPascals(v)),
                TranslationY = Constraint(support.ConstraintY, support.StiffnessY, v => Pressure.FromPascals(v)),
                TranslationZ = Constraint(support.ConstraintZ, support.StiffnessZ, v => Pressure.FromPascals(v)),
                RotationX = Constraint(support.ConstraintRx, support.StiffnessRx, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v)),
                RotationY = Constraint(support.ConstraintRy, support.StiffnessRy, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v)),
                RotationZ = Constraint(support.ConstraintRz, support.StiffnessRz, v => RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(v))
            }));
        }

        //! Type is the kind of load group (LoadGroupType: permanent 0, ...).
        public bool CreateLoadGroup(StructureModelDefinition.LoadGroup loadGroup) =>
            Add(new StructuralLoadGroup { Id = loadGroup.Id, Name = loadGroup.Name, LoadGroupType = (LoadGroupType)loadGroup.Type });

        //! ActionType and LoadCaseType are the analysis model's ActionType and LoadCaseType.
        public bool CreateLoadCase(LoadCase loadCase) =>
            With(Find<StructuralLoadGroup>(loadCase.LoadGroupId, "load group"), loadGroup => Add(new StructuralLoadCase
            {
                Id = loadCase.Id,
                Name = loadCase.Name,
                ActionType = (ActionType)loadCase.ActionType,
                LoadGroup = loadGroup,
                LoadType = (LoadCaseType)loadCase.LoadCaseType
            }));

        //! Each item is a load case with its coefficient.
        public bool CreateCombination(Combination combination)
        {
            // A null content counts as empty. ToList runs every lookup first, so each missing load
            // case is logged, not just the first one.
            var items = (combination.CombinationContent ?? new List<CombinationItem>())
                .Select(item => new { LoadCase = Find<StructuralLoadCase>(item.LoadCase, "load case"), item.Coefficient }).ToList();
            // An empty list passes All, so a combination without items is added. The category is
            // mapped by member name rather than by number, so an OpenAPI name the analysis model
            // lacks makes Enum.Parse throw ArgumentException.
            return items.All(item => item.LoadCase != null) && Add(new StructuralLoadCombination(combination.Id, combination.Name,
                (LoadCaseCombinationCategory)Enum.Parse(typeof(LoadCaseCombinationCategory), combination.Category.ToString()),
                items.Select(item => new StructuralLoadCombinationData(item.LoadCase, item.Coefficient, 1.0)).ToList())
            {
                // Mapped by name like the category, with the same ArgumentException when a name
                // has no counterpart.
                NationalStandard = (LoadCaseCombinationStandard)Enum.Parse(typeof(LoadCaseCombinationStandard), combination.NationalStandard.ToString())
            });
        }

        //! A force (N) in a node along a global axis (Direction: ActionDirection, X 0, Y 1, Z 2).
        public bool CreatePointLoadInNode(PointLoadInNode load) =>
            With(Find<StructuralLoadCase>(load.LoadCaseId, "load case"), loadCase =>
                With(Find<StructuralPointConnection>(load.NodeId, "node"), node => Add(new StructuralPointAction<PointStructuralReferenceOnPoint>
                {
                    Id = load.Id,
                    Name = load.Name,
                    LoadCase = loadCase,
                    StructuralReference = new PointStructuralReferenceOnPoint(node),
                    ForceAction = PointForceAction.Fixed,
                    CoordinateSystem = CoordinateSystem.GCS,
                    Direction = (ActionDirection)load.Direction,
                    Value = Force.FromNewtons(load.Value)
                })));

        //! A force (N) at a free point (Dx, Dy, Dz in m); it acts on the members between ValZfrom and ValZto.
        public bool CreatePointLoadFree(PointLoadFree load) =>
            With(Find<StructuralLoadCase>(load.LoadCaseId, "load case"), loadCase => Add(new StructuralPointActionFree
            {
                Id = load.Id,
                Name = load.Name,
                LoadCase = loadCase,
                CoordinateSystem = CoordinateSystem.GCS,
                Direction = (ActionDirection)load.Direction,
                Value = Force.FromNewtons(load.Value),
                X = Length.FromMeters(load.Dx),
                Y = Length.FromMeters(load.Dy),
                Z = Length.FromMeters(load.Dz)
            }));

        //! A uniform load (N/m2) on a slab along a global axis.
        public bool CreateSurfaceLoad(SurfaceLoad load) =>
            With(Find<StructuralLoadCase>(load.LoadCaseId, "load case"), loadCase =>
                With(Find<StructuralSurfaceMember>(load.Member2DId, "slab"), slab => Add(new StructuralSurfaceAction
                {
                    Id = load.Id,
                    Name = load.Name,
                    LoadCase = loadCase,
                    Member2DReference = slab,
                    Direction = (ActionDirection)load.Direction,
                    CoordinateSystem = CoordinateSystem.GCS,
                    Location = ModelExchanger.AnalysisDataModel.Enums.Location.Length,
                    Value = load.Value
                })));

        //! A line load (N/m) along a beam.
        public bool CreateLineLoad(LineLoadOnBeam load) =>
            With(Find<StructuralCurveMember>(load.Member, "beam"), beam => AddLineLoad(load, new CurveStructuralReferenceOnBeam(beam)));

        //! A line load (N/m) along an edge of a slab.
        public bool CreateLineLoad(LineLoadOnSlabEdge load) =>
            With(Find<StructuralSurfaceMember>(load.Member, "slab"), slab => AddLineLoad(load, new CurveStructuralReferenceOnEdge(slab, load.EdgeIndex)));

        /// <summary>
        /// Shared by beam and slab-edge loads; the caller has already found the member and built
        /// the reference, so the load case is checked only after the member is found.
        /// </summary>
        private bool AddLineLoad<TReference>(LineLoadBase load, TReference reference) where TReference : class, ModelExchanger.AnalysisDataModel.Interfaces.ICurveStructuralReference =>
            With(Find<StructuralLoadCase>(load.LoadCase, "load case"), loadCase => Add(new StructuralCurveAction<TReference>
            {
                // Only one pair of start and end points is filled. Relative keeps StartPoint and
                // EndPoint as given, Absolute turns them into metres (1.5 becomes 1.5 m), and the
                // other pair stays null. Projection maps to OnProjected, and anything else to
                // Length.
                Id = load.Id,
                Name = load.Name,
                LoadCase = loadCase,
                StructuralReference = reference,
                ForceAction = CurveForceAction.OnBeam,
                Direction = (ActionDirection)load.Direction,
                Distribution = CurveDistribution.Uniform,
                Value1 = ForcePerLength.FromNewtonsPerMeter(load.Value1),
                Value2 = ForcePerLength.FromNewtonsPerMeter(load.Value2),
                CoordinateSystem = (CoordinateSystem)load.CoordinationSystem,
                Location = load.Location == eLineLoadLocation.Projection ? ModelExchanger.AnalysisDataModel.Enums.Location.OnProjected : ModelExchanger.AnalysisDataModel.Enums.Location.Length,
                CoordinateDefinition = Coordinates(load.CoordinateDefinition),
                Origin = Origin(load.Origin),
                StartPointRelative = load.CoordinateDefinition == eCoordinateDefinition.Relative ? load.StartPoint : (double?)null,
                EndPointRelative = load.CoordinateDefinition == eCoordinateDefinition.Relative ? load.EndPoint : (double?)null,
                StartPointAbsolute = load.CoordinateDefinition == eCoordinateDefinition.Absolute ? Length.FromMeters(load.StartPoint) : (Length?)null,
                EndPointAbsolute = load.CoordinateDefinition == eCoordinateDefinition.Absolute ? Length.FromMeters(load.EndPoint) : (Length?)null
            }));

        //! Publishes the model to the application: it takes the model as its project's.
        public bool RefreshModel_ToJalvaVex()
        {
            // The result of TrySynchronizeModel is not checked; the value returned comes from the
            // publish call below.
            ServiceWrapper.Client.Modifications.TrySynchronizeModel(Model);
            // Mappings are cleared after synchronizing and before publishing, so no lookup made
            // later can use a mapping from before this call.
            MappingTables.ClearMapping();
            // The publish result is what the caller receives.
            return ServiceWrapper.RefreshModel_ToJalvaVex();
        }

        #endregion

        #region Calculation and results

        //! Has the application calculate the result table the key asks for.
        public bool RunCalculation(ResultKey key)
        {
            // A new runner is made for each call and is given this Structure and the wrapper.
            return new CalculationRunner(this, ServiceWrapper).RunCalculation(key);
        }

        //! The results of the calculated project; null when the project has none.
        public ResultsAPI InitializeResultsAPI()
        {
            // Cleared before the attempt, so it is cleared even when no results are found.
            MappingTables.ClearMapping();
            // The wrapper reports whether the project has results and hands out the results API
            // through the out parameter.
            if (!ServiceWrapper.InitializeRAPI(out CXEP_SimpleResultsAPI resultsApi))
            {
                // ResultsApi keeps its earlier value, so the lookups by name still read any
                // results that were stored before.
                return null;
            }

            // Stored for FindBeamDsId, FindSlabDsId and FindNodeDsId.
            ResultsApi = resultsApi;
            // The returned ResultsAPI gets this Structure as well as the raw API.
            return new ResultsAPI(resultsApi, this);
        }

        //! Data-server id of the beam, slab or node of this name in the results; -1 when there is none.
        public int FindBeamDsId(string name) => FindInResults(ResultsApi?.GetBeamNameDict(), name, "beam");

        /// <summary>
        /// Like FindBeamDsId, but over the slab names of the results.
        /// </summary>
        public int FindSlabDsId(string name) => FindInResults(ResultsApi?.GetSlabNameDict(), name, "slab");

        /// <summary>
        /// Like FindBeamDsId, but over the node names of the results.
        /// </summary>
        public int FindNodeDsId(string name) => FindInResults(ResultsApi?.GetNodeNameDict(), name, "node");

        //! Data-server id of the support of this name; -1 when there is none.
        public int FindPointSupportPointDsId(string name) =>
            WithNamed<StructuralPointSupport>(name, support => MappingTables.FindPointSupportPointDsId(support.Id));

        /// <summary>
        /// The name is looked up in the model, not in the results; the model id of the first
        /// support with that name is then mapped to its data-server id.
        /// </summary>
        public int FindLineSupportLineDsId(string name) =>
            WithNamed<StructuralCurveConnection>(name, support => MappingTables.FindLineSupportLineDsId(support.Id));

        /// <summary>
        /// The same as the line support on a beam, but for supports on slab edges.
        /// </summary>
        public int FindLineSupportSurfaceDsId(string name) =>
            WithNamed<StructuralEdgeConnection>(name, support => MappingTables.FindLineSupportSurfaceDsId(support.Id));

        //! Data-server id of the load case, combination, nonlinear combination or class of this id; -1 when there is none.
        public int FindLoadCaseDsId(ApiGuid id) => MappingTables.FindLoadCaseDsId(id);

        /// <summary>
        /// These go straight to the mapping tables; this class adds no logging or checks of its
        /// own.
        /// </summary>
        public int FindCombinationDsId(ApiGuid id) => MappingTables.FindCombinationDsId(id);

        /// <summary>
        /// Delegates to the mapping tables with the id unchanged.
        /// </summary>
        public int FindNonlinearCombinationDsId(ApiGuid id) => MappingTables.FindNonlinearCombinationDsId(id);

        /// <summary>
        /// Delegates to the mapping tables with the id unchanged.
        /// </summary>
        public int FindClassDsId(ApiGuid id) => MappingTables.FindClassDsId(id);

        /// <summary>
        /// Every failure in this class is reported through here, not by throwing.
        /// </summary>
        public void LogError(string message)
        {
            // Needs the wrapper to be set.
            ServiceWrapper.LogError(message);
        }

        #endregion

        #region Support functions

        /// <summary>
        /// The single place where objects enter the model; it returns false instead of throwing on
        /// a clash.
        /// </summary>
        private bool Add(IAnalysisObject item)
        {
            // Scans the whole model, so an id clashes with an object of any type, not only one of
            // the same kind.
            if (Model.Any(existing => existing.Id == item.Id))
            {
                // The name is included to tell which of the two objects was refused.
                LogError($"The model already holds an object with the id {item.Id} ({item.Name}).");
                return false;
            }

            // The model service does the insertion; this class only checks the id first.
            ModelService.AddItemToModel(Model, item);
            // True only once the item has been passed to the model service.
            return true;
        }

        /// <summary>
        /// Returns null and logs when nothing matches; callers pass the result to With, which turns
        /// null into false.
        /// </summary>
        private T Find<T>(ApiGuid id, string what) where T : class, IAnalysisObject
        {
            // A null id matches nothing. Only objects of type T are searched, so a node's id
            // passed as a material id is not found.
            var item = id == null ? null : Model.OfType<T>().FirstOrDefault(existing => existing.Id == (Guid)id);
            // What is a human-readable kind and is used only in the message.
            if (item == null)
            {
                // A null id is written as "(none)" in the message.
                LogError($"The model holds no {what} with the id {(id == null ? "(none)" : (string)id)}.");
            }

            // Null here stops every With that receives it.
            return item;
        }

        /// <summary>
        /// Null when any id is unknown, or else the nodes in the order of the ids.
        /// </summary>
        private List<StructuralPointConnection> FindNodes(ApiGuidArr ids)
        {
            // A null array counts as empty; ToList runs every lookup, so each missing node is
            // logged.
            var nodes = ((ApiGuid[])ids ?? new ApiGuid[0]).Select(id => Find<StructuralPointConnection>(id, "node")).ToList();
            // All is true for an empty list, so a null or empty array gives an empty list, not
            // null; the callers' count checks then return false.
            return nodes.All(node => node != null) ? nodes : null;
        }

        /// <summary>
        /// The action runs only when the item was found, and with &amp;&amp;, its result becomes
        /// the method's result.
        /// </summary>
        private static bool With<T>(T item, Func<T, bool> action) where T : class => item != null && action(item);

        /// <summary>
        /// Finds by name rather than id; the first match in the model order wins if names repeat.
        /// </summary>
        private int WithNamed<T>(string name, Func<T, int> dsId) where T : class, IAnalysisObject
        {
            // Only objects of type T count, so a beam support and a slab-edge support can share a
            // name.
            var item = Model.OfType<T>().FirstOrDefault(existing => existing.Name == name);
            // An unknown name is an error logged here, not an exception.
            if (item == null)
            {
                // The type name goes into the message to tell which kind was searched.
                LogError($"The model holds no {typeof(T).Name} named {name}.");
                // -1 is the "not found" value of all Find methods.
                return -1;
            }

            // The mapping tables turn the model id into the data-server id.
            return dsId(item);
        }

        /// <summary>
        /// Names map data-server id to name; a null map means no results were stored.
        /// </summary>
        private int FindInResults(Dictionary<uint, string> names, string name, string what)
        {
            // ResultsApi?. gives null while no results have been initialized.
            if (names == null)
            {
                // The message names the call the caller still has to make.
                LogError($"No results to find the {what} {name} in: call InitializeResultsAPI first.");
                // The same "not found" value as for an unknown name.
                return -1;
            }

            // Yields the entries whose name matches exactly; the loop returns on the first one, in
            // the dictionary's order.
            foreach (var pair in names.Where(pair => pair.Value == name))
            {
                // The uint key is cast to int to match the -1 convention.
                return (int)pair.Key;
            }

            // Reached only when no entry has that name.
            LogError($"The results hold no {what} named {name}.");
            // The name is not in the results.
            return -1;
        }

        /// <summary>
        /// The constraint type is mapped by name. The stiffness is kept only for Flexible: Flexible
        /// with 5e6 gives 5e6 N/m through the unit function, and Rigid or Free with the same value
        /// give a null stiffness.
        /// </summary>
        private static Constraint<TStiffness?> Constraint<TStiffness>(eConstraintType type, double stiffness, Func<double, TStiffness> unit) where TStiffness : struct =>
            new Constraint<TStiffness?>((ConstraintType)Enum.Parse(typeof(ConstraintType), type.ToString()), type == eConstraintType.Flexible ? unit(stiffness) : (TStiffness?)null);

        /// <summary>
        /// Absolute stays Absolute; every other value becomes Relative.
        /// </summary>
        private static CoordinateDefinition Coordinates(eCoordinateDefinition definition) =>
            definition == eCoordinateDefinition.Absolute ? CoordinateDefinition.Absolute : CoordinateDefinition.Relative;

        /// <summary>
        /// FromEnd becomes End; every other value becomes Start.
        /// </summary>
        private static Origin Origin(eLineOrigin origin) =>
            origin == eLineOrigin.FromEnd ? ModelExchanger.AnalysisDataModel.Enums.Origin.End : ModelExchanger.AnalysisDataModel.Enums.Origin.Start;

        #endregion
    }
}
