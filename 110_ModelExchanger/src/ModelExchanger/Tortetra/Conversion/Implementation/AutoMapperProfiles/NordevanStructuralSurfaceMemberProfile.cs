/*
 * Sets up a two-way AutoMapper mapping between StructuralSurfaceMember and
 * NordevanStructuralSurfaceMember. Going forward, material is resolved through the mapping context
 * with the material name service, eccentricities are taken in meters, and the local coordinate
 * system fields are filled after mapping from the source's LCS adjustment. The reverse map ignores
 * both eccentricities and rebuilds the LCS adjustment from the member's own LCS fields. Both
 * directions pass the mapped item to AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    public class NordevanStructuralSurfaceMemberProfile : Profile
    {
        private readonly IMaterialNameService materialNameService;
        public NordevanStructuralSurfaceMemberProfile(IMaterialNameService materialNameService)
        {
            // Kept in a field because the material lambdas run later, each time a mapping
            // executes, not when the profile is built.
            this.materialNameService = materialNameService.IsNotNull(nameof(materialNameService));

            // The LCS-related members are ignored so convention mapping leaves them alone; the
            // AfterMap block sets them from the source adjustment instead.
            CreateMap<StructuralSurfaceMember, NordevanStructuralSurfaceMember>()
                .ForMember(destination => destination.Material, options => options.MapFrom<NordevanStructuralMaterial>((source, destination, member, context) => context.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                .ForMember(destination => destination.LCSType, options => options.Ignore())
                .ForMember(destination => destination.LCSRotation, options => options.Ignore())
                .ForMember(destination => destination.LCSVectX, options => options.Ignore())
                .ForMember(destination => destination.LCSVectY, options => options.Ignore())
                .ForMember(destination => destination.LCSVectZ, options => options.Ignore())
                .ForMember(destination => destination.SlabLocalAxis, options => options.Ignore())
                .ForMember(destination => destination.LCSVectX2, options => options.Ignore())
                .ForMember(destination => destination.LCSVectY2, options => options.Ignore())
                .ForMember(destination => destination.LCSVectZ2, options => options.Ignore())
                .ForMember(destination => destination.ThicknessForColor, options => options.Ignore())
                .ForMember(destination => destination.LCSTypeDefault, options => options.Ignore())
                .ForMember(destination => destination.EccentricityEz, options => options.MapFrom(source => source.AnalysisEccentricityZ.Meters))
                .ForMember(destination => destination.CadModelEccZ, options => options.MapFrom(source => source.StructuralEccentricityZ.Meters))
                .AfterMap((source, destination, context) =>
                {
                    // Must run first, because the lines below read the LCSType that this converter
                    // writes onto the destination.
                    new LCSAdjustmentToStructuralMemberConverter<Member2DLCSType>(isGeneralDirection: false).Convert(source.LCSAdjustment, destination);
                    // Keeps the chosen LCS type as its numeric enum value in a double field.
                    destination.LCSTypeDefault = (double)destination.LCSType;

                    // Reset to 0 before the check, so every LCS type other than z_axis_first_edge
                    // ends with SlabLocalAxis 0 and only that one gives 1.
                    destination.SlabLocalAxis = 0;
                    if (destination.LCSType == Member2DLCSType.z_axis_first_edge)
                    {
                        destination.SlabLocalAxis = 1;
                    }
                })
                .AddDestinationItemToDictionary<StructuralSurfaceMember, NordevanStructuralSurfaceMember>()
                .ReverseMap()
                    .ForMember(destination => destination.AnalysisEccentricityZ, options => options.Ignore())
                    .ForMember(destination => destination.StructuralEccentricityZ, options => options.Ignore())
                    .ForMember(destination => destination.Material, options => options.MapFrom((source, destination, member, context) => context.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                    .ForMember(destination => destination.LCSAdjustment, options => options.MapFrom((source, destination, member, context) => new StructuralMemberToLCSAdjustmentConverter<Member2DLCSType>(isGeneralDirection: false).Convert(source, member)))
                .AddDestinationItemToDictionary<NordevanStructuralSurfaceMember, StructuralSurfaceMember>();
        }
    }
}
