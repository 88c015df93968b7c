/*
 * Converts a Nordevan generated surface action into the analysis-model surface action, in this
 * direction only. The load case and the 2D member are looked up by name through the mapping
 * context. The numeric value is picked by load type.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public sealed class NordevanStructuralGeneratedSurfaceActionProfile : Profile
    {
        public NordevanStructuralGeneratedSurfaceActionProfile()
        {
            CreateMap<NordevanStructuralGeneratedSurfaceAction, StructuralSurfaceAction>()
                .ForMember(x => x.Value, options => options.MapFrom(source => GetValue(source)))
                .ForMember(x => x.LoadCase,
                    options => options.MapFrom((source, _, _, context) =>
                        context.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.Member2DReference,
                    options => options.MapFrom((source, _, _, context) =>
                        context.GetReferenceObject<StructuralSurfaceMember>(source.Member2D.Name)))
                .ForMember(x => x.ParentId, options => options.Ignore())
                .ForMember(x => x.Member2DRegionReference, options => options.Ignore())
                .ForMember(x => x.Member2DDistributionReference, options => options.Ignore());
        }

        /// <summary>
        /// Linear loads take Coeff1 and every other type takes Q; with Coeff1 2.5 and Q 4,
        /// LinearDownwards gives 2.5 and any other type gives 4.
        /// </summary>
        private static double GetValue(NordevanStructuralGeneratedSurfaceAction source) =>
            source.Type switch
            {
                ActionLoadType.LinearUpwards or ActionLoadType.LinearDownwards => source.Coeff1,
                _ => source.Q
            };
    }
}
