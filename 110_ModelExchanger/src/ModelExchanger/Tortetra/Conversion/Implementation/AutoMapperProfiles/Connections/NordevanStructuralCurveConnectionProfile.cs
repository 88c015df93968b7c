/*
 * Maps curve connections both ways between the analysis model and the Nordevan data-access model
 * with AutoMapper. In the forward direction, the member and rib are looked up through the mapping
 * context by the source object's name. Start and end points come from either the relative or the
 * absolute fields, depending on the coordinate definition. The reverse map resolves the referenced
 * members into analysis-model types. It then runs coordinate, translation and rotation converters
 * on the finished destination.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using Tortetra.Conversion.Implementation.Converters;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Connections
{
    /// <summary>
    /// AutoMapper profile mapping curve connections between the analysis model and the Nordevan
    /// data-access model in both directions.
    /// </summary>
    public class NordevanStructuralCurveConnectionProfile : Profile
    {
        public NordevanStructuralCurveConnectionProfile()
        {
            // Relative connections copy the relative start and end values unchanged. Any other
            // definition takes the absolute value in meters, so an absolute start of 2500 mm maps
            // to 2.5.
            this.CreateMap<StructuralCurveConnection, NordevanStructuralCurveConnection>()
                .ForMember(x => x.Member,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<DataAccess.Models.Model.NordevanStructuralCurveMember>(source.Member?.Name)))
                .ForMember(x => x.MemberRib,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<DataAccess.Models.Model.NordevanStructuralCurveMemberRib>(source.MemberRib?.Name)))
                .ForMember(x => x.StartPoint,
                    opt => opt.MapFrom(src =>
                        src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.StartPointRelative :
                        src.StartPointAbsolute.Value.Meters))
                .ForMember(x => x.EndPoint,
                    opt => opt.MapFrom(src =>
                        src.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? src.EndPointRelative :
                        src.EndPointAbsolute.Value.Meters))
                .ReverseMap()
                .ForMember(x => x.Member,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveMember>(source.Member?.Name)))
                .ForMember(x => x.MemberRib,
                    opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveMemberRib>(source.MemberRib?.Name)))
                .AfterMap((source, destination, context) =>
                {
                    // Runs in AfterMap, so the converter sees a destination whose other members
                    // AutoMapper has already set.
                    new NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                    // The lambda only supplies a zero-pascal value for the converter to use.
                    NordevanTranslationConverter.CheckValuesToCore(destination,
                        () => new UnitsNet.Pressure(0d, UnitsNet.Units.PressureUnit.Pascal));
                    // The rotational check is given a zero value in newton-meters per radian per
                    // meter the same way.
                    NordevanRotationalConverter.CheckValuesToCore(destination,
                        () => new UnitsNet.RotationalStiffnessPerLength(0d, UnitsNet.Units.RotationalStiffnessPerLengthUnit.NewtonMeterPerRadianPerMeter));
                });
        }
    }
}
