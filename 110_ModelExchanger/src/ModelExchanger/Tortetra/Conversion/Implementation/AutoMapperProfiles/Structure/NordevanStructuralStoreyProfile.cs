/*
 * Maps StructuralStorey to NordevanStructuralStorey and back using only AutoMapper's name-matching
 * conventions, with no custom member rules, converters or reference lookups in either direction.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public sealed class NordevanStructuralStoreyProfile : Profile
    {

        public NordevanStructuralStoreyProfile()
        {
            this.CreateMap<StructuralStorey, NordevanStructuralStorey>()
                .ReverseMap();
        }
    }
}
