/*
 * Maps StructuralCurveEdge both ways to and from NordevanStructuralCurveEdge. Member2D is looked
 * up in the mapping context by the owning surface member's name instead of being copied as a
 * nested object.
 */
using AutoMapper;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.Extensions;

namespace Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public class NordevanStructuralCurveEdgeProfile : Profile
    {
        public NordevanStructuralCurveEdgeProfile()
        {
            // The Member2D resolver is declared once for each direction, because ReverseMap does
            // not carry a lambda MapFrom across. Both read source.Member2D.Name, so an edge whose
            // Member2D is null throws.
            CreateMap<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralCurveEdge, NordevanStructuralCurveEdge>().ForMember(x => x.Member2D,
                 opt => opt.MapFrom<NordevanStructuralSurfaceMember>(
                     (source, dest, member, ctx) =>
                         ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D.Name)))
                 .ReverseMap().ForMember(x => x.Member2D,
                     opt => opt.MapFrom<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>(
                         (source, dest, member, ctx) =>
                             ctx.GetReferenceObject<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>(source.Member2D.Name)));

        }
    }
}
