/*
 * Declares AutoMapper maps, each with its reverse, that turn point loads located by Coordinate
 * into point loads located by NordevanCoordinate and back, plus the map between the two coordinate
 * types themselves.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    using AutoMapper;
    using DataModelDataAccess.Subtypes;
    using ModelExchanger.AnalysisDataModel.Subtypes;
    using ModelExchanger.Shared.Models.Loads;

    public sealed class NordevanLoadWithLocationProfile : Profile
    {
        public NordevanLoadWithLocationProfile()
        {
            this.CreateMap<LoadInPointShared<Coordinate>, LoadInPointShared<NordevanCoordinate>>()
                .ReverseMap();

            this.CreateMap<Coordinate, NordevanCoordinate>()
                .ReverseMap();
        }
    }
}
