/*
 * Stores a function that yields an analysis model, set through AttachModelGetter; the function is
 * kept, not called, so the model is read only when it is invoked.
 */
using System;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelInspection {
    /// <summary>
    /// Keeps the getter of its owner's current model.
    /// </summary>
    internal sealed class AnalysisModelInspector : IAnalysisModelInspector {
        private Func<AnalysisModel> modelGetter;
        public void AttachModelGetter(Func<AnalysisModel> modelGetter) {
            // A later attach replaces the earlier getter.
            this.modelGetter=Guard.IsNotNull(modelGetter, nameof(modelGetter));
            }
        }
    }
