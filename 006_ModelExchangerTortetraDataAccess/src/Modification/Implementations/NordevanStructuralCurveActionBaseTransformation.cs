/*
 * Shared steps for curve-load transformations. InvertValues runs Value1 and Value2 through the
 * inherited InvertValue, passing the load's coordinate system and a direction code.
 * InvertEccentricityEy flips the sign of the Ey eccentricity, so 0.05 becomes -0.05 and back
 * again.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
	public abstract class NordevanStructuralCurveActionBaseTransformation<T> : NordevanStructuralLoadBaseTransformation<T> where
		T : NordevanStructuralCurveActionBase
	{
		protected void InvertValues(T instance, int direction)
		{
			instance.Value1 = InvertValue(instance.CoordinateSystem, instance.Value1, direction);
			instance.Value2 = InvertValue(instance.CoordinateSystem, instance.Value2, direction);
		}

		protected void InvertEccentricityEy(NordevanStructuralCurveActionBase instance)
		{
			// see IFC4X2 chapter 4.3.4.3.17 - Transient Linear Load Definitions
			instance.EccentricityEy *= -1;
		}
	}
}
