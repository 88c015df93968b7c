/*
 * Maps load groups both ways: CreateMap defines the forward map and ReverseMap the reverse one,
 * and each registers its destination with AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralLoadGroupProfile : Profile
    {
        private NordevanStructuralLoadGroupToCoreConverter _toCore = new NordevanStructuralLoadGroupToCoreConverter();

        public NordevanStructuralLoadGroupProfile()
        {
            CreateMap<StructuralLoadGroup, NordevanStructuralLoadGroup>()
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .AfterMap((source, destination, context) =>
                {
                    destination.Load = _toCore.CheckLoad(source.LoadGroupType, destination.Load);
                })
                .AddDestinationItemToDictionary();
        }
    }
}
