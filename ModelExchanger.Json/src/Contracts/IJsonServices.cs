using System.IO;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.Json.Conversion.Contracts
{
    /// <summary>
    /// Reads an analysis model from its JSON form.
    /// </summary>
    public interface IJsonImportService
    {
        AnalysisModel Import(Stream stream);
    }

    /// <summary>
    /// Writes an analysis model in its JSON form.
    /// </summary>
    public interface IJsonExportService
    {
        void Export(AnalysisModel model, Stream stream);
    }
}
