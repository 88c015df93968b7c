/*
 * Contract for automatic layout choice. One method handles non-reinforced cross sections and is
 * told whether reinforcement was entered. It returns a boolean. The other two methods pick a
 * longitudinal or a shear layout from the given collection and set it on the active layout. None
 * of these methods is called by the code in this document.
 */
using PrideLor.Exceptions;
using PrideLor.Utility;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.ResTrans;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using XEP_SectionCheckInterfaces.Infrastructure;


namespace ZalraVanProperties.Model.Abstract.AutoSelection
{
    public interface IXEP_AutoLayoutSelection
    {
        bool SelectLayout4NonReinforcedCrossSection(IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData longLayoutData, IXEP_ShearReinforcementLayoutsData shearLayoutData,
            bool isReinforcementInputed);

        void FindAndSetFirstNoFreeLongLayout(IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData layoutsLong);

        void FindAndSetFirstNoFreeShearLayout(IXEP_ReinforcementLayout activeLayout,
            IXEP_ShearReinforcementLayoutsData layoutsShear);
    }
}
