/*
 * Adjusts the curve members of a model during import or export, based on cross-section category,
 * form code and the model's original local coordinate system. TransformCrossSections handles beams
 * first, then ribs, and dispatches each member by CrossSectionType. A handler either rotates the
 * member's LCS by 180 degrees or swaps its nodes. Swapping nodes passes the member, plus every
 * load, connection relation and curve connection that refers to it, to the transformation stored
 * for its runtime type. Whether the original LCS is in lcsGroupOne or lcsGroupTwo decides the
 * conditional cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification
{
	public sealed partial class NordevanModelTransformationService : INordevanModelTransformationService
	{
		/// <summary>
		/// Keyed by exact runtime type, because lookups use GetType(). An object whose own type has
		/// no entry is skipped, even if its base type has one.
		/// </summary>
		private readonly IDictionary<Type, INordevanObjectTransformation> transformations;
		#region Form code grouping by origin

		/// <summary>
		///     Group one Local co-ordinate system
		/// </summary>
		private LocalCoordinateSystem[] lcsGroupOne;

		/// <summary>
		///     Group two Local co-ordinate system
		/// </summary>
		private LocalCoordinateSystem[] lcsGroupTwo;

		#endregion

		public void TransformCrossSections(NordevanModel model, NordevanObjectTransformationWorkflow workflow)
		{
			Guard.IsNotNull(model, nameof(model));
			Guard.IsDefined(workflow, nameof(workflow));

			// Both lists are built before any member changes, and beams are always processed
			// before ribs.
			var beams = model.AllObjects.OfType<NordevanStructuralCurveMember>().ToList();
			var ribs = model.AllObjects.OfType<NordevanStructuralCurveMemberRib>().ToList();

			ProcessObjects(beams, model, workflow);
			ProcessObjects(ribs, model, workflow);
		}

		/// <summary>
		/// Any cross-section type other than Standard, Parametric, Combined or General falls
		/// through without change.
		/// </summary>
		private void ProcessObjects(IEnumerable<NordevanStructuralCurveMemberBase> objects, NordevanModel model,
			NordevanObjectTransformationWorkflow workflow)
		{
			foreach (var beam in objects)
			{
				// Manufactured, i.e., Standard
				if (beam.CrossSection.CrossSectionType == CrossSectionType.Standard)
				{
					ApplyTransformationsForManufacturedCrossSections(beam, model, workflow);
				}
				// Parametric
				else if (beam.CrossSection.CrossSectionType == CrossSectionType.Parametric)
				{
					ApplyTransformationsForParametricCrossSections(beam, model, workflow);
				}
				// Compound, i.e., combined
				else if (beam.CrossSection.CrossSectionType == CrossSectionType.Combined)
				{
					ApplyTransformationsForCompoundCrossSections(beam, model, workflow);
				}
				// General
				else if (beam.CrossSection.CrossSectionType == CrossSectionType.General)
				{
					ApplyTransformationForGeneralCrossSections(beam, model, workflow);
				}
			}
		}

		private void ApplyTransformationsForManufacturedCrossSections(NordevanStructuralCurveMemberBase beam, NordevanModel model,
			NordevanObjectTransformationWorkflow workflow)
		{
			// When the model has no original LCS, GetValueOrDefault gives the enum's default
			// value, which is then tested against the groups like any other value.
			var origin = model.ModelInformation.OriginalLocalCoordinateSystem.GetValueOrDefault();
			switch (beam.CrossSection.FormCode)
			{
				// These form codes need no change in either workflow.
				case FormCode.IShape:
				case FormCode.TShape1:
				case FormCode.TShape2:
				case FormCode.Ufo:
				case FormCode.YShape:
				case FormCode.AnyShapeChannel:
				case FormCode.AnyShapeTube:
				case FormCode.UShapeOpenChannel:
				case FormCode.UShapeOpenChannel1:
					// Default
					break;
				case FormCode.LShape:
				case FormCode.ZShape1:
				case FormCode.ZShape2:
				case FormCode.LUSectionShape:
					if (lcsGroupTwo.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				case FormCode.Acute:
					if (lcsGroupTwo.Contains(origin))
					{
						RotateLCSOnBeam(beam, workflow);
					}

					break;
				case FormCode.TubeShape:
				case FormCode.RondShape:
				case FormCode.HShape:
					RotateLCSOnBeam(beam, workflow);
					break;
				case FormCode.UShape:
				case FormCode.OmegaProfile:
					if (lcsGroupOne.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				// Rotation is unconditional here, and the nodes are also swapped when the origin
				// is in group one, so one member can receive both changes.
				case FormCode.OShape:
				case FormCode.UShapeZshapeCombined:
					RotateLCSOnBeam(beam, workflow);
					if (lcsGroupOne.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				// Same pattern as above, except that the swap depends on group two instead of
				// group one.
				case FormCode.LUSectionZShapeCombined:
				case FormCode.UShapeLSection:
					RotateLCSOnBeam(beam, workflow);
					if (lcsGroupTwo.Contains(origin))
					{
						SwapNodes(beam, model, workflow);
					}

					break;
				case FormCode.HShapeLSection:
					if (lcsGroupOne.Contains(origin))
					{
						RotateLCSOnBeam(beam, workflow);
					}

					break;
				default:
					// Any form code not listed aborts the pass. Members and related objects
					// already transformed keep their changes, because edits are made in place and
					// not rolled back.
					throw new ArgumentOutOfRangeException();
			}
		}

		private void ApplyTransformationsForCompoundCrossSections(NordevanStructuralCurveMemberBase beam,
			NordevanModel model, NordevanObjectTransformationWorkflow workflow)
		{
			// Shape must be present even when the origin is in group one and nothing is changed.
			Guard.IsNotNull(beam.CrossSection.Shape, nameof(beam.CrossSection.Shape));
			var origin = model.ModelInformation.OriginalLocalCoordinateSystem.GetValueOrDefault();
			// In group one, compound sections are left untouched. Otherwise only the single
			// ProfileLibraryId checked below gets its nodes swapped.
			if (lcsGroupOne.Contains(origin))
			{
			}
			else if (beam.CrossSection.Shape.GetValueOrDefault() == ProfileLibraryId.THODotPLUSsemicolonPLUSFLAT)
			{
				SwapNodes(beam, model, workflow);
			}
		}

		private void ApplyTransformationForGeneralCrossSections(NordevanStructuralCurveMemberBase beam, NordevanModel model,
			NordevanObjectTransformationWorkflow workflow)
		{
			var origin = model.ModelInformation.OriginalLocalCoordinateSystem.GetValueOrDefault();
			// General sections have their nodes swapped unless the original LCS is in group one.
			if (lcsGroupOne.Contains(origin))
			{
			}
			else
			{
				SwapNodes(beam, model, workflow);
			}
		}

		/// <summary>
		/// Only NordevanStructuralCurveMember instances are rotated, and any other curve member
		/// passes through unchanged. Import adds pi radians and export subtracts it, with no wrap
		/// into a fixed range. For example, 0.5 becomes about 3.6416 on import and returns to 0.5
		/// on export.
		/// </summary>
		private void RotateLCSOnBeam(NordevanStructuralCurveMemberBase curve, NordevanObjectTransformationWorkflow workflow)
		{
			if (curve is NordevanStructuralCurveMember beam)
			{
				switch (workflow)
				{
					case NordevanObjectTransformationWorkflow.Import:
						beam.LCSRotation += Angle.FromDegrees(180).Radians;
						break;
					case NordevanObjectTransformationWorkflow.Export:
						beam.LCSRotation -= Angle.FromDegrees(180).Radians;
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(workflow), workflow, null);
				}
			}
		}

		/// <summary>
		/// The member is transformed first, then its related objects. If the member's type has no
		/// entry in transformations, only the related objects change.
		/// </summary>
		private void SwapNodes(NordevanStructuralCurveMemberBase curve, NordevanModel model,
			NordevanObjectTransformationWorkflow workflow)
		{
			FindAndApplyTransformation(curve, workflow);
			var relatedObjects = FindRelatedObjects(curve.Id, model);
			// An empty list would also be harmless, so this check only skips the call.
			if (relatedObjects.Any())
			{
				FindAndApplyTransformation(relatedObjects, workflow);
			}
		}

		/// <summary>
		/// Scans the whole model once for each related type and matches objects by the member's Id.
		/// The work therefore grows with model size for every swapped member.
		/// </summary>
		private IReadOnlyList<object> FindRelatedObjects(Guid curveId, NordevanModel model)
		{
			var relatedObjects = new List<object>();
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralCurveActionOnBeam>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralCurveActionOnRib>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralCurveActionMomentOnBeam>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralCurveActionMomentOnRib>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralPointActionOnBeam>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralPointMomentOnBeam>()
				.Where(x => x.ReferenceMember.Id == curveId).ToList());
			// Relations and curve connections use null-conditional access, so entries without a
			// member are skipped instead of causing an exception.
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanRelConnectsStructuralMember>()
				.Where(x => x?.Member?.Id == curveId).ToList());
			// A curve connection matches when either its Member or its MemberRib refers to the
			// curve.
			relatedObjects.AddRange(model.AllObjects.OfType<NordevanStructuralCurveConnection>()
				.Where(x => x?.Member?.Id == curveId || x?.MemberRib?.Id == curveId));

			return relatedObjects;
		}

		/// <summary>
		/// Objects with no transformation for their exact type are ignored silently.
		/// </summary>
		private void FindAndApplyTransformation(object instance, NordevanObjectTransformationWorkflow workflow)
		{
			if (!transformations.ContainsKey(instance.GetType()))
			{
				return;
			}

			var transformation = transformations[instance.GetType()];
			transformation.Transform(instance, workflow);
		}

		private void FindAndApplyTransformation(IReadOnlyList<object> instances,
			NordevanObjectTransformationWorkflow workflow)
		{
			// Every related object must implement INordevanObject or the cast throws.
			foreach (var instance in instances.Cast<INordevanObject>())
			{
				// Each element has the static type INordevanObject, so this call resolves to the
				// single-object overload and not back to this list overload.
				FindAndApplyTransformation(instance, workflow);
			}
		}
	}
}
