/*
 * Maps a structural point action placed on a beam to and from its Nordevan counterpart in both
 * directions. Going forward, the reference member and load case are looked up by name through the
 * mapping context. Position, repetition and angle members are skipped by automatic mapping, and
 * two converters run after mapping. The reverse direction works the same way: it fixes the force
 * action to on-beam, wraps the looked-up curve member in a new on-beam reference, then runs the
 * reverse converters. Both directions finish with AddDestinationItemToDictionary, and both need
 * the named members and load cases to be resolvable when mapping runs.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralPointActionOnBeamProfile : Profile
    {
        public NordevanStructuralPointActionOnBeamProfile()
        {
            // AutoMapper leaves the nine ignored members untouched during member mapping; the
            // converters in AfterMap get the source and the destination once the name-resolved
            // members are set.
            CreateMap<StructuralPointAction<PointStructuralReferenceOnBeam>, NordevanStructuralPointActionOnBeam>()
                .ForMember(
                    x => x.ReferenceMember,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralCurveMember>(source.StructuralReference.ReferenceMember.Name)))
                .ForMember(
                    x => x.LoadCase,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) =>
                            ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.Origin, y => y.Ignore())
                .ForMember(x => x.Extent, y => y.Ignore())
                .ForMember(x => x.CoordinateDefinition, y => y.Ignore())
                .ForMember(x => x.Position, y => y.Ignore())
                .ForMember(x => x.Repeat, y => y.Ignore())
                .ForMember(x => x.DeltaX, y => y.Ignore())
                .ForMember(destination => destination.LoadAngle, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleExport, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleImport, options => options.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // This gets only the structural reference, while the angle converter on the
                    // next line gets the whole source action.
                    new HasPointStructuralActionOnBeamFromCoreConverter().Convert(source.StructuralReference, destination);
                    new NordevanStructuralLoadAngledConverter().Convert(source, destination);
                })
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .ForMember(
                    x => x.ForceAction,
                    opt => opt.MapFrom(source => PointForceAction.OnBeam))
                .ForMember(
                    x => x.StructuralReference,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) =>
                            new PointStructuralReferenceOnBeam(ctx.GetReferenceObject<StructuralCurveMember>(
                                    source.ReferenceMember.Name))))
                .ForMember(
                    x => x.LoadCase,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) =>
                            ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .AfterMap((source, destination, context) =>
                {
                    // AfterMap runs after member mapping, so destination.StructuralReference
                    // already holds the reference built above from the looked-up curve member.
                    new NordevanIHasPointStructuralActionOnBeamToCoreConverter().Convert(source, destination.StructuralReference);
                    new NordevanStructuralLoadAngledConverter().Convert(source, destination);
                })
                .AddDestinationItemToDictionary();
        }
    }
}
