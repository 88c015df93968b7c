/*
 * Builds a two-way AutoMapper mapping between the core StructuralCurveActionFree load and the
 * NordevanStructuralCurveActionFree model. Going forward, the load case is fetched from the
 * resolution context by its Name, and each quantity becomes its NewtonsPerMeter number. Going
 * back, the load case is looked up the same way, and the two values are rebuilt through the shared
 * converter. The direction vector members are ignored on the way back, so they are not filled on
 * the core object.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads;

/// <summary>
/// AutoMapper reads a profile's rules from its constructor, so this class only takes effect once it
/// is added to a mapper configuration.
/// </summary>
public class NordevanStructuralCurveActionFreeProfile : Profile
{
    /// <summary>
    /// A single converter instance, created with the profile, is captured by the reverse-map
    /// lambdas and reused for every mapped load.
    /// </summary>
    private readonly NordevanStructuralCurveActionFreeValueToCoreConverter _toCoreValueConverter = new();

    /// <summary>
    /// Value1 and LoadCase are read without null checks, so both must be present on the source in
    /// both directions. Optional quantities map to 0 when absent: for example, a null Value2
    /// becomes 0. The reverse Value2 also depends on Distribution.
    /// </summary>
    public NordevanStructuralCurveActionFreeProfile()
    {
        //Map Load
        CreateMap<StructuralCurveActionFree, NordevanStructuralCurveActionFree>()
            .ForMember(destination => destination.LoadCase,
                opt => opt.MapFrom<NordevanStructuralLoadCase>((source, _, _, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
            .ForMember(destination => destination.Value1,
                opt => opt.MapFrom(source => source.Value1.NewtonsPerMeter))
            .ForMember(destination => destination.Value2,
                opt => opt.MapFrom((source, _) => source.Value2?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorX,
                opt => opt.MapFrom((source, _) => source.DirectionVectorX?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorY,
                opt => opt.MapFrom((source, _) => source.DirectionVectorY?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorZ,
                opt => opt.MapFrom((source, _) => source.DirectionVectorZ?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorX2,
                opt => opt.MapFrom((source, _) => source.DirectionVectorX2?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorY2,
                opt => opt.MapFrom((source, _) => source.DirectionVectorY2?.NewtonsPerMeter ?? 0))
            .ForMember(destination => destination.DirectionVectorZ2,
                opt => opt.MapFrom((source, _) => source.DirectionVectorZ2?.NewtonsPerMeter ?? 0))
            .ReverseMap()  //Reverse map
            .ForMember(destination => destination.LoadCase,
                opt => opt.MapFrom<StructuralLoadCase>((source, _, _, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
            .ForMember(destination => destination.Value1,
                opt => opt.MapFrom(source => _toCoreValueConverter.ConvertValue1(source.Value1)))
            .ForMember(destination => destination.Value2,
                opt => opt.MapFrom(source => _toCoreValueConverter.ConvertValue2(source.Value2, source.Distribution)))
            .ForMember(destination => destination.DirectionVectorX, options => options.Ignore())
            .ForMember(destination => destination.DirectionVectorY, options => options.Ignore())
            .ForMember(destination => destination.DirectionVectorZ, options => options.Ignore())
            .ForMember(destination => destination.DirectionVectorX2, options => options.Ignore())
            .ForMember(destination => destination.DirectionVectorY2, options => options.Ignore())
            .ForMember(destination => destination.DirectionVectorZ2, options => options.Ignore());
    }
}
