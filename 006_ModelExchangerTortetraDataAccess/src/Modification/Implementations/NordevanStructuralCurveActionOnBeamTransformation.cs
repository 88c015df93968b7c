/*
 * Reverses a curve load on a beam whose nodes are swapped. It swaps the origin, sends both load
 * values through InvertValues with the direction as an int, and negates the Ey eccentricity.
 * Import and export share these steps.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
	public sealed class NordevanStructuralCurveActionOnBeamTransformation : NordevanStructuralCurveActionBaseTransformation<
		NordevanStructuralCurveActionOnBeam>
	{
		protected override void TransformForImport(NordevanStructuralCurveActionOnBeam instance)
		{
			ApplyTransformation(instance);
		}

		protected override void TransformForExport(NordevanStructuralCurveActionOnBeam instance)
		{
			ApplyTransformation(instance);
		}

		private void ApplyTransformation(NordevanStructuralCurveActionOnBeam instance)
		{
			instance.Origin = SwapOrigin(instance.Origin);
			InvertValues(instance, (int) instance.Direction);
			InvertEccentricityEy(instance);
		}
	}
}
