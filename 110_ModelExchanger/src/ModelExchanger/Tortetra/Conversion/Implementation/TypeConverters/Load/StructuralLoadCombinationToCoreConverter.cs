/*
 * Converts a NordevanStructuralLoadCombination into a StructuralLoadCombination. Its entries are
 * converted as one sequence by an injected EnumerableConverterGeneral, whose item converter
 * resolves each entry's load case by name through the getter. Scalar properties are copied
 * directly. Convert supplies a getter backed by the AutoMapper resolution context.
 */
using System;
using System.Linq;
using AutoMapper;
using GarveNor.Extensions;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Load
{
    public sealed partial class StructuralLoadCombinationToCoreConverter :
        ITypeConverter<NordevanStructuralLoadCombination, StructuralLoadCombination>
    {
        /// <summary>
        /// Turns each NordevanStructuralLoadCase-based entry back into a
        /// StructuralLoadCombinationData, resolving StructuralLoadCase objects through the getter
        /// passed in.
        /// </summary>
        private readonly EnumerableConverterGeneral<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, StructuralLoadCombinationData, StructuralLoadCase> _toCore;

        public StructuralLoadCombinationToCoreConverter(EnumerableConverterGeneral<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, StructuralLoadCombinationData, StructuralLoadCase> converter)
        {
            _toCore = Guard.IsNotNull(converter, nameof(converter));
        }

        public StructuralAnalysisObjectBase ConvertWithGetter(NordevanStructuralLoadCombination source, Func<string, StructuralLoadCase> referenceGetterFunc)
        {
            Guard.IsNotNull(source, nameof(source));
            Guard.IsNotNull(referenceGetterFunc, nameof(referenceGetterFunc));


            // Id, Name, Category and the converted entries go through the constructor;
            // Description, NationalStandard and Type are then set by the object initializer.
            var loadCombination = new StructuralLoadCombination(source.Id, source.Name, source.Category, _toCore.ConvertWithGetter(source.Combinations, referenceGetterFunc).ToList())
            {
                Description = source.Description,
                NationalStandard = source.NationalStandard,
                Type = source.Type
            };

            return loadCombination;
        }

        public StructuralLoadCombination Convert(NordevanStructuralLoadCombination source, StructuralLoadCombination destination, ResolutionContext context)
        {
            // The cast holds because ConvertWithGetter always builds a StructuralLoadCombination,
            // even though it is declared to return the base type.
            return (StructuralLoadCombination)ConvertWithGetter(source, context.GetReferenceObject<StructuralLoadCase>);
        }
    }
}
