/*
 * Reuses the import error view model unchanged and adds the embedded-view-model interface typed to
 * itself, so the type can be injected wherever an embedded error view is requested. The
 * constructor passes both dependencies straight to the base.
 */
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Import
{
    public class
        BimPlusImportErrorEmbeddedViewModel : BimPlusImportErrorViewModel,
            IMvvmCrossEmbeddedViewModel<BimPlusImportErrorEmbeddedViewModel>
    {
        public BimPlusImportErrorEmbeddedViewModel(
            IBimExchangeApplicationContextService appContextService,
            IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel> selectionInfoViewModel) : base(appContextService,
            selectionInfoViewModel)
        {
        }
    }
}
