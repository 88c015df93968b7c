/*
 * Logger with write-only settings whose Log call returns a string and defaults to Info.
 */
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Contracts.Logs
{
    public interface ILoggerFacadeEasy
    {
        string LogName { set; }

        bool IsLoggedTime { set; }

        string Log(string msg, Category category = Category.Info);
    }
}
