/*
 * Builds a structural material model for the data builders: CreateModel takes Id and Name from the
 * base builder and the type from the field that WithType sets, with fixed values for mass, moduli,
 * Poisson coefficient and thermal expansion.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;

/// <summary>
/// Builds a material with the values of a structural steel unless WithType changes the kind.
/// </summary>
public class NordevanMaterialBuilder : BuilderBase<NordevanStructuralMaterial, NordevanMaterialBuilder>
{
    /// <summary>
    /// Steel unless WithType is called; the other values in CreateModel stay the same whatever type
    /// is set.
    /// </summary>
    private MaterialType type = MaterialType.Steel;

    protected override string NamePrefix => "MAT";

    protected override NordevanStructuralMaterial CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Type = type,
        UnitMass = 7850,
        EModulus = 210e9,
        GModulus = 81e9,
        PoissonCoefficient = 0.3,
        ThermalExpansion = 1.2e-5
    };

    public NordevanMaterialBuilder WithType(MaterialType value)
    {
        type = value;
        // Returns the builder so that calls can be chained.
        return this;
    }
}
