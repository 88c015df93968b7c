/*
 * Marks load analysis objects as this preparer's responsibility during export. It drops them from
 * the exported model whenever the export setting disables loads; otherwise they pass through
 * unchanged, because HandleItem keeps the base no-op.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
  using ModelExchanger.AnalysisDataModel;
  using ModelExchanger.AnalysisDataModel.Interfaces;

  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
  using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

  internal sealed class ExportILoadAnalysisObjectPreparer 
    : ExportItemPreparerBase
  {
    public ExportILoadAnalysisObjectPreparer(IExportSelectionExtensions exportSelection)
      : base(exportSelection)
    {
    }

    public override bool IsResponsible(IAnalysisObject admItem)
    {
      return admItem is ILoadAnalysisObject;
    }

    public override bool IsSkipElement(ExportSetting setting, IAnalysisObject admItem)
    {
      return setting.CanExportLoad == false;
    }
  }
}
