/*
 * Prepares a StructuralCurveMember for export by replacing its 1D results with the filtered list
 * that the shared curve member base class produces.
 */
using System.Linq;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    // ReSharper disable once UnusedMember.Global
    internal class ExportStructuralCurveMemberPreparer : ExportStructuralCurveMemberPreparerBase
    {
        public ExportStructuralCurveMemberPreparer(IExportSelectionExtensions exportSelection)
            : base(exportSelection)
        { }

        /// <summary>
        /// Only StructuralCurveMember instances are claimed; ribs go to their own preparer.
        /// </summary>
        public override bool IsResponsible(IAnalysisObject admItem)
        {
            return admItem is StructuralCurveMember;
        }

        // ReSharper disable once UnusedMember.Global
        public override void HandleItem(ExportSetting setting, IAnalysisObject admItem)
        {
            // HandleBeam returns null when the results are null, and the ?. then leaves Results
            // null.
            var input = CheckInput<StructuralCurveMember>(setting, admItem);
            input.Results = HandleBeam(setting, input.Results)?.ToList();
        }
    }
}
