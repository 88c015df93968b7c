/*
 * Holds the three SLS checks of a section (stress limitation, crack width and deflection), each as
 * its own per-check element on the same convertor base.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.SectionCheck.Interface
{
    public interface IXEP_EmdSectionCheckSlsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// 限界应力
        /// </summary>
        IXEP_OneCheckElementData CheckStressLimitation { get; set; }

        /// <summary>
        /// 裂缝宽度
        /// </summary>
        IXEP_OneCheckElementData CheckCrackWidth { get; set; }

        /// <summary>
        /// 挠度/变形
        /// </summary>
        IXEP_OneCheckElementData CheckDeflection { get; set; }
    }


}
