using ModelExchanger.AnalysisDataModel.Models;
using TORTETRA.OpenAPI.Results;
using TORTETRA.OpenAPI.Utils;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;

namespace Tortetra.OpenApiRunner.Core.Implementation.Results
{
    /// <summary>
    /// Reads a kind of results of a calculated project for the members of the exchange model, and writes them
    /// into that model.
    /// </summary>
    public interface IResultReader
    {
        OpenApiE2EResults ReadResults(ResultConfigJson resultConfig, ResultsAPI resultsApi, AnalysisModel model);

        void AddResultsToAdm(OpenApiE2EResults resultsTortetra, AnalysisModel model);
    }
}
