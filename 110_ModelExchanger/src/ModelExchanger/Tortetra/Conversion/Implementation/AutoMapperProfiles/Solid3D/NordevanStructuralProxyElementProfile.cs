/*
 * Configures a two-way AutoMapper map between StructuralProxyElement and
 * NordevanStructuralProxyElement, copying members by convention except Material. In both
 * directions Material is replaced with the matching reference object from the mapping context,
 * found with the injected material name service. Each mapped result is then passed to
 * AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.ReferenceFinders;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Solid3D
{
    public class NordevanStructuralProxyElementProfile:Profile
    {
        private readonly IMaterialNameService materialNameService;

        public NordevanStructuralProxyElementProfile(IMaterialNameService materialNameService)
        {
            // A null service is rejected up front, because both Material lambdas call it on every
            // mapping.
            this.materialNameService = Guard.IsNotNull(materialNameService, nameof(materialNameService));
            
            // AddDestinationItemToDictionary and the Material rule are repeated after ReverseMap
            // because calls after ReverseMap configure only the reverse direction.
            CreateMap<StructuralProxyElement, NordevanStructuralProxyElement>()
                    .ForMember(destination => destination.Material, options => options.MapFrom((source, destination, member, context) =>
                    {
                        return context.GetMaterialReferenceObject(source.Material, materialNameService);
                    }))
                .AddDestinationItemToDictionary()
                .ReverseMap()
                    .ForMember(destination => destination.Material, options => options.MapFrom((source, destination, member, context) =>
                    {
                        return context.GetMaterialReferenceObject(source.Material, materialNameService);
                    }))
                .AddDestinationItemToDictionary();
        }
    }
}
