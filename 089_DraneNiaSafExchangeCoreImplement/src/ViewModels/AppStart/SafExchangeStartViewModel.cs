/*
 * Start view model for SAF exchange; it only passes the injected IStartService on to the kernel
 * start view model.
 */
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.AppStart
{
    public class SafExchangeStartViewModel : MvvmCrossStartViewModel
    {
        public SafExchangeStartViewModel(IStartService startService) : base(startService)
        {
        }
    }
}
