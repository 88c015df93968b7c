/*
 * Builds one tendon's placement in a section from a file element. X, Y, the "&Tendon" link and
 * TendonSectionID are read with no fallback. The debonding, transmission and overhang values are
 * read only when their attributes exist. SectionID is never read from the element, so it stays -1
 * unless a caller sets it. Writing back and structure checks throw.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdTendonData : IXEP_EmdTendonData, IXEP_EmdElemConvertor
    {
        public XEP_EmdTendonData()
        {
            // The -1 IDs mark values that have not been set. CreateFromEmdElement replaces
            // TendonSectionID but not SectionID.
            SectionID = -1;
            TendonLink = string.Empty;
            TendonSectionID = -1;
            X = Y = 0.0;
            Debonding = false;
            DebondingLengthBeg = 0.0;
            DebondingLengthEnd = 0.0;
            TransmissionLength = 0.0;
            Overhang = 0;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            X = elem.GetAttribute("X").GetDoubleValue();
            Y = elem.GetAttribute("Y").GetDoubleValue();
            // The link keeps the attribute's raw text with no conversion.
            TendonLink = elem.GetAttribute("&Tendon").Value;
            TendonSectionID = elem.GetAttribute("TendonSectionID").GetIntValue();
            // A missing optional attribute leaves the property unchanged. That is the constructor
            // default only on a new instance; a reused instance keeps its earlier value.
            IXEP_EmdAttribute attr = elem.GetAttribute("Debonding");
            if (attr != null)
            {
                Debonding = attr.GetBoolValue();
            }
            attr = elem.GetAttribute("DebondingLengthBeg");
            if (attr != null)
            {
                DebondingLengthBeg = attr.GetDoubleValue();
            }
            attr = elem.GetAttribute("DebondingLengthEnd");
            if (attr != null)
            {
                DebondingLengthEnd = attr.GetDoubleValue();
            }
            attr = elem.GetAttribute("TransmissionLength");
            if (attr != null)
            {
                TransmissionLength = attr.GetDoubleValue();
            }
            attr = elem.GetAttribute("Overhang");
            if (attr != null)
            {
                // Overhang is read as a double, just like the lengths above.
                Overhang = attr.GetDoubleValue();
            }
        }

        public int SectionID { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public string TendonLink { get; set; }
        public int TendonSectionID { get; set; }

        public bool Debonding { get; set; }
        public double DebondingLengthBeg { get; set; }
        public double DebondingLengthEnd { get; set; }
        public double TransmissionLength { get; set; }
        public double Overhang { get; set; }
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
