using Unity.Resolution;

namespace XEP_Prism.Interfaces
{
    /// <summary>
    /// Creates instances of T through the container, so a class can make new items without
    /// holding the container itself.
    /// </summary>
    public interface IXEP_Resolver<T>
    {
        T Resolve();

        T Resolve(params ResolverOverride[] overrides);

        /// <summary>
        /// Resolves with the constructor parameter of the given name set to the given value.
        /// </summary>
        T Resolve(string resolvingAttributeName, object resolvingAttributeValue);
    }
}
