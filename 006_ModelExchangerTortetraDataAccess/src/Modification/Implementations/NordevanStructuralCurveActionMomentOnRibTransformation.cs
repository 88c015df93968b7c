/*
 * Reverses a moment curve load on a rib whose nodes are swapped, with identical steps for import
 * and export. The origin flips between LowHeigth and HighHeigth, Value1 and Value2 are passed
 * through InvertValues with the load's direction, and Ey is negated.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
	public sealed class NordevanStructuralCurveActionMomentOnRibTransformation : NordevanStructuralCurveActionBaseTransformation<
		NordevanStructuralCurveActionMomentOnRib>
	{
		protected override void TransformForImport(NordevanStructuralCurveActionMomentOnRib instance)
		{
			ApplyTransformation(instance);
		}

		protected override void TransformForExport(NordevanStructuralCurveActionMomentOnRib instance)
		{
			ApplyTransformation(instance);
		}

		private void ApplyTransformation(NordevanStructuralCurveActionMomentOnRib instance)
		{
			instance.Origin = SwapOrigin(instance.Origin);
			InvertValues(instance, (int) instance.Direction);
			InvertEccentricityEy(instance);
		}
	}
}
