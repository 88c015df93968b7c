/*
 * Looks up one section of a loaded BeamMapping document by its integer ID attribute and fills
 * beam-in-section data from it. Sections are the Section elements under the root, or the root
 * itself when it is a Section with none below it.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Impl
{
    class XEP_BeamMappingEmdFile : XEP_BaseEmdFile, IXEP_BeamMappingEmdFile
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_BeamMappingEmdFile"/> class.</summary>
        public XEP_BeamMappingEmdFile()
            : base("BeamMapping")
        {
        }

        private List<IXEP_EmdTendonData> GetTendonBars()
        {
            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            List<IXEP_EmdTendonData> data = new List<IXEP_EmdTendonData>();
            foreach (IXEP_EmdElement s in sections)
            {
                foreach (IXEP_EmdElement element in s.Elements)
                {
                    IXEP_EmdTendonData tendonData = XEP_EmdFactory.CreateEmdTendonData();
                    // Each tendon entry takes the integer ID attribute of its parent section.
                    tendonData.SectionID = s.GetAttribute("ID").GetIntValue();
                    tendonData.CreateFromEmdElement(element);
                    data.Add(tendonData);
                }
            }
            return data;
        }

        public IXEP_EmdBeamInSectionData GetBeamInSectionData(int sectionID)
        {
            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            // Made before the search, so if no section has the requested ID the caller gets this
            // unfilled object, not null.
            IXEP_EmdBeamInSectionData emdBeamInSectionData = XEP_EmdFactory.CreateEmdBeamInSectionData();
            foreach (IXEP_EmdElement s in sections)
            {
                int id = s.GetAttribute("ID").GetIntValue();
                if (id == sectionID)
                {
                    List<IXEP_EmdElement> refPointElems = GetElements(s, "BeamInSection");
                    // A matching section without a BeamInSection element returns null instead.
                    if (refPointElems.Count == 0) return null;

                    // Only the first BeamInSection is read, and the break stops at the first
                    // section with that ID, so later sections with the same ID are ignored.
                    emdBeamInSectionData.CreateFromEmdElement(refPointElems[0]);
                    break;
                }
            }
            return emdBeamInSectionData;
        }
    }
}
