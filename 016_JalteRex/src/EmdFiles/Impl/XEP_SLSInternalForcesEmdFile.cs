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
    /// Represents method for loading the SLSInternalForces.emd file.
    /// </summary>
    class XEP_SLSInternalForcesEmdFile : XEP_BaseEmdFile, IXEP_SLSInternalForcesEmdFile
    {
        #region Private fields
        /// <summary>
        /// Holds the current section id.
        /// </summary>
        int m_sectionID = -1;
        #endregion

        #region Constructors
        /// <summary>
        /// Process instructions for constructing a new instance of the object type for loading the SLSInternalForces.emd file.
        /// </summary>
        public XEP_SLSInternalForcesEmdFile()
            : base("Section")
        {
        }
        #endregion

        #region IXEP_SLSInternalForcesEmdFile implementation
        /// <summary>
        /// Prepares the document to extract data from the specified section.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        public void PrepareDocument(int sectionID)
        {
            // Only stores the id; nothing is read here, so a negative value is accepted and
            // rejected later by GetInternalForces.
            m_sectionID = sectionID;
        }

        /// <summary>
        /// Gets internal forces for the specified section.
        /// </summary>
        /// <param name="sectionID">The section id.</param>
        /// <returns>Internal forces.</returns>
        /// <exception cref="System.InvalidOperationException">The section has not been initialized -> PrepareDocument method is not called.</exception>
        public List<IXEP_EmdSLSInternalForcesData> GetInternalForces(int sectionID = -1)
        {
            // -1 means "use the prepared id"; any other argument replaces it for this and later
            // calls.
            if (sectionID != -1) m_sectionID = sectionID;
            if (m_sectionID < 0)
                XEP_Exceptions.Throw<System.InvalidOperationException>(ResTrans.Resources.SECTION_ID_ERR);

            // The root itself is tried as a section only when it has no nested Section elements
            // and carries an ID.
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
                return new List<IXEP_EmdSLSInternalForcesData>();

            IXEP_EmdElement section = null;
            foreach (IXEP_EmdElement item in sections)
            {
                // Every candidate section needs an ID attribute; the first match wins, so
                // duplicate ids after it are ignored.
                int id = item.GetAttribute("ID").GetIntValue();
                if (id == m_sectionID)
                {
                    section = item;
                    break;
                }
            }
            // An unknown section id yields an empty list rather than an exception.
            if (section == null) return new List<IXEP_EmdSLSInternalForcesData>();

            List<IXEP_EmdElement> internalForcesSLSs = GetElements(section, "InternalForcesSLS");

            List<IXEP_EmdSLSInternalForcesData> internalForcesData = new List<IXEP_EmdSLSInternalForcesData>();
            foreach (IXEP_EmdElement point in internalForcesSLSs)
            {
                // The point id comes from the InternalForcesSLS element and is shared by every
                // child record created below.
                int id = point.GetAttribute("ID").GetIntValue();

                // One data object per child element, so a point with three children adds three
                // entries carrying the same id.
                foreach (IXEP_EmdElement intForce in point.Elements)
                {
                    IXEP_EmdSLSInternalForcesData emdInternalForces = XEP_EmdFactory.CreateEmdSLSInternalForcesData(id);
                    // The structure is checked before parsing, so a malformed child fails here and
                    // nothing is added for it.
                    emdInternalForces.CheckElemStructure(intForce, "SLSInternalForces.emd");
                    emdInternalForces.CreateFromEmdElement(intForce);
                    internalForcesData.Add(emdInternalForces);
                }
            }
            return internalForcesData;
        }
        #endregion
    }
}
