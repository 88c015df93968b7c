/*
 * Settable location data: section and member IDs, a SectionDx value and a member path.
 */
namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_EmdDataContext
    {
        int SectionID { get; set; }
        int MemberID { get; set; }
        double SectionDx { get; set; }
        string MemberPath { get; set; }
    }
}
