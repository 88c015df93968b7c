/*
 * Read-only combination description: ID, display name and integer combination type.
 */
namespace XEP_SectionCheckInterfaces.Sdf
{

    public interface IXEP_CombiInfo
    {
        int CombiID { get; }
        string Name { get; }
        int CombiType { get; }

    }
}
