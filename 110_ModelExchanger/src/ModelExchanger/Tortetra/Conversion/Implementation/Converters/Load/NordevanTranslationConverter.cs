/*
 * Mirrors the rotational check for translations. TranslationX, TranslationY and TranslationZ are
 * each replaced in place by their normalised constraint, so missing ones become Flexible with the
 * callback's zero value. A null destination returns without change.
 */
using System;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public static class NordevanTranslationConverter
    {
        public static void CheckValuesToCore<T>(IHasTranslationConstraints<T?> destination, Func<T> zerovalueCallback)
            where T : struct
        {
            if (destination == null)
            {
                return;
            }

            destination.TranslationX = NordevanConstraintConverterBase.GetToCore(destination.TranslationX, zerovalueCallback);
            destination.TranslationY = NordevanConstraintConverterBase.GetToCore(destination.TranslationY, zerovalueCallback);
            destination.TranslationZ = NordevanConstraintConverterBase.GetToCore(destination.TranslationZ, zerovalueCallback);
        }
    }
}
