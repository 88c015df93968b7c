using AutoMapper;

using MEAnalysisDataModelCrossSectionShapes = ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape.CompositeProfileDefinition;
using MENordevanCrossSectionShapes = ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape.NordevanCompositeProfileDefinition;
using ModelExchanger.Tortetra.Conversion.Implementation.MappingAction.CrossSectionShapes;


namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.CrossSectionShape
{
    public sealed class NordevanCompositeProfileDefinitionMappingProfile : Profile
    {
        public NordevanCompositeProfileDefinitionMappingProfile()
        {
            // OverlapMappingAction runs only after a conversion to the Nordevan shape. ReverseMap does
            // not carry AfterMap actions over, so the reverse direction maps by member name alone.
            CreateMap<MEAnalysisDataModelCrossSectionShapes, MENordevanCrossSectionShapes>()
                .AfterMap<OverlapMappingAction>()
                .ReverseMap();

        }
    }
}
