using System;
using System.Windows.Input;

namespace TalvoMex.Helpers
{
    /// <summary>
    /// A command that runs its action with the command parameter; it can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }
}
