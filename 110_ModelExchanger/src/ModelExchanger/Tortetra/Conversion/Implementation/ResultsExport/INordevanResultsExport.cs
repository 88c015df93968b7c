/*
 * Contract for writing the JalvaVex results into an analysis model, resolving references through
 * the reference dictionary.
 */
using System.Collections.Generic;
using GarveNor.Mappers;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface INordevanResultsExport
    {
        void ExportResults(IReadOnlyList<INordevanResult> resultsFromJalvaVex, AnalysisModel admModel, IReferenceDictionary referenceDictionary);
    }
}
