/*
 * Builds one set of tendon loss values for a load case from a file element. The file attribute
 * names differ from the property names; for example, "AnchorageSetLoss" goes to Anchorage_loss and
 * "ID" goes to LcID. Every attribute is read directly with no fallback. SectionID and TendonName
 * are never read, so they keep -1 and null unless a caller sets them. Writing back and structure
 * checks throw.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdTendonLossesData : IXEP_EmdTendonLossesData, IXEP_EmdElemConvertor
    {
        public XEP_EmdTendonLossesData()
        {
            // The -1 IDs and IsValid = false mark a record that has not been loaded yet.
            SectionID = -1;
            LcID = -1;
            Frictional_loss = 0.0;
            Anchorage_loss = 0.0;
            Short_term_relax = 0.0;
            SAT = 0.0;
            Relaxation_passed = 0.0;
            Relax_to_be_passed = 0.0;
            IsValid = false;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // All eight attributes are read on every call, so this overwrites every value except
            // SectionID and TendonName.
            Frictional_loss = elem.GetAttribute("FrictionalLoss").GetDoubleValue();
            Anchorage_loss = elem.GetAttribute("AnchorageSetLoss").GetDoubleValue();
            Short_term_relax = elem.GetAttribute("ShortTermRelax").GetDoubleValue();
            SAT = elem.GetAttribute("SAT").GetDoubleValue();
            Relaxation_passed = elem.GetAttribute("RelaxationPassed").GetDoubleValue();
            Relax_to_be_passed = elem.GetAttribute("RelaxationToBePassed").GetDoubleValue();
            IsValid = elem.GetAttribute("IsValid").GetBoolValue();
            // The element's "ID" attribute becomes the load case ID.
            LcID = elem.GetAttribute("ID").GetIntValue();
        }


        public int SectionID { get; set; }
        public int LcID { get; set; }
        /// <summary>
        /// The constructor does not set TendonName, so it starts as null.
        /// </summary>
        public string TendonName { get; set; }
        public double Frictional_loss { get; set; }
        public double Anchorage_loss { get; set; }
        public double Short_term_relax { get; set; }
        public double SAT { get; set; }
        public double Relaxation_passed { get; set; }
        public double Relax_to_be_passed { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            // This record can only be read in, so any generic call to write it out throws.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
