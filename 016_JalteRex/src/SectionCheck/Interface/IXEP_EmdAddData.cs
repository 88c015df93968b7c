/*
 * Declares an element convertor that also carries a settable add-data name.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.SectionCheck.Interface
{
    public interface IXEP_EmdAddData : IXEP_EmdElemConvertor
    {
        string AddDataName { get; set; }
    }
}
