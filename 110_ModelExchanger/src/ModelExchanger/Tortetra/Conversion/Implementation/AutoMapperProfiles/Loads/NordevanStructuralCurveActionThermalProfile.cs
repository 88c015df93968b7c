/*
 * Maps thermal curve loads both ways between the core analysis model and the Tortetra database
 * model using AutoMapper. In the forward direction, load case, member and rib are resolved by name
 * through the mapping context. Each temperature becomes a Celsius double, and start and end points
 * collapse to one number chosen by the coordinate definition. The reverse direction rebuilds
 * temperatures only where they fit the record's variation. Coordinates are then set in an AfterMap
 * step. Both directions pass their destination to AddDestinationItemToDictionary.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.Extensions;
using Tortetra.Conversion.Implementation.Converters;
using UnitsNet;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    /// <summary>
    /// Its only state is the map configuration built in the constructor, and its three static
    /// helpers hold the unit conversions.
    /// </summary>
    public class NordevanStructuralCurveActionThermalProfile : Profile
    {
        /// <summary>
        /// For StartPoint and EndPoint, a Relative definition copies the relative value as is. Any
        /// other definition reads the absolute length in meters, so that absolute value must be
        /// present. For example, 2.5 m absolute gives 2.5.
        /// </summary>
        public NordevanStructuralCurveActionThermalProfile()
        {
            // Temperature variation = 0 --> Constant, 1 --> Linear
            CreateMap<StructuralCurveActionThermal, NordevanStructuralCurveActionThermal>()
                .ForMember(dest => dest.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(dest => dest.Member, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveMember>(source.Member?.Name)))
                .ForMember(dest => dest.MemberRib, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveMemberRib>(source.MemberRib?.Name)))
                .ForMember(dest => dest.ForceAction, opt => opt.Ignore())
                .ForMember(dest => dest.DeltaT, opt => opt.MapFrom(src => ToNordevanTemperature(src.DeltaT)))
                .ForMember(dest => dest.TempL, opt => opt.MapFrom(src => ToNordevanTemperature(src.TempL)))
                .ForMember(dest => dest.TempR, opt => opt.MapFrom(src => ToNordevanTemperature(src.TempR)))
                .ForMember(dest => dest.TempT, opt => opt.MapFrom(src => ToNordevanTemperature(src.TempT)))
                .ForMember(dest => dest.TempB, opt => opt.MapFrom(src => ToNordevanTemperature(src.TempB)))
                .ForMember(dest => dest.StartPoint, opt => opt.MapFrom(src => src.CoordinateDefinition == CoordinateDefinition.Relative ? src.StartPointRelative : (double?)src.StartPointAbsolute.Value.Meters))
                .ForMember(dest => dest.EndPoint, opt => opt.MapFrom(src => src.CoordinateDefinition == CoordinateDefinition.Relative ? src.EndPointRelative : (double?)src.EndPointAbsolute.Value.Meters))
                .AddDestinationItemToDictionary()
            .ReverseMap()
                .ForMember(dest => dest.LoadCase, opt => opt.MapFrom((src, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(src.LoadCase.Name)))
                .ForMember(dest => dest.Member, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveMember>(source.Member?.Name)))
                .ForMember(dest => dest.MemberRib, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveMemberRib>(source.MemberRib?.Name)))
                .ForMember(dest => dest.DeltaT, opt => opt.MapFrom(src => ToCoreTemperatureConstant(src.DeltaT, src.Variation)))
                .ForMember(dest => dest.TempL, opt => opt.MapFrom(src => ToCoreTemperatureLinear(src.TempL, src.Variation)))
                .ForMember(dest => dest.TempR, opt => opt.MapFrom(src => ToCoreTemperatureLinear(src.TempR, src.Variation)))
                .ForMember(dest => dest.TempT, opt => opt.MapFrom(src => ToCoreTemperatureLinear(src.TempT, src.Variation)))
                .ForMember(dest => dest.TempB, opt => opt.MapFrom(src => ToCoreTemperatureLinear(src.TempB, src.Variation)))
                .AfterMap((source, destination, context) =>
                {
                    // The reverse member maps configure no start or end positions. This converter
                    // gets the source and the already mapped destination after all member maps
                    // have run.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                })
            .AddDestinationItemToDictionary()
            ;
        }

        /// <summary>
        /// Flattens an optional core temperature to the plain double used by the database model.
        /// </summary>
        public static double ToNordevanTemperature(System.Nullable<UnitsNet.Temperature> core)
        {
            // A missing temperature becomes 0, so after a round trip it cannot be told apart from
            // 0 °C. A value of 293.15 K returns 20.0.
            return core == null ? 0 : core.Value.DegreesCelsius;
        }

        /// <summary>
        /// Used only for DeltaT, which holds a temperature only under Constant variation.
        /// </summary>
        public static System.Nullable<UnitsNet.Temperature> ToCoreTemperatureConstant(double value, ModelExchanger.AnalysisDataModel.Enums.TemperatureVariation variation)
        {
            // Any variation other than Constant gives null whatever the stored number is. For
            // example, Linear with 5 returns null, while Constant with 5 returns 5 °C.
            if (variation != TemperatureVariation.Constant) return null;
            else return new Temperature(value, UnitsNet.Units.TemperatureUnit.DegreeCelsius);
        }

        /// <summary>
        /// Used for the four side temperatures TempL, TempR, TempT and TempB, which hold values
        /// only under Linear variation.
        /// </summary>
        public static System.Nullable<UnitsNet.Temperature> ToCoreTemperatureLinear(double value, ModelExchanger.AnalysisDataModel.Enums.TemperatureVariation variation)
        {
            // This mirrors the constant case: under Constant variation all four side temperatures
            // come back null.
            if (variation != TemperatureVariation.Linear) return null;
            else return new Temperature(value, UnitsNet.Units.TemperatureUnit.DegreeCelsius);
        }
    }
}
