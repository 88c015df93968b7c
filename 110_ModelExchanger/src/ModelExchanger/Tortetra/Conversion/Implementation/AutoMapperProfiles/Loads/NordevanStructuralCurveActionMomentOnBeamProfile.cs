/*
 * Defines two-way AutoMapper rules between the analysis model's beam curve moment and the Nordevan
 * moment-on-beam load. Load cases and members are not mapped here but looked up by name through
 * the resolution context's reference objects, so those objects need to be available there when a
 * moment is mapped. Positions follow the coordinate definition, and the reverse direction rebuilds
 * the beam reference and sets the force action to on-beam.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralCurveActionMomentOnBeamProfile: Profile
    {
        public NordevanStructuralCurveActionMomentOnBeamProfile ()
        {
            // Start and end points take the absolute value in meters when the definition is
            // Absolute, otherwise the relative value. The member lookup uses the safe variant
            // because the reference member name may be null. Eccentricities are left unset.
            CreateMap<StructuralCurveMoment<CurveStructuralReferenceOnBeam>, NordevanStructuralCurveActionMomentOnBeam>()
                .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.ReferenceMember, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveMember>(source.StructuralReference.ReferenceMember?.Name)))
                .ForMember(x => x.StartPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == CoordinateDefinition.Absolute ? x.StartPointAbsolute.Value.Meters : x.StartPointRelative))
                .ForMember(x => x.EndPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == CoordinateDefinition.Absolute ? x.EndPointAbsolute.Value.Meters : x.EndPointRelative))
                .ForMember(instance => instance.EccentricityEy, opt => opt.Ignore())
                .ForMember(instance => instance.EccentricityEz, opt => opt.Ignore())
                .AddDestinationItemToDictionary(null)
                .ReverseMap()
                .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) => new CurveStructuralReferenceOnBeam(ctx.GetReferenceObject<StructuralCurveMember>(source.ReferenceMember?.Name))))
                .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => CurveForceAction.OnBeam))
                .AfterMap((source, destination, context) =>
                {
                    // Runs once all member rules have been applied, passing the Nordevan source
                    // and the core destination to the coordinate-definition converter.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                })
                .AddDestinationItemToDictionary(null);
        }
    }
}
