/*
 * Builds surface thermal load models with Id and Name from BuilderBase on a default surface and a
 * default load case, which WithSurface and WithLoadCase can replace. The variation and the three
 * values stay fixed on every build.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;

/// <summary>
/// Builds a linear temperature load on a surface with fixed sample values.
/// </summary>
public class NordevanStructuralSurfaceActionThermalBuilder : BuilderBase<NordevanStructuralSurfaceActionThermal, NordevanStructuralSurfaceActionThermalBuilder>
{
    /// <summary>
    /// Both defaults are built when the builder is created, so each model built by one builder
    /// shares these two objects until they are replaced.
    /// </summary>
    private NordevanStructuralSurfaceMember surface = new NordevanStructuralSurfaceMemberBuilder().Build();
    private NordevanStructuralLoadCase loadCase = new NordevanStructuralLoadCaseBuilder().Build();

    protected override string NamePrefix => "LT";

    /// <summary>
    /// Only surface and load case differ between builds; Linear variation with Value1 10, DeltaZTop
    /// 15 and DeltaZBottom 5 is written every time.
    /// </summary>
    protected override NordevanStructuralSurfaceActionThermal CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Member2D = surface,
        LoadCase = loadCase,
        Variation = TemperatureVariation.Linear,
        Value1 = 10,
        DeltaZTop = 15,
        DeltaZBottom = 5
    };

    /// <summary>
    /// Returns this builder, so calls chain, e.g. WithSurface(s).WithLoadCase(c).Build().
    /// </summary>
    public NordevanStructuralSurfaceActionThermalBuilder WithSurface(NordevanStructuralSurfaceMember value)
    {
        surface = value;
        return this;
    }

    public NordevanStructuralSurfaceActionThermalBuilder WithLoadCase(NordevanStructuralLoadCase value)
    {
        loadCase = value;
        return this;
    }
}
