/*
 * Maps StructuralSurfaceMemberRegion both ways to and from NordevanStructuralSurfaceMemberRegion.
 * Neither Material nor Member2D is mapped as a nested object. Member2D is looked up in the mapping
 * context by the source member's name. Material comes from GetMaterialReferenceObject, which is
 * given the injected material name service. The profile has no parameterless constructor, so it
 * has to be built with that service and cannot be created on its own by AutoMapper.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.CodeContracts;


namespace Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    /// <summary>
    /// Create mapping between structural surface member region and nordevan structural surface member region
    /// </summary>
    public class NordevanStructuralSurfaceMemberRegionProfile : Profile
    {
        /// <summary>
        /// Captured by the Material lambdas, which read it each time a map runs, not when the
        /// profile is built.
        /// </summary>
        private readonly IMaterialNameService materialNameService;

        public NordevanStructuralSurfaceMemberRegionProfile(IMaterialNameService materialNameService)
        {
            this.materialNameService = Guard.IsNotNull(materialNameService, nameof(materialNameService));
            // Forward direction: the results are typed as NordevanStructuralMaterial and
            // NordevanStructuralSurfaceMember.
            CreateMap<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMemberRegion, NordevanStructuralSurfaceMemberRegion>()
                .ForMember(x => x.Material, opt => opt.MapFrom<NordevanStructuralMaterial>((source,dest, member, ctx) => ctx.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                .ForMember(x => x.Member2D, opt => opt.MapFrom<NordevanStructuralSurfaceMember>((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D.Name)))
                .ReverseMap()
                .ForMember(x => x.Material, opt => opt.MapFrom<ModelExchanger.AnalysisDataModel.Libraries.StructuralMaterial>((source, dest, member, ctx) => ctx.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                .ForMember(x => x.Member2D, opt => opt.MapFrom<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>((source, dest, member, ctx) => ctx.GetReferenceObject<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralSurfaceMember>(source.Member2D.Name)));
        }
    }
}
