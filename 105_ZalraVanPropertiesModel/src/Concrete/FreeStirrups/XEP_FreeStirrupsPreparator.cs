/*
 * Builds a free stirrups manager from a computed reinforcement layout, turning each stirrup of the
 * shear reinforcement data and its matching list of branch positions into one named free stirrup.
 * Run checks that both collections have the same count, pairs them by position, and stores the
 * resulting collection under key 0 of a manager taken from the resolver.
 */
using System;
using System.Collections.Generic;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.FreeStirrups
{
    /// <summary>
    /// Defines the <see cref="XEP_FreeStirrupsPreparator" />
    /// </summary>
    internal class XEP_FreeStirrupsPreparator : IXEP_FreeStirrupsPreparator
    {
        /// <summary>
        /// Supplies the manager that Run fills and returns.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> m_freeStirrupsRes;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_FreeStirrupsPreparator"/> class.
        /// </summary>
        /// <param name="res">The res<see cref="IXEP_Resolver{IXEP_FreeStirrupsPropertiesManager}"/></param>
        public XEP_FreeStirrupsPreparator(
            IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> res)
        {
            m_freeStirrupsRes = res;
        }
        #endregion
        /// <summary>
        /// Gets the FreeStirrupsRes
        /// </summary>
        public IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> FreeStirrupsRes
        {
            get { return m_freeStirrupsRes; }
        }

        /// <summary>
        /// The Run
        /// </summary>
        /// <param name="reinfPositions">The reinfPositions<see cref="IXEP_LayoutReinfPositions"/></param>
        /// <param name="shearData">The shearData<see cref="IXEP_ShearReinforcementLayoutData"/></param>
        /// <returns>The <see cref="IXEP_FreeStirrupsPropertiesManager"/></returns>
        public IXEP_FreeStirrupsPropertiesManager Run(
            IXEP_LayoutReinfPositions reinfPositions,
            IXEP_ShearReinforcementLayoutData shearData)
        {
            var manager = m_freeStirrupsRes.Resolve();
            // The pairing below reads positions by index, so differing counts stop the run with an
            // InvalidOperationException carrying a localized message.
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                Language.FREESTIRRUPS_PREPARATOR_INVALID_LAYERS_COUNT,
                reinfPositions.StirrupsPositionsNoRounding.Items.Count != shearData.Stirrups.Items.Count);
            var item = manager.Resolve();
            int i = 0;
            IList<IXEP_StirrupBranch> list;
            foreach (var stirrup in shearData.Stirrups.Items.Values)
            {
                // The i-th stirrup in enumeration order is paired with position entry i; for three
                // stirrups the entries 0, 1 and 2 are used.
                list = reinfPositions.StirrupsPositionsNoRounding.Items[i];
                var freeStirrup = item.Resolve();
                // The stirrup data is cloned through ICloneable rather than shared, while the
                // branch list on the next line is assigned by reference.
                freeStirrup.StirrupData = (stirrup as ICloneable).Clone() as IXEP_StirrupData;
                freeStirrup.Branches = list;
                // PrepareName runs as the callback, giving names such as S1 from the item's ID.
                item.Items.AddCorrectlyWithID(freeStirrup, () => freeStirrup.PrepareName());
                i++;
            }
            // The new collection is stored under key 0 through the indexer.
            manager.Items[0] = item;
            return manager;
        }
    }
}
