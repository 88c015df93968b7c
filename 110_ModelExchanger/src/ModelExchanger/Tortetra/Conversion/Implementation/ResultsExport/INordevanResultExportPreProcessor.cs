/*
 * Contract for preparing the JalvaVex results for export. It returns a read-only SurfaceEdge
 * dictionary together with the processed result list.
 */
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface INordevanResultExportPreProcessor
    {
        (IReadOnlyDictionary<string, SurfaceEdge> dictionary, IReadOnlyList<INordevanResult> processedResults) Process(IReadOnlyList<INordevanResult> resultsFromJalvaVex, IReferenceDictionary referenceDictionary);
    }
}
