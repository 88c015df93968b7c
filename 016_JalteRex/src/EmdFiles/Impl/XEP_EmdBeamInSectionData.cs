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
    }
}
