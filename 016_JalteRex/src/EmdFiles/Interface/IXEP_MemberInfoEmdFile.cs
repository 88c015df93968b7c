/*
 * EMD file contract that gives a member's name and its integration-member flag.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_MemberInfoEmdFile : IXEP_BaseEmdFile
    {
        string GetMemberName();

        bool GetIsIntegrationMember();
    }
}
