using System;
using System.Collections.Generic;
using DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using GarveNor.FluentValidation;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection
{
    /// <summary>
    /// Tells whether a model holds results.
    /// </summary>
    public interface IAnalysisModelInfo
    {
        bool AreResults(ExchangeCoreResult exchange);

        bool AreResults(AnalysisModel coreModel);

        bool AreResultsOnBeams(AnalysisModel coreModel);

        bool AreResultsInPoints(AnalysisModel coreModel);
    }

    /// <summary>
    /// Looks at the current model of its owner, which it reads through the getter that the owner attaches.
    /// </summary>
    public interface IAnalysisModelInspector
    {
        void AttachModelGetter(Func<AnalysisModel> modelGetter);
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications
{
    /// <summary>
    /// Renames a model and removes objects from it.
    /// </summary>
    public interface IAnalysisModelChanger
    {
        IAnalysisInformationObject RenameModel(string modelName, AnalysisModel analysisModel);

        BaseResult RemoveItemFromModelValidation(IAnalysisObject item, AnalysisModel analysisModel);

        BaseResult RemoveItemFromModel(IAnalysisObject item, AnalysisModel analysisModel);

        BaseResult RemoveItemFromModelWithReferenceFix(IAnalysisObject item, AnalysisModel analysisModel);
    }

    /// <summary>
    /// Text of the validation and import messages of a model, at most a set number per severity.
    /// </summary>
    public interface IAnalysisModelErrorWarningInspector
    {
        int ErrorForInspection { set; }

        int WarningForInspection { set; }

        int InfoForInspection { get; set; }

        void InspectionAll(int countForInspection = int.MaxValue);

        string ReadAll(ImportResult data, int countForInspection = int.MaxValue);

        string ReadForErrorCode(IEnumerable<ValidationResult> data, string code);

        string ReadValidationErrors(IEnumerable<ValidationResult> data);

        string ReadValidationWarnings(IEnumerable<ValidationResult> data);

        string ReadValidationInfo(IEnumerable<ValidationResult> data);
    }

    /// <summary>
    /// Holds the current model and adds objects to it or removes them.
    /// </summary>
    public interface IAnalysisModelHolder
    {
        AnalysisModel AnalysisModel { get; }

        void AttachModel(AnalysisModel modelForAttach);

        BaseResult RemoveItemFromModel(IAnalysisObject item);

        BaseResult RemoveItemFromModelWithReferenceFix(IAnalysisObject item);

        PartialAddResult AddToModelWithReferenceFix(IReadOnlyCollection<IAnalysisObject> items);

        PartialAddResult AddToModel(IReadOnlyCollection<IAnalysisObject> items);
    }

    /// <summary>
    /// Changes the held model and hands each change on to the applications that share it.
    /// </summary>
    public interface IAnalysisModelModificator
    {
        /// <summary>
        /// The model becomes the held one, whole.
        /// </summary>
        bool TrySynchronizeModel(AnalysisModel model);

        bool TryAddToModel(IReadOnlyList<IAnalysisObject> items);

        bool TryRemoveItemFromModel(IAnalysisObject item);
    }

    /// <summary>
    /// Adds objects to a model, optionally pointing their references at the model's objects first.
    /// </summary>
    public interface IAnalysisModelPartialAdder
    {
        PartialAddResult PartialAddWithReferenceFix(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel);

        PartialAddResult PartialAdd(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel);
    }
}
