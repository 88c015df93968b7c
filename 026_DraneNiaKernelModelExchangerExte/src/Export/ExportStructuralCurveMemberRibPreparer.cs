/*
 * Prepares a StructuralCurveMemberRib for export by passing its 1D results through the same
 * filtering as curve members and storing the result list back on the rib.
 */
using System.Linq;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    // ReSharper disable once UnusedMember.Global
    internal class ExportStructuralCurveMemberRibPreparer : ExportStructuralCurveMemberPreparerBase
    {
        public ExportStructuralCurveMemberRibPreparer(IExportSelectionExtensions exportSelection)
            : base(exportSelection)
        { }

        public override bool IsResponsible(IAnalysisObject admItem)
        {
            // Only ribs are claimed here; plain curve members are handled by
            // ExportStructuralCurveMemberPreparer.
            return admItem is StructuralCurveMemberRib;
        }

        // ReSharper disable once UnusedMember.Global
        public override void HandleItem(ExportSetting setting, IAnalysisObject admItem)
        {
            var input = CheckInput<StructuralCurveMemberRib>(setting, admItem);
            // Null results stay null because HandleBeam returns them unchanged.
            input.Results = HandleBeam(setting, input.Results)?.ToList();
        }
    }
}
