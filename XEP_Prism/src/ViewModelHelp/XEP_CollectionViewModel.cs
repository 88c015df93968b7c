/*
 * Subclasses fill Items in UpdateViewModelCollection and override the empty Execute methods that
 * the three commands call. Creating and deleting are allowed only while none of the operation
 * names registered through AddOperationNames4Modification is active in the application info. A
 * spare row view model is resolved at construction, and a failure there is shown in an error
 * dialog rather than thrown from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using PrideLor.Info;
using PrideLor.Services;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;

namespace XEP_Prism.ViewModelHelp
{
    /// <summary>
    /// A table of item view models shown in one region, with commands to create, delete and zoom
    /// to items. Creating and deleting are disabled while an operation that modifies the model runs.
    /// </summary>
    public abstract class XEP_CollectionViewModel<TVM, TModel> : XEP_ObservableObject
        where TVM : XEP_CollectionItemViewModel<TModel>
    {
        protected readonly string m_viewName;
        protected readonly string m_startExceptionKey;
        protected readonly IXEP_Resolver<TVM> m_resViewModel;
        protected readonly IXEP_AplicationInfo m_aplicationInfo;
        protected readonly IXEP_DialogService m_dialogService;
        protected readonly ObservableCollection<TVM> m_items = new ObservableCollection<TVM>();
        protected TVM m_selectedItem;
        protected TVM m_actualNewItem;
        /// <summary>
        /// CanModify reads these names; until a subclass adds one, nothing blocks creating or
        /// deleting.
        /// </summary>
        private readonly ICollection<string> m_operationNames4Modification = new List<string>();

        public const string c_pnSelectedItem = "SelectedItem";

        protected XEP_CollectionViewModel(string viewName, string startExceptionKey, IXEP_Resolver<TVM> resViewModel,
            IXEP_AplicationInfo appInfo, IXEP_DialogService dialogService)
        {
            m_viewName = viewName;
            m_startExceptionKey = startExceptionKey;
            m_resViewModel = resViewModel;
            m_aplicationInfo = appInfo;
            m_dialogService = dialogService;
            CreateItemCommand = new DelegateCommand(CreateItemExecute, CanModify);
            // Deleting needs both the modify check and CanDeleteItemExecute, which by default
            // rejects null, so the command stays disabled when it is given no row as its
            // parameter.
            DeleteItemCommand = new DelegateCommand<TVM>(DeleteItemExecute, item => CanModify() && CanDeleteItemExecute(item));
            ZoomItemCommand = new DelegateCommand<TVM>(ZoomItemExecute);
            try
            {
                // When resolving throws, m_actualNewItem stays null because the exception is only
                // shown to the user, and the constructor still finishes.
                m_actualNewItem = m_resViewModel.Resolve();
            }
            catch (Exception ex)
            {
                // The message starts with the start-exception key, then the exception text on a
                // new line.
                m_dialogService.ShowException(m_startExceptionKey + Environment.NewLine + ex.Message, OBVOLOR_eDialogImage.Error);
            }
        }

        public ObservableCollection<TVM> Items => m_items;

        public TVM SelectedItem
        {
            get { return m_selectedItem; }
            set { SetMember(ref value, ref m_selectedItem, ReferenceEquals(m_selectedItem, value), null, SubscribeSelectedItemChanged, c_pnSelectedItem); }
        }

        public bool IsItemSelected => m_selectedItem != null;

        public DelegateCommand CreateItemCommand { get; }

        public DelegateCommand<TVM> DeleteItemCommand { get; }

        public DelegateCommand<TVM> ZoomItemCommand { get; }

        /// <summary>
        /// Rebuilds the items from the model.
        /// </summary>
        public abstract void UpdateViewModelCollection();

        /// <summary>
        /// Rebuilds the items and tells the view that every property changed.
        /// </summary>
        protected void ReloadCollection()
        {
            UpdateViewModelCollection();
            RaisePropertyChangedBase();
        }

        /// <summary>
        /// While an operation of this name runs, items can be neither created nor deleted.
        /// </summary>
        protected void AddOperationNames4Modification(string operationName)
        {
            m_operationNames4Modification.Add(operationName);
        }

        protected virtual void SubscribeSelectedItemChanged()
        {
        }

        protected virtual void CreateItemExecute()
        {
        }

        protected virtual void DeleteItemExecute(TVM item)
        {
        }

        /// <summary>
        /// Subclasses that override this can still rely on CanModify being checked first by the
        /// delete command.
        /// </summary>
        protected virtual bool CanDeleteItemExecute(TVM item)
        {
            return item != null;
        }

        protected virtual void ZoomItemExecute(TVM item)
        {
        }

        private bool CanModify()
        {
            // With no names registered, or none of them active, this gives true. IsOperationActive
            // is asked on each call, so the commands only follow a change in the application once
            // their CanExecute is queried again.
            return !m_operationNames4Modification.Any(name => m_aplicationInfo.IsOperationActive(name));
        }
    }
}
