/*
 * Declares one AutoMapper map from ProjectInformation to NordevanProjectInformation; ReverseMap
 * adds the opposite direction, and members are matched by AutoMapper's name conventions.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.ModelInfo
{
    using AutoMapper;
    using ModelExchanger.AnalysisDataModel;
    using ModelExchanger.Tortetra.DataAccess.Models.Information;

    public sealed class NordevanProjectInformationProfile : Profile
    {
        public NordevanProjectInformationProfile()
        {
            this.CreateMap<ProjectInformation, NordevanProjectInformation>().ReverseMap();
        }
    }
}
