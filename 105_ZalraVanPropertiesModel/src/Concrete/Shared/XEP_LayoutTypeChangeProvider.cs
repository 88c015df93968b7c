using System;
using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVanProperties.Model.Abstract.AutoSelection;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.ResTrans;
using ZalraVanProperties.Model.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Shared
{
    /// <summary>
    /// LayoutTypeChangeProvider implementation.
    /// </summary>
    public class XEP_LayoutTypeChangeProvider : IXEP_LayoutTypeChangeProvider
    {
        /// <summary>
        /// Dialog service.
        /// </summary>
        private readonly IXEP_DialogService m_dialogService;

        private readonly IXEP_AutoLayoutSelection m_autoSelector;

        public XEP_LayoutTypeChangeProvider(
            IXEP_AutoLayoutSelection autoSelector,
            IXEP_DialogService diaSer)
        {
            this.m_dialogService = diaSer;
            this.m_autoSelector = autoSelector;
        }

        /// <summary>
        /// Provide change logic from current layout to new one.
        /// </summary>
        /// <param name="activeLayout">Current <see cref="IXEP_ReinforcementLayout"/>.</param>
        /// <param name="model">New longitudinal layout.</param>
        public void ChangeLongitudinal(
            IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutData model)
        {
            // activeLayout is required; a null model is treated as no change rather than an error.
            XEP_Exceptions.CheckNull<ArgumentException>(Language.ACTIVE_LAYOUT + Language.IS_NULL , activeLayout);

            if (model == null)
            {
                return;
            }

            try
            {
                // A failure here is shown to the user instead of being thrown, so callers cannot
                // tell whether the change took effect.
                activeLayout.SetLongData4Change2FreeLayout(model);
            }
            catch (Exception ex)
            {
                this.m_dialogService.ShowException(ex);
            }
        }

        /// <summary>
        /// Shear counterpart of ChangeLongitudinal, with the same null and error handling.
        /// </summary>
        public void ChangeShear(
            IXEP_ReinforcementLayout activeLayout,
            IXEP_ShearReinforcementLayoutData shearModel)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(Language.ACTIVE_LAYOUT + Language.IS_NULL, activeLayout);

            if (shearModel == null)
            {
                return;
            }

            try
            {
                // As for longitudinal data, exceptions are shown to the user rather than
                // propagated.
                activeLayout.SetShearData4Change2FreeLayout(shearModel);
            }
            catch (Exception ex)
            {
                this.m_dialogService.ShowException(ex);
            }
        }

        /// <summary>
        /// Check is change correct
        /// </summary>
        /// <param name="activeLayout">Active layout.</param>
        /// <param name="layoutsLong">Longitudinal layout all data.</param>
        /// <param name="layoutsShear">Shear layout all data.</param>
        public void CheckChange(
            IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData layoutsLong,
            IXEP_ShearReinforcementLayoutsData layoutsShear)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(
                $"{Language.INPUT_PARAM_S}{Language.ARE_IS}{Language.NULL_SPACE}",
                activeLayout, layoutsLong, layoutsShear);

            //No long or shear layout - invalid case.
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                Language.INVALID_LAYOUT_CHANGE ,
                activeLayout.LongData4Layout == null && activeLayout.ShearData4Layout == null);

            // Any failure in the steps below is shown to the user and stops the remaining steps,
            // so the key names may be left uncorrected.
            try
            {
                this.CheckStartConditions(activeLayout, layoutsLong, layoutsShear);

                // A free layout must be free in both directions, and a non-free layout must be
                // non-free in both, so a mixed pair is resolved here.
                if (activeLayout.IsFreeLayoutActive)
                {
                    this.CheckFreeLayoutInAll(activeLayout);
                }
                else
                {
                    this.CheckNoFreeLayoutInAll(activeLayout, layoutsLong, layoutsShear);
                }

                // Runs last so the key names match whichever data ended up assigned above.
                this.CorrectActiveLayoutName(activeLayout);
            }
            catch (Exception ex)
            {
                this.m_dialogService.ShowException(ex);
            }
        }

        private void CheckStartConditions(
            IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData layoutsLong,
            IXEP_ShearReinforcementLayoutsData layoutsShear)
        {
            //Nothing to do when long and shear both exist.
            if (activeLayout.LongData4Layout != null
                && activeLayout.ShearData4Layout != null)
            {
                return;
            }            

            //Specific cases.

            //If only long data exist
            if (activeLayout.LongData4Layout != null
                && activeLayout.ShearData4Layout == null)
            {
                //.. get first equal non free shear and set it.
                this.m_autoSelector.FindAndSetFirstNoFreeShearLayout(activeLayout, layoutsShear);
            }
            //If only shear data exist.
            else if (activeLayout.LongData4Layout == null
                     && activeLayout.ShearData4Layout != null)
            {
                //... get first equal non free long and set it.
                this.m_autoSelector.FindAndSetFirstNoFreeLongLayout(activeLayout, layoutsLong);
            }

            // Auto-selection may find nothing, so both sides are checked again after the attempt.
            XEP_Exceptions.CheckNull<InvalidOperationException>(
                Language.INVALID_LAYOUT_CHANGE,
                activeLayout.LongData4Layout, activeLayout.ShearData4Layout);
        }

        private void CheckFreeLayoutInAll(
            IXEP_ReinforcementLayout activeLayout)
        {
            // Both directions are switched to their stored free data together, never just one of
            // them.
            activeLayout.LongData4Layout = activeLayout.LongData4Free;
            activeLayout.ShearData4Layout = activeLayout.ShearData4Free;
        }

        private void CheckNoFreeLayoutInAll(
           IXEP_ReinforcementLayout activeLayout,
           IXEP_LongitudinalLayoutsData layoutsLong,
           IXEP_ShearReinforcementLayoutsData layoutsShear)
        {
            //... if neither data is a free layout then we are finished.
            if (activeLayout.LongData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout
                && activeLayout.ShearData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout)
            {
                return;
            }

            //... if shear is free and long is not.
            if (activeLayout.LongData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout
                && activeLayout.ShearData4Layout.LayoutType == XEP_eLayoutType.eFreeLayout)
            {
                //... get first equal non free shear and set it.
                this.m_autoSelector.FindAndSetFirstNoFreeShearLayout(activeLayout, layoutsShear);
            }
            //... if long is free and shear is not.
            else if (activeLayout.LongData4Layout.LayoutType == XEP_eLayoutType.eFreeLayout
                     && activeLayout.ShearData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout)
            {
                //... get first equal non free long and set it.
                this.m_autoSelector.FindAndSetFirstNoFreeLongLayout(activeLayout, layoutsLong);
            }
        }

        private void CorrectActiveLayoutName(
            IXEP_ReinforcementLayout activeLayout)
        {
            // Both data objects are non-null here because CheckStartConditions throws otherwise.
            activeLayout.Key.LongitudinalLayoutName = activeLayout.LongData4Layout.Name;
            activeLayout.Key.ShearLayoutName = activeLayout.ShearData4Layout.Name;
        }
    }
}
