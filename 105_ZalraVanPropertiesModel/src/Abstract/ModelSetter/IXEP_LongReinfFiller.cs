/*
 * Fills longitudinal reinforcement from the active layout into two bar managers, one for free bars
 * and one for layout bars, in a single call.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using ZalraVan.Model.Abstract.Reinforcement4General;
    using ZalraVan.Model.Abstract.Reiforcement4Layout;
    using ZalraVanProperties.Model.Abstract.Layouts;

    public interface IXEP_LongReinfFiller
    {
        void Fill(IXEP_Manager4BarFree manager4BarsFree, IXEP_Manager4BarLayout manager4BarsLayout, IXEP_ReinforcementLayout activeLayout);
    }
}
