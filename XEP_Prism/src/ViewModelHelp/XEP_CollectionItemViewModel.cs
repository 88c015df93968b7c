using System;
using PrideLor.Services;
using XEP_Prism.Infrastructure;

namespace XEP_Prism.ViewModelHelp
{
    /// <summary>
    /// One row of a table view model: shows a model item and writes edits back to it, then calls
    /// the callback of the table.
    /// </summary>
    public abstract class XEP_CollectionItemViewModel<TModel> : XEP_ObservableObject
    {
        protected readonly string m_startExceptionKey;
        protected readonly IXEP_DialogService m_dialogService;
        protected TModel m_model;
        protected Action<TModel> m_dataChangeCallBack;

        protected XEP_CollectionItemViewModel(string startExceptionKey, TModel model, IXEP_DialogService dialogService)
        {
            m_startExceptionKey = startExceptionKey;
            m_model = model;
            m_dialogService = dialogService;
        }

        public TModel Model => m_model;

        /// <summary>
        /// Shows the given model item; edits are written back to it and reported to the callback.
        /// </summary>
        public void PrepareData(TModel model, Action<TModel> dataChangeCallBack)
        {
            m_model = model;
            m_dataChangeCallBack = dataChangeCallBack;
            UpdateViewModelItem();
        }

        /// <summary>
        /// Copies the model's values into the view model.
        /// </summary>
        public virtual void UpdateViewModelItem()
        {
        }

        /// <summary>
        /// Shows the model's values again and tells the view that every property changed.
        /// </summary>
        protected void ReloadItem()
        {
            UpdateViewModelItem();
            RaisePropertyChangedBase();
        }

        /// <summary>
        /// Copies the view model's values into the model.
        /// </summary>
        protected virtual void UpdateModelItem()
        {
        }

        public override string ToString()
        {
            return "Model:" + m_model;
        }
    }
}
