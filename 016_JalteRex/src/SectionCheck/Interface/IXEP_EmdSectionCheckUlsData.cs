/*
 * Holds the four ULS checks of a section: capacity response, capacity diagram, shear with torsion,
 * and detailing provisions. Each is a separate per-check element, so each can be set on its own.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.SectionCheck.Interface
{
    public interface IXEP_EmdSectionCheckUlsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// 承载能力响应
        /// </summary>
        IXEP_OneCheckElementData CheckCapacityResponse { get; set; }

        /// <summary>
        /// 承载能力图
        /// </summary>
        IXEP_OneCheckElementData CheckCapacityDiagram { get; set; }

        /// <summary>
        /// 剪力与扭矩
        /// </summary>
        IXEP_OneCheckElementData CheckShearAndTorsion { get; set; }

        /// <summary>
        /// 构造要求
        /// </summary>
        IXEP_OneCheckElementData CheckDetailingProvision { get; set; }
    }
}
