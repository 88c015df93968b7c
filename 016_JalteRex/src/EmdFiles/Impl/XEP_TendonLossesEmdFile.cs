using System.IO;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Loads all tendon losses once and caches them until the next Load.
    /// </summary>
    class XEP_TendonLossesEmdFile : XEP_BaseEmdFile, IXEP_TendonLossesEmdFile
    {
        /// <summary>The cached tendon losses data.</summary>
        private List<IXEP_EmdTendonLossesData> m_lossesData;

        /// <summary>Initializes a new instance of the <see cref="XEP_TendonLossesEmdFile"/> class.</summary>
        public XEP_TendonLossesEmdFile()
            : base("TendonLosses")
        {
            m_lossesData = null;
        }

        /// <summary>Opens a file, loads its XML content into a new XmlDocument, and parses the Emd Document.</summary>
        /// <param name="stream">The file stream.</param>
        public override void Load(Stream stream)
        {
            // Clearing before loading ensures a new file is parsed on the next GetTendonLosses
            // call.
            m_lossesData = null;
            base.Load(stream);
        }

        /// <summary>Gets the tendon losses data.</summary>
        /// <returns>A list of tendon losses data</returns>
        public List<IXEP_EmdTendonLossesData> GetTendonLosses()
        {
            // The cached list itself is returned, so callers share the same instance.
            if (m_lossesData != null)
                return m_lossesData;

            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            // The root is treated as the single section when it is a Section with no nested
            // Section elements.
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            m_lossesData = new List<IXEP_EmdTendonLossesData>();
            foreach (IXEP_EmdElement s in sections)
            {
                foreach (IXEP_EmdElement element in s.Elements)
                {
                    IXEP_EmdTendonLossesData tendonLosses = XEP_EmdFactory.CreateEmdTendonLossesData();
                    // The section id is set before parsing and requires an ID attribute on each
                    // section.
                    tendonLosses.SectionID = s.GetAttribute("ID").GetIntValue();
                    tendonLosses.CreateFromEmdElement(element);
                    m_lossesData.Add(tendonLosses);
                }
            }
            return m_lossesData;
        }
    }
}
