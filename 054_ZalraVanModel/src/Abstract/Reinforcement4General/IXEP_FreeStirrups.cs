/*
 * Dictionary-managed group of free stirrups, which Create fills from a sequence.
 */
using System.Collections.Generic;
using PrideLor.SharedInterface;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reinforcement4General {
    public interface IXEP_FreeStirrups : IXEP_DictionaryManager<IXEP_FreeStirrup>, IXEP_IHaveID {
        void Create(IEnumerable<IXEP_FreeStirrup> item);
    }
}
