using System.Collections.Generic;
using System.IO;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.Json.Conversion.Contracts
{
    /// <summary>
    /// Reads an analysis model from its JSON form.
    /// </summary>
    public interface IJsonImportService
    {
        AnalysisModel Import(Stream stream);

        AnalysisModel Import(string json);

        /// <summary>
        /// The objects of the JSON text, their references pointed at the model's objects of the same Id.
        /// </summary>
        IReadOnlyCollection<IAnalysisObject> Import(string json, AnalysisModel model);
    }

    /// <summary>
    /// Writes an analysis model in its JSON form.
    /// </summary>
    public interface IJsonExportService
    {
        void Export(AnalysisModel model, Stream stream);

        string Export(AnalysisModel model);

        /// <summary>
        /// The JSON text of some objects, with the objects they refer to.
        /// </summary>
        string Export(IReadOnlyList<IAnalysisObject> items);
    }
}
