/*
 * A set of free bars, stored with the ID of the inherited manager. CreateBars replaces the whole
 * content and stamps each bar with this set's ID as its owner.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraVan.Model.Abstract.Reinforcement4General;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Reinforcement4General
{
    class XEP_FreeBars : XEP_ManagerWithID<IXEP_FreeBar>, IXEP_FreeBars
    {
        public XEP_FreeBars(IXEP_Resolver<IXEP_FreeBar> resolver)
            :base(resolver)
        {
            
        }
        public const string c_barAcrynom = "Bar";

        public void CreateBars(IEnumerable<IXEP_FreeBar> value)
        {
            Items.Clear();
            for (int i = 0; i < value.Count(); i++)
            {
                // Keys follow the order of the input, from 0. Three bars become keys 0, 1 and 2.
                // Any old keys were removed by the Clear above.
                Items[i] = value.ElementAt(i);
            }

            foreach (var item in Items.Values)
            {
                // Uses this set's current ID, so the set should have its ID before CreateBars is
                // called.
                item.OwnerShapeID = ID;
            }
        }
    }
}
