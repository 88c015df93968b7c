/*
 * Registers AutoMapper conversions between RelConnectsRigidMember and
 * NordevanRelConnectsRigidMember in both directions. References to the node, the two surface
 * members and the two internal edges are not copied. Instead they are looked up by Name through
 * the mapping context's SafeGetReferenceObject, so the referenced objects must already be
 * resolvable there. Edge indices are shifted between the two numberings by ConvertToNordevan and
 * ConvertToCore. When mapping back to the core type, translations, rotations, Type and both
 * one-dimensional member fields are left untouched.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Connections
{
    public class NordevanRelConnectsRigidMemberProfile : Profile
    {
        public NordevanRelConnectsRigidMemberProfile()
        {
            // A null source reference passes a null name to the lookup. ReverseMap then creates
            // the Nordevan-to-core map, and the ForMember calls after it replace the reversed
            // defaults so references resolve against the core types.
            CreateMap<RelConnectsRigidMember, NordevanRelConnectsRigidMember>()
                .ForMember(dest => dest.Node, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralPointConnection>(source.Node?.Name)))
                .ForMember(dest => dest.Member2DFirst, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2DFirst?.Name)))
                .ForMember(dest => dest.Member2DSecond, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2DSecond?.Name)))
                .ForMember(dest => dest.InternalEdgeFirst, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveEdge>(source.InternalEdgeFirst?.Name)))
                .ForMember(dest => dest.InternalEdgeSecond, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveEdge>(source.InternalEdgeSecond?.Name)))
                .ForMember(dest => dest.EdgeFirst, opt => opt.MapFrom((source, dest, member, ctx) => ConvertToNordevan(source.Member2DFirst, source.InternalEdgeFirst, source.EdgeFirst)))
                .ForMember(dest => dest.EdgeSecond, opt => opt.MapFrom((source, dest, member, ctx) => ConvertToNordevan(source.Member2DSecond, source.InternalEdgeSecond, source.EdgeSecond)))
                .ReverseMap()
                .ForMember(dest => dest.TranslationX, opt => opt.Ignore())
                .ForMember(dest => dest.TranslationY, opt => opt.Ignore())
                .ForMember(dest => dest.TranslationZ, opt => opt.Ignore())
                .ForMember(dest => dest.RotationX, opt => opt.Ignore())
                .ForMember(dest => dest.RotationY, opt => opt.Ignore())
                .ForMember(dest => dest.RotationZ, opt => opt.Ignore())
                .ForMember(dest => dest.Type, opt => opt.Ignore())
                .ForMember(dest => dest.Member1DFirst, opt => opt.Ignore())
                .ForMember(dest => dest.Member1DSecond, opt => opt.Ignore())
                .ForMember(dest => dest.Node, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralPointConnection>(source.Node?.Name)))
                .ForMember(dest => dest.Member2DFirst, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralSurfaceMember>(source.Member2DFirst?.Name)))
                .ForMember(dest => dest.Member2DSecond, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralSurfaceMember>(source.Member2DSecond?.Name)))
                .ForMember(dest => dest.InternalEdgeFirst, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveEdge>(source.InternalEdgeFirst?.Name)))
                .ForMember(dest => dest.InternalEdgeSecond, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveEdge>(source.InternalEdgeSecond?.Name)))
                .ForMember(dest => dest.EdgeFirst, opt => opt.MapFrom((source, dest, member, ctx) => ConvertToCore(source.Member2DFirst, source.InternalEdgeFirst, source.EdgeFirst)))
                .ForMember(dest => dest.EdgeSecond, opt => opt.MapFrom((source, dest, member, ctx) => ConvertToCore(source.Member2DSecond, source.InternalEdgeSecond, source.EdgeSecond)))
                ;
        }

        /// <summary>
        /// Adds one to the core edge index to give the Nordevan index; for example, 2 becomes 3.
        /// </summary>
        private int? ConvertToNordevan(StructuralSurfaceMember slab, StructuralCurveEdge edge, int? edgeIndex)
        {
            // A missing index is treated as 0, so the result is never null; a null index therefore
            // maps to 1.
            int? result = edgeIndex ?? 0;
            return result+1;
        }

        /// <summary>
        /// Undoes the shift made by ConvertToNordevan, unless the connection names an internal
        /// edge. For example, a Nordevan 3 becomes a core 2.
        /// </summary>
        private int? ConvertToCore(NordevanStructuralSurfaceMember slab, NordevanStructuralCurveEdge edge, int? edgeIndex)
        {
            int? result = edgeIndex;
            // When an internal edge is referenced, the plain edge index is dropped and the core
            // EdgeFirst or EdgeSecond becomes null.
            if (edge != null) return null;
            // With no index but a surface member present, the core side gets edge 0.
            if (!result.HasValue && slab != null) return 0;
            // Lifted subtraction, so null stays null when there is neither an index nor a slab; a
            // Nordevan 1 gives 0.
            return result-1;
        }
    }
}
