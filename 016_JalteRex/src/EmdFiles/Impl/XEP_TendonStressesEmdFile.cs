using System.IO;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Loads all tendon stresses once and caches them until the next Load.
    /// </summary>
    class XEP_TendonStressesEmdFile : XEP_BaseEmdFile, IXEP_TendonStressesEmdFile
    {
        /// <summary>The cached tendon stress data.</summary>
        private List<IXEP_EmdTendonStressData> m_stressData;

        /// <summary>Initializes a new instance of the <see cref="XEP_TendonStressesEmdFile"/> class.</summary>
        public XEP_TendonStressesEmdFile()
            : base("TendonStress")
        {
            m_stressData = null;
        }

        /// <summary>Opens a file, loads its XML content into a new XmlDocument, and parses the Emd Document.</summary>
        /// <param name="stream">The file stream.</param>
        public override void Load(Stream stream)
        {
            // Clearing before loading ensures a new file is parsed on the next GetTendonStresses
            // call.
            m_stressData = null;
            base.Load(stream);
        }

        /// <summary>Gets list of the tendon stress data.</summary>
        /// <returns> List of the tendon stress data.</returns>
        public List<IXEP_EmdTendonStressData> GetTendonStresses()
        {
            // The cached list itself is returned, so callers share the same instance.
            if (m_stressData != null)
                return m_stressData;

            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            m_stressData = new List<IXEP_EmdTendonStressData>();
            foreach (IXEP_EmdElement s in sections)
            {
                foreach (IXEP_EmdElement element in s.Elements)
                {
                    IXEP_EmdTendonStressData tendonStress = XEP_EmdFactory.CreateEmdTendonStressData();
                    tendonStress.SectionID = s.GetAttribute("ID").GetIntValue();
                    tendonStress.CreateFromEmdElement(element);
                    // Each grandchild is one load case; it needs both LC and Stress attributes.
                    foreach (IXEP_EmdElement va in element.Elements)
                    {
                       IXEP_EmdTendonStressLCData stressLCData = XEP_EmdFactory.CreateEmdTendonStressLCData();
                       stressLCData.LcID = va.GetAttribute("LC").GetIntValue();
                       stressLCData.Stress = va.GetAttribute("Stress").GetDoubleValue();
                       // Load cases are appended in document order to the list held by the stress
                       // record.
                       tendonStress.GetLoadCases().Add(stressLCData);
                    }
                    m_stressData.Add(tendonStress);
                }
            }
            return m_stressData;
        }
    }
}
