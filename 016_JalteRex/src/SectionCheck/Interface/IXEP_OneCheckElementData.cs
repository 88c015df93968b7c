/*
 * A single check element whose only own member is an integer IsActive.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.SectionCheck.Interface
{
    public interface IXEP_OneCheckElementData : IXEP_EmdElemConvertor
    {
        int IsActive { get; set; }
    }
}
