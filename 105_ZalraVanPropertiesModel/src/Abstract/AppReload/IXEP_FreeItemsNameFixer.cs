/*
 * Declares one pass over an active reinforcement layout; XEP_LayoutPreparatorSection runs it right
 * after deserializing the layout.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_FreeItemsNameFixer
    {
        void Run(IXEP_ReinforcementLayout actLayout);
    }
}
