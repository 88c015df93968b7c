/*
 * Wraps another model holder and writes log lines around each call, passing arguments and results
 * through unchanged. Each operation logs its name before delegating. It then logs the affected
 * item names and either OK or the error and warning text; adds also log the exception message.
 * Reading AnalysisModel is forwarded without logging.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications;
using GarveNor.CodeContracts;
using AdmChangeStatus = DraneNia.Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications {
    internal sealed class LoggingAnalysisModelHolder : IAnalysisModelHolder {
        private readonly IAnalysisModelHolder decorate;
        private readonly ILoggerFacadeEasy    logger;
        public LoggingAnalysisModelHolder(IAnalysisModelHolder decorate, ILoggerFacadeEasy logger) {
            this.logger=Guard.IsNotNull(logger, nameof(logger));
            // The logger is set up once here with a fixed log name and IsLoggedTime switched on,
            // and every line this wrapper writes uses that setup.
            this.logger.LogName="Model modification";
            this.logger.IsLoggedTime=true;
            this.decorate=Guard.IsNotNull(decorate, nameof(decorate));
            }
        public AnalysisModel AnalysisModel => this.decorate.AnalysisModel;
        public void AttachModel(AnalysisModel modelForAttach) {
            // Only the call itself is logged; nothing about the attached model is written.
            this.logger.Log("AttachModel", Category.Inform);
            this.decorate.AttachModel(modelForAttach);
            }
        public PartialAddResult AddToModelWithReferenceFix(IReadOnlyCollection<IAnalysisObject> items) {
            this.logger.Log("AddToModelWithReferenceFix", Category.Inform);
            return this.LogResult(this.decorate.AddToModelWithReferenceFix(items));
            }
        public BaseResult RemoveItemFromModel(IAnalysisObject item) {
            this.logger.Log("RemoveItemFromModel", Category.Inform);
            return this.LogResultBase(this.decorate.RemoveItemFromModel(item), "RemoveItemFromModel");
            }
        public BaseResult RemoveItemFromModelWithReferenceFix(IAnalysisObject item) {
            this.logger.Log("RemoveItemFromModelWithReferenceFix", Category.Inform);
            return this.LogResultBase(this.decorate.RemoveItemFromModelWithReferenceFix(item), "RemoveItemFromModelWithReferenceFix");
            }
        public PartialAddResult AddToModel(IReadOnlyCollection<IAnalysisObject> items) {
            this.logger.Log("AddToModel", Category.Inform);
            return this.LogResult(this.decorate.AddToModel(items));
            }
        /// <summary>
        /// Removals pass in their own operation name, so their lines are labelled by method, unlike
        /// adds.
        /// </summary>
        private BaseResult LogResultBase(BaseResult result, string operation){
            this.logger.Log(operation+" items: "+result.Names, Category.Inform);
            // Every status other than Ok, including ObjectNotExisted, takes the error branch.
            if (AdmChangeStatus.Ok==result.Status)
                this.logger.Log(operation+" OK", Category.Inform);
            else
                this.LogResultBaseError(result, operation);
            return result;
            }
        private void LogResultBaseError(BaseResult result, string operation){
            // All lines, error lines included, are written with Category.Inform.
            this.logger.Log(operation+" ERROR", Category.Inform);
            this.logger.Log("Errors: "+result.Errors, Category.Inform);
            this.logger.Log("Warnings: "+result.Warnings, Category.Inform);
            }
        private PartialAddResult LogResult(PartialAddResult result) {
            // Both add variants log under the AddToModel label, so only the preceding call-name
            // line tells a reference-fixing add from a plain one.
            this.logger.Log("AddToModel items: "+result.Names, Category.Inform);
            if (AdmChangeStatus.Ok==result.Status)
                this.logger.Log("AddToModel OK", Category.Inform);
            else
                this.LogError(result);
            return result;
            }
        private void LogError(PartialAddResult result){
            this.logger.Log("AddToModel ERROR", Category.Inform);
            this.logger.Log("Errors: "+result.Errors, Category.Inform);
            this.logger.Log("Warnings: "+result.Warnings, Category.Inform);
            // The null-conditional keeps a missing exception from throwing; the line then ends
            // right after "Exception: ".
            this.logger.Log("Exception: "+result.Exception?.Message, Category.Inform);
            }
        }
    }
