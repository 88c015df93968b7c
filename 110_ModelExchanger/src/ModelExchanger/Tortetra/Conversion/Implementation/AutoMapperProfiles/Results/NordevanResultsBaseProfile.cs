/*
 * Registers the top-level AutoMapper maps for results and magnitudes, in both directions. Each
 * base type is routed through Include to its 0D or 1D map, chosen by the runtime type of the
 * source.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Results
{
    using AutoMapper;
    using ModelExchanger.AnalysisDataModel.Results;
    using ModelExchanger.AnalysisDataModel.Results.OneD;
    using ModelExchanger.AnalysisDataModel.Results.ZeroD;
    using ModelExchanger.Tortetra.DataAccess.Models.Results;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes;

    public class NordevanResultsBaseProfile : Profile
    {
        public NordevanResultsBaseProfile()
        {
            // The included 0D and 1D maps are not created in this profile, so mapping through
            // ResultBase depends on the profiles that create them being added to the same
            // configuration.
            this.CreateMap<ResultBase, NordevanResultBase>()
                .Include<Result0DBase, NordevanResult0DBase>()
                .Include<Result1DBase, NordevanResult1DBase>()
                .ReverseMap();

            this.CreateMap<ModelExchanger.AnalysisDataModel.Results.IMagnitude, INordevanMagnitude>()
                .Include<ModelExchanger.AnalysisDataModel.Results.ZeroD.Magnitudes.IMagnitude0D, INordevanMagnitude0D>()
                .Include<ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes.IMagnitude1D, INordevanMagnitude1D>()
                .ReverseMap();
        }
    }
}
