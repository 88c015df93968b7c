/*
 * Dictionary manager of free bar groups; AddFreeBars takes a sequence of bars.
 */
using System.Collections.Generic;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_Manager4BarFree : IXEP_DictionaryManager<IXEP_FreeBars> {
        void AddFreeBars(IEnumerable<IXEP_FreeBar> value);
    }
}
