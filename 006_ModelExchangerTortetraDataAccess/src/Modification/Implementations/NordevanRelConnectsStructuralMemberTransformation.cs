/*
 * Mirrors where a member connection sits along its member. Start becomes End and End becomes
 * Start, while Centric is left as it is. Import and export run the same swap, so a second pass
 * restores the first value.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
	public sealed class
		NordevanRelConnectsStructuralMemberTransformation : NordevanObjectBaseTransformation<NordevanRelConnectsStructuralMember>
	{
		protected override void TransformForImport(NordevanRelConnectsStructuralMember instance)
		{
			ApplyTransformation(instance);
		}

		protected override void TransformForExport(NordevanRelConnectsStructuralMember instance)
		{
			ApplyTransformation(instance);
		}

		private void ApplyTransformation(NordevanRelConnectsStructuralMember instance)
		{
			// Central (No swap)
			if (instance.Position == Position.Centric)
			{
				return;
			}

			switch (instance.Position)
			{
				case Position.Start:
					instance.Position = Position.End;
					break;
				case Position.End:
					instance.Position = Position.Start;
					break;
				default:
					// Any position other than Centric, Start or End stops the transformation with
					// an exception.
					throw new InvalidOperationException();
			}
		}
	}
}
