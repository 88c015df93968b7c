/*
 * An MvvmCross view model with no state, commands or constructor logic.
 */
using global::MvvmCross.ViewModels;


namespace DraneNia.SafExchange.Core.Implementation.ViewModels
{
    public class SafImportViewModel : MvxViewModel
    {




        public SafImportViewModel()
        {



        }
    }
}
