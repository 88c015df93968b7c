namespace DraneNia.Kernel.Common.Contracts.Ioc
{
    /// <summary>
    /// resolves T on each call
    /// </summary>
    public interface IResolver<out T> where T : class
    {
        T Resolve();
    }
}
