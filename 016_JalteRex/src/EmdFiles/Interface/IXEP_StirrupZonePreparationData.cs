/*
 * Contract for stirrup-zone preparation. Zone IO comes in through SetStirrupZoneIO or the single
 * and list UpdateZoneIO overloads. PrepareZones works from a stirrup-position element, the section
 * position and type, the base material, the zone bounds and a modification flag, and results come
 * back as one zone or as a list.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_StirrupZonePreparationData
    {
        void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO, bool insertShapeInAfterAndBefore);
        void UpdateZoneIO(IXEP_StirrupZoneIO zoneIO);
        void UpdateZoneIO(List<IXEP_StirrupZoneIO> zoneIO);
        IXEP_EmdStirrupZoneData Zone4Work { get; }
        List<IXEP_EmdStirrupZoneData> Zone4WorkList { get; }

        void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition, double sectionPos, eSectionType sectionType, string baseMat,
                                        double zoneBeg, double zoneEnd, bool enableFileModification);
    }
}
