using System;
using System.Collections.Generic;
using System.Linq;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.Export
{
    /// <summary>
    /// What an export of a model takes along: its loads and its results.
    /// </summary>
    public class ExportSetting
    {
        public bool CanExportLoad { get; set; } = true;

        public ResultExportSetting Results { get; set; } = new ResultExportSetting();
    }

    /// <summary>
    /// Which load cases or combinations an export takes.
    /// </summary>
    public enum LoadExportStatus
    {
        None,
        Selected,
        All,
    }

    public enum ExportLoadType
    {
        LoadCase,
        Combination,
        Action,
        Reaction,
    }

    /// <summary>
    /// Per result type: chosen for export, and already calculated.
    /// </summary>
    public class ResultTypeSelection
    {
        public IDictionary<ResultType, bool> Selected { get; set; } = new Dictionary<ResultType, bool>();

        public IDictionary<ResultType, bool> Calculated { get; set; } = new Dictionary<ResultType, bool>();

        public bool IsSelected(ResultType type) => Selected.TryGetValue(type, out var value) && value;

        public void SetIsSelected(ResultType type, bool value) => Selected[type] = value;

        public bool IsCalculated(ResultType type) => Calculated.TryGetValue(type, out var value) && value;

        public void SetIsCalculated(ResultType type, bool value) => Calculated[type] = value;
    }

    /// <summary>
    /// A load case or combination offered for the export of its results.
    /// </summary>
    public class ExportLoadElement
    {
        public ExportLoadElement()
        {
        }

        public ExportLoadElement(Guid id, string name, ExportLoadType loadType)
        {
            Id = id;
            Name = name;
            LoadType = loadType;
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public ExportLoadType LoadType { get; set; }

        public ResultTypeSelection ResultType { get; set; } = new ResultTypeSelection();
    }

    public class ResultExportSettingZeroD
    {
        public bool CanExportResults { get; set; }

        public bool CanExportNodeDisplacement { get; set; }
    }

    public class ResultExportSettingOneD
    {
        public bool CanExportResults { get; set; }

        public bool CanExportInternalForces { get; set; }

        public bool CanExportDeformations { get; set; }

        public bool CanExportFirstLastSection { get; set; }
    }

    /// <summary>
    /// Which results an export takes: the switches per group and the loads offered, keyed by their id.
    /// </summary>
    public class ResultExportSetting
    {
        public bool CanExportResults { get; set; }

        public bool CanExportDangerousCombinations { get; set; }

        public bool CanAddResultsToExisting { get; set; }

        public LoadExportStatus LoadCaseExport { get; set; }

        public LoadExportStatus CombinationExport { get; set; }

        public ResultExportSettingZeroD ZeroD { get; set; } = new ResultExportSettingZeroD();

        public ResultExportSettingOneD OneD { get; set; } = new ResultExportSettingOneD();

        public IDictionary<Guid, ExportLoadElement> Loads { get; set; } = new Dictionary<Guid, ExportLoadElement>();

        public void ClearAllForExport() => Loads.Clear();

        public void AddItemForExport(ExportLoadElement element) => Loads[element.Id] = element;

        /// <summary>
        /// The offered load of that name; a load case or combination must also be of that type, while the
        /// result kinds Action and Reaction look up the name alone.
        /// </summary>
        public ExportLoadElement IsLoadForExportElementName(string name, ExportLoadType type)
        {
            var byName = type == ExportLoadType.Action || type == ExportLoadType.Reaction;
            return Loads.Values.FirstOrDefault(item => item.Name == name && (byName || item.LoadType == type));
        }
    }
}
