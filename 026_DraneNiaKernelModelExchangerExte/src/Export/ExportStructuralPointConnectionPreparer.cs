/*
 * Prepares a StructuralPointConnection for export by clearing or filtering its 0D results
 * according to the result export setting. If nothing can be exported, or node displacement is not
 * fully enabled, it clears the results; otherwise it keeps the selected ones.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Results.ZeroD;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    internal sealed class ExportStructuralPointConnectionPreparer : ExportItemPreparerBase
    {
        public ExportStructuralPointConnectionPreparer(IExportSelectionExtensions exportSelection)
            : base(exportSelection)
        { }

        public override bool IsResponsible(IAnalysisObject admItem)
        {
            return admItem is StructuralPointConnection;
        }

        // ReSharper disable once UnusedMember.Global
        public override void HandleItem(ExportSetting setting, IAnalysisObject admItem)
        {
            var input = CheckInput<StructuralPointConnection>(setting, admItem);

            var resultSetting = setting.Results;
            // Both checks are needed: CanAnyResultBeExported does not look at the node
            // displacement flag, and IsNodeDisplacementSelected does not look at load export
            // status.
            if (!ExportSelection.CanAnyResultBeExported(resultSetting) || !ExportSelection.IsNodeDisplacementSelected(resultSetting))
                input.Results = new List<Result0DBase>();
            else
                input.Results = input.Results?.Where(item => IsSelectedResult(resultSetting, item)).ToList();
        }
    }
}
