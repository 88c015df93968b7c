/*
 * Flattens a loaded TendonBar document into one list of tendon data, one entry per child element
 * of each section, in document order.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Impl
{
    class XEP_TendonEmdFile : XEP_BaseEmdFile, IXEP_TendonEmdFile
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_TendonEmdFile"/> class.</summary>
        public XEP_TendonEmdFile()
            : base("TendonBar")
        {
        }

        /// <summary>Gets the tendon bar data.</summary>
        /// <returns>The tendon bar data.</returns>
        public List<IXEP_EmdTendonData> GetTendonBars()
        {
            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            // When the root is itself a Section and holds no Section elements, the root is read as
            // the single section.
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            List<IXEP_EmdTendonData> data = new List<IXEP_EmdTendonData>();
            foreach (IXEP_EmdElement s in sections)
            {
                foreach (IXEP_EmdElement element in s.Elements)
                {
                    IXEP_EmdTendonData tendonData = XEP_EmdFactory.CreateEmdTendonData();
                    // Each entry gets its parent section's ID attribute as an integer, set before
                    // the element itself is parsed.
                    tendonData.SectionID = s.GetAttribute("ID").GetIntValue();
                    tendonData.CreateFromEmdElement(element);
                    data.Add(tendonData);
                }
            }
            return data;
        }
    }
}
