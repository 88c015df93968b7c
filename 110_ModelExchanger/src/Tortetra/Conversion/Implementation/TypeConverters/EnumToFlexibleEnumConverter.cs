/*
 * AutoMapper type converter that wraps an enum value of type T in a new FlexibleEnum<T> built from
 * it; destination and context are not read.
 */
using System;
using AutoMapper;
using GarveNor;

namespace Tortetra.Conversion.Implementation.TypeConverters {
  public class EnumToFlexibleEnumConverter<T>: ITypeConverter<T, FlexibleEnum<T>> where T : struct, Enum {

    #region ITypeConverter<T,FlexibleEnum<T>>

    public FlexibleEnum<T> Convert(T source, FlexibleEnum<T> destination, ResolutionContext context) {
      return new FlexibleEnum<T>(source);
    }

    #endregion

  }
}
