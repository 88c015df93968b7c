/*
 * An EMD file that also returns member length and whether the member is prismatic.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_1DMemberInfoEmdFile : IXEP_BaseEmdFile
    {
        double GetMemberLength();
        bool IsPrismatic();
    }
}
