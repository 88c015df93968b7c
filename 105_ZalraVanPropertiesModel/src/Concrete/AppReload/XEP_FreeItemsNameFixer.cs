/*
 * Gives a generated name to every unnamed free bar and free stirrup in a layout. It walks each
 * group in the layout's free bars manager, then each group in its free stirrups manager. Bars are
 * named "B" plus a counter and stirrups "S" plus a counter. Items that already have a name are
 * left as they are.
 */
using System;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.Layouts;

namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_FreeItemsNameFixer : IXEP_FreeItemsNameFixer
    {
        /// <inheritdoc />
        public void Run(IXEP_ReinforcementLayout actLayout)
        {
            int freeBarsCount = 0;
            XEP_Exceptions.CheckNull<ArgumentNullException>(actLayout);
            foreach (var freeBars in actLayout.FreeBarsManager.Items.Values)
            {
                foreach (var freeBar in freeBars.Items.Values)
                {
                    if (string.IsNullOrEmpty(freeBar.Name))
                    {
                        // The counter rises only when a name is assigned and is not reset between
                        // groups; with bars unnamed, named, unnamed across two groups the results
                        // are B0, kept name, B1.
                        freeBar.Name = $"B{freeBarsCount++}";
                    }

                }
            }

            // Reset so stirrup numbering starts again from S0, whatever number of bars was
            // renamed.
            freeBarsCount = 0;
            foreach (var freeStirrups in actLayout.FreeStirrupsManager.Items.Values)
            {
                foreach (var stirrup in freeStirrups.Items.Values)
                {
                    if (string.IsNullOrEmpty(stirrup.Name))
                    {
                        stirrup.Name = $"S{freeBarsCount++}";
                    }

                }
            }
        }
    }
}
