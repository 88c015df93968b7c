/*
 * Builds a curve action on a beam from a reference member and a load case, with every load
 * parameter fixed to a concentrated FZ force of value 7.3 in global coordinates. Both references
 * default to freshly built objects when the builder is created, and the two chainable With methods
 * simply replace them.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

public class NordevanStructuralCurveActionOnBeamBuilder : BuilderBase<NordevanStructuralCurveActionOnBeam,
    NordevanStructuralCurveActionOnBeamBuilder>
{
    #region Attributes

    /// <summary>
    /// Default member built by its own builder, so Build works without WithReference.
    /// </summary>
    private NordevanStructuralCurveMember _ref = new NordevanStructuralCurveMemberBuilder().Build();

    private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

    #endregion

    #region Input parameters

    protected override string NamePrefix { get; } = "LF";

    #endregion


    #region Implementation

    /// <summary>
    /// Only Id, Name, the member and the load case vary between models. StartPoint 6.3, EndPoint
    /// 5.0 and the eccentricities 5.3 and 9.3 are constants.
    /// </summary>
    protected override NordevanStructuralCurveActionOnBeam CreateModel()
    {
        var result = new NordevanStructuralCurveActionOnBeam
        {
            Id = Id,
            Name = Name,
            ReferenceMember = _ref,
            LoadCase = _loadCase,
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
            EccentricityEz = 9.3
        };

        return result;
    }

    #endregion


    public NordevanStructuralCurveActionOnBeamBuilder WithLoadCase(NordevanStructuralLoadCase data)
    {
        _loadCase = data;
        return this;
    }

    /// <summary>
    /// Replaces the member without any check, so passing null puts a null reference member on the
    /// next model.
    /// </summary>
    public NordevanStructuralCurveActionOnBeamBuilder WithReference(NordevanStructuralCurveMember data)
    {
        _ref = data;
        return this;
    }
}
