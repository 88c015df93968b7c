// Stand-in for Prism 4's logging contract (Microsoft.Practices.Prism.Logging), which NuGet does not serve.
namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
