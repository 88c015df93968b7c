/*
 * Builds storeys that have a name, an id and a height level, which defaults to 3 m.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public class NordevanStructuralStoreyBuilder : BuilderBase<NordevanStructuralStorey, NordevanStructuralStoreyBuilder>
{
    protected override string NamePrefix => "Storey";

    protected override NordevanStructuralStorey CreateModel()
    {
        return new NordevanStructuralStorey
        {
            Id = Id,
            Name = Name,
            HeightLevel = height
        };
    }

    /// <summary>
    /// Held as a UnitsNet Length, so callers give a height in any unit, such as
    /// Length.FromCentimeters(300).
    /// </summary>
    Length height = Length.FromMeters(3);

    public NordevanStructuralStoreyBuilder WithHeight(Length height)
    {
        this.height = height;
        return this;
    }
}
