/*
 * Wraps the function in an MvxNotifyTask that sets IsBusy before the function runs and clears it
 * in finally, even when the function throws. The exception then reaches onException through
 * MvxNotifyTask.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using MvvmCross.ViewModels;

namespace DraneNia.Kernel.MvvmCross.Implementation.TaskHelp
{
    /// <summary>
    /// Runs a task in the background while the view model shows itself busy.
    /// </summary>
    public static class MvvmCrossNotifyTaskIsBusyChange
    {
        public static MvxNotifyTask Create(MvvmCrossViewModelBase viewModel, Func<Task> function, Action<Exception> onException = null)
        {
            return MvxNotifyTask.Create(async () =>
            {
                viewModel.IsBusy = true;
                try
                {
                    await function().ConfigureAwait(false);
                }
                finally
                {
                    // After ConfigureAwait(false), this reset may run off the UI thread.
                    viewModel.IsBusy = false;
                }
            }, onException);
        }
    }
}
