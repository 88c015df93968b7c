/*
 * Defines two-way AutoMapper mappings between analysis-model curve actions on beams and Nordevan
 * curve actions on beams. In each direction, the load case and beam member are looked up by name
 * among reference objects held in the mapping context. Load-angle values are filled in after
 * mapping by a shared converter. Each mapped destination is also added to a dictionary through
 * AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    /// <summary>
    /// Automapper profile for <see cref="NordevanStructuralCurveActionOnBeam"/>.
    /// </summary>
    public class NordevanStructuralCurveActionOnBeamProfile : Profile
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NordevanStructuralCurveActionOnBeamProfile()
        {
            // A CoordinateDefinition of 0 takes the relative start and end values as they are; any
            // other value takes the absolute points in meters. For example, 0 with
            // StartPointRelative 0.25 gives StartPoint 0.25, and 1 with a 3 m absolute start gives
            // 3.
            CreateMap<StructuralCurveAction<CurveStructuralReferenceOnBeam>, NordevanStructuralCurveActionOnBeam>()
                .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.ReferenceMember,
                    opt => opt.MapFrom((source, dest, member, ctx) =>
                    ctx.SafeGetReferenceObject<NordevanStructuralCurveMember>(source.StructuralReference.ReferenceMember?.Name)))
                .ForMember(x => x.StartPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == 0 ? x.StartPointRelative : x.StartPointAbsolute.Value.Meters))
                .ForMember(x => x.EndPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == 0 ? x.EndPointRelative : x.EndPointAbsolute.Value.Meters))
                .ForMember(destination => destination.LoadAngle, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleExport1st, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleExport2nd, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleImport, options => options.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // The four load-angle members are ignored above, so they are set here, after
                    // all other members have been mapped.
                    var converter = new NordevanStructuralLoadAngledConverter();
                    converter.Convert(source, destination);
                })
                .AddDestinationItemToDictionary()
                .ReverseMap();

            // Nordevan to analysis-model direction: the member found by name is wrapped in a new
            // CurveStructuralReferenceOnBeam, and ForceAction is always set to eCFA_Force.
            CreateMap<NordevanStructuralCurveActionOnBeam, StructuralCurveAction<CurveStructuralReferenceOnBeam>>()
                .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) =>
                new CurveStructuralReferenceOnBeam(ctx.GetReferenceObject<StructuralCurveMember>(source.ReferenceMember?.Name))))
                .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => CurveForceAction.eCFA_Force)) // dummy mapping, so I won't have member mapping issues.
                .AfterMap((source, destination, context) =>
                {
                    // Coordinate-definition data goes through this converter first, and then the
                    // angle converter runs on the same pair.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                    var converter = new NordevanStructuralLoadAngledConverter();
                    converter.Convert(source, destination);
                })
                .AddDestinationItemToDictionary();
        }
    }
}
