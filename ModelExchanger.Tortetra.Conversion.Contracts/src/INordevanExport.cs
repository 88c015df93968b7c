using System;
using System.Collections.Generic;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.Tortetra.Conversion.Contracts
{
    /// <summary>
    /// How a Nordevan model is exported to the analysis data model.
    /// </summary>
    public class NordevanExportConfiguration
    {
        /// <summary>
        /// The local coordinate system the exported model is given.
        /// </summary>
        public LocalCoordinateSystem LocalCoordinateSystem { get; set; }

        /// <summary>
        /// Whether the areas of the surface members are calculated.
        /// </summary>
        public bool IsAreaCalculationUse { get; set; }

        /// <summary>
        /// Whether the lengths of the curve members are calculated.
        /// </summary>
        public bool IsLengthCalculationUse { get; set; }
    }

    /// <summary>
    /// Exports a Nordevan model to a validated analysis model.
    /// </summary>
    public interface INordevanExport
    {
        AnalysisModel Export(NordevanModel nordevanModel);

        AnalysisModel Export(NordevanModel nordevanModel, NordevanExportConfiguration configuration);
    }

    /// <summary>
    /// Orders the Nordevan object types by their dependencies.
    /// </summary>
    public interface INordevanModelDependencyTreeService
    {
        Queue<Type> MakeTree();
    }
}
