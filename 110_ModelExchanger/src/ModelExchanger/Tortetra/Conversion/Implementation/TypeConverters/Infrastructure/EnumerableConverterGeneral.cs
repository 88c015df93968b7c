/*
 * Converts a sequence item by item with an injected converter that resolves referenced objects by
 * name through a getter function. AutoMapper calls Convert, which supplies a getter backed by the
 * resolution context. Other converters can call ConvertWithGetter directly with their own getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using GarveNor.Extensions;
using GarveNor;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure
{
    public partial class EnumerableConverterGeneral<TSource, TDestination, TStructuralObject> : 
        ITypeConverter<IEnumerable<TSource>, IEnumerable<TDestination>> 
        where TSource : class
        where TDestination : class
        where TStructuralObject : class, IHasName, IHasId
    {
        private readonly ITypeConverterWithReferenceGetter<TSource, TDestination, TStructuralObject> _itemConvertor;

        public EnumerableConverterGeneral(ITypeConverterWithReferenceGetter<TSource, TDestination, TStructuralObject> itemConvertor)
        {
            _itemConvertor = Guard.IsNotNull(itemConvertor, nameof(itemConvertor));
        }

        public IEnumerable<TDestination> ConvertWithGetter(IEnumerable<TSource> source, Func<string, TStructuralObject> referenceGetterFunc) 
        {
            Guard.IsNotNull(source, nameof(source));
            Guard.IsNotNull(referenceGetterFunc, nameof(referenceGetterFunc));

            // ToList runs every item conversion immediately, so reference lookups happen during
            // this call and not when the result is enumerated.
            return source.Select(dataItem => _itemConvertor.ConvertWithGetter(dataItem, referenceGetterFunc)).ToList();
        }

        public IEnumerable<TDestination> Convert(IEnumerable<TSource> source, IEnumerable<TDestination> destination, ResolutionContext context)
        {
            // The destination argument is ignored, and a new list is always built.
            return ConvertWithGetter(source, context.GetReferenceObject<TStructuralObject>);
        }
    }
}
