/*
 * Configures AutoMapper maps in both directions between the analysis data model's curve moment
 * loads on slab edges and the Nordevan moment-on-slab-edge load. Toward Nordevan, a map from the
 * abstract moment type handles the shared members and Value2, and three included maps resolve the
 * owning surface, opening or subregion by name through the resolution context. Toward the ADM, the
 * abstract destination is built by ConstructAdm. ConstructAdm picks one of the three concrete
 * moment types and runs its reverse map, which rebuilds the structural reference, sets a fixed
 * force action and copies coordinate definitions.
 */
using System;
using AutoMapper;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;
using NordevanStructuralCurveActionOnSlabEdgeExtensions = ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads.NordevanStructuralCurveActionOnSlabEdgeExtensions;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
  public class NordevanStructuralCurveActionMomentOnSlabEdgeProfile : NordevanStructuralCurveActionOnSlabEdgeProfileBase
  {
    /// <summary>
    /// All maps are registered here, so every reverse map that ConstructAdm calls through
    /// context.Mapper exists once this profile is loaded into the configuration.
    /// </summary>
    public NordevanStructuralCurveActionMomentOnSlabEdgeProfile()
    {
      // ADM to NORDEVAN
      base.CreateMap<StructuralCurveActionAbstract<AnalysisDataModel.Enums.MomentDirection, UnitsNet.TorquePerLength>,
          NordevanStructuralCurveActionMomentOnSlabEdge>()
        .ValidateMemberList(MemberList.None)
        .Include<StructuralCurveMoment<CurveStructuralReferenceOnEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .Include<StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .Include<StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .ForMember(dest => dest.Surface, opt => opt.Ignore())
        .ForMember(dest => dest.Opening, opt => opt.Ignore())
        .ForMember(dest => dest.Region, opt => opt.Ignore())
        .ForMember(dest => dest.Surface, opt => opt.Ignore())
        .ForMember(dest => dest.InternalEdge, opt => opt.Ignore())
        .ForMember(instance => instance.EccentricityEy, opt => opt.Ignore())// #22005 Ignore, only values is used
        .ForMember(instance => instance.EccentricityEz, opt => opt.Ignore())// #22005 Ignore, only values is used
        .MappingToNordevanBase()
        .ForMember(dest => dest.Value2, opt => opt.MapFrom(source => ReadValue2(source)))
        .AddDestinationItemToDictionary();

      // MomentCurveEdgeNordevan to MomentCurveEdgeADM
      base.CreateMap<NordevanStructuralCurveActionMomentOnSlabEdge, StructuralCurveActionAbstract<AnalysisDataModel.Enums.MomentDirection, UnitsNet.TorquePerLength>>()
        .ValidateMemberList(MemberList.None)
        .Include<NordevanStructuralCurveActionMomentOnSlabEdge, StructuralCurveMoment<CurveStructuralReferenceOnEdge>>()
        .Include<NordevanStructuralCurveActionMomentOnSlabEdge, StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>>()
        .Include<NordevanStructuralCurveActionMomentOnSlabEdge, StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>>()
        .ForMember(dest => dest.LoadCase, opt =>
        {
          // The load case is resolved from the context using the Nordevan load case's name, so the
          // ADM load points at the load case object already known to the context and not at a
          // newly mapped copy; a null LoadCase on the source fails here.
          opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name));
        })
        .ConstructUsing(ConstructAdm)
        .AddDestinationItemToDictionary();
      // ADM to NORDEVAN
      base.CreateMap<StructuralCurveMoment<CurveStructuralReferenceOnEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .ForMember(dest => dest.Surface, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.StructuralReference.Member2D.Name)))
        .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
        // #15949 InternalEdge could be defined too
        .ForMember(dest => dest.InternalEdge, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveEdge>(source.StructuralReference.InternalEdge?.Name)))
        .AfterMap((source, destination, context) =>
        {
          // This AfterMap runs after the member maps, so the Edge copied by ForMember above is
          // overwritten with the converted value. When the conversion yields null, the converter's
          // InvalidValue is stored instead.
          destination.Edge = converterToNordevan.Convert(source?.StructuralReference?.Edge) ?? converterToNordevan.InvalidValue;
          // The null-conditional chain keeps this check from throwing when the source or its
          // reference is missing; in that case Edge keeps the value set just above.
          if (source?.StructuralReference?.InternalEdge != null && destination.Edge == 0)
          {
            // Example: an edge that converts to 0 on a reference that also names an internal edge
            // is stored as 1, while a converted 0 without an internal edge stays 0.
            destination.Edge = 1;
          }
        })
        .ReverseMap()
        .ForMember(dest => dest.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) => CreateReference(source, ctx)))
        //#22005 ForceAction should be ignored, but null is not acceptable when value is calculated
        .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => AnalysisDataModel.Enums.CurveForceAction.Bending))
        .AfterMap((source, destination, context) =>
        {
          // Runs after the reverse member maps, so coordinate definition data from the Nordevan
          // load is applied on top of the already built ADM moment.
          new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
        });

      // NORDEVAN to ADM
      base.CreateMap<StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .ForMember(dest => dest.Opening, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMemberOpening>(source.StructuralReference.Opening.Name)))
        .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
        // InternalEdge is used only in moment
        .ReverseMap()
        .ForMember(dest => dest.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) => CreateReferenceOpening(source, ctx)))
        //#22005 ForceAction should be ignored, but null is not acceptable when value is calculated
        .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => AnalysisDataModel.Enums.CurveForceAction.MomentOpening))
        .AfterMap((source, destination, context) =>
        {
          // Same coordinate copy as for the plain edge case, applied to the opening-edge moment.
          new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
        });

      // NORDEVAN to ADM
      // #13913 Reference is StructuralCurveOnSubregionEdge
      base.CreateMap<StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>, NordevanStructuralCurveActionMomentOnSlabEdge>()
        .ForMember(dest => dest.Region, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMemberRegion>(source.StructuralReference.Subregion.Name)))
        .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
        .ReverseMap()
        .ForMember(dest => dest.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) => CreateReferenceRegion(source, ctx)))
        //#22005 ForceAction should be ignored, but null is not acceptable when value is calculated
        .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => AnalysisDataModel.Enums.CurveForceAction.MomentRegion))
        .AfterMap((source, destination, context) =>
        {
          // Same coordinate copy, applied to the subregion-edge moment.
          new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
        });
    }

    /// <summary>
    /// Picks the concrete ADM moment type from which reference the NORDEVAN load carries, because the
    /// abstract destination type cannot be instantiated by the mapper; a load with no opening,
    /// region, internal edge or surface throws NotSupportedException.
    /// </summary>
    private StructuralCurveActionAbstract<AnalysisDataModel.Enums.MomentDirection, UnitsNet.TorquePerLength> ConstructAdm(NordevanStructuralCurveActionOnSlabEdgeBase nordevan, ResolutionContext context)
    {
      // Both guards run before any branch, so a null load or context throws before any mapping
      // starts.
      Guard.IsNotNull(nordevan, nameof(nordevan));
      Guard.IsNotNull(context, nameof(context));
      // When ADM type is provided by Mapper.Map, then it will fail in ReverseMap, the type is known from the source object
      StructuralCurveActionAbstract<AnalysisDataModel.Enums.MomentDirection, UnitsNet.TorquePerLength> adm = null;
      // The checks are ordered, and the first match wins. For example, a load with both Opening
      // and Surface set becomes an opening-edge moment, and its Surface is not used to choose the
      // type.
      if (nordevan.Opening != null)
      {
        // Mapper.Map with an explicit concrete type runs the ReverseMap of the opening-edge map
        // registered in the constructor.
        adm = context.Mapper.Map<StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>>(nordevan);
      }
      else if (nordevan.Region != null)
      {
        // Region is only checked when Opening is null, so a load that holds a region but no
        // opening becomes a subregion-edge moment.
        adm = context.Mapper.Map<StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>>(nordevan);
      }
      else if (nordevan.InternalEdge != null || nordevan.Surface != null)
      {
        // Either an internal edge or a surface selects the plain edge type, matching the forward
        // map, which can fill both Surface and InternalEdge.
        adm = context.Mapper.Map<StructuralCurveMoment<CurveStructuralReferenceOnEdge>>(nordevan);
      }
      // adm stays null only when none of the four references is set.
      if (adm == null)
      {
        throw new NotSupportedException("CurveActionMomentOnSlabEdge is not supported !");
      }
      return adm;
    }
  }
}
