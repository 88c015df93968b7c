/*
 * Reads a loaded TendonGeom document: GetTendonData hands the whole root element to a factory-made
 * geometry object to parse, while the private GetTendonBars lists one tendon entry per child of
 * each section.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Impl
{
    class XEP_TendonGeomEmdFile : XEP_BaseEmdFile, IXEP_TendonGeomEmdFile
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_TendonGeomEmdFile"/> class.</summary>
        public XEP_TendonGeomEmdFile()
            : base("TendonGeom")
        {
        }

        private List<IXEP_EmdTendonData> GetTendonBars()
        {
            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            // A root that is itself a Section with no nested sections is treated as the only
            // section.
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            List<IXEP_EmdTendonData> data = new List<IXEP_EmdTendonData>();
            foreach (IXEP_EmdElement s in sections)
            {
                foreach (IXEP_EmdElement element in s.Elements)
                {
                    IXEP_EmdTendonData tendonData = XEP_EmdFactory.CreateEmdTendonData();
                    tendonData.SectionID = s.GetAttribute("ID").GetIntValue();
                    tendonData.CreateFromEmdElement(element);
                    data.Add(tendonData);
                }
            }
            return data;
        }

        public IXEP_EmdTendonGeomData GetTendonData()
        {
            IXEP_EmdTendonGeomData tendonData = XEP_EmdFactory.CreateEmdTendonGeomData();
            // The root element is passed whole, so the geometry object decides which children it
            // reads; each call builds a new object.
            tendonData.CreateFromEmdElement(DocumentRoot);
            return tendonData;
        }
    }
}
