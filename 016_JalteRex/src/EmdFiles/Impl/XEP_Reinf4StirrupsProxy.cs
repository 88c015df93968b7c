/*
 * Gives lazy, cached access to the Reinforcement elements for stirrup zone positions and stirrup
 * zone shapes, both found from the element passed to the constructor. Under a Root element,
 * positions come from its Reinforcement child and shapes from the Reinforcement child of the
 * Section whose ID equals SectionID. Any other element must itself be a Reinforcement element.
 * Changing SectionID drops both caches, so set it before reading Reinf4StirrupsShapes.
 */
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.ResTrans;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Implementation of <see cref="IXEP_Reinf4StirrupsProxy"/>.
    /// </summary>
    internal class XEP_Reinf4StirrupsProxy: IXEP_Reinf4StirrupsProxy
	{
        /// <summary>
        /// Starts at -1, so reading Reinf4StirrupsShapes on a Root element before SectionID is set
        /// searches for a Section with ID -1.
        /// </summary>
        private int m_sectionID;
        /// <summary>
        /// Cached lookup results, where null means not yet looked up.
        /// </summary>
        private IXEP_EmdElement m_reinf4StirrupsPositions;
        private IXEP_EmdElement m_reinf4StirrupsShapes;
        private readonly IXEP_EmdElement m_elem4Work;


        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="elem4Work">elem4Work</param>
        public XEP_Reinf4StirrupsProxy(IXEP_EmdElement elem4Work)
        {
            m_elem4Work = elem4Work;
            m_sectionID = -1;
        }


        /// <summary>
        /// SectionID.
        /// </summary>
        public int SectionID
        {
            set
            {
                // Only a changed value clears the caches, and assigning the same ID again keeps
                // them. The positions cache is cleared as well, although its lookup does not use
                // the section ID.
                if (m_sectionID != value)
                {
                    m_reinf4StirrupsPositions = null;
                    m_reinf4StirrupsShapes = null;
                }

                m_sectionID = value;
            }
        }


        /// <summary>
        /// Reinf4StirrupsPositions.
        /// </summary>
        public IXEP_EmdElement Reinf4StirrupsPositions
        {
            get
            {
                if (m_reinf4StirrupsPositions == null)
                {
                    m_reinf4StirrupsPositions = FindElement4StirrupZonePosition(m_elem4Work);
                }

                return m_reinf4StirrupsPositions;
            }
        }


        /// <summary>
        /// Reinf4StirrupsShapes.
        /// </summary>
        public IXEP_EmdElement Reinf4StirrupsShapes
        {
            get
            {
                if (m_reinf4StirrupsShapes == null)
                {
                    m_reinf4StirrupsShapes = FindElement4StirrupZoneShapes(m_elem4Work, m_sectionID);
                }
                return m_reinf4StirrupsShapes;
            }
        }


        /// <summary>
        /// Find the element for stirrup zone position.
        /// </summary>
        /// <param name="elem4Work">elem4Work</param>
        /// <returns>return</returns>
        private static IXEP_EmdElement FindElement4StirrupZonePosition(IXEP_EmdElement elem4Work)
        {
            var element = elem4Work;

            if (elem4Work.Name == "Root")
            {
                element = XEP_BaseEmdFile.GetElement(elem4Work, "Reinforcement");
            }

            // This null check comes before CheckName because CheckName is passed element.Name,
            // which cannot be read on a null element.
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Resources.NOT_REINF_FOR_STIRRUPS, element);
            XEP_BaseEmdFile.CheckName(element.Name, "Reinforcement");

            return element;
        }


        /// <summary>
        /// Find the element for stirrup zone shapes.
        /// </summary>
        /// <param name="elem4Work">elem4Work</param>
        /// <param name="sectionID">sectionID</param>
        /// <returns>stirrup zone shapes</returns>
        private static IXEP_EmdElement FindElement4StirrupZoneShapes(IXEP_EmdElement elem4Work, int sectionID)
        {
            var element = elem4Work;

            if (elem4Work.Name == "Root")
            {
                List<IXEP_EmdElement> sections = XEP_BaseEmdFile.GetElements(elem4Work, "Section");

                // First() throws InvalidOperationException when no Section has a matching ID.
                IXEP_EmdElement section = sections.Where(item => item.GetAttribute("ID").GetIntValue() == sectionID).First();
                IXEP_EmdAttribute sectionIDAttr = section.GetAttribute("ID");
                XEP_Exceptions.CheckNull<System.InvalidOperationException>(Resources.SECTION_DOES_NOT_HAVE_ATTR + "ID", sectionIDAttr);
                // Compares the ID attribute's raw text with sectionID.ToString(), a text check on
                // top of the integer match used to pick the section.
                XEP_Exceptions.CheckBool<System.InvalidOperationException>(Resources.SECTION_ID_IS_NOT_EQUAL + sectionIDAttr.Value + Resources.WANTED2 + sectionID.ToString(), sectionIDAttr.Value != sectionID.ToString());

                element = XEP_BaseEmdFile.GetElement(section, "Reinforcement");
            }

            // Both branches end here, so a non-Root element must itself be named Reinforcement.
            XEP_BaseEmdFile.CheckName(element.Name, "Reinforcement");

            return element;
        }
	}
}
