/*
 * Mirrors a structural curve connection the same way on import and on export. Its Origin is passed
 * through SwapOrigin, and, only when the connection uses a local coordinate system, its
 * Y-translation constraint type trades the two infinite variants. Every step undoes itself, so
 * exporting an imported connection gives back the original values.
 */
using System;

using ModelExchanger.AnalysisDataModel.Enums;

using ModelExchanger.Tortetra.DataAccess.Models.Connections;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class NordevanStructuralCurveConnectionTransformation : NordevanObjectBaseTransformation<NordevanStructuralCurveConnection>
    {
        protected override void TransformForImport(NordevanStructuralCurveConnection instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(NordevanStructuralCurveConnection instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(NordevanStructuralCurveConnection instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);

            // Non-local connections keep their TranslationYType, so for them only the origin
            // changes.
            if (instance.CoordinateSystem != CoordinateSystem.Local)
            {
                return;
            }

            // The six non-infinite constraint types are left exactly as they are.
            switch (instance.TranslationYType)
            {
                case ConstraintType.Fixed:
                case ConstraintType.Free:
                case ConstraintType.LinearRelease:
                case ConstraintType.Custom:
                case ConstraintType.BodyContact:
                case ConstraintType.NonLinearRelease:
                    break;
                // Only the positive and negative infinite constraints trade places, so running this twice
                // restores the original type.
                case ConstraintType.InfinitePositive:
                    instance.TranslationYType = ConstraintType.InfiniteNegative;
                    break;
                case ConstraintType.InfiniteNegative:
                    instance.TranslationYType = ConstraintType.InfinitePositive;
                    break;
                // An unlisted constraint type throws here, by which point Origin has already been
                // reassigned, so the instance is left partly transformed.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
