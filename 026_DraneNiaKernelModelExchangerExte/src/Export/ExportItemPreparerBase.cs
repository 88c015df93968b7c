/*
 * Base class for the per-object export preparers. It holds the export selection and gives derived
 * preparers helpers to validate input, classify load groups, decide whether a result was chosen
 * for export and copy 1D result lists. By default a preparer neither skips nor changes an item.
 * Derived classes must implement IsResponsible and may override IsSkipElement and HandleItem.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
  using System.Collections.Generic;

  using GarveNor.CodeContracts;

  using ModelExchanger.AnalysisDataModel;
  using ModelExchanger.AnalysisDataModel.Enums.Results;
  using ModelExchanger.AnalysisDataModel.Results;
  using ModelExchanger.AnalysisDataModel.Results.OneD;
  using ModelExchanger.AnalysisDataModel.Results.ZeroD;

  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
  using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
  using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

  internal abstract class ExportItemPreparerBase 
    : IExportItemPreparer
  {
    protected readonly IExportSelectionExtensions ExportSelection;

    protected ExportItemPreparerBase(IExportSelectionExtensions exportSelection)
    {
      this.ExportSelection = exportSelection.IsNotNull(nameof(exportSelection));
    }

    public abstract bool IsResponsible(IAnalysisObject admItem);

    /// <summary>
    /// Only LoadGroup.ActionLoad maps to Action; every other group maps to Reaction.
    /// </summary>
    protected ExportLoadType GetExportLoadType(LoadGroup type)
    {
      return type == LoadGroup.ActionLoad ? ExportLoadType.Action : ExportLoadType.Reaction;
    }

    /// <summary>
    /// Returns false when resultSetting is null, when no load element matches the item's load type
    /// name and export load type, when that element has no ResultType, or when the item is none of
    /// the three handled result kinds. For example, an InternalForces1D counts only if
    /// ResultType.InternalForces is selected.
    /// </summary>
    protected bool IsSelectedResult(ResultExportSetting resultSetting, ResultBase item)
    {
      ExportLoadElement loadElement = resultSetting?.IsLoadForExportElementName(item.LoadTypeName, this.GetExportLoadType(item.LoadGroup));
      if (loadElement == null)
      {
        return false;
      }

      if (item is DisplacementInNodes0D) return loadElement.ResultType?.IsSelected(ResultType.NodeDisplacement) == true;
      if (item is InternalForces1D) return loadElement.ResultType?.IsSelected(ResultType.InternalForces) == true;
      if (item is Deformation1D) return loadElement.ResultType?.IsSelected(ResultType.Deformations) == true;
      return false;
    }

    /// <summary>
    /// The contract checks fail on a null setting, a null setting.Results or a null item, and also
    /// when admItem is not a T.
    /// </summary>
    protected T CheckInput<T>(ExportSetting setting, IAnalysisObject admItem) where T : class, IAnalysisObject
    {
      setting.IsNotNull(nameof(setting));
      setting.Results.IsNotNull(nameof(setting.Results));
      admItem.IsNotNull(nameof(admItem));

      return (admItem as T).IsNotNull("Object is not T");
    }

    /// <summary>
    /// Builds a new list that holds the same result references as the source collection.
    /// </summary>
    protected IList<ModelExchanger.AnalysisDataModel.Results.OneD.Result1DBase> CopyResults1D(IReadOnlyCollection<ModelExchanger.AnalysisDataModel.Results.OneD.Result1DBase> results)
    {
      var retVal = new List<ModelExchanger.AnalysisDataModel.Results.OneD.Result1DBase>();

      foreach (ModelExchanger.AnalysisDataModel.Results.OneD.Result1DBase result in results)
      {
        retVal.Add(result);
      }

      return retVal;
    }

    public virtual bool IsSkipElement(ExportSetting setting, IAnalysisObject admItem)
    {
      return false;
    }

    public virtual void HandleItem(ExportSetting setting, IAnalysisObject admItem)
    {
    }
  }
}
