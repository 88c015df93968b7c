/*
 * Groups a section check into its ULS and SLS check sets, each itself an element convertor like
 * this container.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.SectionCheck.Interface
{
    public interface IXEP_EmdSectionCheckData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// ULS
        /// </summary>
        IXEP_EmdSectionCheckUlsData Uls { get; set; }

        /// <summary>
        /// SLS
        /// </summary>
        IXEP_EmdSectionCheckSlsData Sls { get; set; }
    }
}
