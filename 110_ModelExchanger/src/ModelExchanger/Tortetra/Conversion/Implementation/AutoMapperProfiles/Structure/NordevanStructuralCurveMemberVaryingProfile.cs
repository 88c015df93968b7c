/*
 * Maps StructuralCurveMemberVarying to NordevanStructuralCurveMemberVarying and back by matching
 * member names. In the core-to-Nordevan direction ParentBeamId is ignored, so it keeps whatever
 * value the destination already holds.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using static GarveNor.Extensions.AutoMapperExtensions;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public class NordevanStructuralCurveMemberVaryingProfile : Profile
    {
        public NordevanStructuralCurveMemberVaryingProfile()
        {
            CreateMap<StructuralCurveMemberVarying, NordevanStructuralCurveMemberVarying>()
                .ForMember(destination => destination.ParentBeamId, y => y.Ignore())
                .ReverseMap();
        }
    }
}
