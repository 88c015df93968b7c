namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.ModelInfo
{
    using AutoMapper;
    using ModelExchanger.AnalysisDataModel;
    using ModelExchanger.Tortetra.DataAccess.Models.Information;

    public sealed class NordevanModelInformationProfile : Profile
    {
        public NordevanModelInformationProfile()
        {
            // OriginalLocalCoordinateSystem is ignored when mapping to Nordevan and is not filled from
            // the source model.
            this.CreateMap<ModelInformation, NordevanModelInformation>()
                .ForMember(destination => destination.OriginalLocalCoordinateSystem, y => y.Ignore())
                .ReverseMap();
        }
    }
}
