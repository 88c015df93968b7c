using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
    internal class XEP_EmdBeamInSectionData : IXEP_EmdBeamInSectionData, IXEP_EmdElemConvertor
    {
        public XEP_EmdBeamInSectionData()
        {
            this.BeamID = string.Empty;
            this.BeamSectionID = 0;
        }

        //IXEP_EmdElemConvertor
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Both attributes are read without a null check, so each record must carry a Beam link
            // and a section ID.
            this.BeamID = elem.GetAttribute("&Beam").Value;
            this.BeamSectionID = elem.GetAttribute("BeamSectionID").GetIntValue();
        }

        public string BeamID { get; set; }
        public int BeamSectionID { get; set; }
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
