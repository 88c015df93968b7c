/*
 * Contract for preparing the active layout from a recognize key, together with the longitudinal
 * and shear layout collections. XEP_ReloadHelperMember returns this boolean result to the reload
 * helper without changing it.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_LayoutPreparatorMember
    {
        /// <returns> true if layout is free</returns>
        bool Run(IXEP_RecognizeKey recKeyEmd, IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData longLayoutData,
            IXEP_ShearReinforcementLayoutsData shearLayoutData);
    }
}
