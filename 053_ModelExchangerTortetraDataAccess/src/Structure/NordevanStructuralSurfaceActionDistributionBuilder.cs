/*
 * Builds surface action distributions (load panels) from an edge outline, optional 1D members and
 * a load-panel type. The LCS values are fixed as user-defined. The constructor sets a default
 * closed triangle of three line edges. CreateModel sets the node, edge and beam selection types to
 * All only when at least one 1D member is present. With no members, those three properties keep
 * whatever the model type gives them.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public sealed class NordevanStructuralSurfaceActionDistributionBuilder : BuilderBase<NordevanStructuralSurfaceActionDistribution, NordevanStructuralSurfaceActionDistributionBuilder>
{
    protected override string NamePrefix { get; } = "LP";

    IEnumerable<Curve> edges;

    /// <summary>
    /// Starts empty, so by default the All selection block in CreateModel is skipped.
    /// </summary>
    IEnumerable<NordevanStructuralCurveMember> members1D = new List<NordevanStructuralCurveMember>();

    LoadPanelsTypeSurfaceActionDistribution loadPanelsType = LoadPanelsTypeSurfaceActionDistribution.Default;

    public NordevanStructuralSurfaceActionDistributionBuilder()
    {
        // Same triangle setup as the rib builder: three nodes, with the edges closing 0→1→2→0.
        var nodes = new NordevanStructuralPointConnectionBuilder().WithXYZ(0, 0, 0).QuickBuild(3, 1).ToArray();
        edges = new[] { new Curve(CurveGeometricalShape.Line, nodes[0], nodes[1]), new Curve(CurveGeometricalShape.Line, nodes[1], nodes[2]), new Curve(CurveGeometricalShape.Line, nodes[2], nodes[0]) };
    }

    protected override NordevanStructuralSurfaceActionDistribution CreateModel()
    {
        var res = new NordevanStructuralSurfaceActionDistribution()
        {
            LoadPanelsType = loadPanelsType,
            Name = Name,
            Layer = "Layer 2",
            Edges = edges,
            LCSType = Member2DLCSType.UserUDEF,
            LCSRotation = 1,
            LCSVectX = 2,
            LCSVectY = 3,
            LCSVectZ = 4,
            Members1D = members1D,
            Id = Id
        };

        // Count() walks the whole sequence on each build. A non-empty sequence sets all three
        // selections together, never just one.
        if (res.Members1D.Count() != 0)
        {
            res.TypeSelectionNodes = TypeSelectionSurfaceActionDistribution.All;
            res.TypeSelectionEdges = TypeSelectionSurfaceActionDistribution.All;
            res.TypeSelectionBeams = TypeSelectionSurfaceActionDistribution.All;
        }

        return res;
    }

    public NordevanStructuralSurfaceActionDistributionBuilder WithLoadPanelsType(LoadPanelsTypeSurfaceActionDistribution loadPanelsTypeIn)
    {
        loadPanelsType = loadPanelsTypeIn;
        return this;
    }

    /// <summary>
    /// Replaces the default triangle completely; the new edges are stored as given, without being
    /// checked or copied.
    /// </summary>
    public NordevanStructuralSurfaceActionDistributionBuilder WithEdges(IEnumerable<Curve> value)
    {
        edges = value;
        return this;
    }

    /// <summary>
    /// Whether the selection types are set depends on this sequence, so giving an empty one here
    /// brings back the default behaviour.
    /// </summary>
    public NordevanStructuralSurfaceActionDistributionBuilder WithMembers1D(IEnumerable<NordevanStructuralCurveMember> members1DIn)
    {
        members1D = members1DIn;
        return this;
    }
}
