/*
 * Builds one drawing-settings object for every entity name in
 * XEP_DrawFrameworkConstants.s_Entity4DrawAll and stores it in HelpersSetting under that name. The
 * two grid-line names get their instances from the grid resolver and every other name uses the
 * generic one. Each instance is then named after its key.
 */
using System.Collections.Generic;
using ZalraVan.Model.Abstract.Setting;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.Setting {
    public class XEP_DrawingSettings : IXEP_DrawingSettings {

        #region fields
        private readonly IXEP_Resolver<IXEP_DrawingSettingGrid> m_resGrid;
        private readonly IXEP_Resolver<IXEP_DrawingSetting> m_resItem;
        #endregion


        #region ctor.
        public XEP_DrawingSettings(IXEP_Resolver<IXEP_DrawingSetting> resItem,
                                   IXEP_Resolver<IXEP_DrawingSettingGrid> resGrid) {
            m_resItem = resItem;
            m_resGrid = resGrid;
            HelpersSetting = new Dictionary<string, IXEP_DrawingSetting>();
            foreach (string item in XEP_DrawFrameworkConstants.s_Entity4DrawAll) {
                // Only these two keys use the grid resolver. Its result is cast to
                // IXEP_DrawingSetting so that it fits the dictionary's value type.
                if (item == "OBVOLOR_DrawFramework_entity4DrawGridLines"
                  || item == "OBVOLOR_DrawFramework_entity4DrawGridLinesText") {
                    HelpersSetting[item] = (IXEP_DrawingSetting)m_resGrid.Resolve();
                } else {
                    HelpersSetting[item] = m_resItem.Resolve();
                }
                // Assigning through the indexer means a name that appears twice in the list
                // replaces the earlier entry instead of throwing.
                HelpersSetting[item].Name = item;
            }
            // Overrides the IsOn = false set by the grid constructor, so both grid entries start
            // switched on. If either name is missing from the list, these lookups throw
            // KeyNotFoundException.
            HelpersSetting["OBVOLOR_DrawFramework_entity4DrawGridLines"].IsOn = true;
            HelpersSetting["OBVOLOR_DrawFramework_entity4DrawGridLinesText"].IsOn = true;
        }
        #endregion

        #region IXEP_DrawingSettings - properties
        public Dictionary<string, IXEP_DrawingSetting> HelpersSetting { get; private set; }
        #endregion
    }
}
