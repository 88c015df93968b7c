/*
 * Builds cross-section models with Id and Name from BuilderBase, a parametric rectangle shape and
 * the fixed parameters 0.3 and 0.5; only the material can be changed.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;

/// <summary>
/// Builds a parametric rectangular cross-section; the material is built with the builder unless WithMaterial
/// replaces it.
/// </summary>
public class NordevanStructuralCrossSectionBuilder : BuilderBase<NordevanStructuralCrossSection, NordevanStructuralCrossSectionBuilder>
{
    /// <summary>
    /// Create runs once per builder instance, so every build from one builder shares this material
    /// object until WithMaterial replaces it.
    /// </summary>
    private NordevanStructuralMaterial material = NordevanMaterialBuilder.Create();

    protected override string NamePrefix => "CS";

    /// <summary>
    /// Parameters gets a new array on each build, so changing one model's array does not affect
    /// another model.
    /// </summary>
    protected override NordevanStructuralCrossSection CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Material = material,
        CrossSectionType = CrossSectionType.Parametric,
        Shape = ProfileLibraryId.Rectangle,
        Parameters = new[] { 0.3, 0.5 }
    };

    public NordevanStructuralCrossSectionBuilder WithMaterial(NordevanStructuralMaterial value)
    {
        material = value;
        return this;
    }
}
