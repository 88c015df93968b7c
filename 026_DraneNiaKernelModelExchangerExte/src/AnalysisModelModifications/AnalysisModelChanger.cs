/*
 * Applies edits to an analysis model, either renaming it or removing an object, and reports the
 * outcome as a BaseResult. Each remove variant asks the model service to drop the item.
 * InspectAnalysisModel then turns the model's error and warning collections into text and a
 * status. One variant revalidates the model before inspection and one does not. The third first
 * asks the reference fixer to repair references to the item, resolving ids through the repository,
 * and stops without removing anything if that repair fails.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications
{
	using System;
	using System.Collections.Generic;
	using GarveNor.CodeContracts;
	using ModelExchanger.AnalysisDataModel;
	using ModelExchanger.AnalysisDataModel.Contracts;
	using ModelExchanger.AnalysisDataModel.Implementation.Repositories;
	using ModelExchanger.AnalysisDataModel.Interfaces;
	using ModelExchanger.AnalysisDataModel.Models;
	using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
	using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
	using DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications;
	using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

	/// <inheritdoc />
	internal sealed class AnalysisModelChanger : IAnalysisModelChanger
	{
		private readonly IAnalysisModelReferenceFixer referenceFixer;
		private readonly IAnalysisModelRepository analysisModelRepo;
		private readonly IAnalysisModelService modelService;
		private readonly IAnalysisModelErrorWarningInspector analysisModelErrorWarningInspector;

		/// <summary>
		///     Initializes a new instance of the <see cref="AnalysisModelChanger" /> class.
		/// </summary>
		public AnalysisModelChanger(
			IProxyServiceExcel<IAnalysisModelService> modelService,
			IAnalysisModelErrorWarningInspector analysisModelErrorWarningInspector,
			IProxyServiceJson<IAnalysisModelReferenceFixer> referenceFixer,
			IProxyServiceExcel<IAnalysisModelRepository> analysisModelRepo)
		{
			// Three dependencies arrive wrapped in proxy services and are unwrapped here, so a
			// null wrapper and a null proxy both reach Guard; the inspector is stored as passed.
			this.modelService = Guard.IsNotNull(modelService?.GetServiceProxy(), nameof(modelService));
			this.analysisModelErrorWarningInspector = analysisModelErrorWarningInspector;
			this.referenceFixer = Guard.IsNotNull(referenceFixer?.GetServiceProxy(), nameof(referenceFixer));
			this.analysisModelRepo = Guard.IsNotNull(analysisModelRepo?.GetServiceProxy(), nameof(analysisModelRepo));
		}

		/// <inheritdoc />
		public IAnalysisInformationObject RenameModel(string modelName, AnalysisModel analysisModel)
		{
			Guard.IsNotNull(analysisModel, nameof(analysisModel));

			// A blank or whitespace name is replaced by a fresh GUID string, so the model never
			// receives an empty name.
			var name = modelName;
			if (string.IsNullOrWhiteSpace(name))
				name = Guid.NewGuid().ToString();

			// A model without information gets a new entry with a new id; Rename below still
			// dereferences ModelInformation, so this path requires AddItemToModel to have attached
			// that entry.
			if (analysisModel.ModelInformation == null)
				this.modelService.AddItemToModel(analysisModel, new ModelInformation(Guid.NewGuid(), name));

			analysisModel.ModelInformation.Rename(name);
			this.modelService.ValidateModel(analysisModel);
			return analysisModel.ModelInformation;
		}

		/// <inheritdoc />
		public BaseResult RemoveItemFromModelValidation(IAnalysisObject item, AnalysisModel analysisModel)
		{
			var result = new BaseResult();

			this.modelService.RemoveItemFromModel(analysisModel, item);

			// Validation runs after removal so that the errors and warnings read next describe the
			// model without the item.
			this.modelService.ValidateModel(analysisModel);

			this.InspectAnalysisModel(analysisModel, result);

			return result;
		}

		/// <inheritdoc />
		public BaseResult RemoveItemFromModel(IAnalysisObject item, AnalysisModel analysisModel)
		{
			var result = new BaseResult();

			// No validation here: inspection reads whatever errors and warnings the model already
			// holds.
			modelService.RemoveItemFromModel(analysisModel, item);

			this.InspectAnalysisModel(analysisModel, result);

			return result;
		}

		/// <inheritdoc />
		public BaseResult RemoveItemFromModelWithReferenceFix(IAnalysisObject item, AnalysisModel analysisModel)
		{
			var referencesFixResult = this.CallReferencesFixer(new List<IAnalysisObject>() {item}, analysisModel);

			// On a failed fix the item stays in the model and no inspection runs.
			if (!referencesFixResult)
			{
				return new BaseResult()
				{
					Status = AdmChangeStatus.InvalidChange, Errors = "Invalid reference fix"
				};
			}

			this.modelService.RemoveItemFromModel(analysisModel, item);

			var result = new BaseResult();
			this.InspectAnalysisModel(analysisModel, result);

			return result;
		}

		private bool CallReferencesFixer(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel)
		{
			// The callback lets the fixer look up any referenced object by id within this model
			// through the repository.
			var fixResult = this.referenceFixer.FixReferences(
				items,
				guidId => this.analysisModelRepo.GetById(analysisModel, guidId));

			if (!fixResult)
				return false;

			return true;
		}

		private void InspectAnalysisModel(AnalysisModel analysisModel, BaseResult result)
		{
			result.Errors = this.analysisModelErrorWarningInspector.ReadValidationErrors(analysisModel.Errors);
			result.Warnings = this.analysisModelErrorWarningInspector.ReadValidationErrors(analysisModel.Warnings);
			// Only errors decide the status; for example, an empty error text together with three
			// warnings still yields Changed.
			result.Status = string.IsNullOrWhiteSpace(result.Errors)
				? AdmChangeStatus.Changed
				: AdmChangeStatus.InvalidChange;
		}
	}
}
