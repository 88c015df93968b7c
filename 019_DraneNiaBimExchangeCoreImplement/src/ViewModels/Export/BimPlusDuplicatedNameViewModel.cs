using DraneNia.BimExchange.Core.Models.ShellNavigation;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    /// <summary>
    /// Tells that the structural names of the model to export are not unique, and which.
    /// </summary>
    public class BimPlusDuplicatedNameViewModel : MvvmCrossViewModelBaseNullParam<BimPlusDuplicatedNameModelContext>
    {
        public string Header => this.parameter?.Header;

        public string Message => this.parameter?.Message;
    }
}
