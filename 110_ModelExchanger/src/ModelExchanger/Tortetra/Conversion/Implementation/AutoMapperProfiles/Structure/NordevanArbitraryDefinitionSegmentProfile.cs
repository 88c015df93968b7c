/*
 * Sets up an AutoMapper mapping in both directions between ArbitraryDefinitionSegment and
 * NordevanArbitraryDefinitionSegment. The begin and end cross sections are not copied. Instead,
 * each is looked up by its name in the resolution context, so those cross sections must already be
 * registered there.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public class NordevanArbitraryDefinitionSegmentProfile : Profile
    {
        public NordevanArbitraryDefinitionSegmentProfile()
        {
            CreateMap<ArbitraryDefinitionSegment, NordevanArbitraryDefinitionSegment>()
                .ForMember(destinationMember => destinationMember.CrossSectionBegin, opt => opt.MapFrom((source, dest, member, ctx) => GetNordevanCss(source.CrossSectionBegin?.Name, ctx)))
                .ForMember(destinationMember => destinationMember.CrossSectionEnd, opt => opt.MapFrom((source, dest, member, ctx) => GetNordevanCss(source.CrossSectionEnd?.Name, ctx)))
                .ReverseMap()
                    .ForMember(destinationMember => destinationMember.CrossSectionBegin, opt => opt.MapFrom((source, dest, member, ctx) => GetCoreCss(source.CrossSectionBegin?.Name, ctx)))
                    .ForMember(destinationMember => destinationMember.CrossSectionEnd, opt => opt.MapFrom((source, dest, member, ctx) => GetCoreCss(source.CrossSectionEnd?.Name, ctx)));
        }

        private NordevanStructuralCrossSection GetNordevanCss(string name, ResolutionContext ctx) =>
            ctx.SafeGetReferenceObject<NordevanStructuralCrossSection>(name);

        private StructuralCrossSection GetCoreCss(string name, ResolutionContext ctx)
        {
            // A missing cross section gives a null name via ?.Name, so null or blank names return
            // null without any context lookup.
            if (string.IsNullOrWhiteSpace(name))
                return null;
            return ctx.GetDerivedReferenceObject<StructuralCrossSection>(name);
        }
    }
}
