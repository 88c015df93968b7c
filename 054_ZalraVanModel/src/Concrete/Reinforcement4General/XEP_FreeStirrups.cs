/*
 * Holds free stirrups and the managers for them. XEP_FreeStirrups fills itself from a sequence and
 * marks each stirrup with its own ID. XEP_Manager4StirrupFree and XEP_Manager4BarFree each resolve
 * a new set, add it through AddCorrectlyWithID and fill it, which ties the set's ID to the items
 * it holds. The two managers order these steps differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Extensions;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Reinforcement4General;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Reinforcement4General
{
    class XEP_FreeStirrups : XEP_ManagerWithID<IXEP_FreeStirrup>, IXEP_FreeStirrups
    {
        public XEP_FreeStirrups(IXEP_Resolver<IXEP_FreeStirrup> resolver)
            : base(resolver)
        {

        }

        public void Create(IEnumerable<IXEP_FreeStirrup> value)
        {
            Items.Clear();
            for (int i = 0; i < value.Count(); i++)
            {
                // Replaces the old content with keys 0 to n-1 in the order of the input. For two
                // stirrups the keys are 0 and 1. The sequence is enumerated again by Count and
                // ElementAt on each pass, so it must yield the same items every time.
                Items[i] = value.ElementAt(i);
            }

            foreach (var item in Items.Values)
            {
                // Takes the set's current ID, so Create must run after this set has its ID.
                item.OwnerShapeID = ID;
            }
        }

    }

    class XEP_Manager4StirrupFree : XEP_DictionaryManager<IXEP_FreeStirrups>, IXEP_Manager4StirrupFree
    {
        public XEP_Manager4StirrupFree(IXEP_Resolver<IXEP_FreeStirrups> res) : base(res) { }

        #region IXEP_Manager4StirrupFree Members
        public void AddFreeStirrups(IEnumerable<IXEP_FreeStirrup> value)
        {
            // Each call makes a new stirrup set, and earlier sets are kept.
            var newItem = m_resolver.Resolve();
            // Create is passed as the callback to AddCorrectlyWithID instead of being called
            // first, so the stirrups are filled in as part of the insert.
            Items.AddCorrectlyWithID(newItem, () => newItem.Create(value));
        }
        #endregion
    }

    class XEP_Manager4BarFree : XEP_DictionaryManager<IXEP_FreeBars>, IXEP_Manager4BarFree
    {
        public XEP_Manager4BarFree(IXEP_Resolver<IXEP_FreeBars> res) : base(res) { }

        #region IXEP_Manager4BarFree Members
        public void AddFreeBars(IEnumerable<IXEP_FreeBar> value)
        {
            var newItem = m_resolver.Resolve();
            // Here the set is added with no callback and filled afterwards. By then the insert has
            // finished, and CreateBars stamps the bars with the set's ID at that point.
            Items.AddCorrectlyWithID(newItem,null);
            newItem.CreateBars(value);
        }
        #endregion
    }
}
