/*
 * Turns analysis results into ADM result objects and adds them to the given ADM model. The
 * preprocessor runs first: it returns the surface-edge dictionary and the results that survive
 * preprocessing. Each surviving result is then mapped and added to the model one at a time.
 */
using AutoMapper.Internal;
using GarveNor.FluentValidation;
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  public sealed class NordevanResultExport : INordevanResultsExport
  {
    private readonly IObjectMapper mapper;
    private readonly IAnalysisModelService modelService;
    private readonly INordevanResultExportPreProcessor preProcessor;

    public NordevanResultExport(IObjectMapper mapper, IAnalysisModelService modelService, INordevanResultExportPreProcessor preProcessor)
    {
      this.mapper = mapper;
      this.modelService = modelService;
      this.preProcessor = preProcessor;
    }

    public void ExportResults(IReadOnlyList<INordevanResult> resultsFromJalvaVex, AnalysisModel admModel, IReferenceDictionary referenceDictionary)
    {
      //PreProcess
      var (dictionary, processedResults) = preProcessor.Process(resultsFromJalvaVex, referenceDictionary);
      
      // This is shared state on the mapper, so it must be set before the loop for every Map call
      // to see it.
      mapper.ReferenceDictionary = referenceDictionary;

      //map all results
      foreach (var tortetraResult in processedResults)
      {
        // The surface-edge dictionary is passed with each call under this exact key, and the
        // mapping side must look it up by the same string.
        var admResult = mapper.Map<IResultAnalysisObject>(tortetraResult, 
          objects => objects.Add("InternalForcesOn2DEdgeMapping", dictionary));

        modelService.AddItemToModel(admModel, admResult);
      }
    }
  }
}
