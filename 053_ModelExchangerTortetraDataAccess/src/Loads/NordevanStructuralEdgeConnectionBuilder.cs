/*
 * Builds a structural edge connection on a slab edge with a fixed mix of constraints. The target
 * is exactly one of a surface, an opening or a region. Each of the three reference methods sets
 * its own field and nulls the other two, so the last one called wins. The edge index is set
 * separately and survives those calls.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

public class NordevanStructuralEdgeConnectionBuilder : BuilderBase<NordevanStructuralEdgeConnection,
    NordevanStructuralEdgeConnectionBuilder>
{
    #region Attributes

    /// <summary>
    /// A default surface is built when the builder is created, so without a reference call the
    /// connection sits on that surface with opening and region null.
    /// </summary>
    private NordevanStructuralSurfaceMember surface = new NordevanStructuralSurfaceMemberBuilder().Build();

    private NordevanStructuralSurfaceMemberOpening opening = null;

    private NordevanStructuralSurfaceMemberRegion region = null;

    /// <summary>
    /// Defaults to 1. WithEdge stores any int unchanged.
    /// </summary>
    private int edge = 1;

    #endregion


    #region Input parameters

    protected override string NamePrefix { get; } = "SEC";

    #endregion


    #region Implementation

    /// <summary>
    /// Elastic constraints carry nonzero stiffness here (translation X 25.0, translation Y 75.0,
    /// rotation Z 25.0), while Free and Fixed ones carry 0.0. The connection spans relative
    /// positions 0.5 to 0.75 measured from the edge start.
    /// </summary>
    protected override NordevanStructuralEdgeConnection CreateModel()
    {
        var result = new NordevanStructuralEdgeConnection
        {
            Id = Id,
            Name = Name,
            Edge = edge,
            Member2D = surface,
            Member2DOpening = opening,
            Member2DRegion = region,
            TranslationXType = ConstraintType.Elastic,
            TranslationXStiffness = 25.0,
            TranslationYType = ConstraintType.Elastic,
            TranslationYStiffness = 75.0,
            TranslationZType = ConstraintType.Free,
            TranslationZStiffness = 0.0,
            RotationXType = ConstraintType.Fixed,
            RotationXStiffness = 0.0,
            RotationYType = ConstraintType.Free,
            RotationYStiffness = 0.0,
            RotationZType = ConstraintType.Elastic,
            RotationZStiffness = 25.0,
            CoordinateDefinition = CoordinateDefinition.Relative,
            Origin = Origin.Start,
            StartPoint = 0.5,
            EndPoint = 0.75
        };

        return result;
    }

    #endregion

    #region Reference members

    public NordevanStructuralEdgeConnectionBuilder With2DMember(NordevanStructuralSurfaceMember data)
    {
        surface = data;
        opening = null;
        region = null;
        return this;
    }

    public NordevanStructuralEdgeConnectionBuilder WithRegion(NordevanStructuralSurfaceMemberRegion data)
    {
        surface = null;
        opening = null;
        region = data;
        return this;
    }

    public NordevanStructuralEdgeConnectionBuilder WithOpening(NordevanStructuralSurfaceMemberOpening data)
    {
        surface = null;
        region = null;
        opening = data;
        return this;
    }


    #endregion

    public NordevanStructuralEdgeConnectionBuilder WithEdge(int data)
    {
        edge = data;
        return this;
    }
}
