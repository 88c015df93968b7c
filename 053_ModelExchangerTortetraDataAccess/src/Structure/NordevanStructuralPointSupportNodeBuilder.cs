/*
 * Builds point support nodes tied to a point connection, with fixed constraint types and stiffness
 * values for all six degrees of freedom.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public class NordevanStructuralPointSupportNodeBuilder : BuilderBase<NordevanStructuralPointSupportNode, NordevanStructuralPointSupportNodeBuilder>
{
    protected override NordevanStructuralPointSupportNode CreateModel()
    {
        // A stiffness value is set for every direction, even those whose type is Fixed or Free, so
        // each stiffness property is non-zero whatever its constraint type.
        return new NordevanStructuralPointSupportNode
        {
            Id = Id,
            Name = Name,
            StructuralReference = _ref,
            TranslationXType = ConstraintType.Fixed,
            TranslationXStiffness = 1.234,
            TranslationYType = ConstraintType.Free,
            TranslationYStiffness = 5.678,
            TranslationZType = ConstraintType.Stiffness,
            TranslationZStiffness = 9.012,
            RotationXType = ConstraintType.Stiffness,
            RotationXStiffness = 3.456,
            RotationYType = ConstraintType.Free,
            RotationYStiffness = 7.890,
            RotationZType = ConstraintType.Fixed,
            RotationZStiffness = 1.234
        };
    }

    /// <summary>
    /// Built once for each builder, so every support node built from the same builder refers to
    /// this same connection unless WithRef replaces it.
    /// </summary>
    NordevanStructuralPointConnection _ref = new NordevanStructuralPointConnectionBuilder().Build();

    public NordevanStructuralPointSupportNodeBuilder WithRef(NordevanStructuralPointConnection data)
    {
        _ref = data;
        return this;
    }

    protected override string NamePrefix { get; } = "Sn";
}
