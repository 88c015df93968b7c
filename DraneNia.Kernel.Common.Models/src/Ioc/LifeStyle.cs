/*
 * Lifetime choice for registrations; Transient is the zero value and so the default.
 */
namespace DraneNia.Kernel.Common.Models.Ioc
{
    public enum LifeStyle
    {
        Transient,
        Singleton,
    }
}
