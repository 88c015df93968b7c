using AutoMapper;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters
{
    /// <summary>
    /// Converter between member thicknesses whose coordinate types differ.
    /// </summary>
    public class MemberThicknessConverter<TSource,TDestination>
        : ITypeConverter<MemberThickness<TSource>, MemberThickness<TDestination>>
        where TSource : ICoordinate
        where TDestination : ICoordinate
    {
    }
}
