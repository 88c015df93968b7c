/*
 * Dictionary-managed group of free bars; CreateBars fills it from a sequence.
 */
using System.Collections.Generic;
using PrideLor.SharedInterface;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_FreeBars : IXEP_DictionaryManager<IXEP_FreeBar>, IXEP_IHaveID {
        void CreateBars(IEnumerable<IXEP_FreeBar> value);
    }
}
