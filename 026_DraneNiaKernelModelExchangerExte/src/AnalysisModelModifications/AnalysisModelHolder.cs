/*
 * Holds one current analysis model and applies add and remove operations to it by forwarding them
 * to an injected partial adder and changer. The model starts as a new empty AnalysisModel and can
 * be replaced through AttachModel. Every later operation works on whichever model was attached
 * last.
 */
using System.Collections.Generic;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel;
using GarveNor.CodeContracts;
using DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications
    {
    internal sealed class AnalysisModelHolder: IAnalysisModelHolder
        {
        private readonly IAnalysisModelPartialAdder analysisModelPartialAdder;
        private readonly IAnalysisModelChanger changer;
        private AnalysisModel analysisModel = new AnalysisModel();
        public AnalysisModelHolder(IAnalysisModelPartialAdder analysisModelPartialAdder, IAnalysisModelChanger changer) {
            this.changer = changer;
            this.analysisModelPartialAdder=analysisModelPartialAdder;
            }
        public AnalysisModel AnalysisModel { get { return this.analysisModel; } }
        public void AttachModel(AnalysisModel modelForAttach) {
            // The attached model replaces the held one outright; the previous model is neither
            // merged nor kept.
            this.analysisModel = Guard.IsNotNull(modelForAttach, nameof(modelForAttach));
            }
        /// <summary>
        /// Removal is handed to the changer together with the held model, so the result and its
        /// status come entirely from the changer.
        /// </summary>
        public BaseResult RemoveItemFromModel(IAnalysisObject item) {
            return this.changer.RemoveItemFromModel(item, this.analysisModel);
            }
        public BaseResult RemoveItemFromModelWithReferenceFix(IAnalysisObject item) {
            return this.changer.RemoveItemFromModelWithReferenceFix(item, this.analysisModel);
            }
        public PartialAddResult AddToModelWithReferenceFix(IReadOnlyCollection<IAnalysisObject> items) {
            return this.AddToModelInternal(items, fixReferences: true);
            }
        public PartialAddResult AddToModel(IReadOnlyCollection<IAnalysisObject> items) {
            return this.AddToModelInternal(items, fixReferences: false);
            }
        /// <summary>
        /// Both public add methods go through here. The flag chooses the adder's reference-fixing
        /// path or the plain one, and the adder's result is returned unchanged.
        /// </summary>
        private PartialAddResult AddToModelInternal(IReadOnlyCollection<IAnalysisObject> items, bool fixReferences) {
            var result = fixReferences
                ? this.analysisModelPartialAdder.PartialAddWithReferenceFix(items, this.analysisModel)
                : this.analysisModelPartialAdder.PartialAdd(items, this.analysisModel);
            return result;
            }
        }
    }
