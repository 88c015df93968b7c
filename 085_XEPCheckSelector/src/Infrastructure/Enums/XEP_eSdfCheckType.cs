/*
 * Categories that Convert assigns to each check kind and that is stored as CheckType.
 */
namespace XEP_CheckSelector.Infrastructure.Enums
{
    public enum XEP_eSdfCheckType
    {
        eNoCheckValueCheck,
        eUlsCheck,
        eSlsCheck,
        eUlsSlsCheck
    }
}
