using System;
using System.Collections.Generic;
using System.IO;
using PrideLor.Exceptions;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using ResTrans = JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Represents method for loading the RelativeDeformations.emd file.
    /// </summary>
    class XEP_RelativeDeformationsEmdFile : XEP_BaseEmdFile, IXEP_RelativeDeformationsEmdFile
    {
        /// <summary>Initializes a new instance of the <see cref="XEP_RelativeDeformationsEmdFile"/> class.</summary>>
        public XEP_RelativeDeformationsEmdFile()
            : base("Section")
        {
            // Cache state: -1 means no section prepared, null means not computed yet.
            m_sectionID = -1;
            m_sectionDeformations = null;
        }

        /// <summary>Opens a file, loads its XML content into a new XmlDocument, and parses the Emd Document.</summary>>
        /// <param name="stream">The file stream.</param>
        public override void Load(Stream stream)
        {
            // The cache is cleared before reloading so results from an earlier file are never
            // returned.
            m_sectionDeformations = null;
            m_sectionID = -1;
            base.Load(stream);
        }

        /// <summary>Prepares the document to extract data from the section with the indicated section id.</summary>
        /// <param name="sectionID">The Section ID.</param>
        public void PrepareDocument(int sectionID)
        {
            // Changing the prepared section discards the cached result even if the id is the same.
            m_sectionID = sectionID;
            m_sectionDeformations = null;
        }

        /// <summary>Gets list of deformations for the section the document is prepared for.</summary>
        /// <param name="sectionID">The Section ID.</param>
        /// <returns>The list of deformations for the indicated section or for the prepared section. </returns>
        public List<IXEP_EmdDeformationsData> GetDeformations(int sectionID = -1)
        {
            // The cache is kept when the argument is -1 or repeats the current id.
            if ((sectionID != -1) && (sectionID != m_sectionID))
            {
                m_sectionID = sectionID;
                m_sectionDeformations = null;
            }
            if (m_sectionID < 0)
                XEP_Exceptions.Throw<System.InvalidOperationException>(JalteRex.ResTrans.Resources.SECTION_ID_ERR);

            // The cached list object itself is returned, so callers share it across calls.
            if (m_sectionDeformations != null)
                return m_sectionDeformations;

            // With no document null is returned here, unlike the empty lists returned below.
            if (DocumentRoot == null)
            {
                return m_sectionDeformations;
            }

            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            // Here the root is used as a section even without an ID attribute, which the lookup
            // below then reads.
            if (DocumentRoot.Name == "Section" && sections.Count == 0) sections.Add(DocumentRoot);

            if (sections == null || sections.Count == 0)
            {
                m_sectionDeformations = new List<IXEP_EmdDeformationsData>();
                return m_sectionDeformations;
            }

            IXEP_EmdElement section = null;
            foreach (IXEP_EmdElement item in sections)
            {
                int id = item.GetAttribute("ID").GetIntValue();
                if (id == m_sectionID)
                {
                    section = item;
                    break;
                }
            }
            // An unknown id is cached as an empty list, so repeated calls skip the search.
            if (section == null)
            {
                m_sectionDeformations = new List<IXEP_EmdDeformationsData>();
                return m_sectionDeformations;
            }

            // Each RelativeDeformations element maps directly to one record; there is no per-child
            // expansion or id.
            List<IXEP_EmdElement> deformationsSLSs = GetElements(section, "RelativeDeformations");

            m_sectionDeformations = new List<IXEP_EmdDeformationsData>();
            foreach (IXEP_EmdElement e in deformationsSLSs)
            {
                IXEP_EmdDeformationsData emdDeformations = XEP_EmdFactory.CreateEmdDeformationsData();
                emdDeformations.CreateFromEmdElement(e);
                m_sectionDeformations.Add(emdDeformations);
            }
            return m_sectionDeformations;
        }

        /// <summary>The Section ID.</summary>
        private int m_sectionID;
        /// <summary>The section deformations.</summary>
        private List<IXEP_EmdDeformationsData> m_sectionDeformations;
    }
}
