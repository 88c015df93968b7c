/*
 * Lists two check codes, eEN and eSIA; eEN is zero, the default value.
 */
namespace XEP_SectionCheckInterfaces.CheckPreparation.Enums
{
    public enum XEP_eSdfCheckCode
    {
        eEN = 0,
        eSIA
    }
}
