/*
 * Treats a point moment on a beam exactly like a point action: the origin is swapped and the
 * moment value flips sign only for local X or Y directions, identically on import and export.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class NordevanStructuralPointMomentOnBeamTransformation : NordevanStructuralLoadBaseTransformation<NordevanStructuralPointMomentOnBeam>
    {
        protected override void TransformForImport(NordevanStructuralPointMomentOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(NordevanStructuralPointMomentOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(NordevanStructuralPointMomentOnBeam instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);
            // The int cast of Direction means its numbering must match X, Y, Z as 0, 1, 2, or
            // InvertValue throws for local moments.
            instance.Value = InvertValue(instance.CoordinateSystem, instance.Value, (int)instance.Direction);
        }
    }
}
