/*
 * Builds and drives the export options panel, made of four child groups for load cases,
 * combinations, 0D results and 1D results, all tied to the result export setting of the core model
 * service. PreparePartialViewModels must run before Reload or either Prepare method, because those
 * use child properties that stay null until then. Reload fills the load groups from an analysis
 * model. PrepareLoadCase and PrepareCombination copy each group's choice into the setting through
 * the export selection extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeExportOptionsInternalViewModel : MvvmCrossViewModelBaseEmbedded
        , IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsInternalViewModel>
    {
        private readonly DraneNia.BimExchange.Core.Implementation.CoreModel.ICoreModelService coreModelService;
        private readonly Kernel.ModelExchangerExtension.Contracts.Export.IExportSelectionExtensions exportSelectionExtensions;

        public BimExchangeExportOptionsInternalViewModel(          
            BimExchange.Core.Implementation.CoreModel.ICoreModelService coreModelService,
            Kernel.MvvmCross.Contracts.Ioc.IIocAdapter<Kernel.ModelExchangerExtension.Contracts.Export.IExportSelectionExtensions> exportSelectionHelper)
        {            
            this.coreModelService = coreModelService; 
            // The proxy is resolved once here and shared by all child groups and both Prepare
            // methods.
            this.exportSelectionExtensions = GarveNor.CodeContracts.Guard.IsNotNull(exportSelectionHelper, nameof(exportSelectionHelper)).GetServiceProxy();

        }

        public BimExchangeExportSettingZeroDViewModel ZeroDResults { get; private set; }

        public BimExchangeExportSettingOneDViewModel OneDResults { get; private set; }

        public BimExchangeExportOptionsOneGroupViewModel<StructuralLoadCase, Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus> LoadCases { get; private set; }

        public BimExchangeExportOptionsOneGroupViewModel<StructuralLoadCombination, Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus> Combinations { get; private set; }

        /// <summary>
        /// Reads ExportSetting.Results from the service on every access, so the lambdas below act
        /// on whatever setting object the service holds when they are called.
        /// </summary>
        private Kernel.ModelExchangerExtension.Models.Export.ResultExportSetting Results => this.coreModelService.ExportSetting.Results;

        /// <summary>
        /// The callback given here is handed to all four child groups as their change callback.
        /// </summary>
        public void PreparePartialViewModels(Func<Task> prepareExportedLoadElementsSelectionFromViewModel)
        {            
            // The getter and setter lambdas make this group's All, None and Selection flags a view
            // of LoadCaseExport; for example, setting CanIncludeNone to true writes
            // LoadExportStatus.None there.
            this.LoadCases = new BimExchangeExportOptionsOneGroupViewModel<StructuralLoadCase, Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus>(
                                        prepareExportedLoadElementsSelectionFromViewModel,
                                        () => { return this.Results.LoadCaseExport; },
                                        (data) => { this.Results.LoadCaseExport = data; },
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.All,
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.None,
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.Selected);
           
            this.Combinations = new BimExchangeExportOptionsOneGroupViewModel<StructuralLoadCombination, Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus>(
                                        prepareExportedLoadElementsSelectionFromViewModel,
                                        () => { return this.Results.CombinationExport; },
                                        (data) => { this.Results.CombinationExport = data; },
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.All,
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.None,
                                        Kernel.ModelExchangerExtension.Models.Export.LoadExportStatus.Selected);

            // The result groups receive a getter for the whole setting instead of a single field.
            this.ZeroDResults = new BimExchangeExportSettingZeroDViewModel(
                this.exportSelectionExtensions,
                prepareExportedLoadElementsSelectionFromViewModel,                                        
                () => { return this.Results; });
            
            this.OneDResults = new BimExchangeExportSettingOneDViewModel(
                this.exportSelectionExtensions,
                prepareExportedLoadElementsSelectionFromViewModel,                    
                () => { return this.Results; });
        }

        public void Reload(AnalysisModel model)
        {
            // A null model yields empty lists. Otherwise OfType picks elements by type, so a model
            // with three load cases and two combinations gives groups of three and two items, each
            // with an empty selection.
            this.LoadCases.Reload(model?.OfType<StructuralLoadCase>()?.ToList() ?? new List<StructuralLoadCase>());
            this.Combinations.Reload(model?.OfType<StructuralLoadCombination>()?.ToList() ?? new List<StructuralLoadCombination>());
            // The result groups are reloaded with no items.
            this.ZeroDResults.Reload(null);
            this.OneDResults.Reload(null);
        }

        public void PrepareLoadCase()
        {
            // Applies the all flag first, then, only in selection mode, marks each selected load
            // case by its Id; for example, status Selected with two chosen cases calls
            // SetSelectionAll with false and then SelectItem twice.
            this.exportSelectionExtensions.SetSelectionAll(this.Results, Kernel.ModelExchangerExtension.Models.Export.ExportLoadType.LoadCase, this.LoadCases.CanIncludeAll);            
            if (this.LoadCases.SelectedItems != null && this.LoadCases.CanIncludeSelection)
            {
                foreach (var item in this.LoadCases.SelectedItems)
                {
                    this.exportSelectionExtensions.SelectItem(this.Results, item.Id);
                }

            }
        }

        public void PrepareCombination()
        {
            // Follows the same sequence as PrepareLoadCase, for combinations; SelectItem takes
            // only the Id, not the load type.
            this.exportSelectionExtensions.SetSelectionAll(this.Results, Kernel.ModelExchangerExtension.Models.Export.ExportLoadType.Combination, this.Combinations.CanIncludeAll);
            
            if (this.Combinations.SelectedItems != null && this.Combinations.CanIncludeSelection)
            {
                foreach (var item in this.Combinations.SelectedItems)
                {
                    this.exportSelectionExtensions.SelectItem(this.Results, item.Id); 
                }
            }
        }
    }
}
