using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Reinforcement.emd: "Bar" and "StirrupZone" children of a "Reinforcement" element. A file
    /// of one Reinforcement root serves every section; a file of several top-level elements keeps
    /// the stirrup positions in its own Reinforcement and the bars and stirrup shapes of each
    /// section in the Reinforcement of that Section.
    /// </summary>
    internal class XEP_ReinforcementEmdFile : XEP_BaseEmdFile, IXEP_ReinforcementEmdFile
    {
        private const string c_fileName = "Reinforcement.emd";

        private XEP_Reinf4BarsProxy m_barsProxy;
        private XEP_Reinf4StirrupsProxy m_stirrupsProxy;
        private readonly IXEP_StirrupZonePreparator m_stirrupZonePreparator;
        private IXEP_ReinfSectionPrepInput m_sectionInput;

        public XEP_ReinforcementEmdFile()
            : base(OBVOLOR_EmdNames.c_keyReinforcement)
        {
            m_stirrupZonePreparator = new XEP_StirrupZonePreparator();
        }

        public override void Load(Stream stream)
        {
            base.Load(stream);
            m_barsProxy = new XEP_Reinf4BarsProxy(DocumentRoot);
            m_stirrupsProxy = new XEP_Reinf4StirrupsProxy(DocumentRoot);
            m_sectionInput = null;
        }

        /// <summary>
        /// Selects the section and prepares its stirrup zone. The zone covers the whole member
        /// unless the cross-section changes at the section: then it ends at the section for the
        /// left one of a coincident pair and starts there for the right one.
        /// </summary>
        public void PrepareDocument(IXEP_ReinfSectionPrepInput reinfSectionInput)
        {
            m_sectionInput = reinfSectionInput;
            m_barsProxy.SectionID = reinfSectionInput.GetSectionID();
            m_stirrupsProxy.SectionID = reinfSectionInput.GetSectionID();

            double sectionPos = reinfSectionInput.GetSectionPos();
            double zoneBeg = 0;
            double zoneEnd = reinfSectionInput.GetMemberLength();
            if (!reinfSectionInput.IsCssTypeSameOnSurrounding())
            {
                if (reinfSectionInput.GetSectionType() == eSectionType.eLeft)
                {
                    zoneEnd = sectionPos;
                }
                else if (reinfSectionInput.GetSectionType() == eSectionType.eRight)
                {
                    zoneBeg = sectionPos;
                }
            }

            m_stirrupZonePreparator.PrepareZones(m_stirrupsProxy.Reinf4StirrupsPositions, m_stirrupsProxy.Reinf4StirrupsShapes,
                sectionPos, reinfSectionInput.GetSectionType(), reinfSectionInput.GetBaseMaterial(),
                zoneBeg, zoneEnd, reinfSectionInput.IsFileModifEnabled());
        }

        public bool IsReinforcementInputed()
        {
            if (DocumentRoot == null)
            {
                return false;
            }
            return ContainsReinforcement(DocumentRoot);
        }

        /// <summary>
        /// -1 reads the bars of the prepared section.
        /// </summary>
        public List<IXEP_BarIO> GetBars(int sectionID)
        {
            if (sectionID != -1)
            {
                m_barsProxy.SectionID = sectionID;
            }
            var bars = new List<IXEP_BarIO>();
            foreach (IXEP_EmdElement barElem in GetElements(m_barsProxy.Reinf4Bars, OBVOLOR_EmdNames.c_keyBar))
            {
                var barData = new XEP_EmdBarData();
                barData.CheckElemStructure(barElem, c_fileName);
                barData.CreateFromEmdElement(barElem);
                bars.Add(barData.Create());
            }
            return bars;
        }

        /// <summary>
        /// Replaces the bars of the prepared section; a bar without a material gets the base
        /// reinforcement material.
        /// </summary>
        public void SetBars(List<IXEP_BarIO> bars)
        {
            IXEP_EmdElement reinf = m_barsProxy.Reinf4Bars;
            RemoveElements(reinf, OBVOLOR_EmdNames.c_keyBar);
            foreach (IXEP_BarIO bar in bars)
            {
                var barData = new XEP_EmdBarData();
                string material = string.IsNullOrEmpty(bar.RefMaterial) && m_sectionInput != null ? m_sectionInput.GetBaseMaterial() : bar.RefMaterial;
                barData.CreateFrom(bar, 0, material, bar.IsActive, bar.IsDetailing, bar.IsTorsion);
                reinf.Elements.Add(barData.CreateEmdElement());
            }
        }

        public IXEP_StirrupZoneIO GetStirrupZoneIO()
        {
            return m_stirrupZonePreparator.GetStirrupZoneIO();
        }

        public void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO)
        {
            m_stirrupZonePreparator.SetStirrupZoneIO(zoneIO);
        }

        private static bool ContainsReinforcement(IXEP_EmdElement element)
        {
            return element.Elements.Any(child => child.Name == OBVOLOR_EmdNames.c_keyBar || child.Name == OBVOLOR_EmdNames.c_keyStirrupZone
                || ContainsReinforcement(child));
        }
    }
}
