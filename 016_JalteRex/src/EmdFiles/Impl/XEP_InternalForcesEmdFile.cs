using System;
using System.Collections.Generic;
using PrideLor.Exceptions;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// InternalForces.emd: per "Section" (by ID) the ULS forces of each combination
    /// ("InternalForces"), their long-term parts ("InternalForcesLongterm") and the forces of the
    /// load cases ("LC"). A document whose root is a single Section is that section.
    /// </summary>
    internal class XEP_InternalForcesEmdFile : XEP_BaseEmdFile, IXEP_InternalForcesEmdFile
    {
        private const string c_fileName = "InternalForces.emd";

        private int m_sectionID;

        public XEP_InternalForcesEmdFile()
            : base(OBVOLOR_EmdNames.c_keySection)
        {
            m_sectionID = -1;
        }

        public void PrepareDocument(int sectionID)
        {
            m_sectionID = sectionID;
        }

        public List<IXEP_EmdInternalForcesData> GetInternalForces(int sectionID = -1)
        {
            return ReadForces(sectionID, OBVOLOR_EmdNames.c_keyInternalForces);
        }

        public List<IXEP_EmdInternalForcesData> GetInternalForcesLongterm(int sectionID = -1)
        {
            return ReadForces(sectionID, OBVOLOR_EmdNames.c_keyInternalForcesLongterm);
        }

        public List<IXEP_EmdLoadCasesData> GetLoadCases(int sectionID = -1)
        {
            var result = new List<IXEP_EmdLoadCasesData>();
            foreach (IXEP_EmdElement elem in GetElements(FindSection(sectionID), "LC"))
            {
                var loadCase = new XEP_EmdLoadCasesData();
                loadCase.CheckElemStructure(elem, c_fileName);
                loadCase.CreateFromEmdElement(elem);
                result.Add(loadCase);
            }
            return result;
        }

        private List<IXEP_EmdInternalForcesData> ReadForces(int sectionID, string elemName)
        {
            var result = new List<IXEP_EmdInternalForcesData>();
            foreach (IXEP_EmdElement elem in GetElements(FindSection(sectionID), elemName))
            {
                IXEP_EmdInternalForcesData forces = XEP_EmdFactory.CreateEmdInternalForcesData();
                forces.CheckElemStructure(elem, c_fileName);
                forces.CreateFromEmdElement(elem);
                result.Add(forces);
            }
            return result;
        }

        /// <summary>
        /// -1 keeps the prepared section, any other ID replaces it; throws when no section is set.
        /// An unknown ID gives null, so the getters return empty lists.
        /// </summary>
        private IXEP_EmdElement FindSection(int sectionID)
        {
            if (sectionID != -1)
            {
                m_sectionID = sectionID;
            }
            if (m_sectionID < 0)
            {
                XEP_Exceptions.Throw<InvalidOperationException>(Resources.SECTION_ID_ERR);
            }

            List<IXEP_EmdElement> sections = GetElements(DocumentRoot, OBVOLOR_EmdNames.c_keySection);
            if (DocumentRoot?.Name == OBVOLOR_EmdNames.c_keySection && sections.Count == 0)
            {
                sections.Add(DocumentRoot);
            }
            return sections.Find(section => section.GetAttribute(OBVOLOR_EmdNames.c_keyID).GetIntValue() == m_sectionID);
        }
    }
}
