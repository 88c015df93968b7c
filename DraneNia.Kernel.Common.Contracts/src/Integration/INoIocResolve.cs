namespace DraneNia.Kernel.Common.Contracts.Integration
{
    /// <summary>
    /// marker of classes that are not resolved by convention
    /// </summary>
    public interface INoIocResolve
    {
    }
}
