/*
 * Base class for per-type transformations. Transform checks that the instance is not null and is a
 * T, and that the workflow is defined. It then passes the instance, cast to T, to the import or
 * export override. TargetType exposes T for type-keyed lookups, and SwapOrigin gives subclasses a
 * shared swap of origin height.
 */
using System;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
	public abstract class NordevanObjectBaseTransformation<T> : INordevanObjectTransformation where T : class, INordevanObject
	{
		public Type TargetType => typeof(T);

		public void Transform(object instance, NordevanObjectTransformationWorkflow workflow)
		{
			Guard.IsNotNull(instance, nameof(instance));
			// The type is checked here, so the casts below cannot fail for an instance that passes
			// this guard.
			Guard.IsOfType<T>(instance, nameof(instance));
			Guard.IsDefined(workflow, nameof(workflow));

			switch (workflow)
			{
				case NordevanObjectTransformationWorkflow.Import:
					TransformForImport((T) instance);
					break;
				case NordevanObjectTransformationWorkflow.Export:
					TransformForExport((T) instance);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
			}
		}

		protected abstract void TransformForImport(T instance);

		protected abstract void TransformForExport(T instance);

		/// <summary>
		/// Swaps the origin order e.g. From low height to high height and vise versa
		/// </summary>
		/// <param name="currentOrigin">The current origin.</param>
		/// <returns>New origin.</returns>
		protected Origin SwapOrigin(Origin currentOrigin)
		{
			// swap positions
			switch (currentOrigin)
			{
				// Applying the swap twice returns the original value, which lets one call serve
				// both import and export. Any other origin throws.
				case Origin.LowHeigth:
					return Origin.HighHeigth;
				case Origin.HighHeigth:
					return Origin.LowHeigth;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
