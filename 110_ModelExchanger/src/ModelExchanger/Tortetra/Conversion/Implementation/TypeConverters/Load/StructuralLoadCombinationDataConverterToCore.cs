/*
 * Converts a Nordevan load combination entry into its analysis counterpart, resolving the load
 * case by name and rounding the factor. AutoMapper calls Convert, which passes the resolution
 * context's reference lookup as the getter. ConvertWithGetter can also be called directly with any
 * function from name to load case.
 */
using System;
using AutoMapper;
using GarveNor.Extensions;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Load
{
    public sealed class StructuralLoadCombinationDataConverterToCore
        : ITypeConverterWithReferenceGetter<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>,
            StructuralLoadCombinationData, StructuralLoadCase>,
            ITypeConverter<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, StructuralLoadCombinationData>
    {
        public StructuralLoadCombinationData ConvertWithGetter(
            StructuralLoadCombinationDataBase<NordevanStructuralLoadCase> source,
            Func<string, StructuralLoadCase> referenceGetterFunc)
        {
            source.IsNotNull(nameof(source));
            referenceGetterFunc.IsNotNull(nameof(referenceGetterFunc));
            // Rounded to two decimals with Math.Round's default to-even mode; for example, 1.237
            // becomes 1.24 and 0.125 becomes 0.12.
            double factor = Math.Round(source.Factor,2);
            // The load case is looked up by the source load case's name, so the getter decides
            // what an unknown name yields; the multiplier is copied unchanged.
            return new StructuralLoadCombinationData(referenceGetterFunc(source.LoadCase.Name), factor,source.Multiplier);
        }

        public StructuralLoadCombinationData Convert(StructuralLoadCombinationDataBase<NordevanStructuralLoadCase> source, StructuralLoadCombinationData destination, ResolutionContext context)
        {
            return ConvertWithGetter(source, context.GetReferenceObject<StructuralLoadCase>);
        }
    }
}
