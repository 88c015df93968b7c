/*
 * Generic base for an option group backed by a list. It holds every candidate item and the
 * selected subset, and reports each selection change to a callback supplied at construction. A
 * selection change first runs the CallBackExportSetting hook, then the callback, then
 * notifications. Reloading swaps in a new item list and empties the selection, and disposing drops
 * the callback so later changes no longer reach it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeExportOptionsGroupBaseViewModel<TData> : MvvmCrossViewModelBase
        , IDisposable
        where TData : class
    {
        private Func<Task> setCallBack = null;

        /// <summary>
        /// Lets subclasses fire the same callback from their own setters; it is null after Dispose.
        /// </summary>
        protected Func<Task> SetCallBack
        {
            get
            {
                return this.setCallBack;
            }
        }

        private IList<TData> allItems = new List<TData>();

        private IList<TData> selectedItems = new List<TData>();

        public BimExchangeExportOptionsGroupBaseViewModel(
            Func<Task> setCallBack)
        {
            this.setCallBack = GarveNor.CodeContracts.Guard.IsNotNull(setCallBack, nameof(setCallBack));
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            await RaiseAllPropertiesChanged();
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.setCallBack = null;
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            this.Dispose();
        }

        /// <summary>
        /// Empty hook that runs before the callback on each selection change; subclasses may
        /// override it.
        /// </summary>
        protected virtual void CallBackExportSetting()
        {
        }

        public IList<TData> AllItems
        {
            get
            {
                return this.allItems;
            }
            private set
            {
                this.allItems = value;
                // A new item list always starts with an empty selection, so no item from the
                // previous list stays selected.
                this.selectedItems = new List<TData>();

                RaiseAllPropertiesChanged();
            }
        }

        public virtual void Reload(IList<TData> items = null)
        {
            // A null argument becomes an empty list, which keeps AllItems non-null.
            this.AllItems = items ?? new List<TData>();
        }

        public IList<TData> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }
            set
            {
                this.selectedItems = value;
               
                CallBackExportSetting();
                
                // The returned task is not awaited, so the notifications below go out before the
                // callback finishes.
                this.setCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }

        public void UpdateSelectedItemsFromWpf(System.Collections.IList dataWpf)
        {
            // A null list is ignored and leaves the selection unchanged, while an empty list
            // clears the selection.
            if (dataWpf == null)
            {
                return;
            }

            var newItems = new List<TData>();
            // Any entry that is not a TData, including null, aborts the update and keeps the old
            // selection; for example, two matching items followed by a string change nothing.
            foreach (var item in dataWpf)
            {
                if (item is TData vm)
                {
                    newItems.Add(vm);
                }
                else
                {
                    return;
                }
            }
            this.SelectedItems = newItems;
        }
    }
}
