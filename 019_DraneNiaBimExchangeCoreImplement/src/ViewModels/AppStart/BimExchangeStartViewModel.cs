using DraneNia.BimExchange.Core.Implementation.Application;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.AppStart
{
    /// <summary>
    /// BimExchangeStartViewModel.
    /// </summary>
    /// <seealso cref="DraneNia.Kernel.MvvmCross.Implementation.ViewModels.MvvmCrossStartViewModel" />
    public class BimExchangeStartViewModel : MvvmCrossStartViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BimExchangeStartViewModel" /> class.
        /// </summary>
        /// <param name="bimExchangeStartService">The BimExchange start service.</param>
        public BimExchangeStartViewModel(IBimExchangeStartService bimExchangeStartService)
            : base(bimExchangeStartService)
        {
            // no properties to set
        }
    }
}
