/*
 * Registers two-way AutoMapper conversions between four analysis-model enums and their
 * FlexibleEnum wrappers. Each of the eight maps hands the whole value to a converter class rather
 * than mapping members, so AutoMapper creates that converter when the map runs.
 */
using AutoMapper;
using GarveNor;
using ModelExchanger.AnalysisDataModel.Enums;
using Tortetra.Conversion.Implementation.TypeConverters;

namespace Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    public class FlexibleEnumMappingProfile : Profile
    {
        public FlexibleEnumMappingProfile()
        {
            // Any further enum carried as a FlexibleEnum needs both of its maps added here,
            // following this pattern.
            CreateMap<ActionLoadType, FlexibleEnum<ActionLoadType>>().ConvertUsing<EnumToFlexibleEnumConverter<ActionLoadType>>();
            CreateMap<FlexibleEnum<ActionLoadType>, ActionLoadType>().ConvertUsing<FlexibleEnumToEnumConverter<ActionLoadType>>();

            CreateMap<Load, FlexibleEnum<Load>>().ConvertUsing<EnumToFlexibleEnumConverter<Load>>();
            CreateMap<FlexibleEnum<Load>, Load>().ConvertUsing<FlexibleEnumToEnumConverter<Load>>();

            CreateMap<Member1DType, FlexibleEnum<Member1DType>>().ConvertUsing<EnumToFlexibleEnumConverter<Member1DType>>();
            CreateMap<FlexibleEnum<Member1DType>, Member1DType>().ConvertUsing<FlexibleEnumToEnumConverter<Member1DType>>();

            CreateMap<Member2DType, FlexibleEnum<Member2DType>>().ConvertUsing<EnumToFlexibleEnumConverter<Member2DType>>();
            CreateMap<FlexibleEnum<Member2DType>, Member2DType>().ConvertUsing<FlexibleEnumToEnumConverter<Member2DType>>();
        }
    }
}
