/*
 * Builds one add-data result from the check results held by the check result manager after an
 * item's calculation. It records the item's ID, the manager's maximum check value and the
 * combination data of the extreme check over the configured check keys. It then adds one result
 * template per check result, with a selection flag that combines the calculation state with the
 * item's own template. Finally it attaches reinforcement read from the EMD directory's
 * reinforcement file.
 */
using System.Linq;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using GalnoNo.Abstract.Repository;
using GalnoNo.Abstract.Results;
using XEP_CheckManager.Model.Interfaces;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_AddDataCalculator.Concrete.CheckEngine
{
    /// <summary>
    /// The check engine ad data result creator.
    /// </summary>
    public class XEP_CheckEngineAddDataResultCreator : IXEP_CheckEngineAddDataResultCreator
    {
        #region Constructors & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_CheckEngineAddDataResultCreator"/> class.
        /// </summary>
        public XEP_CheckEngineAddDataResultCreator(
            IXEP_SDFCalcCheckSettings settingService,
            IXEP_EmdDirectory emdDirService,
            IXEP_CheckResultManager manager,
            IXEP_ReinforcementReader reinforcementReader,
            IXEP_Resolver<IXEP_AddDataResult> addDataResultRes,
            IXEP_Resolver<IXEP_ResultTemplate> resultTemplateRes,
            IXEP_Resolver<IXEP_ResultTemplates> resultTemplatesRes)
        {
            // All collaborators are set once here and only read by CreateAddDataResult.
            this.m_settingService = settingService;
            this.m_reinforcementReader = reinforcementReader;
            this.m_resultTemplatesRes = resultTemplatesRes;
            this.m_resultTemplateRes = resultTemplateRes;
            this.m_addDataResultRes = addDataResultRes;
            this.m_emdDirService = emdDirService;
            this.m_manager = manager;
        }
        #endregion

        #region Publics

        /// <summary>
        /// The create ad data result.
        /// </summary>
        /// <param name="addData">
        /// The add data.
        /// </param>
        /// <returns>
        /// <see cref="GalnoNo.Abstract.Results.IXEP_AddDataResult"/>.
        /// </returns>
        public GalnoNo.Abstract.Results.IXEP_AddDataResult CreateAddDataResult(
            GalnoNo.Abstract.Repository.IXEP_RepoAddDataItem addData)
        {
            // Each call resolves its own result, template collection and templates from the
            // injected resolvers.
            var result = this.m_addDataResultRes.Resolve();

            result.AddDataID = addData.AddDataID;
            // The overall check value is the manager's maximum, while the combination and
            // calculation identifiers below come from the extreme over the configured check keys
            // only.
            result.CheckValue = this.m_manager.MaxCheckValue();

            // Limiting the extreme to the configured keys keeps checks that were not chosen for
            // calculation from deciding the reported combination.
            var minMax = this.m_manager.ResultsChecks.Extreme(this.m_settingService.GetChecksKeyInfo4Calculation().ToArray());
            result.CombiID = minMax.CombiID;
            result.CombiName = minMax.CombiName;
            result.ClcID = minMax.ClcID;

            var templates = this.m_resultTemplatesRes.Resolve();
            // One template is added per check result held by the manager, in its order, whether or
            // not that check was calculated.
            foreach (var item in this.m_manager.ResultsChecks.Items)
            {
                var resultTemplate = this.m_resultTemplateRes.Resolve();
                resultTemplate.ClcID = item.ClcID;
                resultTemplate.CheckValue = item.CheckValue;
                // A template is selected only if its check was calculated and the item's first
                // template with the same ClcID is selected. Short-circuiting skips the lookup for
                // checks that were not calculated. A calculated check needs a matching item
                // template, otherwise First throws InvalidOperationException.
                resultTemplate.IsSelected = item.IsCalculated
                                            && addData.Templates.Items.Where(itemTemp => itemTemp.ClcID == item.ClcID)
                                              .First()
                                              .IsSelected;
                resultTemplate.CombiID = item.CombiID;
                resultTemplate.CombiName = item.CombiName;
                templates.Items.Add(resultTemplate);
            }

            result.Templates = templates;
            // Reinforcement is read from the EMD directory's reinforcement file and interpreted
            // with the member type recognized from that same directory.
            result.ReinfResult = this.m_reinforcementReader.Read(
                this.m_emdDirService.ReinforcementFile, 
                XEP_RecognizeHelper.RecognizeMemberType(this.m_emdDirService));
            return result;
        }
        #endregion

        #region Fields

        private readonly IXEP_SDFCalcCheckSettings m_settingService;
        private readonly IXEP_ReinforcementReader m_reinforcementReader;
        private readonly IXEP_EmdDirectory m_emdDirService;
        private readonly IXEP_CheckResultManager m_manager;
        private readonly IXEP_Resolver<IXEP_AddDataResult> m_addDataResultRes;
        private readonly IXEP_Resolver<IXEP_ResultTemplate> m_resultTemplateRes;
        private readonly IXEP_Resolver<IXEP_ResultTemplates> m_resultTemplatesRes;
        #endregion
    }
}
