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
    /// Represents method for loading the SLSDeformations.emd file.
    /// </summary>
    class XEP_SLSDeformationsEmdFile : XEP_BaseEmdFile, IXEP_SLSDeformationsEmdFile
    {
        #region Private fields
        /// <summary>
        /// Holds the current section id.
        /// </summary>
        int m_sectionID = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// Process instructions for constructing a new instance of the object type for loading the SLSDeformations.emd file.
        /// </summary>
        public XEP_SLSDeformationsEmdFile()
            : base("Section")
        {
        }
        #endregion

        #region IXEP_SLSDeformationsEmdFile implementation
        /// <summary>
        /// Prepares the document to extract data from the specified section.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        public void PrepareDocument(int sectionID)
        {
            // Only stores the id; a negative value is accepted here and rejected later by
            // GetDeformations.
            m_sectionID = sectionID;
        }

        /// <summary>
        /// Gets SLS/ULS deformations for the specified section and internal forces.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        /// <param name="internalForcesID">The value of 'ID' attribute inside of tag 'DeformationsSLS' inside of tag 'Section'.
        /// If it is less then 0 or is not specifed, the deformations for all internal forces of a section are retrieved.
        /// </param>
        /// <exception cref="System.InvalidOperationException">
        ///     The section has not been initialized - PrepareDocument method is not called - or internal forces have not been initialized.
        /// </exception>        
        public List<IXEP_EmdSLSDeformationsData> GetDeformations(int sectionID = -1, int internalForcesID = -1)
        {
            // -1 keeps the prepared id; any other value replaces it for later calls too.
            if (sectionID != -1) m_sectionID = sectionID;
            if (m_sectionID < 0)
                XEP_Exceptions.Throw<System.InvalidOperationException>(ResTrans.Resources.SECTION_ID_ERR);

            // Without a loaded document the result is empty, not an exception.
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
                // Each candidate section must have an ID attribute; only the first section with
                // the wanted id is used.
                int id = item.GetAttribute("ID").GetIntValue();
                if (id == m_sectionID)
                {
                    section = item;
                    break;
                }
            }
            if (section == null) return new List<IXEP_EmdSLSDeformationsData>();

            List<IXEP_EmdElement> deformationsSLSs = GetElements(section, "DeformationsSLS");

            List<IXEP_EmdSLSDeformationsData> deformationsData = new List<IXEP_EmdSLSDeformationsData>();
            foreach (IXEP_EmdElement point in deformationsSLSs)
            {
                IXEP_EmdAttribute idAttr = point.GetAttribute("ID");
                // A DeformationsSLS element without an ID gets id 0 when no filter applies.
                int id = idAttr != null ? idAttr.GetIntValue() : 0;
                // With a filter, elements lacking an ID are skipped, so a filter of 0 never
                // matches them even though they would be stored as 0.
                if (internalForcesID >= 0)
                {
                    if (idAttr == null) continue;
                    if (idAttr.GetIntValue() != internalForcesID) continue;
                }

                // Each child becomes its own record stamped with the parent id.
                foreach (IXEP_EmdElement intForce in point.Elements)
                {
                    IXEP_EmdSLSDeformationsData emdDeformations = XEP_EmdFactory.CreateEmdSLSDeformationsData();
                    emdDeformations.CheckElemStructure(intForce, "SLSDeformations.emd");
                    emdDeformations.CreateFromEmdElement(intForce);
                    // ID is set after CreateFromEmdElement so the parent value overrides anything
                    // parsing set.
                    emdDeformations.ID = id;
                    deformationsData.Add(emdDeformations);
                }
            }
            return deformationsData;
        }
        #endregion
    }
}
