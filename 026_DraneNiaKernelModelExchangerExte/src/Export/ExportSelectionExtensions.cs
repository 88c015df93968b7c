/*
 * Decides which load cases, combinations and result kinds go into a result export, based on a
 * ResultExportSetting, and counts how far the calculation of those selections has got. Selection
 * works at two levels: global flags (CanExportResults, then the ZeroD and OneD groups and their
 * kinds), and a per-load selected/calculated state for each ResultType in setting.Loads.
 * IsSelected links the two levels, so the per-load selection methods copy whatever the global
 * flags allow at the moment they run. The type lists built at the end tell the progress code which
 * element types to count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.ZeroD;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    // ReSharper disable once UnusedMember.Global
    public sealed class ExportSelectionExtensions : IExportSelectionExtensions
    {
        // ReSharper disable once UnusedMember.Global
        public void PrepareDefaultLoadItems(ResultExportSetting setting, AnalysisModel model)
        {
            // Existing export entries are cleared first, so afterwards the setting holds only the
            // model's current load cases and combinations.
            setting.ClearAllForExport();
            Guard.IsNotNull(setting, nameof(setting));
            Guard.IsNotNull(model, nameof(model));

            // Load cases are added before combinations, each tagged with its ExportLoadType and
            // keyed by the model object's Id and Name.
            foreach (var structuralLoadCase in model.OfType<StructuralLoadCase>().ToList())
                setting.AddItemForExport(new ExportLoadElement(structuralLoadCase.Id, structuralLoadCase.Name, ExportLoadType.LoadCase));

            foreach (var structuralLoadCombination in model.OfType<StructuralLoadCombination>().ToList())
                setting.AddItemForExport(new ExportLoadElement(structuralLoadCombination.Id, structuralLoadCombination.Name,
                                                               ExportLoadType.Combination));
        }

        // ReSharper disable once UnusedMember.Global
        public void PrepareDefaultForBimExchange(ResultExportSetting setting)
        {
            // Only these two flags change; every other selection in the setting keeps its value.
            setting.CanExportDangerousCombinations = true;
            setting.CanAddResultsToExisting = true;
        }

        // ReSharper disable once UnusedMember.Global
        public void SetAllSelected(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            // Every ResultType on every load is marked selected, whatever the global flags say.
            foreach (var element in setting.Loads)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                    element.Value.ResultType.SetIsSelected(resultType, true);
            }

            // These group and kind flags are switched on, but the global setting.CanExportResults
            // is not, so IsSelected still returns false while that flag is off.
            setting.OneD.CanExportResults = true;
            setting.OneD.CanExportInternalForces = true;
            setting.OneD.CanExportDeformations = true;

            setting.ZeroD.CanExportResults = true;
            setting.ZeroD.CanExportNodeDisplacement = true;
        }

        // ReSharper disable once UnusedMember.Global
        public void SetSelectionAll(ResultExportSetting setting, ExportLoadType loadType, bool isSelection)
        {
            Guard.IsNotNull(setting, nameof(setting));

            foreach (var resultExportLoad in setting.Loads)
            {
                // Loads of any other load type keep their current selection.
                if (resultExportLoad.Value.LoadType == loadType)
                {
                    foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                        resultExportLoad.Value.ResultType.SetIsSelected(resultType, isSelection && IsSelected(setting, resultType));
                }
            }
        }

        public void SelectItem(ResultExportSetting setting, Guid id)
        {
            Guard.IsNotNull(setting, nameof(setting));

            // An id that is not among the loads is ignored without error.
            if (!setting.Loads.ContainsKey(id))
                return;

            foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                setting.Loads[id].ResultType.SetIsSelected(resultType, IsSelected(setting, resultType));
        }

        public void SetCalculationOk(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            foreach (var result in setting.Loads.Values)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    // Only selected types are marked calculated; unselected types keep their
                    // previous calculated state.
                    if (result.ResultType.IsSelected(resultType))
                        result.ResultType.SetIsCalculated(resultType, true);
                }
            }
        }

        public bool IsSelected(ResultExportSetting setting, ResultType item)
        {
            // Maps each result type to the chain of flags that enables it; any other ResultType
            // value throws, and the Enum.GetValues loops that call this method would throw on such
            // a value too.
            switch (item)
            {
                case (ResultType.NodeDisplacement):
                    return IsNodeDisplacementSelected(setting);
                case (ResultType.InternalForces):
                    return IsInternalForceSelected(setting);
                case (ResultType.Deformations):
                    return IsDeformationsSelected(setting);
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), item, null);
            }
        }

        public bool IsNodeDisplacementSelected(ResultExportSetting setting)
        {
            // The global flag, the ZeroD group flag and the node displacement flag must all be
            // true.
            return
                setting.CanExportResults &&
                setting.ZeroD.CanExportResults &&
                setting.ZeroD.CanExportNodeDisplacement;
        }

        public bool IsInternalForceSelected(ResultExportSetting setting)
        {
            return
                setting.CanExportResults &&
                setting.OneD.CanExportResults &&
                setting.OneD.CanExportInternalForces;
        }

        public bool IsDeformationsSelected(ResultExportSetting setting)
        {
            return
                setting.CanExportResults &&
                setting.OneD.CanExportResults &&
                setting.OneD.CanExportDeformations;
        }

        public bool CanAnyResultBeExported(ResultExportSetting setting)
        {
            // This checks only the global flag, the two groups and the load export status, not the
            // individual result kinds, so it can return true even when no kind is switched on.
            if (!setting.CanExportResults)
                return false;

            if (!setting.ZeroD.CanExportResults && !setting.OneD.CanExportResults)
                return false;

            // If both load cases and combinations are set to None, there is nothing to export
            // results for.
            if (setting.LoadCaseExport == LoadExportStatus.None && setting.CombinationExport == LoadExportStatus.None)
                return false;

            return true;
        }

        public bool IsAllSelectedCalculated(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            foreach (var result in setting.Loads.Values)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    // A load with no selected type passes this check, and an empty Loads
                    // dictionary gives true.
                    if (result.ResultType.IsSelected(resultType) && !result.ResultType.IsCalculated(resultType))
                        return false;
                }
            }

            return true;
        }

        public bool IsAnyLoadSelected(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            foreach (var result in setting.Loads.Values)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    // Returns as soon as the first selected pair is found; an empty Loads
                    // dictionary gives false.
                    if (result.ResultType.IsSelected(resultType))
                        return true;
                }
            }

            return false;
        }

        public long SelectedCount(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            long selected = 0;
            // Counts load and result type pairs, not loads; for example, 4 loads with 2 selected
            // types each give 8.
            foreach (var result in setting.Loads.Values)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    if (result.ResultType.IsSelected(resultType))
                        selected++;
                }
            }

            return selected;
        }

        public long SelectedCalculatedCount(ResultExportSetting setting)
        {
            Guard.IsNotNull(setting, nameof(setting));
            long calculated = 0;
            foreach (var result in setting.Loads.Values)
            {
                foreach (ResultType resultType in Enum.GetValues(typeof(ResultType)))
                {
                    // A pair counts only when it is both selected and calculated, so for the same
                    // setting this never exceeds SelectedCount.
                    if (result.ResultType.IsSelected(resultType) && result.ResultType.IsCalculated(resultType))
                        calculated++;
                }
            }

            return calculated;
        }

        public IList<Type> GetZeroDExportTypes(ResultExportSetting setting, Type nordevanStructuralPointConnection)
        {
            Guard.IsNotNull(nordevanStructuralPointConnection, "Set type for nordevanStructuralPointConnection");

            var list = new List<Type>();
            // The list is either empty or holds just the given point connection type.
            if (IsNodeDisplacementSelected(setting))
                list.Add(nordevanStructuralPointConnection);
            return list;
        }

        public IList<Type> GetOneDExportTypes(ResultExportSetting setting, Type nordevanStructuralCurveMember, Type nordevanStructuralCurveMemberRib)
        {
            Guard.IsNotNull(nordevanStructuralCurveMember, "Set type for nordevanStructuralCurveMember");
            Guard.IsNotNull(nordevanStructuralCurveMemberRib, "Set type for nordevanStructuralCurveMemberRib");

            var list = new List<Type>();
            // Unlike IsInternalForceSelected, this looks only at the OneD kind flags; a null
            // setting or OneD gives an empty list, and when either kind is on, both curve member
            // types are added together.
            if (setting?.OneD?.CanExportInternalForces == true || setting?.OneD?.CanExportDeformations == true)
            {
                list.Add(nordevanStructuralCurveMember);
                list.Add(nordevanStructuralCurveMemberRib);
            }

            return list;
        }
    }
}
