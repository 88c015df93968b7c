// Stand-in for MvvmCross (the MVVM framework): commands over delegates, plain and async.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void Execute();

        bool CanExecute();
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }

    public class MvxCommand : IMvxCommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Handlers are dropped here, so CanExecuteChanged never fires in this stub; MvvmCross
        /// keeps them and raises the event from RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute() => canExecute?.Invoke() ?? true;

        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute()) execute();
        }

        public void Execute(object parameter) => Execute();
    }

    public class MvxCommand<T> : IMvxCommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter is T value ? value : default) ?? true;

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) execute(parameter is T value ? value : default);
        }
    }

    /// <summary>
    /// Runs its task; Execute starts it without waiting, ExecuteAsync hands it back.
    /// </summary>
    public class MvxAsyncCommand : IMvxAsyncCommand
    {
        private readonly Func<Task> execute;
        private readonly Func<bool> canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute() => canExecute?.Invoke() ?? true;

        public bool CanExecute(object parameter) => CanExecute();

        public void Execute() => ExecuteAsync();

        public void Execute(object parameter) => ExecuteAsync(parameter);

        /// <summary>
        /// This stub starts the task again while an earlier run is still going, unlike MvvmCross,
        /// which by default blocks concurrent runs.
        /// </summary>
        public Task ExecuteAsync(object parameter = null) => CanExecute() ? execute() : Task.CompletedTask;
    }
}
