/*
 * Fills in missing stiffness on an item's three translational or three rotational constraints, by
 * calling a supplied factory. Constraints that are null, or that already have a stiffness, are
 * left unchanged.
 */
using System;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    /// <summary>
    /// Fills the stiffness that a constraint of an analysis object lacks.
    /// </summary>
    public static class ConstraintValuesExtensions
    {
        /// <summary>
        /// The factory is called once for each constraint that has no stiffness, so it may be
        /// called zero to three times.
        /// </summary>
        public static void CheckValuesToCore<T>(this IHasTranslationConstraints<T?> item, Func<T> value) where T : struct
        {
            foreach (var constraint in new[] { item.TranslationX, item.TranslationY, item.TranslationZ })
            {
                if (constraint != null && constraint.Stiffness == null)
                {
                    constraint.Stiffness = value();
                }
            }
        }

        /// <summary>
        /// Works the same way as the translational overload above, on the X, Y and Z rotations.
        /// </summary>
        public static void CheckValuesToCore<T>(this IHasRotationalConstraints<T?> item, Func<T> value) where T : struct
        {
            foreach (var constraint in new[] { item.RotationX, item.RotationY, item.RotationZ })
            {
                if (constraint != null && constraint.Stiffness == null)
                {
                    constraint.Stiffness = value();
                }
            }
        }
    }
}
