/*
 * Maps surface action distributions between the core analysis model and the Nordevan data model in
 * both directions through one AutoMapper profile. In the forward direction, the static switch
 * helpers translate the enums, and referenced curve members are looked up by name in the
 * resolution context. Three selection flags record which kind of member list is present. The LCS
 * fields are skipped during member mapping and filled in afterwards from the source's LCS
 * adjustment. In the reverse direction, the enums are mapped back, members are resolved only when
 * the selection flag matching the panel type is not NONE, and the LCS adjustment is rebuilt from
 * the Nordevan object.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    /// <summary>
    /// AutoMapper profile that registers the core-to-Nordevan map and its reverse.
    /// </summary>
    public class NordevanStructuralSurfaceActionDistributionProfile : Profile
    {
        public NordevanStructuralSurfaceActionDistributionProfile()
        {
            // ReverseMap below reuses this map for Nordevan-to-core, but overrides Type,
            // DistributionTo, Members1D and LCSAdjustment with the helpers further down.
            this.CreateMap<AnalysisDataModel.Loads.StructuralSurfaceActionDistribution, NordevanStructuralSurfaceActionDistribution>()
                .ForMember(destination => destination.Members1D, options => options.MapFrom((source, destination, member, context) => ToNordevanMembers1D(context, source.Members1D)))
                .ForMember(destination => destination.LoadPanelsType, opt => opt.MapFrom(src => ToNordevanSurfaceActionDistributionType(src.Type)))
                .ForMember(destination => destination.LoadDirection, opt => opt.MapFrom(src => ToNordevanSurfaceActionDistributionTo(src.DistributionTo)))
                .ForMember(destination => destination.TypeSelectionNodes, opt => opt.MapFrom(src => ToNordevanTypeSelection(src.Members1D, (int)src.Type == 0 ? true : false)))
                .ForMember(destination => destination.TypeSelectionEdges, opt => opt.MapFrom(src => ToNordevanTypeSelection(src.Members1D, (int)src.Type == 1 ? true : false)))
                .ForMember(destination => destination.TypeSelectionBeams, opt => opt.MapFrom(src => ToNordevanTypeSelection(src.Members1D, (int)src.Type == 2 ? true : false)))
                .ForMember(destination => destination.LoadTransferMethod, options => options.Ignore())
                .ForMember(destination => destination.LCSType, options => options.Ignore())
                .ForMember(destination => destination.LCSRotation, options => options.Ignore())
                .ForMember(destination => destination.LCSVectX, options => options.Ignore())
                .ForMember(destination => destination.LCSVectY, options => options.Ignore())
                .ForMember(destination => destination.LCSVectZ, options => options.Ignore())
                .ForMember(destination => destination.LCSTypeDefault, options => options.Ignore())
                .ForMember(destination => destination.SlabLocalAxis, options => options.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // The converter writes into the destination from source.LCSAdjustment; the two
                    // lines after it read LCSType, so they must run after it.
                    new LCSAdjustmentToStructuralMemberConverter<Member2DLCSType>(false).Convert(source.LCSAdjustment, destination);
                    // LCSTypeDefault stores the integer value of whatever LCSType the converter
                    // left.
                    destination.LCSTypeDefault = (int)destination.LCSType;
                    // SlabLocalAxis is 1 only for a user-defined LCS; every other type gives 0.
                    destination.SlabLocalAxis = destination.LCSType == Member2DLCSType.UserDefined ? 1 : 0;
                })
                .ReverseMap()
                .ForMember(destination => destination.Type, options => options.MapFrom(src => ToCoreSurfaceActionDistributionType(src.LoadPanelsType)))
                .ForMember(destination => destination.DistributionTo, options => options.MapFrom(src => ToCoreSurfaceActionDistributionTo(src.LoadDirection)))
                .ForMember(destination => destination.Members1D, options => options.MapFrom((source, destination, member, context) => ToCoreMembers1D(context, source)))
                .ForMember(destination => destination.LCSAdjustment, options => options.MapFrom((source, destination, member, context) => new StructuralMemberToLCSAdjustmentConverter<Member2DLCSType>(false).Convert(source, member)));
        }

        /// <summary>
        /// Area and Beam map across by name; every other value, including any undefined one,
        /// becomes Line.
        /// </summary>
        public static LoadPanelsTypeSurfaceActionDistribution ToNordevanSurfaceActionDistributionType(SurfaceActionDistributionType type)
        {
            switch (type)
            {
                case SurfaceActionDistributionType.Area:
                    return LoadPanelsTypeSurfaceActionDistribution.Area;
                case SurfaceActionDistributionType.Beam:
                    return LoadPanelsTypeSurfaceActionDistribution.Beam;
                default:
                    return LoadPanelsTypeSurfaceActionDistribution.Line;
            }
        }

        /// <summary>
        /// Inverse of the forward type mapping: Area and Beam keep their names, and anything else
        /// falls back to Line.
        /// </summary>
        public static SurfaceActionDistributionType ToCoreSurfaceActionDistributionType(LoadPanelsTypeSurfaceActionDistribution type)
        {
            switch (type)
            {
                case LoadPanelsTypeSurfaceActionDistribution.Area:
                    return SurfaceActionDistributionType.Area;
                case LoadPanelsTypeSurfaceActionDistribution.Beam:
                    return SurfaceActionDistributionType.Beam;
                default:
                    return SurfaceActionDistributionType.Line;
            }
        }

        /// <summary>
        /// x and y map across directly; any other direction, undefined values included, becomes z.
        /// </summary>
        public static LoadDirectionSurfaceActionDistribution ToNordevanSurfaceActionDistributionTo(SurfaceActionDistributionTo type)
        {
            switch (type)
            {
                case SurfaceActionDistributionTo.x:
                    return LoadDirectionSurfaceActionDistribution.x;
                case SurfaceActionDistributionTo.y:
                    return LoadDirectionSurfaceActionDistribution.y;
                default:
                    return LoadDirectionSurfaceActionDistribution.z;
            }
        }

        /// <summary>
        /// Inverse of the forward direction mapping, with z as the fallback.
        /// </summary>
        public static SurfaceActionDistributionTo ToCoreSurfaceActionDistributionTo(LoadDirectionSurfaceActionDistribution type)
        {
            switch (type)
            {
                case LoadDirectionSurfaceActionDistribution.x:
                    return SurfaceActionDistributionTo.x;
                case LoadDirectionSurfaceActionDistribution.y:
                    return SurfaceActionDistributionTo.y;
                default:
                    return SurfaceActionDistributionTo.z;
            }
        }

        /// <summary>
        /// Resolves each core curve member to the Nordevan object registered under the same name in
        /// the context, keeping source order.
        /// </summary>
        public static IEnumerable<NordevanStructuralCurveMember> ToNordevanMembers1D(ResolutionContext context, IReadOnlyList<StructuralCurveMember> items)
        {
            var members = new List<NordevanStructuralCurveMember>();
            // A null list or context gives an empty list rather than null, so the destination
            // collection is never null.
            if (items == null || context == null)
            {
                return members;
            }
            foreach (var item in items)
            {
                // A null item passes a null name; any member that does not resolve to a non-null
                // object is dropped.
                var member = context.SafeGetReferenceObject<NordevanStructuralCurveMember>(item?.Name);
                if (member != null)
                {
                    members.Add(member);
                }
            }
            return members;
        }

        /// <summary>
        /// Resolves the Nordevan member list back to core curve members, but only when the flag
        /// paired with the panel type says a list was selected.
        /// </summary>
        public static IReadOnlyList<StructuralCurveMember> ToCoreMembers1D(ResolutionContext context, NordevanStructuralSurfaceActionDistribution nordevan)
        {
            // Each early exit returns an empty array, so callers never receive null.
            if (nordevan == null || context == null)
            {
                return Array.Empty<StructuralCurveMember>();
            }
            else if (nordevan.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.Line &&
                nordevan.TypeSelectionNodes == TypeSelectionSurfaceActionDistribution.NONE)
            {
                return Array.Empty<StructuralCurveMember>();
            }
            else if (nordevan.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.Area &&
                     nordevan.TypeSelectionEdges == TypeSelectionSurfaceActionDistribution.NONE)
            {
                return Array.Empty<StructuralCurveMember>();
            }
            else if (nordevan.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.Beam &&
                     nordevan.TypeSelectionBeams == TypeSelectionSurfaceActionDistribution.NONE)
            {
                return Array.Empty<StructuralCurveMember>();
            }
            else if (nordevan.Members1D == null)
            {
                return Array.Empty<StructuralCurveMember>();
            }
            // Members are looked up by name as in the forward helper, and unresolved ones are
            // skipped.
            var items = new List<StructuralCurveMember>();

            foreach (var item in nordevan.Members1D)
            {
                var member = context.SafeGetReferenceObject<StructuralCurveMember>(item?.Name);
                if (member != null)
                {
                    items.Add(member);
                }
            }

            return items;
        }

        /// <summary>
        /// Yields LIST only when isValid is true and the list has at least one entry. A null or
        /// empty list gives NONE even for the matching type.
        /// </summary>
        public static TypeSelectionSurfaceActionDistribution ToNordevanTypeSelection(IReadOnlyList<StructuralCurveMember> items, bool isValid)
        {
            if (items == null || items.Count == 0 || !isValid)
            {
                return TypeSelectionSurfaceActionDistribution.NONE;
            }
            return TypeSelectionSurfaceActionDistribution.LIST;
        }
    }
}
