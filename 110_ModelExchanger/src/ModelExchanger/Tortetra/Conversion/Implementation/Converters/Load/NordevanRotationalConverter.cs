/*
 * Applies the constraint normalisation in place to RotationX, RotationY and RotationZ of a
 * destination and writes each result back. A missing constraint gets the callback's zero value,
 * and a null destination is left untouched.
 */
using System;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public static class NordevanRotationalConverter
    {
        public static void CheckValuesToCore<T>(IHasRotationalConstraints<T?> destination, Func<T> zerovalueCallback)
            where T : struct
        {
            if (destination == null)
            {
                return;
            }

            destination.RotationX = NordevanConstraintConverterBase.GetToCore(destination.RotationX, zerovalueCallback);
            destination.RotationY = NordevanConstraintConverterBase.GetToCore(destination.RotationY, zerovalueCallback);
            destination.RotationZ = NordevanConstraintConverterBase.GetToCore(destination.RotationZ, zerovalueCallback);
        }
    }
}
