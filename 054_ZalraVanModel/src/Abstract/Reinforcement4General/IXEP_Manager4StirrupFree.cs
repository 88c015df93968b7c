/*
 * Dictionary manager of free stirrup groups; AddFreeStirrups takes a sequence of stirrups.
 */
using System.Collections.Generic;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_Manager4StirrupFree : IXEP_DictionaryManager<IXEP_FreeStirrups> {
        void AddFreeStirrups(IEnumerable<IXEP_FreeStirrup> value);
    }
}
