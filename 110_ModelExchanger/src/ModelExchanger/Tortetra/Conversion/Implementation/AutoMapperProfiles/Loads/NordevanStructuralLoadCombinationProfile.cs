/*
 * Maps an analysis load combination to its Nordevan form, converting the combination entries
 * separately. Member mapping skips Combinations, and the AfterMap step then fills them through a
 * shared converter, passing the current mapping context along.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralLoadCombinationProfile : Profile
    {
        /// <summary>
        /// Built once per profile instance and reused by every mapping through this profile; it
        /// wraps the per-entry converter toward Nordevan load-case data.
        /// </summary>
        private readonly
            EnumerableConverterGeneral<StructuralLoadCombinationData, StructuralLoadCombinationDataBase<
                NordevanStructuralLoadCase>, NordevanStructuralLoadCase> toNordevan =
                new(new StructuralLoadCombinationDataConverterToNordevan());

        public NordevanStructuralLoadCombinationProfile()
        {
            CreateMap<StructuralLoadCombination, NordevanStructuralLoadCombination>()
                .ForMember(destination => destination.Combinations, help => help.Ignore())
                .AddDestinationItemToDictionary()
                .AfterMap((source, destination, context) =>
                {
                    // Replaces Combinations with the converted source entries; the destination's
                    // current value and the context are handed to the converter as well.
                    destination.Combinations = toNordevan.Convert(source.Combinations, destination.Combinations, context);
                });
        }
    }
}
