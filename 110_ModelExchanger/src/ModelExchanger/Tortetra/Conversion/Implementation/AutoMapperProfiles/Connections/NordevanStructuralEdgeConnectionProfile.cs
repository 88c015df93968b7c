/*
 * Converts structural edge connections in both directions between the analysis data model and the
 * Nordevan model, using AutoMapper. In both directions the linked surface member, region and
 * opening are looked up by name through the mapping context's reference lookup, so those objects
 * must already be registered there when an edge connection is mapped. The start and end positions
 * are one pair of doubles on the Nordevan side. On the analysis side they are split into relative
 * fields or absolute Length fields in meters, chosen by CoordinateDefinition. Toward the analysis
 * model, zero stiffness becomes null, the edge index shifts down by one and the boundary condition
 * type is inferred from whichever member reference is set.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Connections
{
    public class NordevanStructuralEdgeConnectionProfile : Profile
    {
        /// <summary>
        /// Both maps are registered when the profile is constructed, so one instance of this
        /// profile configures both directions.
        /// </summary>
        public NordevanStructuralEdgeConnectionProfile()
        {
            // Analysis model to Nordevan. The null-conditional on each reference passes a null
            // name when the reference is absent. When CoordinateDefinition is not Relative,
            // StartPointAbsolute.Value and EndPointAbsolute.Value are read in meters, so those
            // values must be set in that case.
            CreateMap<AnalysisDataModel.StructuralElements.StructuralEdgeConnection, NordevanStructuralEdgeConnection>()
                .ForMember(dest => dest.Member2D, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D?.Name)))
                .ForMember(dest => dest.Member2DRegion, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMemberRegion>(source.Member2DRegion?.Name)))
                .ForMember(dest => dest.Member2DOpening, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMemberOpening>(source.Member2DOpening?.Name)))
                .ForMember(dest => dest.StartPoint, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.StartPointRelative : src.StartPointAbsolute.Value.Meters))
                .ForMember(dest => dest.EndPoint, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.EndPointRelative : src.EndPointAbsolute.Value.Meters))
                .AfterMap((source, destination, context) =>
                {
                    // AfterMap runs after every member mapping above, so the convertor sees a
                    // fully populated destination, and anything it writes overrides values mapped
                    // earlier. A new convertor is created for each mapped object.
                    var edgeParser = new EdgeIndexToNordevanConvertor();
                    edgeParser.Convert(source, destination);
                });

            // Nordevan to analysis model. InternalEdge is skipped and keeps the destination's
            // default. Edge is shifted down by one: 3 becomes 2 and 1 becomes 0, while 0 or any
            // negative value becomes -1. A stiffness of exactly 0 becomes null, otherwise it is
            // wrapped in a unit: 5000 becomes 5000 N/m² for translations or 5000 N·m/rad/m for
            // rotations. Only one of each relative/absolute pair is filled, and the other stays
            // null.
            CreateMap<NordevanStructuralEdgeConnection, AnalysisDataModel.StructuralElements.StructuralEdgeConnection>()
                .ForMember(dest => dest.InternalEdge, opt => opt.Ignore())
                .ForMember(dest => dest.Member2D, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<AnalysisDataModel.StructuralElements.StructuralSurfaceMember>(source.Member2D?.Name)))
                .ForMember(dest => dest.Member2DRegion, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<AnalysisDataModel.StructuralElements.StructuralSurfaceMemberRegion>(source.Member2DRegion?.Name)))
                .ForMember(dest => dest.Member2DOpening, opt =>
                    opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<AnalysisDataModel.StructuralElements.StructuralSurfaceMemberOpening>(source.Member2DOpening?.Name)))
                .ForMember(dest => dest.Edge, opt =>
                    opt.MapFrom(src => src.Edge >= 1 ? src.Edge - 1 : -1))
                .ForMember(dest => dest.TranslationX, opt =>
                    opt.MapConstraint(src => src.TranslationXType, src => src.TranslationXStiffness != 0 ? Pressure.FromNewtonsPerSquareMeter(src.TranslationXStiffness) : default(Pressure?)))
                .ForMember(dest => dest.TranslationY, opt =>
                    opt.MapConstraint(src => src.TranslationYType, src => src.TranslationYStiffness != 0 ? Pressure.FromNewtonsPerSquareMeter(src.TranslationYStiffness) : default(Pressure?)))
                .ForMember(dest => dest.TranslationZ, opt =>
                    opt.MapConstraint(src => src.TranslationZType, src => src.TranslationZStiffness != 0 ? Pressure.FromNewtonsPerSquareMeter(src.TranslationZStiffness) : default(Pressure?)))
                .ForMember(dest => dest.RotationX, opt =>
                    opt.MapConstraint(src => src.RotationXType, src => src.RotationXStiffness != 0 ? RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(src.RotationXStiffness) : default(RotationalStiffnessPerLength?)))
                .ForMember(dest => dest.RotationY, opt =>
                    opt.MapConstraint(src => src.RotationYType, src => src.RotationYStiffness != 0 ? RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(src.RotationYStiffness) : default(RotationalStiffnessPerLength?)))
                .ForMember(dest => dest.RotationZ, opt =>
                    opt.MapConstraint(src => src.RotationZType, src => src.RotationZStiffness != 0 ? RotationalStiffnessPerLength.FromNewtonMetersPerRadianPerMeter(src.RotationZStiffness) : default(RotationalStiffnessPerLength?)))
                .ForMember(dest => dest.StartPointRelative, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.StartPoint : default(double?)))
                .ForMember(dest => dest.EndPointRelative, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.EndPoint : default(double?)))
                .ForMember(dest => dest.StartPointAbsolute, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? default(Length?) : Length.FromMeters(src.StartPoint)))
                .ForMember(dest => dest.EndPointAbsolute, opt =>
                    opt.MapFrom(src => src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? default(Length?) : Length.FromMeters(src.EndPoint)))
                .ForMember(dest => dest.BoundaryCondition, opt =>
                    opt.MapFrom((src, dest, member, ctx) =>
                    {
                        // The checks run in a fixed order and the first non-null reference wins. A
                        // connection with both Member2D and a region set is classed as a surface
                        // member.
                        if (src.Member2D != null)
                        {
                            return AnalysisDataModel.Enums.StructuralEdgeConnectionType.StructuralSurfaceMember;
                        }

                        // The opening is tested before the region, which is a different order from
                        // the member mappings above.
                        if (src.Member2DOpening != null)
                        {
                            return AnalysisDataModel.Enums.StructuralEdgeConnectionType.StructuralSurfaceMemberOpening;
                        }

                        if (src.Member2DRegion != null)
                        {
                            return AnalysisDataModel.Enums.StructuralEdgeConnectionType.StructuralSurfaceMemberRegion;
                        }

                        // If no reference is set there is no fallback enum value, so mapping this
                        // object fails with an exception.
                        throw new GarveNor.Exceptions.ModelExchangerException("Unable to determine boundary condition for StructuralEdgeConnection");
                    }));
        }
    }
}
