using System;
using System.Collections.Generic;
using PrideLor.Exceptions;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using ResTrans = JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Represents method for loading data from the SLSRelativeDeformations.emd file.
    /// </summary>
    class XEP_SLSRelativeDeformationsEmdFile : XEP_BaseEmdFile, IXEP_SLSRelativeDeformationsEmdFile
    {
        #region Private fields
        /// <summary>
        /// Holds the current section id.
        /// </summary>
        int m_sectionID = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// Process instructions for constructing a new instance of the object type for loading data from the SLSRelativeDeformations.emd file.
        /// </summary>
        public XEP_SLSRelativeDeformationsEmdFile()
            : base("Section")
        {
        }
        #endregion

        #region IXEP_SLSRelativeDeformationsEmdFile implementation
        /// <summary>
        /// Prepares the document to extract data from the specified section.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        public void PrepareDocument(int sectionID)
        {
            // Only stores the id; validation happens in GetDeformations.
            m_sectionID = sectionID;
        }

        /// <summary>
        /// Gets SLS/ULS relative deformations for the specified section.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        /// <exception cref="System.InvalidOperationException">The section has not been initialized -> PrepareDocument method is not called.</exception> 
        public List<IXEP_EmdSLSDeformationsData> GetDeformations(int sectionID = -1)
        {
            // -1 keeps the prepared id; any other value replaces it for later calls.
            if (sectionID != -1) m_sectionID = sectionID;
            if (m_sectionID < 0)
                XEP_Exceptions.Throw<System.InvalidOperationException>(ResTrans.Resources.SECTION_ID_ERR);

            // With no document the result is an empty list.
            if (DocumentRoot == null)
            {
                return new List<IXEP_EmdSLSDeformationsData>();
            }

            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, "Section");
            //Add also root node because file Sect_24.emd demonstrates that it is possible that root node is a section.
            if (DocumentRoot.Name == "Section" && sections.Count == 0)
            {
                if (DocumentRoot.GetAttribute("ID") != null)
                {
                    sections.Add(DocumentRoot);
                }
            }

            if (sections == null || sections.Count == 0)
                return new List<IXEP_EmdSLSDeformationsData>();

            IXEP_EmdElement section = null;
            foreach (IXEP_EmdElement item in sections)
            {
                // Every candidate section needs an ID attribute; the first match wins.
                int id = item.GetAttribute("ID").GetIntValue();
                if (id == m_sectionID)
                {
                    section = item;
                    break;
                }
            }
            if (section == null) return new List<IXEP_EmdSLSDeformationsData>();

            // Reads RelativeDeformationsSLS, not DeformationsSLS, yet returns the same data type.
            List<IXEP_EmdElement> deformationsSLSs = GetElements(section, "RelativeDeformationsSLS");

            List<IXEP_EmdSLSDeformationsData> deformationsData = new List<IXEP_EmdSLSDeformationsData>();
            foreach (IXEP_EmdElement point in deformationsSLSs)
            {
                IXEP_EmdAttribute idAttr = point.GetAttribute("ID");
                // A missing ID becomes 0 for every child of that element.
                int id = idAttr != null ? idAttr.GetIntValue() : 0;
                foreach (IXEP_EmdElement intForce in point.Elements)
                {
                    IXEP_EmdSLSDeformationsData emdDeformations = XEP_EmdFactory.CreateEmdSLSDeformationsData();
                    // Unlike the non-relative reader, children are parsed without a structure
                    // check.
                    emdDeformations.CreateFromEmdElement(intForce);
                    // Set after parsing so the parent id overrides any parsed value.
                    emdDeformations.ID = id;
                    deformationsData.Add(emdDeformations);
                }
            }
            return deformationsData;
        }
        #endregion
    }
}
