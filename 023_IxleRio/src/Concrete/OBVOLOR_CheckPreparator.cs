using System;
using OBVOLOR_CheckSelector.Abstract.Selector;
using OBVOLOR_CheckSelector.Infrastructure.Enums;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;
using OBVOLOR_Prism.Interfaces;
using IxleRio.Abstract;
using OBVOLOR_SectionCheckInterfaces.CheckPreparation;
using OBVOLOR_SectionCheckInterfaces.Input;

namespace IxleRio.Concrete
{
    /// <summary>
    /// Fills the template list of the input settings from the automatic check selection.
    /// </summary>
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
        /// Returns false when there are no auto-selection items. In that case the existing
        /// templates are only completed with the forms path, user name and no-check-value flag.
        /// Returns true after the template list has been rebuilt from the selected checks.
        /// </summary>
        public bool PrepareChecks4AutoSelection()
        {
            OBVOLOR_Exceptions.CheckNull<InvalidOperationException>(m_inputService,
                                                                m_emdDirService);
            if (m_inputService.AutoSelectionSettting.Items.Count == 0)
            {
                foreach (var item in m_inputService.TemplatesSetting.TemplatesXml)
                {
                    item.FormsPath = m_inputService.EmdInputSetting.FormsPath;
                    item.UserCheckName = OBVOLOR_CheckSelector.Concrete.Selector.OBVOLOR_CheckSelectorImpl.ConvertUserName(item.Check, OBVOLOR_CheckSelector.Concrete.Selector.OBVOLOR_CheckSelectorImpl.GetSdfCheckCode(item.TemplateName));
                    item.NoCheckValueCheck = OBVOLOR_CheckSelector.Concrete.Selector.OBVOLOR_CheckSelectorImpl.Convert(item.Check) == OBVOLOR_eSdfCheckType.NoCheckValue;
                    item.Check = item.Check;
                }
                return false;
            }
            else
            {
                // The selector is cleared first so that repeated calls do not pile up items.
                m_checkSelector.Clear();
                foreach (var item in m_inputService.AutoSelectionSettting.Items)
                {
                    var checkSelectionItemData = m_resCheckSelectionItemData.Resolve();
                    checkSelectionItemData.Name = item.Name;
                    checkSelectionItemData.ResultID = item.Result;
                    checkSelectionItemData.Check = item.SdfCheck;
                    m_checkSelector.Add(checkSelectionItemData);
                }

                // Existing templates are dropped; the selection result replaces them completely.
                m_inputService.TemplatesSetting.TemplatesXml.Clear();
                // A pre-start never reads the load file and always selects with LC.
                var loadType = OBVOLOR_eEsaLoadInServiceType.LC;
                if (!m_emdDirService.IsApplicationPreStart)
                {
                    loadType = m_loadTypeFinder.Find(m_emdDirService.LoadFile);
                }
                var selectedChecks = m_checkSelector.SelectChecks(loadType, m_inputService.AutoSelectionSettting.EsaServiceType);
                foreach (var item in selectedChecks)
                {
                    var crTemp = m_inputService.TemplatesSetting.Resolve();
                    crTemp.Check = item.Check;
                    crTemp.FormsPath = m_inputService.EmdInputSetting.FormsPath;
                    crTemp.Calculated = item.Calculated;
                    crTemp.Result = item.ResultID;
                    crTemp.TemplateName = item.Name;
                    crTemp.UserCheckName = item.UserName;
                    crTemp.Enabled = item.Enabled;
                    crTemp.NoCheckValueCheck = item.CheckType == OBVOLOR_eSdfCheckType.NoCheckValue;
                    m_inputService.TemplatesSetting.TemplatesXml.Add(crTemp);
                }
                return true;
            }
        }
        #endregion
    }
}
