/*
 * Defines an AutoMapper profile that maps a free structural point action to its Nordevan
 * counterpart and back. The load case is looked up by name through the mapping context in both
 * directions, while direction components become plain newton values only on the way out.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralPointActionFreeProfile : Profile
    {
        public NordevanStructuralPointActionFreeProfile()
        {
            // Going forward, a missing direction component becomes 0; otherwise it becomes its
            // force in newtons, so 2.5 kN gives 2500. The reverse map ignores all three
            // components, so they are not filled back from the Nordevan object.
            CreateMap<StructuralPointActionFree, NordevanStructuralPointActionFree>()
                .ForMember(dest => dest.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(destination => destination.DirectionVectorX, opt => opt.MapFrom((source, dest, member) => source.DirectionVectorX is null ? 0 : source.DirectionVectorX.Value.Newtons))
                .ForMember(destination => destination.DirectionVectorY, opt => opt.MapFrom((source, dest, member) => source.DirectionVectorY is null ? 0 : source.DirectionVectorY.Value.Newtons))
                .ForMember(destination => destination.DirectionVectorZ, opt => opt.MapFrom((source, dest, member) => source.DirectionVectorZ is null ? 0 : source.DirectionVectorZ.Value.Newtons))
                .ReverseMap()
                .ForMember(x=>x.LoadCase, opt=>opt.MapFrom((source, dest, member, ctx)=>ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(destination => destination.DirectionVectorX, options => options.Ignore())
                .ForMember(destination => destination.DirectionVectorY, options => options.Ignore())
                .ForMember(destination => destination.DirectionVectorZ, options => options.Ignore());
        }
    }
}
