/*
 * Builds a new analysis model for export. Each object of the source model is passed through the
 * injected item preparers, and every object that is not skipped is added to the result through the
 * Excel-backed model service. For each object, only the first preparer whose IsResponsible returns
 * true is consulted, so the order of the injected preparers decides which one acts.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
  using System.Collections.Generic;

  using GarveNor.CodeContracts;

  using ModelExchanger.AnalysisDataModel.Contracts;
  using ModelExchanger.AnalysisDataModel.Models;

  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
  using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

  internal sealed class ExportModelPreparer 
    : IExportModelPreparer
  {
    private readonly IProxyServiceExcel<IAnalysisModelService> modelServiceProxy;
    private readonly IEnumerable<IExportItemPreparer> workers;
    
    public ExportModelPreparer(IProxyServiceExcel<IAnalysisModelService> modelServiceProxy, IEnumerable<IExportItemPreparer> workersIn)
    {
      this.modelServiceProxy = modelServiceProxy.IsNotNull(nameof(modelServiceProxy));
      this.workers = workersIn.IsNotNull(nameof(workersIn));
    }

    public AnalysisModel PrepareModel(AnalysisModel model, ExportSetting setting)
    {
      model.IsNotNull(nameof(model));
      setting.IsNotNull(nameof(setting));

      var retVal = new AnalysisModel();

      foreach (var item in model)
      {
        this.RunOneItem(setting, retVal, item);
      }

      return retVal;
    }

    private void RunOneItem(ExportSetting setting, AnalysisModel result, ModelExchanger.AnalysisDataModel.IAnalysisObject admItem)
    {
      if (!this.RunWorkers(setting, admItem))
      {
        this.modelServiceProxy.GetServiceProxy().AddItemToModel(result, admItem);
      }
    }

    /// <summary>
    /// Returns true only when the first responsible worker asks to skip the item. Otherwise that
    /// worker's HandleItem runs before the caller adds the item, and an item with no responsible
    /// worker is added unchanged.
    /// </summary>
    private bool RunWorkers(ExportSetting setting, ModelExchanger.AnalysisDataModel.IAnalysisObject admItem)
    {
      foreach (IExportItemPreparer worker in this.workers)
      {
        if (worker.IsResponsible(admItem))
        {
          if (worker.IsSkipElement(setting, admItem))
          {
            return true;
          }
          else
          {
            worker.HandleItem(setting, admItem);
            return false;
          }
        }
      }

      return false;
    }
  }
}
