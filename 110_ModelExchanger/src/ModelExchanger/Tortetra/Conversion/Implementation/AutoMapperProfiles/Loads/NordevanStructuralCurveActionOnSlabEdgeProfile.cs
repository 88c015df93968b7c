/*
 * Converts curve line actions on slab edges between the analysis data model and the Nordevan
 * data-access model in both directions, using AutoMapper maps. Toward Nordevan, an abstract action
 * is dispatched to one of three concrete maps by its reference kind (surface edge, opening edge or
 * subregion edge). Each of those maps looks up the referenced surface, opening or region by name
 * among objects already registered in the resolution context. Back toward the analysis model,
 * ConstructAdm checks which reference the Nordevan item holds to choose the concrete analysis
 * type. Each concrete reverse map then rebuilds the structural reference, sets a fixed force
 * action and copies coordinates.
 */
using System;
using AutoMapper;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralCurveActionOnSlabEdgeProfile : NordevanStructuralCurveActionOnSlabEdgeProfileBase
    {

        /// <summary>
        /// Every map is registered here when the profile is built. The two abstract maps declare
        /// Include for the three concrete reference types, so mapping by the abstract type reaches
        /// the concrete map that matches the runtime type.
        /// </summary>
        public NordevanStructuralCurveActionOnSlabEdgeProfile()
        {
            // Reference members are ignored at this level because only the concrete maps know
            // which reference the source carries, and the included maps below fill Surface,
            // Opening or Region. Value2 is taken from ReadValue2, and the created item is added to
            // the context dictionary.
            CreateMap<StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength>, NordevanStructuralCurveActionOnSlabEdge>()
                .ValidateMemberList(MemberList.None)
                .Include<StructuralCurveAction<CurveStructuralReferenceOnEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .Include<StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .Include<StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .ForMember(dest => dest.Surface, opt => opt.Ignore())
                .ForMember(dest => dest.Opening, opt => opt.Ignore())
                .ForMember(dest => dest.Region, opt => opt.Ignore())
                .ForMember(dest => dest.Surface, opt => opt.Ignore())
                .ForMember(dest => dest.InternalEdge, opt => opt.Ignore())
                .MappingToNordevanBase<ActionDirection, UnitsNet.ForcePerLength, NordevanStructuralCurveActionOnSlabEdge>()
                .ForMember(dest => dest.Value2, opt => opt.MapFrom(source => ReadValue2(source)))
                .AddDestinationItemToDictionary(null);
            // ConstructAdm chooses and builds the concrete analysis object. LoadCase is then
            // looked up by the Nordevan load case's name, so the load case has to be registered in
            // the context first.
            CreateMap<NordevanStructuralCurveActionOnSlabEdge, StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength>>()
                .ValidateMemberList(MemberList.None)
                .Include<NordevanStructuralCurveActionOnSlabEdge, StructuralCurveAction<CurveStructuralReferenceOnEdge>>()
                .Include<NordevanStructuralCurveActionOnSlabEdge, StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>>()
                .Include<NordevanStructuralCurveActionOnSlabEdge, StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>>()
                .ForMember(dest => dest.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .ConstructUsing(ConstructAdm)
                .AddDestinationItemToDictionary(null);

            // Surface is resolved by the Member2D name. InternalEdge goes through
            // SafeGetReferenceObject with a null-conditional name, which covers references that
            // have no internal edge.
            CreateMap<StructuralCurveAction<CurveStructuralReferenceOnEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .ForMember(dest => dest.Surface, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.StructuralReference.Member2D.Name)))
                .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
                .ForMember(dest => dest.InternalEdge,
                    opt => opt
                        .MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveEdge>(source
                            .StructuralReference.InternalEdge?.Name)))
                .AfterMap((source, destination, context) =>
                {
                    // SetEdge runs after the member mappings, so its converted value replaces the
                    // raw Edge copied by the ForMember above.
                    SetEdge(source, destination, context);
                })
                .ReverseMap()
                .ForMember(dest => dest.StructuralReference,
                    opt => opt.MapFrom((source, dest, member, ctx) => CreateReference(source, ctx)))
                .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => CurveForceAction.Fy))
                .AfterMap((source, destination, context) =>
                {
                    // Each reverse map sets a fixed force action by reference kind: Fy here, Fxx
                    // for openings and Fyy for subregions. It then copies coordinate data from the
                    // Nordevan item onto the result.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                });
            // Opening edges resolve the opening by name and keep the source edge. The reverse map
            // rebuilds the reference with CreateReferenceOpening.
            CreateMap<StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .ForMember(dest => dest.Opening,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMemberOpening>(source.StructuralReference.Opening.Name)))
                .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
                .ReverseMap()
                .ForMember(dest => dest.StructuralReference,
                    opt => opt.MapFrom((source, dest, member, ctx) => CreateReferenceOpening(source, ctx)))
                .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => CurveForceAction.Fxx))
                .AfterMap((source, destination, context) =>
                {
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                });
            // Subregion edges resolve the region by the subregion's name. The reverse map rebuilds
            // the reference with CreateReferenceRegion.
            CreateMap<StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>, NordevanStructuralCurveActionOnSlabEdge>()
                .ForMember(dest => dest.Region,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMemberRegion>(source.StructuralReference.Subregion.Name)))
                .ForMember(dest => dest.Edge, opt => opt.MapFrom((source, dest, member, ctx) => source.StructuralReference.Edge))
                .ReverseMap()
                .ForMember(dest => dest.StructuralReference,
                    opt => opt.MapFrom((source, dest, member, ctx) => CreateReferenceRegion(source, ctx)))
                .ForMember(dest => dest.ForceAction, opt => opt.MapFrom(source => CurveForceAction.Fyy))
                .AfterMap((source, destination, context) =>
                {
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                });

        }

        /// <summary>
        /// Picks the concrete analysis type from whichever Nordevan reference is set, then
        /// delegates to the mapper, which runs the matching concrete reverse map.
        /// </summary>
        private StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength>
            ConstructAdm(NordevanStructuralCurveActionOnSlabEdgeBase nordevan, ResolutionContext context)
        {
            Guard.IsNotNull(nordevan, "nordevan");
            Guard.IsNotNull(context, "context");

            StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength> res = null;
            // The checks run in this order, so an item with both Opening and Region set is treated
            // as an opening edge. Surface or InternalEdge only decide the type when neither
            // Opening nor Region is set.
            if (nordevan.Opening != null)
            {
                res = context.Mapper.Map<StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>>(nordevan);
            }
            else if (nordevan.Region != null)
            {
                res = context.Mapper.Map<StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>>(nordevan);
            }
            else if (nordevan.InternalEdge != null || nordevan.Surface != null)
            {
                res = context.Mapper.Map<StructuralCurveAction<CurveStructuralReferenceOnEdge>>(nordevan);
            }
            // An item with no Opening, Region, InternalEdge or Surface leaves res null. It is
            // rejected here rather than producing an action without a reference.
            if (res == null)
            {
                throw new NotSupportedException("CurveActionOnSlabEdge is not supported !");
            }
            return res;
        }
        /// <summary>
        /// Overwrites the mapped edge with its Nordevan form and adjusts it when an internal edge
        /// is referenced.
        /// </summary>
        void SetEdge(StructuralCurveAction<CurveStructuralReferenceOnEdge> source, NordevanStructuralCurveActionOnSlabEdge destination,
        ResolutionContext context)
        {
            // Falls back to the converter's InvalidValue whenever Convert returns null, including
            // when the source, its reference or its edge is null.
            destination.Edge = converterToNordevan.Convert(source?.StructuralReference?.Edge) ?? converterToNordevan.InvalidValue;
            // With an internal edge present, an edge of 0 is raised to 1. For example, a converted
            // 0 with InternalEdge set is stored as 1, while 0 without an internal edge stays 0.
            if (source?.StructuralReference?.InternalEdge != null && destination.Edge == 0)
            {
                destination.Edge = 1;
            }
        }
    }
}
