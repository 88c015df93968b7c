/*
 * Logger contract whose Log call has no default category, unlike ILogger.
 */
namespace DraneNia.Kernel.Common.Models.Logs
{
    public interface ILoggerForApp
    {
        void Log(string message, Category category);
    }
}
