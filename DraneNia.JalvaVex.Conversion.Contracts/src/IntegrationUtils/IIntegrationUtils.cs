/*
 * Helpers around the analysis model and the Nordevan model: checking a core JSON file for results,
 * writing SAF files, and building NordevanModelInformation from sets of ignored objects and groups
 * to hand, with a source model, to PrepareModelExcluded or PrepareModelExcludedToSaf.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using System;
using System.Linq;
using DataModelDataAccess;
using DraneNia.JalvaVex.Conversion.Contracts.IntegrationUtils;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.JalvaVex.Conversion.Contracts.IntegrationUtils
{
    /// <summary>
    /// The contract of the IntegrationUtils service.
    /// </summary>
    public interface IIntegrationUtils
    {
        /// <summary>
        /// Takes a full file path, not a loaded model, and answers with a bool.
        /// </summary>
        bool IsCoreModelWithResults(string admJsonFileFullPath);
        bool CreateSafWithNotSupportedAttributes(string sourceFile , string destinationFile );
        /// <summary>
        /// The model parameter is nullable, so callers may pass null.
        /// </summary>
        bool AssertModelNotSupportedAttributes(AnalysisModel? model);
        NordevanModelInformation PrepareNordevanModelInformation(ISet<IgnoredObject> elements, ISet<IgnoredGroups> elementsGroups);
        /// <summary>
        /// The information from PrepareNordevanModelInformation is the input here and in
        /// PrepareModelExcludedToSaf; this one returns a model, the other writes to destinationFile
        /// and returns a bool.
        /// </summary>
        NordevanModel PrepareModelExcluded(NordevanModel source, NordevanModelInformation modelInfo);
        bool PrepareModelExcludedToSaf(NordevanModel source, string destinationFile, NordevanModelInformation modelInfo);
        void MoveGeometryForLoadIntegrationTest(NordevanModel source);
    }
}
