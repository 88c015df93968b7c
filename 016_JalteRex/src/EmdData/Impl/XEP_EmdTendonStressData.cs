/*
 * Holds the stress results of one tendon and fills them from an element; writing an element and
 * checking its structure are not supported and throw NotSupportedException.
 */
namespace JalteRex.EmdData.Impl
{
    using System.Collections.Generic;

    using Interface;
    using Infrastructure;
    using General.Interface;
    using ResTrans = ResTrans.Resources;
    using EmdElemCheckers.Interface;
    using EmdElemCheckers;
    using PrideLor.PropertySupport;
    using PrideLor.Exceptions;
    using EmdFiles.Impl;

    internal class XEP_EmdTendonStressData : IXEP_EmdTendonStressData
    {
        public XEP_EmdTendonStressData()
        {
            // Both IDs start at -1; CreateFromEmdElement assigns LcID only, so SectionID stays -1
            // unless a caller sets it.
            LcID = -1;
            SectionID = -1;
            FinalStress = 0;
            SAT = 0;
            LED = 0;
            IsValid = false;
            stressPerLC = new List<IXEP_EmdTendonStressLCData>();
        }

        public int SectionID { get; set; }
        public int LcID { get; set; }

        public double FinalStress { get; set; }

        public double SAT { get; set; }
        public double LED { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Returns the list itself rather than a copy, so entries a caller adds are seen by every
        /// later call.
        /// </summary>
        public List<IXEP_EmdTendonStressLCData> GetLoadCases()
        {
            return stressPerLC;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The element's "ID" attribute is stored as LcID, not as SectionID.
            LcID = elem.GetAttribute("ID").GetIntValue();
            FinalStress = elem.GetAttribute("FinalStress").GetDoubleValue();
            SAT = elem.GetAttribute("SAT").GetDoubleValue();
            LED = elem.GetAttribute("LED").GetDoubleValue();
            IsValid = elem.GetAttribute("IsValid").GetBoolValue();
        }

        /// <summary>
        /// Get-only and assigned only in the constructor, so it is never replaced; nothing in this
        /// class adds entries to it.
        /// </summary>
        private List<IXEP_EmdTendonStressLCData> stressPerLC { get; }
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
