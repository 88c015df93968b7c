/*
 * Decides whether an empty free layout should be filled with stored data, and if so copies into it
 * the first longitudinal and first shear layout that match its key.
 * SelectLayout4NonReinforcedCrossSection applies the guards, and CheckLayouts requires at least
 * c_minimalLayoutsCount (two) layouts of each kind for the key. After that the two FindAndSet
 * methods run, longitudinal first. Its boolean result reports whether the active layout was
 * changed.
 */
using System;
using System.Linq;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.AutoSelection;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.ResTrans;
using XEP_SectionCheckCommonLibrary.ResTrans;

namespace ZalraVanProperties.Model.Concrete.AutoSelection
{
    public class XEP_AutoLayoutSelection : IXEP_AutoLayoutSelection
    {
        /// <summary>
        /// Minimal layout count
        /// </summary>
        private const long c_minimalLayoutsCount = 2;

        /// <inheritdoc />
        /// <remarks Name="ClaimPoint SetActualLongShearData-001"></remarks>
        public bool SelectLayout4NonReinforcedCrossSection(
            IXEP_ReinforcementLayout activeLayout,
            IXEP_LongitudinalLayoutsData longLayoutData,
            IXEP_ShearReinforcementLayoutsData shearLayoutData,
            bool isReinforcementInputed)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(XEP_SectionCheckCommonLibrary.ResTrans.Language.ARGUMENT_S_NULL,
                                                        activeLayout,
                                                        longLayoutData,
                                                        shearLayoutData);

            //jeżeli nie jest zaznaczony freeLayout do niczego nie mamy zastosowania
            if ((!(activeLayout.IsFreeLayoutActive && activeLayout.LongData4Layout == null) ||
                 activeLayout.ShearData4Layout != null) || isReinforcementInputed || !CheckLayouts(activeLayout, longLayoutData, shearLayoutData))
            {
                // Work continues only when the free layout is active with no longitudinal data and
                // no shear data assigned, no reinforcement has been input, and CheckLayouts
                // passes. Any other case leaves the layout untouched and reports false.
                return false;
            }

            // On this path CheckLayouts has already ensured at least two layouts of each kind, so
            // the count checks inside these calls do not throw here.
            FindAndSetFirstNoFreeLongLayout(activeLayout, longLayoutData);
            FindAndSetFirstNoFreeShearLayout(activeLayout, shearLayoutData);

            // XEP_LayoutPreparatorMember.Run passes this value back to its caller as the
            // layout-changed flag.
            return true;
        }

        /// <summary>
        /// Search for next full available layout(longitudinal) and fill active layout.
        /// </summary>
        /// <param name="activeLayout">Active layout</param>
        /// <param name="layoutsLong">All of the longitudinal layout.</param>
        public void FindAndSetFirstNoFreeLongLayout(IXEP_ReinforcementLayout activeLayout, IXEP_LongitudinalLayoutsData layoutsLong)
        {
            //go from beginning only none free layouts
            // find key must end with
            var layout2Set = layoutsLong.FindLayouts(activeLayout.Key)
                                        .OrderBy(item => item.ID)
                                        .ToList();
            // The method is public and can be called without CheckLayouts, so it repeats the
            // two-layout minimum and throws InvalidOperationException below it.
            XEP_Exceptions.CheckBool<InvalidOperationException>(ZalraVanProperties.Model.ResTrans.Language
                                                                        .REINF_LAYOUT_MAN_NOT_ENOUGH_LAYOUTS,
                layout2Set.Count() < c_minimalLayoutsCount);

            // Sorting by ID makes Find take the lowest-ID longitudinal entry; for IDs 3 (shear), 1
            // and 2 (longitudinal) it picks 1. List.Find yields null when no entry has that type.
            activeLayout.SetLongData4Change2FreeLayout(layout2Set.Find(item => item.LayoutType == XEP_eLayoutType.eLongitudinal));
        }

        /// <summary>
        /// Search for next full available layout(shear) and fill active layout.
        /// </summary>
        /// <param name="activeLayout">Active layout</param>
        /// <param name="layoutsShear">All of the shear layout.</param>
        public void FindAndSetFirstNoFreeShearLayout(IXEP_ReinforcementLayout activeLayout, IXEP_ShearReinforcementLayoutsData layoutsShear)
        {
            var layout2Set = layoutsShear.FindLayouts(activeLayout.Key)
                                         .OrderBy(item => item.ID)
                                         .ToList();
            XEP_Exceptions.CheckBool<InvalidOperationException>(ZalraVanProperties.Model.ResTrans.Language
                                                                        .REINF_LAYOUT_MAN_NOT_ENOUGH_LAYOUTS,
                layout2Set.Count() < c_minimalLayoutsCount);

            // Same lowest-ID rule as the longitudinal case, filtered to eShear entries.
            activeLayout.SetShearData4Change2FreeLayout(layout2Set.Find(item => item.LayoutType == XEP_eLayoutType.eShear));
        }

        /// <summary>
        /// A null result from either FindLayouts counts as failure rather than throwing.
        /// </summary>
        private bool CheckLayouts(IXEP_ReinforcementLayout activeLayout, IXEP_LongitudinalLayoutsData longLayoutData, IXEP_ShearReinforcementLayoutsData shearLayoutData)
        {
            var layoutLong = longLayoutData.FindLayouts(activeLayout.Key);
            var layoutShear = shearLayoutData.FindLayouts(activeLayout.Key);

            // Both kinds must reach the minimum; two longitudinal layouts with one shear layout
            // return false.
            if (layoutLong != null && layoutLong.Count() >= c_minimalLayoutsCount && layoutShear != null && layoutShear.Count() >= c_minimalLayoutsCount)
            {
                return true;
            }
            return false;
        }
    }
}
