using System.Collections.Generic;
using JalteRex.EmdData.Inputs;

namespace JalteRex.EmdFiles.Interface
{
    /// <summary>
    /// Reinforcement.emd: the longitudinal bars and the stirrup zones of the member, read and
    /// written for the section given to PrepareDocument.
    /// </summary>
    public interface IXEP_ReinforcementEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(IXEP_ReinfSectionPrepInput reinfSectionInput);

        /// <summary>
        /// True when the file holds any bar or stirrup zone.
        /// </summary>
        bool IsReinforcementInputed();

        /// <summary>
        /// The bars of the section; -1 means the prepared section.
        /// </summary>
        List<IXEP_BarIO> GetBars(int sectionID);

        void SetBars(List<IXEP_BarIO> bars);

        IXEP_StirrupZoneIO GetStirrupZoneIO();

        void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO);
    }
}
