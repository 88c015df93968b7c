using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification
{
    /// <summary>
    ///     Handles accidental loadcases in <see cref="DataModelDataAccess.NordevanModel"/> import.
    /// </summary>
    internal sealed class NordevanModelImportLoadCaseImprover : NordevanModelImportImproverBase, INordevanModelItemImportImprover
    {
        /// <inheritdoc />
        public NordevanModelImproveItemResult Run(DataModelDataAccess.NordevanModel model)
        {
            GarveNor.CodeContracts.Guard.IsNotNull(model, nameof(model));

            IList<INordevanObject> loadGroups = model.DependencyModel.GetElements(typeof(NordevanStructuralLoadGroup));
            IList<INordevanObject> loadCases = model.DependencyModel.GetElements(typeof(NordevanStructuralLoadCase));
            NordevanModelImproveItemResult result = new NordevanModelImproveItemResult();
            // Both lists must be non-empty; a model without load groups or without load cases is
            // returned unchanged with an empty result.
            if (loadGroups?.Any() != true || loadCases?.Any() != true)
            {
                return result;
            }

            // Cast with "as": any element that is not a NordevanStructuralLoadCase becomes null in the
            // list rather than throwing here.
            return CheckAccidentalLoadCases(loadGroups, loadCases.Select(item => item as NordevanStructuralLoadCase).ToList());
        }

        /// <summary>
        ///     Checks if there is accidentalLoad in loadcases and fixes them.
        /// </summary>
        /// <param name="loadGroups"> The load groups.</param>
        /// <param name="loadCases"> The load cases.</param>
        public NordevanModelImproveItemResult CheckAccidentalLoadCases(
            IList<INordevanObject> loadGroups,
            IList<NordevanStructuralLoadCase> loadCases)
        {
            var result = new NordevanModelImproveItemResult();
            if (loadGroups?.Any() != true || loadCases?.Any() != true)
            {
                return result;
            }

            // Only Accidental load cases are touched; every other action type keeps its group and
            // type.
            var unsupportedLoadCases = loadCases.Where(item => item.ActionType == ActionType.Accidental).ToList();
            if (!unsupportedLoadCases.Any())
            {
                return result;
            }

            // Existing group names are collected so the new group gets a name that does not clash
            // with any of them.
            HashSet<string> groupNames = new HashSet<string>(loadGroups.Select(item => item.Name));
            // One shared group is created for all accidental cases, seeded from the group of the
            // first one, so its Load and base name come from that group.
            var group = CreateAccidentalLoadGroup(groupNames, unsupportedLoadCases.First().LoadGroup);

            result.Added.Add(group);
            foreach (var loadCase in unsupportedLoadCases)
            {
                // Each case is moved into the new group before its action type is changed to
                // Variable.
                loadCase.LoadGroup = group;
                loadCase.ActionType = ActionType.Variable;
                result.Improved.Add(loadCase);
            }

            // The message is built only when something was improved or added.
            if (!result.IsModelImproved)
            {
                return result;
            }

            result.Message = PrepareMessage(result.Improved, result.Added);
            return result;
        }

        /// <summary>
        ///     Prepares result message from improved and added <see cref="INordevanObject"/> lists.
        /// </summary>
        /// <param name="improved"> The improved items.</param>
        /// <param name="added"> The added items.</param>
        public string PrepareMessage(IList<INordevanObject> improved, IList<INordevanObject> added)
        {
            // Returns an empty string unless both lists have items.
            if (improved?.Any() != true || added?.Any() != true)
            {
                return string.Empty;
            }

            StringBuilder message = new StringBuilder();
            message.AppendLine("These StructuralLoadCases:");
            foreach (var item in improved)
            {
                message.AppendLine(item.Name);
            }

            message.AppendLine($"Has unsupported action type {ActionType.Accidental}");
            message.AppendLine($"Action type was changed to {ActionType.Variable}");
            message.AppendLine("They were moved under new accidental load group:");
            // Only the first added item is named, since this improver adds at most one group.
            message.AppendLine(added.FirstOrDefault()?.Name ?? string.Empty);
            return message.ToString();
        }

        /// <summary>
        ///     Creates accidental load group.
        /// </summary>
        /// <param name="allGroupsNames"> All load group names.</param>
        /// <param name="source"> Source from which to copy common gluing properties.</param>
        public NordevanStructuralLoadGroup CreateAccidentalLoadGroup(ISet<string> allGroupsNames, NordevanStructuralLoadGroup source)
        {
            NordevanStructuralLoadGroup item = new NordevanStructuralLoadGroup
            {
                LoadGroupType = LoadGroupType.Accidental,
                Relation = Relation.Or
            };

            // With no source group, Load falls back to int.MaxValue cast to Load.
            item.Load = source?.Load ?? (Load)int.MaxValue;
            // An empty base name is passed on when the source or its name is null.
            item.Name = FindFreeName(allGroupsNames, source?.Name ?? "");
            item.Id = System.Guid.NewGuid();
            return item;
        }
    }
}
