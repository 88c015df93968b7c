/*
 * Converts thermal surface actions between the analysis data model and the Nordevan model in both
 * directions with one AutoMapper profile. Members, load cases and regions are not copied but
 * looked up by name in the mapping context, so those objects must already be findable there when
 * an action is mapped. Temperatures cross over as degree Celsius numbers, and a linear gradient is
 * spread over Value1, DeltaZTop and DeltaZBottom and rebuilt from them on the way back.
 */
using AutoMapper;

using GarveNor.Extensions;

using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.ReferenceFinders;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public sealed class NordevanStructuralSurfaceActionThermalProfile : Profile
    {
        private readonly NordevanStructuralReferenceFinder referenceFinder = new();

        public NordevanStructuralSurfaceActionThermalProfile()
        {
            // Going forward, a missing Member2D is looked up under an empty name, the region goes
            // through the safe lookup and may be null, and LoadCase must be set because its name
            // is read directly. For a linear action of 20 °C and 5 °C, Value1 and DeltaZTop are 20
            // and DeltaZBottom is 5. For any other variation both deltas are 0 and only Value1
            // carries the temperature.
            CreateMap<AnalysisDataModel.Loads.StructuralSurfaceActionThermal, NordevanStructuralSurfaceActionThermal>()
                .ForMember(nordevan => nordevan.Member2D, opt => opt.MapFrom<NordevanStructuralSurfaceMember>((core, nordevan, member, ctx) => ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(core.Member2D?.Name ?? "")))
                .ForMember(nordevan => nordevan.LoadCase, opt => opt.MapFrom<NordevanStructuralLoadCase>((core, nordevan, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(core.LoadCase.Name)))
                .ForMember(nordevan => nordevan.Member2DRegion, opt => opt.MapFrom<NordevanStructuralSurfaceMemberRegion>((core, nordevan, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMemberRegion?>(core.Member2DRegion?.Name)))
                .ForMember(nordevan => nordevan.Value1, opt => opt.MapFrom(core => core.Value1.DegreesCelsius))
                .ForMember(nordevan => nordevan.DeltaZTop, opt => opt.MapFrom(core => core.Variation == TemperatureVariation.Linear ? core.Value1.DegreesCelsius : 0))
                .ForMember(nordevan => nordevan.DeltaZBottom, opt => opt.MapFrom(core => (core.Value2.HasValue && core.Variation == TemperatureVariation.Linear) ? core.Value2.Value.DegreesCelsius : 0))
                .AddDestinationItemToDictionary(null)
                .ReverseMap()
                .ForMember(core => core.Member2D, opt => opt.MapFrom<StructuralSurfaceMember>((nordevan, core, em, ctx) => ctx.GetReferenceObject<StructuralSurfaceMember>(nordevan.Member2D?.Name)))
                .ForMember(core => core.LoadCase, opt => opt.MapFrom<AnalysisDataModel.Loads.StructuralLoadCase>((nordevan, core, member, ctx) => ctx.GetReferenceObject<AnalysisDataModel.Loads.StructuralLoadCase>(nordevan.LoadCase.Name)))
                .ForMember(core => core.Member2DRegion!, opt => opt.MapFrom<StructuralSurfaceMemberRegion?>((nordevan, core, member, ctx) => ctx.SafeGetReferenceObject<StructuralSurfaceMemberRegion>(nordevan.Member2DRegion?.Name)))
                .ForMember(core => core.Value1,
                opt => opt.MapFrom(nordevan => new Temperature(nordevan.Value1, TemperatureUnit.DegreeCelsius)))
                .ForMember(core => core.Value2,
                 opt => opt.Ignore())
                .AfterMap((nordevan, core, context) =>
                {
                    // Value2 is ignored by the member maps, so for a non-linear action it stays
                    // unset and Value1 keeps the plain number. For a linear action this step runs
                    // after the member maps and overrides Value1, so the 20 and 5 come back as 20
                    // °C and 5 °C.
                    if (nordevan.Variation == TemperatureVariation.Linear)
                    {
                        core.Value1 = new Temperature(nordevan.DeltaZTop, TemperatureUnit.DegreeCelsius);
                        core.Value2 = new Temperature(nordevan.DeltaZBottom, TemperatureUnit.DegreeCelsius);
                    }
                })
                .AddDestinationItemToDictionary(null);
        }
    }
}
