/*
 * Base class for the file-exchange services. It holds the shared exchanger service, a resolve
 * delegate that takes a new-scope flag, a cached worker and a cached ADM model service. Derived
 * classes wrap their file work in ExecuteInTryCatch, which records any exception in the
 * ExchangeResult and sets its status to Warning.
 */
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using System;
using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using ModelExchanger.AnalysisDataModel.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    abstract class ModelExchangerServiceHolder<TWorker> where TWorker : class
    {
        #region Fields
        /// <summary>
        /// Cached by GetWorkerProxy and overwritten by GetRecreatedWorkerProxy.
        /// </summary>
        private TWorker worker;

        private IAnalysisModelService admModelService;

        protected readonly IModelExchangerService modelExchangerService;

        private Func<bool, TWorker> ResolveAction { get; }
        #endregion

        #region Constructor
        protected ModelExchangerServiceHolder(IModelExchangerService modelExchangerServiceIn, Func<bool, TWorker> resolveAction)
        {
            this.modelExchangerService = Guard.IsNotNull(modelExchangerServiceIn, nameof(modelExchangerServiceIn));
            this.ResolveAction = Guard.IsNotNull(resolveAction, nameof(resolveAction));
        }
        #endregion

        #region Public Methods

        protected TWorker GetWorkerProxy()
        {
            // Passes false, so the worker comes from the current scope, and it is cached after the
            // first call.
            return worker ?? (worker = Guard.IsNotNull(ResolveAction(false), nameof(TWorker)));
        }
        protected TWorker GetRecreatedWorkerProxy()
        {
            // Always resolves with true and replaces the cached worker, so later GetWorkerProxy
            // calls return this new one.
            return worker = Guard.IsNotNull(ResolveAction(true), nameof(TWorker));
        }

        protected IAnalysisModelService GetAdmModelServiceProxy()
        {
            // Resolved from the JSON module's scope on first use and then cached, so later JSON
            // scope recreations don't replace it.
            return admModelService ?? (admModelService = Guard.IsNotNull(modelExchangerService.GetServiceJson<IAnalysisModelService>(), nameof(TWorker)));
        }

        protected void ExecuteInTryCatch(Action action, ExchangeResult result)
        {
            try
            {
                // A null action does nothing, and the result keeps whatever status it already had.
                action?.Invoke();
            }
            catch (ModelExchangerException ex)
            {
                // The inner exception is stored when there is one. For example, a wrapper around
                // an IOException records the IOException.
                SetError(ex.InnerException ?? ex, result);
            }
            catch (Exception ex)
            {
                SetError(ex, result);
            }
        }

        protected void SetError(Exception exception, ExchangeResult result)
        {
            result.Exception = exception;
            // Every caught exception gives Warning rather than Failure, even when nothing was
            // written.
            result.Status = AdmChangeStatus.Warning;
        }
        #endregion
    }
}
