/*
 * Converts one load combination entry into a StructuralLoadCombinationDataBase of
 * NordevanStructuralLoadCase. The load case is swapped for the one found by name, and the factor
 * and multiplier are kept. Implementing both interfaces lets it serve AutoMapper directly and also
 * act as the item converter for EnumerableConverterGeneral.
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
    public sealed partial class StructuralLoadCombinationDataConverterToNordevan : 
        ITypeConverterWithReferenceGetter<StructuralLoadCombinationData, StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, NordevanStructuralLoadCase>,
        ITypeConverter<StructuralLoadCombinationData, StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>
    {
        public StructuralLoadCombinationDataBase<NordevanStructuralLoadCase> ConvertWithGetter(
            StructuralLoadCombinationData source, 
            Func<string, NordevanStructuralLoadCase> referenceGetterFunc)
        {
            Guard.IsNotNull(source, nameof(source));
            Guard.IsNotNull(referenceGetterFunc, nameof(referenceGetterFunc));

            // The load case is resolved only by its Name, and whatever the getter returns for that
            // name is what the new entry holds.
            NordevanStructuralLoadCase nordevanLoadCase = referenceGetterFunc(source.LoadCase.Name);
            var dest = new StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>(nordevanLoadCase, source.Factor, source.Multiplier);

            return dest;
        }

        public StructuralLoadCombinationDataBase<NordevanStructuralLoadCase> Convert(StructuralLoadCombinationData source, StructuralLoadCombinationDataBase<NordevanStructuralLoadCase> destination, ResolutionContext context)
        {
            // On the AutoMapper path, the getter reads referenced objects from the resolution
            // context, and any destination object is ignored.
            return ConvertWithGetter(source, context.GetReferenceObject<NordevanStructuralLoadCase>);
        }
    }
}
