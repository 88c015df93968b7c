/*
 * Internal contract that pairs a bar element with a settable section id.
 */
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Interface
{
    internal interface IXEP_Reinf4BarsProxy
    {
        IXEP_EmdElement Reinf4Bars { get;}
        int SectionID { get; set; }
    }
}
