/*
 * Maps StructuralSurfaceMemberOpening both ways to and from
 * NordevanStructuralSurfaceMemberOpening. Member2D is not mapped as a nested object;
 * GetReferenceObject looks it up in the mapping context by the source member's name.
 */
using GarveNor.Extensions;
using AutoMapper;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    public class NordevanStructuralSurfaceMemberOpeningProfile : Profile
    {
        public NordevanStructuralSurfaceMemberOpeningProfile()
        {
            // ReverseMap does not invert a lambda resolver, so Member2D is set up again for the
            // reverse map. Both directions read source.Member2D.Name, so a source Member2D of null
            // throws.
            CreateMap<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMemberOpening, NordevanStructuralSurfaceMemberOpening>().ForMember(x => x.Member2D,
            opt => opt.MapFrom<NordevanStructuralSurfaceMember>(
                (source, dest, member, ctx) =>
                    ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D.Name)))
            .ReverseMap().ForMember(x => x.Member2D, opt => opt.MapFrom<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>((source, dest, member, ctx) => ctx.GetReferenceObject<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>(source.Member2D.Name)));
        }
    }
}
