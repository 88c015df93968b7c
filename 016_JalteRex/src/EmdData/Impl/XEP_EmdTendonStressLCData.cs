using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdTendonStressLCData : IXEP_EmdTendonStressLCData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// LcID stays -1 until loaded.
        /// </summary>
        public XEP_EmdTendonStressLCData()
        {
            LcID = -1;
            Stress = 0.0;
        }

        /// <summary>
        /// Both ID and Stress must be present, and the attribute named ID fills LcID.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            LcID = elem.GetAttribute("ID").GetIntValue();
            Stress = elem.GetAttribute("Stress").GetDoubleValue();
        }

        public int LcID { get; set; }
        public double Stress { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
