/*
 * Configures two-way AutoMapper conversion between the core StructuralCurveMemberRib and
 * NordevanStructuralCurveMemberRib. In both directions the cross-section and 2D member are
 * resolved from the mapping context by name. The rib widths are handled in an AfterMap step, which
 * runs a converter for that direction and then its left/right and bottom/top swap. Each
 * direction's map ends with AddDestinationItemToDictionary.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using static GarveNor.Extensions.AutoMapperExtensions;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public class NordevanStructuralCurveMemberRibProfile : Profile
    {
        /// <summary>
        /// One converter per direction, created with the profile and reused for every rib mapped in
        /// that direction: widthToCore in the Nordevan-to-core AfterMap and widthToNordevan in the
        /// core-to-Nordevan one.
        /// </summary>
        private readonly RibWidthsToCoreConvertor widthToCore = new RibWidthsToCoreConvertor();
        private readonly RibWidthsToNordevanConvertor widthToNordevan = new RibWidthsToNordevanConvertor();

        public NordevanStructuralCurveMemberRibProfile()
        {
            // Core to Nordevan. The source cross-section and 2D member are read as .Name directly,
            // so both must be non-null. Type is always set to Member1DType.Null rather than copied
            // from the source.
            this.CreateMap<StructuralCurveMemberRib, NordevanStructuralCurveMemberRib>()
                .ForMember(dest => dest.CrossSection, opt => opt.MapFrom((src, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralCrossSection>(src.CrossSection.Name)))
                .ForMember(dest => dest.Member2D, opt => opt.MapFrom((src, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(src.Member2D.Name)))
                .ForMember(dest => dest.WidthForCheck, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForCheck, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForCheck, y => y.Ignore())
                .ForMember(dest => dest.WidthForForces, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForForces, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForForces, y => y.Ignore())
                .ForMember(dest => dest.WidthForCheckLength, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForCheckLength, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForCheckLength, y => y.Ignore())
                .ForMember(dest => dest.WidthForForcesLength, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForForcesLength, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForForcesLength, y => y.Ignore())
                .ForMember(x => x.Type, opt => opt.MapFrom(x => Member1DType.Null))
                .AfterMap((source, destination, context) =>
                          {
                              // Every Nordevan width property is ignored by the member mappings, so
                              // this converter is the only place they get filled. It has to run
                              // before the left/right and bottom/top swap.
                              this.widthToNordevan.Convert(source, destination);
                              this.widthToNordevan.SwitchLeftRigthAndBottomTop(destination);
                          })
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .ForMember(dest => dest.CrossSection, opt => opt.MapFrom((src, dest, member, ctx) => ctx.GetDerivedReferenceObject<StructuralCrossSection>(src.CrossSection.Name)))
                .ForMember(dest => dest.Member2D, opt => opt.MapFrom((src, dest, member, ctx) => ctx.GetReferenceObject<StructuralSurfaceMember>(src.Member2D.Name)))
                .ForMember(dest => dest.WidthLeftForCheck, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForCheck, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForForces, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForForces, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForCheckLength, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForCheckLength, y => y.Ignore())
                .ForMember(dest => dest.WidthLeftForForcesLength, y => y.Ignore())
                .ForMember(dest => dest.WidthRightForForcesLength, y => y.Ignore())
                .AfterMap((source, destination, context) =>
                          {
                              // Nordevan to core. The ForMember calls after ReverseMap configure
                              // this direction, and only the left and right widths are ignored
                              // here. WidthForCheck, WidthForForces and their Length variants are
                              // therefore copied by name before this converter runs.
                              this.widthToCore.Convert(source, destination);
                              // The swap runs after Convert, as in the forward direction, so it
                              // acts on the widths Convert has just written.
                              this.widthToCore.SwitchLeftRigthAndBottomTop(destination);
                          })
                .AddDestinationItemToDictionary();
        }
    }
}
