/*
 * Finds the Reinforcement element for a section inside a working element, and caches it until
 * SectionID changes to a different value. When the working element has the fake root name, it uses
 * the Reinforcement of the section child whose ID matches, or else the root's own Reinforcement.
 * Otherwise it uses the working element itself. A missing element or a wrong name throws, and only
 * a result that passes both checks is cached.
 */
using System.Linq;
using PrideLor.Exceptions;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Finds the Reinforcement element that holds the bars of a section: under a "Root" document,
    /// the Reinforcement of the Section with that ID; otherwise the document's own Reinforcement
    /// root. The element is looked up again after SectionID changes.
    /// </summary>
    internal class XEP_Reinf4BarsProxy : IXEP_Reinf4BarsProxy
    {
        private readonly IXEP_EmdElement m_elem4Work;
        private IXEP_EmdElement m_reinf4Bars;
        private int m_sectionID;

        public XEP_Reinf4BarsProxy(IXEP_EmdElement elem4Work)
        {
            m_elem4Work = elem4Work;
            // -1 is the starting ID.
            m_sectionID = -1;
        }

        public int SectionID
        {
            get => m_sectionID;
            set
            {
                // Setting the same ID keeps the cached element, while a different ID makes the
                // next read look it up again.
                if (m_sectionID != value)
                {
                    m_reinf4Bars = null;
                }
                m_sectionID = value;
            }
        }

        public IXEP_EmdElement Reinf4Bars
        {
            get
            {
                if (m_reinf4Bars == null)
                {
                    IXEP_EmdElement element = m_elem4Work;
                    if (m_elem4Work.Name == XEP_EmdFileConstants.c_fakeRootElementName)
                    {
                        // A section without an ID attribute gives null, which never equals
                        // m_sectionID.
                        IXEP_EmdElement section = XEP_BaseEmdFile.GetElements(m_elem4Work, OBVOLOR_EmdNames.c_keyReinforcementSection)
                            .FirstOrDefault(item => item.GetAttribute(OBVOLOR_EmdNames.c_keyID)?.GetIntValue() == m_sectionID);
                        // When no section matches, GetElement gets null and returns null, so the
                        // root's own Reinforcement child is used instead.
                        element = XEP_BaseEmdFile.GetElement(section, OBVOLOR_EmdNames.c_keyReinforcement)
                            ?? XEP_BaseEmdFile.GetElement(m_elem4Work, OBVOLOR_EmdNames.c_keyReinforcement);
                    }
                    // Throws InvalidOperationException when nothing was found.
                    XEP_Exceptions.CheckNull<System.InvalidOperationException>(Resources.NOT_REINF_FOR_SECTION, element);
                    // Throws ArgumentException when the element found is not named Reinforcement,
                    // e.g. a working element with some other root name.
                    XEP_BaseEmdFile.CheckName(element.Name, OBVOLOR_EmdNames.c_keyReinforcement);
                    // The element is cached only after both checks pass, so a failed lookup is
                    // tried again on the next read.
                    m_reinf4Bars = element;
                }
                return m_reinf4Bars;
            }
        }
    }
}
