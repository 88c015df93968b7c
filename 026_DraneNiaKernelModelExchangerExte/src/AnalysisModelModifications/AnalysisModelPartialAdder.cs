/*
 * Adds a batch of analysis objects into a given model and reports the outcome as a
 * PartialAddResult. A call first checks its inputs and can optionally rewire the items' references
 * against objects already in the model. It then adds the items through a model service and reads
 * the model's errors and warnings to decide between Ok and Failure. The result being built is kept
 * in a field that the helper methods fill in, so overlapping calls on one instance would share it.
 * Exceptions thrown while fixing or adding are caught and stored on the result instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.AnalysisDataModel.Models;
using GarveNor.FluentValidation;
using ModelExchanger.AnalysisDataModel;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Implementation.Repositories;
using DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications {
    internal sealed class AnalysisModelPartialAdder : IAnalysisModelPartialAdder {
        private readonly IProxyServiceJson<IAnalysisModelReferenceFixer>                      referenceFixer;
        private readonly IProxyServiceExcel<IAnalysisModelService>                            modelServiceProxy;
        private readonly IProxyServiceExcel<IAnalysisModelRepository>                         analysisModelrepositoryProxy;
        private readonly IAnalysisModelErrorWarningInspector                                  analysisModelErrorWarningInspector;
        /// <summary>
        /// A new object is assigned at the start of every add that passes the input checks, so
        /// results already returned are not changed by later calls.
        /// </summary>
        private PartialAddResult                                                              actualResult;
        public AnalysisModelPartialAdder(
                IProxyServiceExcel<IAnalysisModelService> modelServiceProxy,
                IProxyServiceExcel<IAnalysisModelRepository> analysisModelrepositoryProxy,
                IAnalysisModelErrorWarningInspector analysisModelErrorWarningInspector,
                IProxyServiceJson<IAnalysisModelReferenceFixer> referenceFixer) {
            this.modelServiceProxy=Guard.IsNotNull(modelServiceProxy, nameof(modelServiceProxy));
            this.analysisModelrepositoryProxy=Guard.IsNotNull(analysisModelrepositoryProxy, nameof(analysisModelrepositoryProxy));
            this.referenceFixer=Guard.IsNotNull(referenceFixer, nameof(referenceFixer));
            this.analysisModelErrorWarningInspector=Guard.IsNotNull(analysisModelErrorWarningInspector, nameof(analysisModelErrorWarningInspector));
            }
        public PartialAddResult PartialAddWithReferenceFix(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel) {
            return this.PartialAddInternal(items, analysisModel, fixReferences: true);
            }
        public PartialAddResult PartialAdd(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel) {
            return this.PartialAddInternal(items, analysisModel, fixReferences: false);
            }
        private PartialAddResult PartialAddInternal(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel, bool fixReferences) {
            // A non-null status ends the call early. A null model or null items give
            // ObjectNotExisted, an empty collection gives Ok, and in both cases actualResult is
            // left untouched.
            var status = this.CheckConditions(items, analysisModel);
            if (status!=null) return status;
            // Starts as Failure so that an early return or an exception leaves a failure; only the
            // model inspection can set Ok. Names joins item names, e.g. "B1|B2".
            this.actualResult=new PartialAddResult { Status = AdmChangeStatus.Failure, Names = String.Join("|", items.Select(amdItem => amdItem.Name)) };
            try {
                this.FixReferences(items, analysisModel, fixReferences);
                }
            catch(Exception ex){
                // The status stays Failure here, because the only step that sets Ok is the last
                // line of the inspection after the add.
                this.actualResult.Exception=ex;
                }
            return this.actualResult;
            }
        private PartialAddResult CheckConditions(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel) {
            if (analysisModel==null || items==null) return new PartialAddResult { Status = AdmChangeStatus.ObjectNotExisted };
            if (!items.Any()) return new PartialAddResult { Status = AdmChangeStatus.Ok };
            return null;
            }
        private void FixReferences(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel, bool fixReferences) {
            if (fixReferences) {
                // When the fix fails, nothing is added and the status stays Failure.
                if (!this.CallReferencesFixer(items, analysisModel)) 
                    return;
                }
            // Without the fix flag, items are added with their references exactly as given.
            this.modelServiceProxy.GetServiceProxy().AddItemsToModel(analysisModel, items);
            // Validation is read from the model as a whole after the add, so errors already in the
            // model before this add also count toward the status.
            this.InspectAnalysisModel(analysisModel);
            }
        private bool CallReferencesFixer(IReadOnlyCollection<IAnalysisObject> items, AnalysisModel analysisModel) {
            // The fixer gets a lookup from an id to an object in the target model, served through
            // the repository service. Only its bool result decides whether the add goes ahead.
            bool fixResult = this.referenceFixer.GetServiceProxy().FixReferences(items, guidId => this.analysisModelrepositoryProxy.GetServiceProxy().GetById(analysisModel, guidId));
            if (!fixResult) {
                this.actualResult.Errors="Invalid reference fix";
                return false;
                }
            return true;
            }
        private void InspectAnalysisModel(AnalysisModel analysisModel) {
            // The inspector's own error and warning limits apply here, so the text may list only
            // part of the results.
            this.actualResult.Errors = this.analysisModelErrorWarningInspector.ReadValidationErrors(analysisModel.Errors);
            this.actualResult.Warnings = this.analysisModelErrorWarningInspector.ReadValidationWarnings(analysisModel.Warnings);
            // Only errors decide the status. Warnings are recorded, but a model with warnings and
            // no errors is still Ok.
            this.actualResult.Status = string.IsNullOrWhiteSpace(this.actualResult.Errors) ? AdmChangeStatus.Ok : AdmChangeStatus.Failure;
            }
        }
    }
