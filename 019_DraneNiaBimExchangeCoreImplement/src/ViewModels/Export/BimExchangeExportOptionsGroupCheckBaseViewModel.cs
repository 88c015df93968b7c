/*
 * Option group over check items that keeps its all, none and selection flags in its own fields
 * rather than in an export setting. Each flag setter stores the value, runs the
 * CallBackExportSetting hook, fires the shared callback and raises notifications. Reload restores
 * the defaults: all on, none and selection off. The export extensions and the result-setting
 * getter are only stored here, for subclasses to use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeExportOptionsGroupCheckBaseViewModel : BimExchangeExportOptionsGroupBaseViewModel<BimExchangeCheckViewModel>
    {
        /// <summary>
        /// These defaults match the values that Reload restores.
        /// </summary>
        private bool canIncludeAll = true;

        private bool canIncludeNone = false;

        private bool canIncludeSelection = false;

        protected readonly Func<ResultExportSetting> getterData;

        protected readonly IExportSelectionExtensions exportExtensions;

        public BimExchangeExportOptionsGroupCheckBaseViewModel(
            IExportSelectionExtensions exportExtensions,
            Func<Task> setCallBack,
            Func<ResultExportSetting> getterData) : base(setCallBack)
        {
            this.exportExtensions = GarveNor.CodeContracts.Guard.IsNotNull(exportExtensions, nameof(exportExtensions));
            this.getterData = GarveNor.CodeContracts.Guard.IsNotNull(getterData, nameof(getterData));
        }

        public override void Reload(IList<BimExchangeCheckViewModel> items = null)
        {
            // The base reload replaces the items and empties the selection; the flags are reset
            // afterwards and notifications are raised again so bindings see the defaults.
            base.Reload(items);

            this.canIncludeAll = true;
            this.canIncludeNone = false;
            this.canIncludeSelection = false;

            RaiseAllPropertiesChanged();
        }

        public bool CanIncludeAll
        {
            get
            {
                return this.canIncludeAll;
            }
            set
            {
                // The flags are independent: setting one leaves the other two as they are, so
                // several can be true at once.
                this.canIncludeAll = value;
                
                CallBackExportSetting();

                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }

        public bool CanIncludeNone
        {
            get
            {
                return this.canIncludeNone;
            }
            set
            {
                this.canIncludeNone = value;
                
                CallBackExportSetting();

                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }

        public bool CanIncludeSelection
        {
            get
            {
                return this.canIncludeSelection;
            }
            set
            {
                this.canIncludeSelection = value;
                
                CallBackExportSetting();

                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }
    }
}
