using System;
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf.Input;
using PrideLor.Services;

namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_SDFCalcCheckSettings
    {
        // Filled when something gone wrong
        string Error { get; }
        /// <summary>
        /// Set from outside so problems can be shown to the user.
        /// </summary>
        IXEP_DialogService DialogService { set; }

        /// <summary>
        /// Gets all checks available for EMD member.
        /// </summary>
        IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> GetAllChecksInfo(Func<KeyValuePair<int, IXEP_SDFCheckInfo>, bool> selector);
        /// <summary>
        /// Count of all available checks.
        /// </summary>
        int GetAllChecksInfoCount();

        /// <summary>
        /// Info for one check among all available ones, keyed by ClcID.
        /// </summary>
        IXEP_SDFCheckInfo GetInfo4AllCheck(int clcID);

        /// <summary>
        /// All checks selected for calculation.
        /// </summary>
        IXEP_SDFCheckInfo GetInfo4Calculation(int clcID);

        /// <summary>
        /// ClcIDs of checks selected for calculation.
        /// </summary>
        IEnumerable<int> GetChecksKeyInfo4Calculation();
        int GetChecksInfo4CalculationCount();

        // Clc selected for calculation. 
        IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> GetInfo4Calculation(Func<KeyValuePair<int, IXEP_SDFCheckInfo>, bool> selector);

        /// <summary>
        /// Overall check should be prepared for auto selection
        /// </summary>
        IXEP_SDFCheckInfo GetOverallInfo();

        /// <summary>
        /// Layout lookups and changes, all keyed by ClcID.
        /// </summary>
        string GetLayoutName4ActiveLayout(int clcId);
        int GetLayoutId4Name(int clcId, String name);
        List<string> GetLayoutNames4ClcId(int clcId);
        int GetLayoutId4ClcId(int clcId);
        void SetLayoutId4ClcId(int clcId, int layout);

        /// <summary>
        /// Gets all checks available for EMD member.
        /// </summary>
        IEnumerable<KeyValuePair<int, IXEP_SdfTemplateSetting>> GetTemplates(Func<KeyValuePair<int, IXEP_SdfTemplateSetting>, bool> selector);

        /// <summary>
        /// Template for one check, keyed by ClcID.
        /// </summary>
        IXEP_SdfTemplateSetting GetTemplate(int clcID);
        int GetTemplatesCount();

        IXEP_SdfTemplateSetting GetOverallTemplate(int clcID);

        /// <summary>
        /// From Forms to Sdf.
        /// </summary>
        void SetTemplates(IEnumerable<IXEP_SdfTemplateSetting> templates, IEnumerable<IXEP_SdfTemplateSetting> templatesOverall);

        /// <summary>
        /// Combi info.
        /// For Informing part about combination name.
        /// </summary>
        IList<IXEP_CombiInfo> CombiInfo { get; set; }

        // Repair IsSelected after Deserialization
        void RepairIsSelected(IDictionary<int, bool> isSelectedItems);
        /// <summary>
        /// Preparation steps that report success.
        /// </summary>
        bool PrepareAll();
        bool PrepareSelectedAndNoCheckValueChecks();
    }
}
