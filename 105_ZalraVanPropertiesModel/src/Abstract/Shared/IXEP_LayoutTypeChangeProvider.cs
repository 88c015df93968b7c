/*
 * Handles layout type changes on the active layout. CheckChange looks at both the longitudinal and
 * the shear layout collections, while ChangeLongitudinal and ChangeShear each apply a single new
 * model for one half of the layout.
 */
namespace ZalraVanProperties.Model.Abstract.Shared
{
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

    public interface IXEP_LayoutTypeChangeProvider
    {
        void CheckChange(IXEP_ReinforcementLayout activeLayout, IXEP_LongitudinalLayoutsData layoutsLong, IXEP_ShearReinforcementLayoutsData shearLayouts);
        void ChangeLongitudinal(IXEP_ReinforcementLayout activeLayout, IXEP_LongitudinalLayoutData model);
        void ChangeShear(IXEP_ReinforcementLayout activeLayout, IXEP_ShearReinforcementLayoutData shearModel);
    }
}
