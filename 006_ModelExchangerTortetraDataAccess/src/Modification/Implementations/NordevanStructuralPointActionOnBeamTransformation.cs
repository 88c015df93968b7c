/*
 * Applies one step on both import and export to a point action on a beam: the origin goes through
 * SwapOrigin and the value through InvertValue, which changes sign only in local X or Y.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class NordevanStructuralPointActionOnBeamTransformation : NordevanStructuralLoadBaseTransformation<NordevanStructuralPointActionOnBeam>
    {
        protected override void TransformForImport(NordevanStructuralPointActionOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(NordevanStructuralPointActionOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(NordevanStructuralPointActionOnBeam instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);
            // Direction is cast to int, so its enum numbering decides which axis InvertValue sees.
            instance.Value = InvertValue(instance.CoordinateSystem, instance.Value, (int)instance.Direction);
        }
    }
}
