/*
 * AutoMapper type converter that turns a FlexibleEnum<T> back into its enum value T.
 */
using System;
using AutoMapper;
using GarveNor;
using ModelExchanger.AnalysisDataModel.Enums;

namespace Tortetra.Conversion.Implementation.TypeConverters {
  public class FlexibleEnumToEnumConverter<T>:ITypeConverter<FlexibleEnum<T>, T>
    where T : struct, Enum {

    #region ITypeConverter<T,TDestination>

    public T Convert(FlexibleEnum<T> source, T destination, ResolutionContext context) {
      Int32 underlyingNordevanValue = (Int32)source;
      // An underlying value of Int32.MaxValue is handled separately: for Member2DType, the text
      // "materiallayer" in any case yields MaterialLayer, and every other case yields default(T).
      if (underlyingNordevanValue == Int32.MaxValue)
      {
        if (typeof(T) == typeof(Member2DType) && ((String) source).ToLower() == "materiallayer")
        {
          return (T) Enum.ToObject(typeof(T),Member2DType.MaterialLayer);
        }

        return default(T);
      }
      return (T) source;
    }

    #endregion

  }
}
