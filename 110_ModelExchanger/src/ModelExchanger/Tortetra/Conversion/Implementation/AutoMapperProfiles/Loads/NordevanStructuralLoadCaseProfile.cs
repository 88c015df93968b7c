/*
 * Maps load cases both ways between the analysis model and Nordevan. In each direction the load
 * group is resolved by its name through the mapping context, and each mapped case is registered
 * with AddDestinationItemToDictionary. Only the Nordevan-to-analysis direction filters the
 * duration.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralLoadCaseProfile : Profile
    {
        public NordevanStructuralLoadCaseProfile()
        {
            CreateMap<StructuralLoadCase, NordevanStructuralLoadCase>()
                .ForMember(x => x.LoadGroup,
                    opt => opt.MapFrom((source, _, _, ctx) =>
                        ctx.GetReferenceObject<NordevanStructuralLoadGroup>(source.LoadGroup.Name)))
                .AddDestinationItemToDictionary();
            CreateMap<NordevanStructuralLoadCase, StructuralLoadCase>()
                .ForMember(x => x.LoadGroup,
                    opt => opt.MapFrom((source, _, _, ctx) =>
                        ctx.GetReferenceObject<StructuralLoadGroup>(source.LoadGroup.Name)))
                .ForMember(x => x.Duration,
                    opt => opt.MapFrom(source => CheckDuration(source.ActionType, source.Duration)))
                .AddDestinationItemToDictionary();
        }

        /// <summary>
        /// An action type of Nothing yields a null duration whatever Nordevan stored, so a case
        /// with Nothing and any duration maps to Duration null; every other action type passes the
        /// Nordevan duration through unchanged.
        /// </summary>
        private Duration? CheckDuration(ActionType actionType, Duration nordevanDuration)
        {
            if (actionType == ActionType.Nothing)
                return null;

            return nordevanDuration;
        }
    }
}
