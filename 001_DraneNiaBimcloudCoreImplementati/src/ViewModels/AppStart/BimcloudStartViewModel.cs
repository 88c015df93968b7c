/*
 * Start view model for the Bimcloud application; all of its start-up behaviour comes from
 * MvvmCrossStartViewModel and the injected IStartService.
 */
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.AppStart
{
    public class BimcloudStartViewModel : MvvmCrossStartViewModel
    {
        public BimcloudStartViewModel(IStartService startService) : base(startService)
        {
        }
    }
}
