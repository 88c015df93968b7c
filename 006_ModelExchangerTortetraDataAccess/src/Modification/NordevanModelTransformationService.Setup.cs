using System.Collections.Generic;
using DataModelDataAccess;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
	public sealed partial class NordevanModelTransformationService
	{
		/// <summary>
		/// Takes the transformation of each object type; the original coordinate systems fall in two groups: the global
		/// one, and the local ones.
		/// </summary>
		public NordevanModelTransformationService(IEnumerable<INordevanObjectTransformation> transformations)
		{
			this.transformations = Guard.IsNotNull(transformations, nameof(transformations)).ToDictionary(x => x.TargetType);
			lcsGroupOne = new[] { LocalCoordinateSystem.Global };
			lcsGroupTwo = new[] { LocalCoordinateSystem.Local, LocalCoordinateSystem.Isl };
		}

		/// <summary>
		/// A parametric section is treated as the rolled section of the same shape: angles and zees as L and Z shapes,
		/// channels as U shapes, pipes as tubes; the other shapes are left as they are.
		/// </summary>
		private void ApplyTransformationsForParametricCrossSections(NordevanStructuralCurveMemberBase beam, NordevanModel model,
			NordevanObjectTransformationWorkflow workflow)
		{
			var origin = model.ModelInformation.OriginalLocalCoordinateSystem.GetValueOrDefault();
			switch (beam.CrossSection.Shape)
			{
				case ProfileLibraryId.LSection:
				case ProfileLibraryId.Angle:
				case ProfileLibraryId.ZSection:
				case ProfileLibraryId.ZZee:
				case ProfileLibraryId.ColdFormedZee:
					if (lcsGroupTwo.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				case ProfileLibraryId.USection:
				case ProfileLibraryId.CSection:
				case ProfileLibraryId.Channel:
				case ProfileLibraryId.ColdFormedChannel:
				case ProfileLibraryId.ColdFormedChannelWithLips:
					if (lcsGroupOne.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				case ProfileLibraryId.Tube:
				case ProfileLibraryId.HollowPipe:
					RotateLCSOnBeam(beam, workflow);
					break;
			}
		}
	}
}
