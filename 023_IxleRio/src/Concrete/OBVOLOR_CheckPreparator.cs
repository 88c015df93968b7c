/*
 * Fills the input service's template list with the checks to run. Without auto-selection items it
 * keeps the existing templates and only completes them. With items it loads them into the check
 * selector, picks checks for the detected load type and rebuilds the template list from that
 * selection.
 */
using System;
using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Infrastructure.Enums;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Interfaces;
using IxleRio.Abstract;
using XEP_SectionCheckInterfaces.CheckPreparation;
using XEP_SectionCheckInterfaces.Input;

namespace IxleRio.Concrete
{
    public class OBVOLOR_CheckPreparator : IXEP_CheckPreparator
    {
        private readonly IMelveLor m_inputService;
        private readonly IXEP_EmdDirectory m_emdDirService;
        private readonly IXEP_LoadTypeFinder m_loadTypeFinder;
        private readonly IXEP_CheckSelector m_checkSelector;
        private readonly IXEP_Resolver<IXEP_CheckSelectionItemData> m_resCheckSelectionItemData;
        public OBVOLOR_CheckPreparator(IMelveLor inputService, 
                                   IXEP_EmdDirectory emdDirService,
                                   IXEP_LoadTypeFinder loadTypeFinder,
                                   IXEP_CheckSelector checkSelector,
                                   IXEP_Resolver<IXEP_CheckSelectionItemData> resCheckSelectionItemData)
        {
            m_inputService = inputService;
            m_emdDirService = emdDirService;
            m_resCheckSelectionItemData = resCheckSelectionItemData;
            m_loadTypeFinder = loadTypeFinder;
            m_checkSelector = checkSelector;
        }
        #region IXEP_CheckPreparator
        /// <summary>
        /// Returns false when there are no auto-selection items and the existing templates were
        /// only completed, and true when the template list was rebuilt.
        /// </summary>
        public bool PrepareChecks4AutoSelection()
        {
            XEP_Exceptions.CheckNull<InvalidOperationException>(m_inputService,
                                                                m_emdDirService);
            if (m_inputService.AutoSelectionSettting.Items.Count == 0)
            {
                // Each existing template gets the forms path from the EMD input settings and a
                // user check name built from its check and its template's SDF check code. It also
                // gets a flag for the no-check-value type.
                foreach (var item in m_inputService.TemplatesSetting.TemplatesXml)
                {
                    item.FormsPath = m_inputService.EmdInputSetting.FormsPath;
                    item.UserCheckName = XEP_CheckSelector.Concrete.Selector.XEP_CheckSelectorImpl.ConvertUserName(item.Check, XEP_CheckSelector.Concrete.Selector.XEP_CheckSelectorImpl.GetSdfCheckCode(item.TemplateName));
                    item.NoCheckValueCheck = XEP_CheckSelector.Concrete.Selector.XEP_CheckSelectorImpl.Convert(item.Check) == XEP_eSdfCheckType.eNoCheckValueCheck;
                    item.Check = item.Check;
                }
                return false;
            }
            else
            {
                // Cleared first so that items from an earlier call do not mix into this selection.
                m_checkSelector.Clear();
                foreach (var item in m_inputService.AutoSelectionSettting.Items)
                {
                    // A new selection item is resolved for each auto-selection entry and filled
                    // from its name, result ID and SDF check.
                    var checkSelectionItemData = m_resCheckSelectionItemData.Resolve();
                    checkSelectionItemData.Name = item.Name;
                    checkSelectionItemData.ResultID = item.Result;
                    checkSelectionItemData.Check = item.SdfCheck;
                    m_checkSelector.Add(checkSelectionItemData);
                }

                // The old templates are discarded, so only the checks chosen by the selector below
                // end up in the list.
                m_inputService.TemplatesSetting.TemplatesXml.Clear();
                // A pre-start run does not inspect the load file and assumes load cases. Otherwise
                // the finder reads the type from the load file; for example, all combinations
                // being ULS gives the ULS class.
                var loadType = XEP_eEsaLoadInServiceType.eLoadCase;
                if (!m_emdDirService.IsApplicationPreStart)
                {
                    loadType = m_loadTypeFinder.Find(m_emdDirService.LoadFile);
                }
                // The selection depends on both the load type and the ESA service type from the
                // auto-selection settings.
                var selectedChecks = m_checkSelector.SelectChecks(loadType, m_inputService.AutoSelectionSettting.EsaServiceType);
                foreach (var item in selectedChecks)
                {
                    // Each selected check becomes a new template resolved from the templates
                    // setting. It copies name, result, calculated and enabled state, and check
                    // type, and takes the forms path from the EMD input settings.
                    var crTemp = m_inputService.TemplatesSetting.Resolve();
                    crTemp.Check = item.Check;
                    crTemp.FormsPath = m_inputService.EmdInputSetting.FormsPath;
                    crTemp.Calculated = item.Calculated;
                    crTemp.Result = item.ResultID;
                    crTemp.TemplateName = item.Name;
                    crTemp.UserCheckName = item.UserName;
                    crTemp.Enabled = item.Enabled;
                    crTemp.NoCheckValueCheck = item.CheckType == XEP_eSdfCheckType.eNoCheckValueCheck;
                    m_inputService.TemplatesSetting.TemplatesXml.Add(crTemp);
                }
                return true;
            }
        }
        #endregion
    }
}
