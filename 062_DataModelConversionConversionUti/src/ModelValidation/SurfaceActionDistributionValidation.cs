/*
 * Decides whether a load panel (surface action distribution) can cross between the two models, and
 * builds the text reported for it, separately for import and export. Errors come only from the
 * opening-edges panel type. Warnings come from a load transfer method other than tributary area,
 * or from a type selection the target side rejects. Each message builder calls its matching check
 * first, so the header line appears only when that check fires, and the note lines reuse the same
 * conditions. Import is stricter than export: import accepts only the All selection, while export
 * rejects only selection by type.
 */
using System;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.ModelValidation
{
	public static class SurfaceActionDistributionValidation
	{
		public static bool IsImportToTortetraError(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			if (model.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
				return true;

			return false;
		}

		public static string ErrorMessageForImportToTortetra(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			var message = string.Empty;
			// Returns the empty string when there is no error, so no header or reason line is
			// produced.
			if (!IsImportToTortetraError(model))
			{
				return message;
			}

			message += $"{nameof(NordevanStructuralSurfaceActionDistribution)}(Load panel) '{model.Name}' can not be imported to nordevan: {Environment.NewLine}";

			if (model.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
			{
				message += $"Panel type 'to opening edges' is invalid.{Environment.NewLine}";
			}

			return message;
		}


		public static bool IsImportToTortetraWarning(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			// All four conditions must hold for there to be no warning; for example, tributary
			// area with nodes All, edges All and beams set to any other value gives a warning.
			var valid =  model.LoadTransferMethod == LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea
			       && IsValidTypeSelectionImport(model.TypeSelectionNodes)
			       && IsValidTypeSelectionImport(model.TypeSelectionEdges)
			        && IsValidTypeSelectionImport(model.TypeSelectionBeams);
			if (!valid)
				return true;
			
			return false;
		}

		/// <summary>
		/// Returns an empty string when there is no warning. The header and notes are built from
		/// the same checks as IsImportToTortetraWarning, so they must stay in step with it.
		/// </summary>
		public static string MessageForImportToTortetra(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			var message = string.Empty;
			if (IsImportToTortetraWarning(model))
			{
				message += $"{nameof(NordevanStructuralSurfaceActionDistribution)}(Load panel) '{model.Name}' is imported with following notes: {Environment.NewLine}";
			}
			
			// If any one of the three selections fails, the same two lines are added once, not one
			// pair per failing selection.
			if (!IsValidTypeSelectionImport(model.TypeSelectionNodes) || !IsValidTypeSelectionImport(model.TypeSelectionEdges) || !IsValidTypeSelectionImport(model.TypeSelectionBeams))
			{
				message += $"Load applied to is ignored (member are not taken into account) ! {Environment.NewLine}";
				message += $"Selection of entities 'All' is used {Environment.NewLine}";
			}

			// Example: tributary area with all three selections All yields the empty string; a
			// different method with all selections All yields the header plus this single line.
			if (model.LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea)
			{
				message += $"Load transfer method is not supported. Load transfer method imported as 'Tributary area'.{Environment.NewLine}";
			}

			return message;
		}

		public static bool IsValidTypeSelectionImport(TypeSelectionSurfaceActionDistribution typeSelectionNodes)
		{
			// Any value other than All, including selection by type, fails the import check.
			if (typeSelectionNodes != TypeSelectionSurfaceActionDistribution.All)
			{
				return false;
			}
			return true;
		}
		public static bool IsExportToNordevanError(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			// Uses the same single condition as the import error check, so a panel that fails
			// import also fails export.
			if (model.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
				return true;

			return false;
		}

		public static string ErrorMessageForExportToNordevan(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			var message = string.Empty;
			// Returns the empty string when there is no export error.
			if (!IsExportToNordevanError(model))
			{
				return message;
			}

			message += $"{nameof(NordevanStructuralSurfaceActionDistribution)}(Load panel) '{model.Name}' can not be exported to nordevan: {Environment.NewLine}";

			if (model.LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
			{
				message += $"Panel type 'to opening edges' is invalid.{Environment.NewLine}";
			}


			return message;
		}


		public static bool IsExportToNordevanWarning(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			// Uses the looser export selection check, so a selection that fails import may still
			// pass here.
			var valid =  model.LoadTransferMethod == LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea
			       && IsValidTypeSelection(model.TypeSelectionNodes)
			       && IsValidTypeSelection(model.TypeSelectionEdges)
			        && IsValidTypeSelection(model.TypeSelectionBeams);
			if (!valid)
				return true;
			
			return false;
		}

		public static bool IsValidTypeSelection(TypeSelectionSurfaceActionDistribution typeSelectionNodes)
		{
			// Only selection by type fails; every other value, including All, passes the export
			// check.
			if (typeSelectionNodes == TypeSelectionSurfaceActionDistribution.eSelectionByType)
			{
				return false;
			}
			return true;
		}
		public static string MessageForExportToNordevan(NordevanStructuralSurfaceActionDistribution model)
		{
			Guard.IsNotNull(model, "Model can not be null !");
			var message = string.Empty;
			if (IsExportToNordevanWarning(model))
			{
				message += $"{nameof(NordevanStructuralSurfaceActionDistribution)}(Load panel) '{model.Name}' is exported with following notes: {Environment.NewLine}";
			}
			
			// Any selection by type among the three adds this line once.
			if (!IsValidTypeSelection(model.TypeSelectionNodes) || !IsValidTypeSelection(model.TypeSelectionEdges) || !IsValidTypeSelection(model.TypeSelectionBeams))
			{
				message += $"Selection of entities 'By type' is invalid. Selection exported as 'All' {Environment.NewLine}";
			}

			if (model.LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea)
			{
				message += $"Load transfer method is not supported. Load transfer method exported as 'Tributary area'.{Environment.NewLine}";
			}

			return message;
		}
	}
}
