/*
 * Adapts an IModelConverter to AutoMapper's ITypeConverter, so a mapping can hand its conversion
 * to it.
 */
using AutoMapper;
using GarveNor.CodeContracts;

namespace GarveNor.Converters
{
    /// <summary>
    /// Lets a mapping profile convert a type through an <see cref="IModelConverter{TSource,TDestination}"/>.
    /// </summary>
    public class BaseTypeConverter<TSource, TDestination> : ITypeConverter<TSource, TDestination>
    {
        private readonly IModelConverter<TSource, TDestination> converter;

        public BaseTypeConverter(IModelConverter<TSource, TDestination> converter)
        {
            this.converter = Guard.IsNotNull(converter, nameof(converter));
        }

        public TDestination Convert(TSource source, TDestination destination, ResolutionContext context)
        {
            // The ResolutionContext is not passed on; the source and the destination AutoMapper
            // supplies go straight to the wrapped converter.
            return converter.Convert(source, destination);
        }
    }
}
