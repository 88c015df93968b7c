using System;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Contracts.Logs
{
    /// <summary>
    /// hands every message to the registered log actions
    /// </summary>
    public interface ILogger
    {
        void RegisterLogAction(Action<string, Category> logAction);

        void Log(string message, Category category = Category.Info);
    }
}
