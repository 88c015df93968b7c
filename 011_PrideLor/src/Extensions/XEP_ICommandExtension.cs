/*
 * Runs a command only when its CanExecute accepts the same parameter, so callers need not check
 * first.
 */
using System.Windows.Input;

namespace PrideLor.Extensions
{
    public static class XEP_ICommandExtension
    {
        public static void ExecuteMe(this ICommand myCommand, object myCommandParam = null)
        {
            if (myCommand.CanExecute(myCommandParam))
                myCommand.Execute(myCommandParam);
        }
    }
}
