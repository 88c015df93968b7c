// Stand-in for Prism 4's commands (Microsoft.Practices.Prism.Commands), which NuGet does not serve.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// ICommand over delegates; without a can-execute delegate the command can always execute.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_execute;
        private readonly Func<T, bool> m_canExecute;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            m_execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecute = canExecuteMethod;
        }

        /// <summary>
        /// Raised only by RaiseCanExecuteChanged, so a view asks CanExecute again.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            // Handlers are held strongly here, whereas Prism 4 keeps CanExecuteChanged handlers as
            // weak references.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(T parameter)
        {
            return m_canExecute == null || m_canExecute(parameter);
        }

        public void Execute(T parameter)
        {
            m_execute(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            // Null becomes default(T) here, whereas Prism 4's constructor throws
            // InvalidCastException for a non-nullable value-type T.
            return CanExecute(parameter == null ? default(T) : (T)parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter == null ? default(T) : (T)parameter);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action executeMethod) : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod())
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException(nameof(executeMethod));
            }
        }
    }
}
