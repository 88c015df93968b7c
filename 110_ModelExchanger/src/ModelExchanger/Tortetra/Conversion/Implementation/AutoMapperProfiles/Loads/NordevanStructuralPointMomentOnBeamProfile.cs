/*
 * Defines a two-way AutoMapper mapping between a core point moment on a beam and its Nordevan
 * counterpart. In both directions the referenced member and load case are looked up by name
 * through the mapping context rather than mapped inline. The positional fields are left out of
 * member mapping and handled by a converter in AfterMap. The reverse direction always sets the
 * force action to static.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.Converters;
using System;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralPointMomentOnBeamProfile : Profile
    {
        public NordevanStructuralPointMomentOnBeamProfile()
        {
            // Origin, Extent, CoordinateDefinition, Position, Repeat and DeltaX are ignored here
            // so that member mapping leaves them alone. The AfterMap converter works on the
            // source's structural reference instead.
            CreateMap<StructuralPointMoment<PointStructuralReferenceOnBeam>, NordevanStructuralPointMomentOnBeam>()
                .ForMember(x => x.ReferenceMember, opt => opt.MapFrom<NordevanStructuralCurveMember>((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralCurveMember>(source.StructuralReference.ReferenceMember.Name)))
                .ForMember(x => x.LoadCase, opt => opt.MapFrom<NordevanStructuralLoadCase>((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.Origin, y => y.Ignore())
                .ForMember(x => x.Extent, y => y.Ignore())
                .ForMember(x => x.CoordinateDefinition, y => y.Ignore())
                .ForMember(x => x.Position, y => y.Ignore())
                .ForMember(x => x.Repeat, y => y.Ignore())
                .ForMember(x => x.DeltaX, y => y.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // Runs after all member mappings, so the destination already holds its
                    // resolved ReferenceMember and LoadCase when the converter receives it.
                    new HasPointStructuralActionOnBeamFromCoreConverter().Convert(source.StructuralReference, destination);
                })
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => PointForceAction.Static))
                .ForMember(x => x.StructuralReference, opt => opt.MapFrom((source, dest, member, ctx) => new PointStructuralReferenceOnBeam(ctx.GetReferenceObject<StructuralCurveMember>(source.ReferenceMember.Name))))
                .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
                .AfterMap((source, destination, context) =>
                {
                    // By this point the StructuralReference ForMember has built a new
                    // PointStructuralReferenceOnBeam. The converter therefore writes the Nordevan
                    // positional data into that fresh instance.
                    new NordevanIHasPointStructuralActionOnBeamToCoreConverter().Convert(source, destination.StructuralReference);
                })
                .AddDestinationItemToDictionary();
        }
    }
}
