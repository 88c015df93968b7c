/*
 * Assembles one fixed sample structural model and returns it, with the model and project
 * information added only on request. A single method creates every object through its builder.
 * Later objects take earlier ones as references: nodes feed curves, curves feed beams, slabs and
 * ribs, and slabs feed openings, regions and loads. The order of creation therefore follows those
 * dependencies. After that, each group is passed to the model's Add as an INordevanObject array.
 * Several objects are adjusted after Build and before they are added, so those assignments must
 * stay ahead of the Add calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using ModelExchanger.AnalysisDataModel.DataBuilders.SubTypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Connections;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.ModelInfo;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders
{
    /// <summary>
    /// Has no fields, so each call to CreateModel starts from new builder instances and returns a
    /// model that shares no objects with earlier calls.
    /// </summary>
    public class NordevanModelBuilder
    {
        /// <summary>
        /// addModelInfo defaults to false; only when it is true are the model information and
        /// project information objects appended after all other groups.
        /// </summary>
        public DataModelDataAccess.NordevanModel CreateModel(bool addModelInfo = false)
        {

            #region Prepare Objects for Model Building

            // Order matters here: index 0 is the steel material and index 1 the concrete one, and
            // sections, slabs and proxy elements pick a material by that index.
            var nordevanMat = new[]
            {
                new NordevanMaterialBuilder().WithName("Mat1 [S235]").WithType(MaterialType.Steel).Build(),
                new NordevanMaterialBuilder().WithName("Mat2 [C25/11]").WithType(MaterialType.Concrete).Build()
            };

            // SC1 takes the steel material and SC2 the concrete one; beams and ribs use only SC1,
            // while the varying segments use both.
            var nordevanSections = new[]
            {
                new NordevanStructuralCrossSectionBuilder().WithName("SC1").WithMaterial(nordevanMat[0]).Build(),
                new NordevanStructuralCrossSectionBuilder().WithName("SC2").WithMaterial(nordevanMat[1]).Build()
            };

            // Each subsoil is paired by index with one surface connection further down: Gravel
            // with S1 and Gravel2 with S2.
            var nordevanSubsoil = new[]
            {
                new NordevanSubsoilBuilder().WithName("Gravel").Build(),
                new NordevanSubsoilBuilder().WithName("Gravel2").Build(),
            };

            // The result must hold at least six nodes, because support Sn2 indexes nodes[5] and
            // moment M2 indexes nodes[4].
            var nordevanNodes = new NordevanStructuralPointConnectionBuilder().QuickBuild(12).ToArray();

            // The same curves value goes to the beams, to both slabs and to the ribs, so all of
            // these members are built over one shared set of curves.
            var curves = new NordevanCurveBuilder().WithNodes(nordevanNodes).QuickBuild(3);
            // All four beams use SC1; at least four are needed because beam 3 is given a varying
            // definition later.
            var nordevanBeams = new NordevanStructuralCurveMemberBuilder()
                .WithCrossSection(nordevanSections[0])
                .WithCurves(curves).QuickBuild(4).ToArray();

            // Set after Build, so it replaces whatever the builder assigned, and only for beam 2;
            // the other beams keep the builder's value.
            nordevanBeams[2].LCSType = CurveLCSType.InFlow;
            // Kept so the varying definition can be attached once varyingBeams exist, because
            // those depend on segments that are built much later.
            var nordevanBeam3 = nordevanBeams[3];

            // S1 has no WithThickness call, so it keeps the builder's default thickness. S2 gets a
            // linearly varying thickness, with 1563.3 tied to nodes[0] and 210 tied to nodes[1].
            var nordevanSlabs = new[]
            {
                new NordevanStructuralSurfaceMemberBuilder()
                    .WithName("S1").WithCurves(curves).WithMaterial(nordevanMat[0]).Build(),
                new NordevanStructuralSurfaceMemberBuilder()
                    .WithName("S2").WithCurves(curves).WithMaterial(nordevanMat[1])
                    .WithThickness(MemberThicknessBuilder<NordevanStructuralPointConnection>.Setup()
                        .WithThickness(SurfaceDistributionVarying.Linear, 1563.3, nordevanNodes[0], 210, nordevanNodes[1]).Build())
                    .Build()
            };

            // All three ribs sit on slab S1 and use section SC1; the loads below use only ribs 0
            // and 1.
            var nordevanRibs = new NordevanStructuralCurveMemberRibBuilder()
                .WithCrossSection(nordevanSections[0])
                .WithCurves(curves)
                .WithMember2D(nordevanSlabs[0])
                .QuickBuild(3)
                .ToArray();

            // Only LG1 is given to load cases; LG2 is still added to the model, but no case
            // belongs to it.
            var nordevanLoadGroups = new[]
            {
                new NordevanStructuralLoadGroupBuilder().WithName("LG1").Build(),
                new NordevanStructuralLoadGroupBuilder().WithName("LG2").Build()
            };

            // Both cases belong to LG1. Most load arrays below pair their first item with LC1 and
            // their second with LC2.
            var nordevanLoadCases = new[]
            {
                new NordevanStructuralLoadCaseBuilder().WithLoadGroup(nordevanLoadGroups[0]).WithName("LC1").Build(),
                new NordevanStructuralLoadCaseBuilder().WithLoadGroup(nordevanLoadGroups[0]).WithName("LC2").Build()
            };

            // Node 0 carries both F1 (LC1) and F2 (LC2), and F3 acts on node 1, so a node may
            // carry several point loads.
            var loadsOnNode = new[]
            {
                new NordevanStructuralPointActionOnNodeBuilder().WithName("F1").WithLoadCase(nordevanLoadCases[0])
                    .WithPoint(nordevanNodes[0]).Build(),
                new NordevanStructuralPointActionOnNodeBuilder().WithName("F2").WithLoadCase(nordevanLoadCases[1])
                    .WithPoint(nordevanNodes[0]).Build(),
                new NordevanStructuralPointActionOnNodeBuilder().WithName("F3").WithLoadCase(nordevanLoadCases[1])
                    .WithPoint(nordevanNodes[1]).Build()
            };

            // Supports reference nodes 0 and 5; node 0 is thus both supported and loaded.
            var supportNodes = new[]
            {
                new NordevanStructuralPointSupportNodeBuilder().WithName("Sn1").WithRef(nordevanNodes[0]).Build(),
                new NordevanStructuralPointSupportNodeBuilder().WithName("Sn2").WithRef(nordevanNodes[5]).Build()
            };

            // These are set after Build and only on Sn2, giving each translation axis a different
            // constraint type; Sn1 keeps whatever the builder set.
            supportNodes[1].TranslationXType = ConstraintType.Elastic;
            supportNodes[1].TranslationYType = ConstraintType.Free;
            supportNodes[1].TranslationZType = ConstraintType.Rigid;

            // Each opening takes its slab's Edges, which exist only after the slab has been built,
            // so this block has to follow the slab array.
            var openings = new[]
            {
                NordevanStructuralSurfaceMemberOpeningBuilder.Setup().WithSurface(nordevanSlabs[0]).WithCurves(nordevanSlabs[0].Edges)
                    .Build(),
                NordevanStructuralSurfaceMemberOpeningBuilder.Setup().WithSurface(nordevanSlabs[1]).WithCurves(nordevanSlabs[1].Edges)
                    .Build()
            };

            // Each region reuses its own slab's Material, so a region always matches the material
            // of the slab it lies in.
            var regions = new[]
            {
                NordevanStructuralSurfaceMemberRegionBuilder.Setup().WithSurface(nordevanSlabs[0]).WithCurves(nordevanSlabs[0].Edges)
                    .WithMaterial(nordevanSlabs[0].Material).Build(),
                NordevanStructuralSurfaceMemberRegionBuilder.Setup().WithSurface(nordevanSlabs[1]).WithCurves(nordevanSlabs[1].Edges)
                    .WithMaterial(nordevanSlabs[1].Material).Build()
            };

            // The three edge connections hang on different host kinds: the slab S1 edge 1, opening
            // 1 edge 3 and region 0 edge 3.
            var sections = new[]
            {
                new NordevanStructuralEdgeConnectionBuilder().WithName("Sec1").With2DMember(nordevanSlabs[0]).WithEdge(1).Build(),
                new NordevanStructuralEdgeConnectionBuilder().WithName("Sec2").WithOpening(openings[1]).WithEdge(3).Build(),
                new NordevanStructuralEdgeConnectionBuilder().WithName("Sec3").WithRegion(regions[0]).WithEdge(3).Build()
            };

            // The names F1 and F2 also appear on node loads and rib loads, so names are not unique
            // across object types in this model.
            var fBeams = new[]
            {
                new NordevanStructuralCurveActionOnBeamBuilder().WithName("F1").WithReference(nordevanBeams[0])
                    .WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionOnBeamBuilder().WithName("F2").WithReference(nordevanBeams[1])
                    .WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Line loads on ribs 0 and 1, with the same LC1 and LC2 pairing as the beam loads.
            var fRibs = new[]
            {
                new NordevanStructuralCurveActionOnRibBuilder().WithName("F1").WithReference(nordevanRibs[0])
                    .WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionOnRibBuilder().WithName("F2").WithReference(nordevanRibs[1])
                    .WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Line loads on slab edges reference the whole slab rather than an edge index.
            var fEdges = new[]
            {
                new NordevanStructuralCurveActionOnSlabEdgeBuilder().WithName("Fedge1").WithReference(nordevanSlabs[0])
                    .WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionOnSlabEdgeBuilder().WithName("Fedge2").WithReference(nordevanSlabs[1])
                    .WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Free point actions are given only a name and a load case, with no node, member or
            // surface to attach to.
            var fFree = new[]
            {
                new NordevanStructuralPointActionFreeBuilder().WithName("SPA1").WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralPointActionFreeBuilder().WithName("SPA2").WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Edge links go to slab S1 edge 1 and slab S2 edge 2.
            var connection = new[]
            {
                new NordevanRelConnectsSurfaceEdgeBuilder().WithName("L01").WithReference(nordevanSlabs[0]).WithEdge(1).Build(),
                new NordevanRelConnectsSurfaceEdgeBuilder().WithName("L02").WithReference(nordevanSlabs[1]).WithEdge(2).Build()
            };
            // H2 and H3 both reference beams[1], so one beam can have more than one such
            // connection.
            var connections2 = new[]
            {
                new NordevanRelConnectsStructuralMemberBuilder().WithName("H1").WithReference(nordevanBeams[0])
                .Build(),
                new NordevanRelConnectsStructuralMemberBuilder().WithName("H2").WithReference(nordevanBeams[1])
                .Build(),
                new NordevanRelConnectsStructuralMemberBuilder().WithName("H3").WithReference(nordevanBeams[1])
                .Build()
            };

            // M1 adds a moment to node 0, which already carries F1 and F2; M2 acts on node 4.
            var fMoments = new[]
            {
                new NordevanStructuralPointMomentOnNodeBuilder().WithName("M1").WithLoadCase(nordevanLoadCases[0])
                    .WithPoint(nordevanNodes[0]).Build(),
                new NordevanStructuralPointMomentOnNodeBuilder().WithName("M2").WithLoadCase(nordevanLoadCases[1])
                    .WithPoint(nordevanNodes[4]).Build()
            };

            // Slab S1 rests on Gravel and slab S2 on Gravel2, paired by matching index.
            var fSurfaces = new[]
            {
                new NordevanStructuralSurfaceConnectionBuilder().WithName("SS1").WithSurface(nordevanSlabs[0])
                    .WithSubsoil(nordevanSubsoil[0]).Build(),
                new NordevanStructuralSurfaceConnectionBuilder().WithName("SS2").WithSurface(nordevanSlabs[1])
                    .WithSubsoil(nordevanSubsoil[1]).Build()
            };

            // Layers are created directly rather than through a builder, so their NordevanId values (0
            // and 1) are set by hand and must stay distinct.
            var layers = new[]
            {
                new NordevanLayer {Name = "Blue", NordevanId = 0},
                new NordevanLayer {Name = "Black", NordevanId = 1}
            };

            // One curve connection attaches to a beam and the other to a rib, so the two builder
            // methods cover both kinds of 1D member.
            var nordevanCurveMembers = new[]
            {
                NordevanStructuralCurveConnectionBuilder.Setup().WithMember(nordevanBeams[0]).Build(),
                NordevanStructuralCurveConnectionBuilder.Setup().WithMemberRib(nordevanRibs[0]).Build()
            };

            // Each combination holds a single load case with two numeric values: 125.0 and 66.6
            // for LC1, 1.6 and 0.5698 for LC2.
            var nordevanLoadCombinations = new[]
            {
                NordevanStructuralLoadCombinationBuilder.Setup().WithCombination(nordevanLoadCases[0], 125.0, 66.6).Build(),
                NordevanStructuralLoadCombinationBuilder.Setup().WithCombination(nordevanLoadCases[1], 1.6, 0.5698).Build(),
            };

            // Each rigid link joins a pair of nodes, 0–1 and 2–3, passed as a list.
            var nordevanRigidLinks = new[]
            {
                NordevanRelConnectsRigidLinkBuilder.Setup()
                    .WithNodes(new List<NordevanStructuralPointConnection> {nordevanNodes[0], nordevanNodes[1]}).Build(),
                NordevanRelConnectsRigidLinkBuilder.Setup()
                    .WithNodes(new List<NordevanStructuralPointConnection> {nordevanNodes[2], nordevanNodes[3]}).Build()
            };

            // Moment line loads on beams 0 and 1, matching the force loads in fBeams.
            var fMomentBeam = new[]
            {
                new NordevanStructuralCurveActionMomentOnBeamBuilder().WithName("MomentOnBeam1").WithReference(nordevanBeams[0])
                    .WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionMomentOnBeamBuilder().WithName("MomentOnBeam2").WithReference(nordevanBeams[1])
                    .WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Moment line loads on ribs 0 and 1, matching fRibs.
            var fMomentRib = new[]
            {
                new NordevanStructuralCurveActionMomentOnRibBuilder().WithName("MomentOnRib1").WithReference(nordevanRibs[0])
                    .WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionMomentOnRibBuilder().WithName("MomentOnRib2").WithReference(nordevanRibs[1])
                    .WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Moment line loads on whole slabs S1 and S2, matching fEdges.
            var fMomentEdge = new[]
            {
                new NordevanStructuralCurveActionMomentOnSlabEdgeBuilder().WithName("MomentOnEdge1")
                    .WithReference(nordevanSlabs[0]).WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralCurveActionMomentOnSlabEdgeBuilder().WithName("MomentOnEdge2")
                    .WithReference(nordevanSlabs[1]).WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Thermal actions on whole slabs, one per slab and load case.
            var fThermalSurface = new[]
            {
                new NordevanStructuralSurfaceActionThermalBuilder().WithName("SurfaceActionsThermal_01")
                    .WithSurface(nordevanSlabs[0]).WithLoadCase(nordevanLoadCases[0]).Build(),
                new NordevanStructuralSurfaceActionThermalBuilder().WithName("SurfaceActionsThermal_02")
                    .WithSurface(nordevanSlabs[1]).WithLoadCase(nordevanLoadCases[1]).Build()
            };

            // Node 0 is linked to slab S1 with the value 1, and node 3 to slab S2 with the value
            // 2.
            var nordevanRigidMembers = new[]
            {
                NordevanRelConnectsRigidMemberBuilder.Setup().AsConnectionBetweenNodeSurface(nordevanNodes[0], nordevanSlabs[0], 1)
                    .Build(),
                NordevanRelConnectsRigidMemberBuilder.Setup().AsConnectionBetweenNodeSurface(nordevanNodes[3], nordevanSlabs[1], 2)
                    .Build(),
            };

            // Proxy elements are given only a material, one per material in index order.
            var proxyElements = new[]
            {
                NordevanStructuralProxyElementBuilder.Setup().WithMaterial(nordevanMat[0]).Build(),
                NordevanStructuralProxyElementBuilder.Setup().WithMaterial(nordevanMat[1]).Build()
            };

            // Storey heights go in as UnitsNet Length values, 3 m and 6 m.
            var storeys = new[]
            {
                NordevanStructuralStoreyBuilder.Setup().WithHeight(Length.FromMeters(3.0)).Build(),
                NordevanStructuralStoreyBuilder.Setup().WithHeight(Length.FromMeters(6.0)).Build(),
            };

            // The first segment takes both sections, and the second takes only SC2. Their spans of
            // 0.25 and 0.75 add up to 1.0.
            var segments = new[]
            {
                NordevanArbitraryDefinitionSegmentBuilder.Setup().WithCrossSections(nordevanSections[0], nordevanSections[1])
                    .WithAlignment(CurveAlignment.RightMiddle).WithSpan(0.25).Build(),
                NordevanArbitraryDefinitionSegmentBuilder.Setup().WithCrossSection(nordevanSections[1])
                    .WithAlignment(CurveAlignment.NoPosition).WithSpan(0.75).Build()
            };

            // Both varying beams receive the same segments array instance, so a change made to a
            // segment shows in both.
            var varyingBeams = new[]
            {
                NordevanStructuralCurveMemberVaryingBuilder.Setup().WithSegments(segments).Build(),
                NordevanStructuralCurveMemberVaryingBuilder.Setup().WithSegments(segments).Build()
            };

            // nordevanBeam3 is the same object as nordevanBeams[3], so this assignment changes the
            // array entry that is added to the model below.
            nordevanBeam3.ArbitraryDefinition = varyingBeams[0];

            // Beam 0 appears in both crosses, paired once with beam 1 and once with beam 2.
            var nordevanRigidCrosses = new[]
            {
                NordevanRelConnectsRigidCrossBuilder.Setup().WithMembers(nordevanBeams[0], nordevanBeams[1]).Build(),
                NordevanRelConnectsRigidCrossBuilder.Setup().WithMembers(nordevanBeams[0], nordevanBeams[2]).Build()
            };

            // A constant thermal load of 20 on beam 0 under LC1, and one of 30 on rib 0 under LC2,
            // built through two separate builder methods.
            var fThermalMembers = new[]
            {
                NordevanStructuralCurveActionThermalBuilder.Setup().WithLoadCase(nordevanLoadCases[0])
                    .AsConstantLoadOnBeam(nordevanBeams[0], 20).Build(),
                NordevanStructuralCurveActionThermalBuilder.Setup().WithLoadCase(nordevanLoadCases[1])
                    .AsConstantLoadOnRib(nordevanRibs[0], 30).Build(),
            };

            // Both distributions take their slab's edges. Only the second also lists beam 1 as a
            // 1D member, and a surface load below uses that one.
            var distributions = new[]
            {
                NordevanStructuralSurfaceActionDistributionBuilder.Setup()
                    .WithEdges(nordevanSlabs[0].Edges)
                    .Build(),
                NordevanStructuralSurfaceActionDistributionBuilder.Setup()
                    .WithEdges(nordevanSlabs[1].Edges)
                    .WithMembers1D(new[] { nordevanBeams[1] })
                    .Build(),
            };


            // Typed as INordevanObject[] because it mixes force and moment edge actions; each load is
            // tied to an opening or a region rather than to a slab edge.
            var fSurfaceEccentricity = new INordevanObject[]
            {
                NordevanStructuralCurveActionOnSlabEdgeBuilder.Setup()
                    .WithName("LF_opening_1")
                    .WithOpening(openings[0])
                    .WithLoadCase(nordevanLoadCases[0])
                    .Build(),
                NordevanStructuralCurveActionOnSlabEdgeBuilder.Setup()
                    .WithName("LF_opening_2")
                    .WithOpening(openings[1])
                    .WithLoadCase(nordevanLoadCases[1])
                    .Build(),
                NordevanStructuralCurveActionOnSlabEdgeBuilder.Setup()
                    .WithName("LF_region_1")
                    .WithRegion(regions[0])
                    .WithLoadCase(nordevanLoadCases[0])
                    .Build(),
                NordevanStructuralCurveActionOnSlabEdgeBuilder.Setup()
                    .WithName("LF_region_2")
                    .WithRegion(regions[1])
                    .WithLoadCase(nordevanLoadCases[1])
                    .Build(),
                NordevanStructuralCurveActionMomentOnSlabEdgeBuilder.Setup()
                    .WithName("LM_opening_1")
                    .WithOpening(openings[0])
                    .WithLoadCase(nordevanLoadCases[0])
                    .Build(),
                NordevanStructuralCurveActionMomentOnSlabEdgeBuilder.Setup()
                    .WithName("LM_opening_2")
                    .WithOpening(openings[1])
                    .WithLoadCase(nordevanLoadCases[1])
                    .Build(),
                NordevanStructuralCurveActionMomentOnSlabEdgeBuilder.Setup()
                    .WithName("LM_region_1")
                    .WithRegion(regions[0])
                    .WithLoadCase(nordevanLoadCases[0])
                    .Build(),
                NordevanStructuralCurveActionMomentOnSlabEdgeBuilder.Setup()
                    .WithName("LM_region_2")
                    .WithRegion(regions[1])
                    .WithLoadCase(nordevanLoadCases[1])
                    .Build(),
            };


            // The three surface loads target a slab, region 1 and distribution 1. The array is
            // already typed INordevanObject[], so it goes to Add without a projection.
            var loads = new INordevanObject[]
            {
                NordevanStructuralSurfaceActionBuilder.Setup()
                    .WithSurface(nordevanSlabs[0])
                    .WithLoadCase(nordevanLoadCases[0])
                .Build(),
                NordevanStructuralSurfaceActionBuilder.Setup()
                    .WithRegion(regions[1])
                    .WithLoadCase(nordevanLoadCases[1])
                    .Build(),
                NordevanStructuralSurfaceActionBuilder.Setup()
                    .WithDistribution(distributions[1])
                    .WithLoadCase(nordevanLoadCases[0])
                    .Build()
            };


            // The first generated load is Continuous with Q set to 5 on slab S1. The second is
            // TrapezoidalRib with Coeff1 set to 3.00 on slab S2.
            var loadsGenerated = new INordevanObject[]
            {
                NordevanStructuralGeneratedSurfaceActionBuilder.Setup()
                    .WithLoadCase(nordevanLoadCases[0])
                    .WithMember2D(nordevanSlabs[0])
                    .WithType(ActionLoadType.Continuous)
                    .WithQ(5)
                    .Build(),
                NordevanStructuralGeneratedSurfaceActionBuilder.Setup()
                    .WithLoadCase(nordevanLoadCases[1])
                    .WithMember2D(nordevanSlabs[1])
                    .WithType(ActionLoadType.TrapezoidalRib)
                    .WithCoeff1(3.00)
                    .Build()
            };

            #endregion


            // Objects are added group by group, each array cast to INordevanObject because Add takes
            // that element type; the order runs roughly from layers and libraries through
            // structure to loads, so referenced objects mostly enter before what points to them.
            var nordevanModel = new DataModelDataAccess.NordevanModel();

            // Layers go in first because they are the only group here built without a builder.
            nordevanModel.Add(layers.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanMat.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanSections.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanSubsoil.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanNodes.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanBeams.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanSlabs.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanRibs.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanLoadGroups.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanLoadCases.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(loadsOnNode.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(supportNodes.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(sections.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fBeams.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fRibs.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fFree.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(connection.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(connections2.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fMoments.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fSurfaces.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanCurveMembers.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanRigidLinks.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fEdges.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fMomentBeam.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fMomentRib.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fMomentEdge.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fThermalSurface.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanRigidMembers.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(proxyElements.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(storeys.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(varyingBeams.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanLoadCombinations.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(nordevanRigidCrosses.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(fThermalMembers.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(distributions.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(openings.Select(item => (INordevanObject)item).ToArray());
            nordevanModel.Add(regions.Select(item => (INordevanObject)item).ToArray());
            // This array is already typed INordevanObject[], so the Select projection keeps the items
            // as they are and only makes a copy.
            nordevanModel.Add(fSurfaceEccentricity.Select(item => item).ToArray());
            // Both loads and loadsGenerated are declared as INordevanObject[], so they are passed
            // straight to Add.
            nordevanModel.Add(loads);
            nordevanModel.Add(loadsGenerated);
            // When addModelInfo is false, the returned model holds no model or project information
            // object at all.
            if (addModelInfo)
            {
                // Each information object is wrapped in a one-element array because Add takes an
                // array of INordevanObject.
                nordevanModel.Add(new INordevanObject[] { NordevanModelInformationBuilder.Create() });
                nordevanModel.Add(new INordevanObject[] { NordevanProjectInformationBuilder.Create() });
            }

            // The caller gets the filled model. Every object in it was created in this call and is
            // not kept anywhere else by this class.
            return nordevanModel;
        }
    }
}
