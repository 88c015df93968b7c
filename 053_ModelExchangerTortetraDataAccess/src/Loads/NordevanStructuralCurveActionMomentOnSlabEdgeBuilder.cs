/*
 * Assembles a moment-on-slab-edge load model: CreateModel joins the current reference fields, edge
 * index and load case with fixed load values. The chainable With methods change shared fields, so
 * the last call decides which references remain. WithRegion and WithOpening drop the surface and
 * the curve edge. WithReference and WithCurveEdge drop only the region and the opening.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

public class NordevanStructuralCurveActionMomentOnSlabEdgeBuilder :
    BuilderBase<NordevanStructuralCurveActionMomentOnSlabEdge, NordevanStructuralCurveActionMomentOnSlabEdgeBuilder>
{
    #region Attributes

    /// <summary>
    /// A default surface and load case are built once per builder instance, so a model built
    /// without WithReference or WithLoadCase still has both references.
    /// </summary>
    private NordevanStructuralSurfaceMember surface = new NordevanStructuralSurfaceMemberBuilder().Build();

    private NordevanStructuralSurfaceMemberOpening opening = null;

    private NordevanStructuralSurfaceMemberRegion region = null;

    private NordevanStructuralLoadCase loadCase = new NordevanStructuralLoadCaseBuilder().Build();

    /// <summary>
    /// Null by default. Only WithCurveEdge sets it, and a later WithRegion or WithOpening clears it
    /// again.
    /// </summary>
    private NordevanStructuralCurveEdge curveEdge;

    /// <summary>
    /// Edge index copied to the model as is. It starts at 1, and WithEdge does not range-check it.
    /// </summary>
    private int edge = 1;

    #endregion


    #region Input parameters

    protected override string NamePrefix { get; } = "EF";

    #endregion


    #region Implementation

    /// <summary>
    /// Everything except Id, Name, the edge index and the reference fields is a constant here, and
    /// the direction is a moment about X rather than the FZ force used by the plain slab edge
    /// builder.
    /// </summary>
    protected override NordevanStructuralCurveActionMomentOnSlabEdge CreateModel()
    {
        var result = new NordevanStructuralCurveActionMomentOnSlabEdge
        {
            Id = Id,
            Name = Name,
            Surface = surface,
            LoadCase = loadCase,
            Type = ActionLoadType.LOAD_TYPE_CONCENTRATED,
            Direction = MomentDirection.X,
            Distribution = CurveDistribution.Uniform,
            Value2 = 7.3,
            CoordinateSystem = CoordinateSystem.Global,
            Location = Location.Middle,
            CoordinateDefinition = CoordinateDefinition.Relative,
            Origin = Origin.Centre,
            StartPoint = 6.3,
            EndPoint = 5.00,
            EccentricityEy = 5.3,
            EccentricityEz = 9.3,
            Edge = edge,
            InternalEdge = curveEdge,
            Opening = opening,
            Region = region
        };

        return result;
    }

    #endregion

    #region Reference members

    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithRegion(NordevanStructuralSurfaceMemberRegion data)
    {
        surface = null;
        curveEdge = null;
        opening = null;
        region = data;
        return this;
    }

    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithOpening(NordevanStructuralSurfaceMemberOpening data)
    {
        surface = null;
        curveEdge = null;
        region = null;
        opening = data;
        return this;
    }

    #endregion


    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithLoadCase(NordevanStructuralLoadCase data)
    {
        loadCase = data;
        return this;
    }

    /// <summary>
    /// Keeps curveEdge, so a surface and a curve edge can coexist:
    /// WithCurveEdge(c).WithReference(s) leaves both c and s on the model.
    /// </summary>
    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithReference(NordevanStructuralSurfaceMember data)
    {
        surface = data;
        region = null;
        opening = null;
        return this;
    }

    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithEdge(int data)
    {
        edge = data;
        return this;
    }

    /// <summary>
    /// Leaves the surface in place but clears region and opening, so calling it after WithRegion(r)
    /// drops r from the model.
    /// </summary>
    public NordevanStructuralCurveActionMomentOnSlabEdgeBuilder WithCurveEdge(NordevanStructuralCurveEdge data)
    {
        curveEdge = data;
        region = null;
        opening = null;
        return this;
    }
}
