/*
 * Builds a two-way AutoMapper map between the analysis-model polygon definition and the Nordevan
 * polygon definition. In both directions, Material is resolved by the context extension
 * GetMaterialReferenceObject from the source material and the injected material name service. Only
 * the Nordevan direction sets Overlap, always to 255.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using GarveNor.CodeContracts;
using MEAnalysisDataModelCrossSectionShapes = ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape.PolygonDefinition;
using MENordevanCrossSectionShapes = ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape.NordevanPolygonDefinition;
using static GarveNor.CodeContracts.Guard;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.CrossSectionShape
{
    public sealed class NordevanPolygonDefinitionProfile : Profile
    {
        private readonly IMaterialNameService materialNameService;

        public NordevanPolygonDefinitionProfile(IMaterialNameService materialNameService)
        {
            // The lambdas below capture this service, so it is checked by Guard.IsNotNull before
            // any map is built.
            this.materialNameService = Guard.IsNotNull(materialNameService, nameof(materialNameService));

            // The Material rule is stated again after ReverseMap because ReverseMap does not carry
            // a lambda MapFrom into the reverse direction.
            CreateMap<MEAnalysisDataModelCrossSectionShapes, MENordevanCrossSectionShapes>()
                .ForMember(x=>x.Material,opt=>opt.MapFrom((source, dest, member, ctx)=>ctx.GetMaterialReferenceObject(source.Material,materialNameService)))
                .ForMember(destination => destination.Overlap, options => options.MapFrom(_ => 255))
                .ReverseMap()
                .ForMember(x=>x.Material,opt=>opt.MapFrom((source, dest, member, ctx)=>ctx.GetMaterialReferenceObject(source.Material,materialNameService)));
        }
    }
}
