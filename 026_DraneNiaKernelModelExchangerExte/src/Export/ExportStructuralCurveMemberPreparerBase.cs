/*
 * Filters and trims the 1D results of curve-like members for export. HandleBeam is the entry
 * point: it leaves the input unchanged when there are no results or no OneD settings, returns an
 * empty list when nothing can be exported, and otherwise keeps only the selected results. When
 * first/last section export is on, it also cuts each kept result down to its end sections.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Export
{
    internal abstract class ExportStructuralCurveMemberPreparerBase : ExportItemPreparerBase
    {
        public ExportStructuralCurveMemberPreparerBase(IExportSelectionExtensions exportSelection)
            : base(exportSelection)
        { }

        protected IReadOnlyCollection<Result1DBase> HandleBeam(ExportSetting setting, IReadOnlyCollection<Result1DBase> results)
        {
            if (results == null || setting?.Results?.OneD == null)
                return results;

            // Both the overall check and the OneD group flag must pass, otherwise an empty list
            // replaces the results.
            if (!ExportSelection.CanAnyResultBeExported(setting.Results) || !setting.Results.OneD.CanExportResults)
                return new List<Result1DBase>();

            return RemoveUnwanted(setting, CopyResults1D(results));
        }

        private IReadOnlyCollection<Result1DBase> RemoveUnwanted(ExportSetting setting, IList<Result1DBase> resultsForWhere)
        {
            resultsForWhere = resultsForWhere.Where(item => IsSelectedResult(setting.Results, item)).ToList();
            return HandleFirstLastSection(setting, resultsForWhere).ToList();
        }

        private IList<Result1DBase> HandleFirstLastSection(ExportSetting setting, IList<Result1DBase> resultsForWhere)
        {
            // The Sections of each kept result are replaced in place.
            if (setting.Results.OneD.CanExportFirstLastSection)
            {
                foreach (var result in resultsForWhere)
                {
                    result.Sections = HandleSections(result);
                }
            }

            return resultsForWhere;
        }

        private IReadOnlyList<Section> HandleSections(Result1DBase result)
        {
            // Null or empty section lists are passed back unchanged.
            if (result?.Sections?.Any() != true)
                return result?.Sections;

            var list = new List<Section>
            {
                result.Sections.First()
            };
            // With 5 sections the result keeps the first and fifth; with a single section it keeps
            // only that one, so it is not duplicated.
            if (result.Sections.Count > 1)
                list.Add(result.Sections.Last());

            return list;
        }
    }
}
