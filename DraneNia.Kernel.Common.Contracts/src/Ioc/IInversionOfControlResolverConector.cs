namespace DraneNia.Kernel.Common.Contracts.Ioc
{
    /// <summary>
    /// a container that hands itself on as a resolver
    /// </summary>
    public interface IInversionOfControlResolverConector
    {
    }
}
