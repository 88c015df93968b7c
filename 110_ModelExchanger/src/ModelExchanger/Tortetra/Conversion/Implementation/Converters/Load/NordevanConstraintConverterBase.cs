/*
 * Normalises one constraint for the core model. A null constraint becomes Flexible with the
 * callback's zero value. The Flexible, Nonlinear and the two one-sided flexible types pass through
 * unchanged. Any other type is rebuilt with the same type and a null value. The callback runs only
 * for null input.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public static class NordevanConstraintConverterBase
    {
        public static Constraint<T?> GetToCore<T>(Constraint<T?> value, Func<T> zerovalueCallback)
            where T : struct
        {
            return value != null
                ? (value.Type == ConstraintType.Flexible || value.Type == ConstraintType.Nonlinear || value.Type == ConstraintType.FlexibleTensionOnly ||
                    value.Type == ConstraintType.FlexibleCompressionOnly
                    ? value
                    : new Constraint<T?>(value.Type, null))
                : new Constraint<T?>(ConstraintType.Flexible, zerovalueCallback());
        }
    }
}
