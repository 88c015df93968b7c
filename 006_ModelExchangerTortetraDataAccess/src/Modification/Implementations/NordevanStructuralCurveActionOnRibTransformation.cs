/*
 * Reverses a curve load on a rib whose nodes are swapped. Origin height is exchanged, both values
 * are inverted through InvertValues with the load's direction, and Ey changes sign. Import and
 * export behave identically.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
	public sealed class NordevanStructuralCurveActionOnRibTransformation : NordevanStructuralCurveActionBaseTransformation<
		NordevanStructuralCurveActionOnRib>
	{
		protected override void TransformForImport(NordevanStructuralCurveActionOnRib instance)
		{
			ApplyTransformation(instance);
		}

		protected override void TransformForExport(NordevanStructuralCurveActionOnRib instance)
		{
			ApplyTransformation(instance);
		}

		private void ApplyTransformation(NordevanStructuralCurveActionOnRib instance)
		{
			instance.Origin = SwapOrigin(instance.Origin);
			InvertValues(instance, (int) instance.Direction);
			InvertEccentricityEy(instance);
		}
	}
}
