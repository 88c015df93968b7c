using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// The stirrup zones of one Reinforcement element, and the one of them that serves the
    /// section being worked on (Zone4Work): the first zone whose range holds the section, else a
    /// new zone over the section's range in the base material. Writing a zone back keeps the
    /// zones before and after the worked one around it. The zones are made by the given factory,
    /// so the same preparation serves stirrup positions and stirrup shapes.
    /// </summary>
    internal class XEP_StirrupZonePreparationData : IXEP_StirrupZonePreparationData
    {
        private const string c_fileName = "Reinforcement.emd";

        private readonly Func<IXEP_EmdStirrupZoneData> m_createZone;

        protected double m_sectionPos;
        protected double m_zoneBeg;
        protected double m_zoneEnd;
        protected IXEP_EmdElement m_reinfElem4Stirrups;
        protected List<IXEP_EmdElement> m_zonesBefore;
        protected List<IXEP_EmdElement> m_zonesAfter;

        public XEP_StirrupZonePreparationData(Func<IXEP_EmdStirrupZoneData> createZone)
        {
            m_createZone = createZone;
            m_zonesBefore = new List<IXEP_EmdElement>();
            m_zonesAfter = new List<IXEP_EmdElement>();
            Zone4WorkList = new List<IXEP_EmdStirrupZoneData>();
        }

        public IXEP_EmdStirrupZoneData Zone4Work { get; private set; }

        public List<IXEP_EmdStirrupZoneData> Zone4WorkList { get; private set; }

        public void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition, double sectionPos, eSectionType sectionType, string baseMat,
            double zoneBeg, double zoneEnd, bool enableFileModification)
        {
            m_reinfElem4Stirrups = reinf4StirrupsPosition;
            m_sectionPos = sectionPos;
            m_zonesBefore = new List<IXEP_EmdElement>();
            m_zonesAfter = new List<IXEP_EmdElement>();
            Zone4WorkList = new List<IXEP_EmdStirrupZoneData>();
            Zone4Work = null;

            List<IXEP_EmdElement> zoneElems = XEP_BaseEmdFile.GetElements(reinf4StirrupsPosition, OBVOLOR_EmdNames.c_keyStirrupZone);
            foreach (IXEP_EmdElement zoneElem in zoneElems)
            {
                IXEP_EmdStirrupZoneData zone = m_createZone();
                zone.CheckElemStructure(zoneElem, c_fileName);
                zone.CreateFromEmdElement(zoneElem);
                Zone4WorkList.Add(zone);
            }

            int workIndex = Zone4WorkList.FindIndex(zone => zone.ZoneBeg <= sectionPos && sectionPos <= zone.ZoneEnd);
            if (workIndex < 0)
            {
                Zone4Work = m_createZone();
                Zone4Work.ZoneID = Zone4WorkList.Count == 0 ? 0 : Zone4WorkList.Max(zone => zone.ZoneID) + 1;
                Zone4Work.Material = baseMat;
                Zone4Work.ZoneBeg = zoneBeg;
                Zone4Work.ZoneEnd = zoneEnd;
                m_zonesBefore.AddRange(zoneElems.Where((elem, i) => Zone4WorkList[i].ZoneEnd < sectionPos));
                m_zonesAfter.AddRange(zoneElems.Where((elem, i) => Zone4WorkList[i].ZoneEnd >= sectionPos));
            }
            else
            {
                Zone4Work = Zone4WorkList[workIndex];
                m_zonesBefore.AddRange(zoneElems.Take(workIndex));
                m_zonesAfter.AddRange(zoneElems.Skip(workIndex + 1));
            }
            m_zoneBeg = Zone4Work.ZoneBeg;
            m_zoneEnd = Zone4Work.ZoneEnd;
        }

        /// <summary>
        /// Puts the zone input into the worked zone and writes the zones back in order; an invalid
        /// input removes the zones.
        /// </summary>
        public virtual void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO, bool insertShapeInAfterAndBefore)
        {
            XEP_Exceptions.CheckNull<InvalidOperationException>(Resources.ZONE_NOT_CREATED, Zone4Work);

            Zone4Work.CreateFrom(zoneIO, m_sectionPos, m_zoneBeg, m_zoneEnd, Zone4Work.ZoneID);

            XEP_BaseEmdFile.RemoveElements(m_reinfElem4Stirrups, OBVOLOR_EmdNames.c_keyStirrupZone);

            if (zoneIO.IsValid())
            {
                m_reinfElem4Stirrups.Elements.AddRange(m_zonesBefore);
                m_reinfElem4Stirrups.Elements.Add(Zone4Work.CreateEmdElement());
                m_reinfElem4Stirrups.Elements.AddRange(m_zonesAfter);
            }
        }

        public void UpdateZoneIO(IXEP_StirrupZoneIO zoneIO)
        {
            Zone4Work?.Update(m_sectionPos, zoneIO);
        }

        /// <summary>
        /// Fills one entry per zone, in zone order, adding the entries the list lacks.
        /// </summary>
        public void UpdateZoneIO(List<IXEP_StirrupZoneIO> zoneIO)
        {
            for (int i = 0; i < Zone4WorkList.Count; i++)
            {
                if (zoneIO.Count <= i)
                {
                    zoneIO.Add(XEP_EmdFactory.CreateStirrupZoneIO());
                }
                Zone4WorkList[i].Update(m_sectionPos, zoneIO[i]);
            }
        }
    }
}
