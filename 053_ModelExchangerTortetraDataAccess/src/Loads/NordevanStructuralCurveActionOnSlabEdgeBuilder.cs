/*
 * Assembles an action-on-slab-edge load model: CreateModel joins the current reference fields and
 * edge index with fixed FZ force values. The target can be a surface, an opening or a region.
 * WithRegion, WithOpening and WithReference each keep exactly one of those three and also clear
 * the curve edge. WithCurveEdge clears nothing, so its position in the call chain matters.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

public class NordevanStructuralCurveActionOnSlabEdgeBuilder :
    BuilderBase<NordevanStructuralCurveActionOnSlabEdge, NordevanStructuralCurveActionOnSlabEdgeBuilder>
{
    #region Attributes

    /// <summary>
    /// Default surface and load case come from their own builders at construction, so a plain Build
    /// has both set while opening, region and curve edge stay null.
    /// </summary>
    private NordevanStructuralSurfaceMember surface = new NordevanStructuralSurfaceMemberBuilder().Build();

    private NordevanStructuralSurfaceMemberOpening opening = null;

    private NordevanStructuralSurfaceMemberRegion region = null;

    private NordevanStructuralLoadCase loadCase = new NordevanStructuralLoadCaseBuilder().Build();

    private NordevanStructuralCurveEdge curveEdge;

    /// <summary>
    /// Edge index passed to the model unchanged. It defaults to 1, and WithEdge accepts any int.
    /// </summary>
    private int edgeIndex = 1;

    #endregion


    #region Input parameters

    protected override string NamePrefix { get; } = "EF";

    #endregion


    #region Implementation

    /// <summary>
    /// Apart from Id, Name, the load case, the edge index and the four reference fields, all values
    /// are constants, such as Value2 7.3 and eccentricities 5.3 and 9.3.
    /// </summary>
    protected override NordevanStructuralCurveActionOnSlabEdge CreateModel()
    {
        var result = new NordevanStructuralCurveActionOnSlabEdge
        {
            Id = Id,
            Name = Name,
            Surface = surface,
            LoadCase = loadCase,
            Type = ActionLoadType.LOAD_TYPE_CONCENTRATED,
            Direction = ActionDirection.FZ,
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
            Edge = edgeIndex,
            InternalEdge = curveEdge,
            Opening = opening,
            Region = region
        };

        return result;
    }

    #endregion

    #region Reference members

    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithLoadCase(NordevanStructuralLoadCase data)
    {
        loadCase = data;
        return this;
    }

    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithOpening(NordevanStructuralSurfaceMemberOpening data)
    {
        surface = null;
        curveEdge = null;
        opening = data;
        region = null;
        return this;
    }

    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithRegion(NordevanStructuralSurfaceMemberRegion data)
    {
        surface = null;
        curveEdge = null;
        opening = null;
        region = data;
        return this;
    }

    /// <summary>
    /// Unlike its counterpart in the moment builder, this also clears the curve edge.
    /// </summary>
    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithReference(NordevanStructuralSurfaceMember data)
    {
        surface = data;
        curveEdge = null;
        opening = null;
        region = null;
        return this;
    }

    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithEdge(int data)
    {
        edgeIndex = data;
        return this;
    }

    #endregion

    /// <summary>
    /// Sets only the curve edge: WithRegion(r).WithCurveEdge(c) leaves both r and c on the model,
    /// while WithCurveEdge(c).WithRegion(r) drops c.
    /// </summary>
    public NordevanStructuralCurveActionOnSlabEdgeBuilder WithCurveEdge(NordevanStructuralCurveEdge data)
    {
        curveEdge = data;
        return this;
    }
}
