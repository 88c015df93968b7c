/*
 * Assembles the AASHTO interaction chapter of a report from one interaction result, as an ordered
 * list of HTML sections. Each section is filled by producer methods that return arrays of HTML
 * items. A producer returns an empty array when its data is absent, so the section just shrinks
 * instead of failing. Picture producers first draw an SVG scene into a named file in the temp
 * directory and then wrap that file in an HtmlPicture with a caption. Every producer reads the
 * same result object, which the constructor casts once.
 */
using System;
using System.Linq;
using HtmlSupport;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using System.IO;
using static MelnoVex.ResultSceneCreator;

namespace MelnoVex.Document
{
	public class InteractionChapterAashto : CodeDocumentBuilder
	{
		/// <summary>
		/// The base result cast to the AASHTO interaction type. Producers dereference it without a
		/// null check, so this chapter needs an InteractionResultAASHTOVM.
		/// </summary>
		private readonly InteractionResultAASHTOVM resultVM;

		public InteractionChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
			: base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.InteractionChapter, new CodeTableBuilderAashto(), variables)
		{
			// The 'as' cast gives null for any other result type, and the first producer that runs
			// will then throw.
			resultVM = baseCheckResultVM as InteractionResultAASHTOVM;
		}

		/// <summary>
		/// The order of the AddSection calls sets the order of the chapter. Several calls reuse the
		/// IntermediateResults bookmark, so result tables and pictures appear in more than one
		/// place between the equations and nonconformities.
		/// </summary>
		public override void Chapter(DocumentHtmlBuilder writer)
		{
			writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);

			writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);

			writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);

			writer.AddSection(bookMarkName.IntermediateResults, InteractionCheckResultsOverviewTable, InteractionCheckResultsNotCalculatedPartsTable);

			writer.AddSection(bookMarkName.IntermediateResults, InteractionResistingPicture);

			// Equations() is called here so that its whole list of producers goes in as one
			// section. The other calls pass method groups directly.
			writer.AddSection(bookMarkName.Equations, Equations());

			writer.AddSection(bookMarkName.IntermediateResults, InterationDesignModelPicture, InterationShearItemResultPicture, InterationStressStrainPicture);

			writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);

			writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);

			writer.AddSection(bookMarkName.IntermediateResults, AllTimePointsInitisStressStrainPictureNoParam);
		}

		/// <summary>
		/// The equation producers are listed in document order, from the heading paragraph through
		/// Fv, F2, Vc, Vs, Vn, Vr and Veff to Ut and the explanations. Most of them drop out when
		/// OverViewResults is empty or Eps1 is zero. Ut, the explanations and the heading need only
		/// overview results.
		/// </summary>
		protected DocumentHtmlBuilder.HtmlDocumentItems[] Equations()
		{
			return
			[
				DetailedPartParagraph,
				InteractionVariablesEquation,
				InteractionFvEquation,
				InteractionF2Equation,
				InteractionVcEquation,
				InteractionVsEquation,
				InteractionVnEquation,
				InteractionVrEquation,
				InteractionVeffEquation,
				InteractionUtEquation,
				InteractionExplanations
			];
		}

		protected IHtmlDocumentItem[] InteractionCheckResultsOverviewTable()
		{
			var interactionCheckResultsOverview = new InteractionCheckResultsOverviewAASHTO(documentSettings, Variables, resultVM, new VALTETIAStringTranslate("GUI_InteractionCheckResultsOverview"));
			return [interactionCheckResultsOverview];
		}

		protected IHtmlDocumentItem[] InteractionCheckResultsNotCalculatedPartsTable()
		{
			var interactionCheckResultsNotCalculated = new InteractionCheckResultsNotCalculatedAASHTO(documentSettings, Variables, resultVM, new VALTETIAStringTranslate("GUI_InteractionCheckResultsNotCalculatedParts"));
			return [interactionCheckResultsNotCalculated];
		}

		/// <summary>
		/// Draws at most one picture, chosen by priority. Horizontal areas win over vertical, and
		/// vertical over general. With no shear model, or no items of these types, no picture is
		/// drawn.
		/// </summary>
		private IHtmlDocumentItem[] InteractionResistingPicture()
		{
			if (resultVM.ShearModel != null)
			{
				if (resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Horizontal))
				{
					return CreateInteractionResultPicture(EShearAreaType.Horizontal);
				}
				else if (resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Vertical))
				{
					return CreateInteractionResultPicture(EShearAreaType.Vertical);
				}
				else if (resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.General))
				{
					return CreateInteractionResultPicture(EShearAreaType.General);
				}
			}

			return [];
		}

		/// <summary>
		/// Sizes the canvas by how many of the three area types are present (0 to 3) and draws the
		/// whole shear model with Vu.
		/// </summary>
		protected IHtmlDocumentItem[] CreateInteractionResultPicture(EShearAreaType shearAreaType)
		{
			string filename = GeneratePictureNameForDocument(nameof(CreateInteractionResultPicture));

			// Each present type adds one. For example, a model with horizontal and general items
			// gives resultsCount 2.
			int resultsCount = resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Horizontal) ? 1 : 0;
			resultsCount += resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.Vertical) ? 1 : 0;
			resultsCount += resultVM.ShearModel.Items.Any(c => c.Type == EShearAreaType.General) ? 1 : 0;


			var pictureWidth = 400;
			var pictureHeight = 300;
			// GetPictureSize may change both values by ref before the overrides below are applied.
			GetPictureSize(ref pictureWidth, ref pictureHeight);

			// With two or more types the width is forced to 650, whatever GetPictureSize set. With
			// all three types the height is also doubled, so a height of 300 becomes 600.
			if (resultsCount > 1)
			{
				pictureWidth = 650;
				if (resultsCount == 3)
				{
					pictureHeight *= 2;
				}
			}


			// The SVG file goes into the settings' temp directory under a name built from this
			// method's name.
			var creatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, filename), pictureWidth, pictureHeight, documentSettings.PictureType);
			DrawPicture(sceneCreator.CreateShearResultImageAASHTO, creatorSetting, reinforcedCrossSectionVM, resultVM.ShearModel, resultVM.Vu, false);
			return [new HtmlPicture(creatorSetting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_ShearResisingPicture"), "paragraph-table-title"))];
		}

		protected IHtmlDocumentItem[] DetailedPartParagraph()
		{
			// Builds the heading from two translated strings and the extreme part id. An IdExtreme
			// of 3 ends the heading with "-3".
			if (resultVM.OverViewResults.Any())
			{
				return [new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedShearPart") + " " + new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + resultVM.IdExtreme.ToString(), "paragraph-table-title")];
			}

			return [];
		}

		protected IHtmlDocumentItem[] InteractionVeffEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			// A zero Eps1 suppresses this equation along with the variables, Fv, F2, Vc, Vs, Vn
			// and Vr equations.
			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionVeffEquation = new InteractionVeffEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionVeffEquation)];
		}

		protected IHtmlDocumentItem[] InteractionVariablesEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			// The reference paragraph is emitted only together with the variables equation, so
			// neither appears without the other.
			return [new HtmlParagraph(new VALTETIAStringTranslate("GUI_InteractionReference"), "paragraph-normal"),
				RenderEquation(new InteractionVariablesEquationAASHTO(resultVM, documentSettings, Variables))];
		}

		protected IHtmlDocumentItem[] InteractionExplanations()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			// Picks the commentary set by comparing CheckValueNM with CheckValue. With Eps1 = 0,
			// CheckValueNM = 1.2 and CheckValue = 0.8, only the nonconformity comment is shown.
			if (Numeric.IsZero(resultVM.Eps1) && Numeric.IsMore(resultVM.CheckValueNM, resultVM.CheckValue))
			{
				return [new HtmlExplanation(Variables.Variable(EnumVariable.comment_nonconformity_interaction), "paragraph-commentary")];
			}
			else if (Numeric.IsLess(resultVM.CheckValueNM, resultVM.CheckValue))
			{
				return
				[
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfManufactuerCapacity), "paragraph-commentary"),
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfModelCapacity), "paragraph-commentary"),
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfGeometricModelCapacity), "paragraph-commentary"),
				];
			}
			else
			{
				return
				[
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfManufactuerCapacity), "paragraph-commentary"),
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfModelCapacity), "paragraph-commentary"),
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_CheckOfGeometricModelCapacity), "paragraph-commentary"),
				new HtmlExplanation(Variables.Variable(EnumVariable.comment_nonconformity_interaction), "paragraph-commentary"),
				];
			}
		}

		protected IHtmlDocumentItem[] InteractionFvEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionFvEquation = new InteractionFvEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionFvEquation)];
		}

		protected IHtmlDocumentItem[] InteractionF2Equation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionF2Equation = new InteractionF2EquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionF2Equation)];
		}

		protected IHtmlDocumentItem[] InteractionVcEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionVcEquation = new InteractionVcEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionVcEquation)];
		}

		protected IHtmlDocumentItem[] InteractionVsEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionVsEquation = new InteractionVsEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionVsEquation)];
		}

		protected IHtmlDocumentItem[] InteractionVnEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionVnEquation = new InteractionVnEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionVnEquation)];
		}

		protected IHtmlDocumentItem[] InteractionVrEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			if (Numeric.IsZero(resultVM.Eps1))
			{
				return [];
			}

			var interactionVrEquation = new InteractionVrEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionVrEquation)];
		}

		/// <summary>
		/// Unlike the other equations, Ut does not check Eps1, so it still appears when Eps1 is
		/// zero.
		/// </summary>
		protected IHtmlDocumentItem[] InteractionUtEquation()
		{
			if (!resultVM.OverViewResults.Any())
			{
				return [];
			}

			var interactionUtEquation = new InteractionUtEquationAASHTO(resultVM, documentSettings, Variables);
			return [RenderEquation(interactionUtEquation)];
		}

		protected override IHtmlDocumentItem[] MainHeader() => [new HtmlParagraph(new VALTETIAStringTranslate("GUI_Interaction_CaptionName"), "paragraph-main-title")];

		private IHtmlDocumentItem[] InterationDesignModelPicture()
		{
			// Drawn only when the response result has a defined increment plane of strain,
			// overview results exist and active polygon geometry is present. The same guard is
			// repeated in the two pictures below.
			if (resultVM.ResponseResult != null && resultVM.ResponseResult.IncrementPlaneOfStrain != null && resultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined
				&& resultVM.OverViewResults.Any() && resultVM.ActivePolygonsGeometry != null)
			{
				var filename = GeneratePictureNameForDocument(nameof(InterationDesignModelPicture));

				// Fixed canvas of 590 by 150, with no call to GetPictureSize.
				var pictureWidth = 590;
				var pictureHeight = 150;
				var creatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, filename), pictureWidth, pictureHeight, documentSettings.PictureType);
				DrawPicture(sceneCreator.CreateInteractionDesignModelAASHTOImage, creatorSetting, reinforcedCrossSectionVM, baseCheckResultVM);
				return [new HtmlPicture(creatorSetting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_HeaderInteractionDesignModelAASHTO"), "paragraph-table-title"))];
			}

			return [];
		}

		private IHtmlDocumentItem[] InterationStressStrainPicture()
		{
			if (resultVM.ResponseResult != null && resultVM.ResponseResult.IncrementPlaneOfStrain != null && resultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined
				&& resultVM.OverViewResults.Any() && resultVM.ActivePolygonsGeometry != null)
			{
				var result = resultVM as InteractionResultAASHTOVM;

				var filename = GeneratePictureNameForDocument(nameof(InterationStressStrainPicture));

				var pictureWidth = 590;
				// The IZO presentation uses the stressStrainIzoHeight field instead of the fixed
				// 150.
				var pictureHeight = result!.ResponseResult.PresentationIZO ? stressStrainIzoHeight : 150;
				var creatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, filename), pictureWidth, pictureHeight, documentSettings.PictureType);
				// The IZO variant draws with sceneCreatorIZO and passes resultVM. The other
				// variant uses sceneCreator with baseCheckResultVM.
				if (result.ResponseResult.PresentationIZO)
				{
					DrawPicture(sceneCreatorIZO.CreateInteractionResultAASHTOImage, creatorSetting, reinforcedCrossSectionVM, resultVM);
				}
				else
				{
					DrawPicture(sceneCreator.CreateInteractionResultAASHTOImage, creatorSetting, reinforcedCrossSectionVM, baseCheckResultVM);
				}

				return [new HtmlPicture(creatorSetting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_HeaderInteractionResultsAASHTO_1"), "paragraph-table-title"))];
			}

			return [];
		}

		private IHtmlDocumentItem[] InterationShearItemResultPicture()
		{
			if (resultVM.ResponseResult != null && resultVM.ResponseResult.IncrementPlaneOfStrain != null && resultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined
				&& resultVM.OverViewResults.Any() && resultVM.ActivePolygonsGeometry != null)
			{
				var result = baseCheckResultVM as InteractionResultAASHTOVM;

				if (result == null || result.ResponseResult == null || result.ResponseResult.IncrementPlaneOfStrain == null || !result.ResponseResult.IncrementPlaneOfStrain.IsDefined
					|| !result.OverViewResults.Any())
				{
					return [];
				}

				// Needs a nonzero crack spacing angle, a Theta whose cosine is not zero as judged
				// by Numeric.IsZero, and an overview entry whose Id matches IdExtreme. Otherwise
				// the method falls through and returns no picture.
				if (!Numeric.IsZero(resultVM.CrackSpacingTheta) && !Numeric.IsZero(Math.Cos(resultVM.Theta)) && resultVM.OverViewResults.Exists(c => c.Id == resultVM.IdExtreme) && resultVM.OverViewResults.Find(c => c.Id == resultVM.IdExtreme) != null)
				{
					var filename = GeneratePictureNameForDocument(nameof(InterationShearItemResultPicture));

					var pictureWidth = 590;
					var pictureHeight = 150;
					var creatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, filename), pictureWidth, pictureHeight, documentSettings.PictureType);
					// This DrawPicture overload also takes the cross-section and Variables ahead
					// of the creator settings, which the shear component scene receives in
					// addition to the result.
					DrawPicture(sceneCreator.CreateInteractionShearComponentResultAASHTOImage, reinforcedCrossSectionVM, Variables, creatorSetting, reinforcedCrossSectionVM, baseCheckResultVM);
					return [new HtmlPicture(creatorSetting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_HeaderInteractionResultsAASHTO_2"), "paragraph-table-title"))];
				}
			}

			return [];
		}
	}
}
