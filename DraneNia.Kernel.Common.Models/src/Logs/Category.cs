namespace DraneNia.Kernel.Common.Models.Logs
{
    /// <summary>
    /// log category; the other names are aliases of the four levels
    /// </summary>
    public enum Category
    {
        Debug,
        Info,
        Warning,
        Error,
        Information = Info,
        Inform = Info,
        Log = Info,
        Exception = Error,
        ERROR = Error,
    }
}
