/*
 * Assembles a thermal curve load model placed on a beam member or on a rib, never both once one of
 * the As methods has run. AsConstant methods set only the uniform delta, and AsLinear methods set
 * only the four face temperatures. Fields the chosen method does not touch keep their earlier or
 * default values and still reach the model. CreateModel always writes TemperatureVariation.Linear,
 * whichever method was used.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using TortetraStructuralMemberBuilder = ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure.NordevanStructuralCurveMemberBuilder;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

public class NordevanStructuralCurveActionThermalBuilder : BuilderBase<NordevanStructuralCurveActionThermal,
    NordevanStructuralCurveActionThermalBuilder>
{
    #region Attributes

    /// <summary>
    /// A default member is built up front and the rib starts null, so Build with no As call targets
    /// the member.
    /// </summary>
    private NordevanStructuralCurveMember member = new TortetraStructuralMemberBuilder().Build();

    private NordevanStructuralCurveMemberRib memberRib = null;
    private NordevanStructuralLoadCase loadCase = new NordevanStructuralLoadCaseBuilder().Build();
    /// <summary>
    /// Default delta kept when only an AsLinear method is called: AsLinearLoadOnBeam(m, 1, 2, 3, 4)
    /// still yields DeltaT 30.0.
    /// </summary>
    private double deltaT = 30.0;
    /// <summary>
    /// Face temperatures stay at 0.0 until an AsLinear method sets them, so a constant load reports
    /// all four as zero.
    /// </summary>
    private double tempT = 0.0;
    private double tempB = 0.0;
    private double tempR = 0.0;
    private double tempL = 0.0;

    #endregion

    #region Input parameters

    protected override string NamePrefix { get; } = "LT";

    #endregion


    #region Implementation

    /// <summary>
    /// Variation, coordinate definition, origin and the 6.3 and 5.0 positions are fixed. Only the
    /// target, the load case and the temperatures vary.
    /// </summary>
    protected override NordevanStructuralCurveActionThermal CreateModel()
    {
        var result = new NordevanStructuralCurveActionThermal
        {
            Id = Id,
            Name = Name,
            Member = member,
            MemberRib = memberRib,
            LoadCase = loadCase,
            Variation = TemperatureVariation.Linear,
            CoordinateDefinition = CoordinateDefinition.Relative,
            Origin = Origin.Centre,
            StartPoint = 6.3,
            EndPoint = 5.00,
            DeltaT = deltaT,
            TempT = tempT,
            TempB = tempB,
            TempR = tempR,
            TempL = tempL
        };

        return result;
    }

    #endregion


    public NordevanStructuralCurveActionThermalBuilder WithLoadCase(NordevanStructuralLoadCase data)
    {
        loadCase = data;
        return this;
    }


    public NordevanStructuralCurveActionThermalBuilder AsConstantLoadOnBeam(NordevanStructuralCurveMember memberValue,
        double deltaTValue)
    {
        memberRib = null;
        member = memberValue;
        deltaT = deltaTValue;
        return this;
    }

    /// <summary>
    /// Parameters arrive in L, R, T, B order, and each lands in its matching field regardless of
    /// the assignment order below.
    /// </summary>
    public NordevanStructuralCurveActionThermalBuilder AsLinearLoadOnBeam(NordevanStructuralCurveMember memberValue,
        double tempLValue, double tempRValue, double tempTValue, double tempBValue)
    {
        member = memberValue;
        memberRib = null;
        tempL = tempLValue;
        tempB = tempBValue;
        tempT = tempTValue;
        tempR = tempRValue;
        return this;
    }

    /// <summary>
    /// Clears the member, so the model gets a null Member and this rib as MemberRib.
    /// </summary>
    public NordevanStructuralCurveActionThermalBuilder AsConstantLoadOnRib(
        NordevanStructuralCurveMemberRib ribValue, double deltaTValue)
    {
        memberRib = ribValue;
        member = null;
        deltaT = deltaTValue;
        return this;
    }

    public NordevanStructuralCurveActionThermalBuilder AsLinearLoadOnRib(NordevanStructuralCurveMemberRib ribValue,
        double tempLValue, double tempRValue, double tempTValue, double tempBValue)
    {
        memberRib = ribValue;
        member = null;
        tempL = tempLValue;
        tempB = tempBValue;
        tempT = tempTValue;
        tempR = tempRValue;
        return this;
    }
}
