/*
 * Read input: MemberPath points at the member directory, and SectionID is copied into the loaded
 * data.
 */
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_EmdReadWrite.Implementations
{
    public class XEP_EmdDataContext: IXEP_EmdDataContext
    {
        public XEP_EmdDataContext()
        {
            SectionID = -1;
            MemberID = -1;
            SectionDx = -1;
            // With an empty path, ReadMemberData returns false without loading anything.
            MemberPath = string.Empty;
        }
        public int SectionID { get; set; }
        public int MemberID { get; set; }
        public double SectionDx { get; set; }
        public string MemberPath { get; set; }
    }
}
