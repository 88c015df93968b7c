/*
 * Sets up the members that every slab-edge curve action target shares when mapping from an
 * analysis-model curve action. The load case is looked up by name among the resolution context's
 * reference objects. The start and end points are picked by the coordinate definition.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public static class NordevanStructuralCurveActionOnSlabEdgeExtensions
    {
        public static IMappingExpression<StructuralCurveActionAbstract<TDirection, TValue>, TNordevan> MappingToNordevanBase<TDirection, TValue, TNordevan>(
                this IMappingExpression<StructuralCurveActionAbstract<TDirection, TValue>, TNordevan> mapping)
            where TNordevan : NordevanStructuralCurveActionOnSlabEdgeBase
            where TValue : struct, IQuantity
            where TDirection : System.Enum
        {
            // Relative coordinates are copied as they are. Any other definition takes the absolute
            // length in meters, so a 2.5 m start becomes 2.5; `.Value` requires the absolute point
            // to be set in that case.
            return mapping
                    .ForMember(x => x.LoadCase, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
                    .ForMember(x => x.StartPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? x.StartPointRelative : x.StartPointAbsolute.Value.Meters))
                    .ForMember(x => x.EndPoint, opt => opt.MapFrom(x => x.CoordinateDefinition == AnalysisDataModel.Enums.CoordinateDefinition.Relative ? x.EndPointRelative : x.EndPointAbsolute.Value.Meters));
        }
    }
}
