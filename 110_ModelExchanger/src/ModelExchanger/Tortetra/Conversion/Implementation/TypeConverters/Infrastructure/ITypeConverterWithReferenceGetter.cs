using System;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure
{
    /// <summary>
    /// Converts an object whose references are found by name through a getter.
    /// </summary>
    public interface ITypeConverterWithReferenceGetter<in TSource, out TDestination, TReference>
    {
        TDestination ConvertWithGetter(TSource source, Func<string, TReference> referenceGetterFunc);
    }
}
