/*
 * Rebuilds the working stirrup zone from a zone input and puts the StirrupZone children of the
 * reinforcement element back between the stored zones before and after it. It can also copy the
 * working zone's shape into those neighbouring zones.
 */
namespace JalteRex.EmdFiles.Impl {
  using PrideLor.Exceptions;
  using JalteRex.EmdData.Impl;
  using JalteRex.EmdData.Inputs;
  using JalteRex.General.Interface;
  using JalteRex.Infrastructure;
  using JalteRex.ResTrans;

  using System;

  internal class XEP_StirrupZonePreparationData4Shapes : XEP_StirrupZonePreparationData {
    public XEP_StirrupZonePreparationData4Shapes() : 
      base(XEP_EmdFactory.CreateEmdStirrupZoneData4Shapes) {
    }

    public override void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO, bool insertShapeInAfterAndBefore) {

      // Zone4Work must already exist before this method is called.
      XEP_Exceptions.CheckNull<InvalidOperationException>(Resources.ZONE_NOT_CREATED, Zone4Work);

      // The zone is rebuilt from the stored section position and zone bounds. It keeps its current
      // ZoneID.
      Zone4Work.CreateFrom(zoneIO, m_sectionPos, m_zoneBeg, m_zoneEnd, 
        Zone4Work.ZoneID);

      // Every StirrupZone child is removed first. If zoneIO is not valid, none is added back.
      XEP_BaseEmdFile.RemoveElements(m_reinfElem4Stirrups, "StirrupZone");

      if (zoneIO.IsValid()) {
        // The zones are re-added in the order before zones, then the working zone, then after
        // zones.
        foreach (var zoneBefore in m_zonesBefore) {
          m_reinfElem4Stirrups.Elements.Add(zoneBefore);
        }
        m_reinfElem4Stirrups.Elements.Add(Zone4Work.CreateEmdElement());
        foreach (var zoneAfter in m_zonesAfter) {
          m_reinfElem4Stirrups.Elements.Add(zoneAfter);
        }

        if (insertShapeInAfterAndBefore) {
          foreach (var zoneBefore in m_zonesBefore) {
            // Any existing StirrupZoneShape in each neighbouring zone is replaced by a newly
            // created element from the working zone's shape.
            XEP_BaseEmdFile.RemoveElements(zoneBefore, "StirrupZoneShape");
            zoneBefore.Elements.Add(Zone4Work.ZoneShape.CreateEmdElement());
          }
          foreach (var zoneAfter in m_zonesAfter) {
            XEP_BaseEmdFile.RemoveElements(zoneAfter, "StirrupZoneShape");
            zoneAfter.Elements.Add(Zone4Work.ZoneShape.CreateEmdElement());
          }
        }
      }
    }
  }
}
