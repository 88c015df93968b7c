/*
 * Prepares stirrup zones much like IXEP_StirrupZonePreparationData, except that PrepareZones also
 * takes a stirrup-shape element. Zone IO is set singly and read back either singly or as a list.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_StirrupZonePreparator
    {
        void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO);
        IXEP_StirrupZoneIO GetStirrupZoneIO();
        List<IXEP_StirrupZoneIO> GetStirrupZoneIOList();
        void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition, IXEP_EmdElement reinf4StirrupsShape,
                                        double sectionPos, eSectionType sectionType, string baseMat,
                                        double zoneBeg, double zoneEnd, bool enableFileModification);
    }
}
