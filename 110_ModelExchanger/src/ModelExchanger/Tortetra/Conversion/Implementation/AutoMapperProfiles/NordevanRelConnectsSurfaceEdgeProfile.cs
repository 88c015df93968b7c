/*
 * Maps surface-edge connection relations between the core analysis model and the Nordevan model in
 * both directions. The connected surface member is looked up by name in the mapping context.
 * Toward Nordevan, start and end points collapse to a single nullable number chosen by the
 * coordinate definition, and the edge index is converted afterwards. Toward the core model, the
 * edge index is shifted down by one, the coordinate definition is converted, and zero-valued
 * quantity factories are passed to CheckValuesToCore.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    public class NordevanRelConnectsSurfaceEdgeProfile : Profile
    {
        public NordevanRelConnectsSurfaceEdgeProfile()
        {
            CreateMap<RelConnectsSurfaceEdge, NordevanRelConnectsSurfaceEdge>()
                .ForMember(x => x.Member2D, opt => { opt.MapFrom((source, _, _, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D.Name)); })
                .ForMember(x => x.StartPoint, opt =>
                {
                    // Relative mode passes the relative value through; otherwise the absolute
                    // length is taken in meters, e.g. 2.5 m becomes 2.5. StartPointAbsolute must
                    // have a value in absolute mode, or .Value throws.
                    opt.MapFrom(x => x.CoordinateDefinition == ModelExchanger.AnalysisDataModel.Enums.CoordinateDefinition.Relative ?
                                                x.StartPointRelative :
                                                (double?)x.StartPointAbsolute.Value.Meters);
                })
                .ForMember(x => x.EndPoint, opt =>
                {
                    opt.MapFrom(x => x.CoordinateDefinition == ModelExchanger.AnalysisDataModel.Enums.CoordinateDefinition.Relative ?
                                               x.EndPointRelative :
                                               (double?)x.EndPointAbsolute.Value.Meters);
                })
                .AfterMap((source, destination, context) =>
                {
                    // Runs after the member mappings above, so the converter sees the
                    // already-populated destination.
                    new EdgeIndexToNordevanConvertor().Convert(source, destination);
                })
                .ReverseMap()
                .ForMember(x => x.Member2D, opt => { opt.MapFrom((source, _, _, ctx) => ctx.GetReferenceObject<StructuralSurfaceMember>(source.Member2D.Name)); })
                .ForMember(destination => destination.Edge, opt => { opt.MapFrom((source, _, _, _) => source.Edge - 1); })
                .AfterMap((source, destination, context) =>
                {
                    // Runs only on the reverse mapping, after Edge and Member2D have been
                    // assigned.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                    destination.CheckValuesToCore(() => new Pressure(0, PressureUnit.Pascal));
                    destination.CheckValuesToCore(() => new RotationalStiffnessPerLength(0, RotationalStiffnessPerLengthUnit.NewtonMeterPerRadianPerMeter));
                });
        }
    }
}
