/*
 * Maps curve moment loads on ribs between the analysis model and the Nordevan model in both
 * directions. Load cases and ribs are resolved by name through the mapping context rather than
 * mapped as nested objects. The reverse map rebuilds the rib reference, fixes the force action and
 * lets a converter set the coordinate fields after mapping. Each direction ends by adding its
 * destination to the dictionary.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using AutoMapper;
using GarveNor.Extensions;
using Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads;

/// <summary>
/// AutoMapper finds this profile by its base type and runs the constructor to register both maps.
/// </summary>
public class NordevanStructuralCurveActionMomentOnRibProfile : Profile
{
    public NordevanStructuralCurveActionMomentOnRibProfile()
    {
        // Points are chosen by CoordinateDefinition. With 0, StartPoint takes StartPointRelative
        // unchanged, e.g. 0.25 gives 0.25. Otherwise StartPointAbsolute is read in meters, e.g.
        // 2.5 m gives 2.5, so it must hold a value. EndPoint follows the same rule, and
        // eccentricities stay unset.
        CreateMap<StructuralCurveMoment<CurveStructuralReferenceOnRib>, NordevanStructuralCurveActionMomentOnRib>()
            .ForMember(x => x.LoadCase,
                opt =>
                    opt.MapFrom((source, dest, member, ctx) =>
                        ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
            .ForMember(x => x.ReferenceMember,
                opt => opt.MapFrom((source, dest, member, ctx) =>
                    ctx.GetReferenceObject<NordevanStructuralCurveMemberRib>(source.StructuralReference.ReferenceMember
                        ?.Name)))
            .ForMember(x => x.StartPoint,
                opt =>
                    opt.MapFrom(x => x.CoordinateDefinition == 0 ? x.StartPointRelative : x.StartPointAbsolute.Value
                        .Meters))
            .ForMember(x => x.EndPoint,
                opt => opt.MapFrom(x =>
                    x.CoordinateDefinition == 0 ? x.EndPointRelative : x.EndPointAbsolute.Value.Meters))
            .ForMember(instance => instance.EccentricityEy, opt => opt.Ignore())
            .ForMember(instance => instance.EccentricityEz, opt => opt.Ignore())
            .AddDestinationItemToDictionary()
            .ReverseMap()
            .ForMember(x => x.LoadCase,
                opt =>
                    opt.MapFrom((source, dest, member, ctx) =>
                        ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
            .ForMember(x => x.StructuralReference,
                opt =>
                    opt.MapFrom((source, dest, member, ctx) => new CurveStructuralReferenceOnRib(
                        ctx.GetReferenceObject<AnalysisDataModel.StructuralElements.StructuralCurveMemberRib>(source
                            .ReferenceMember?.Name))))
            .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => CurveForceAction.RelativeCoordinatesGlobal))
            .AfterMap(
                (source, destination, context) => { new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination); })
            .AddDestinationItemToDictionary();
    }
}
