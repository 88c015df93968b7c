using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Json.Conversion.Contracts;
using Newtonsoft.Json;

namespace ModelExchanger.Json.Conversion.Implementation
{
    /// <summary>
    /// The model is written as the list of its objects; an object that another one refers to stands once and
    /// is referred to by its "$id" after that.
    /// </summary>
    public sealed class JsonExportService : IJsonExportService
    {
        public void Export(AnalysisModel model, Stream stream)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(stream, nameof(stream));
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
            {
                JsonSerializer.Create(AdmJsonSerializer.CreateSettings()).Serialize(writer, model.ToList(), typeof(List<IAnalysisObject>));
            }
        }
    }

    public sealed class JsonImportService : IJsonImportService
    {
        private readonly IAnalysisModelService modelService;

        public JsonImportService(IAnalysisModelService modelService)
        {
            this.modelService = Guard.IsNotNull(modelService, nameof(modelService));
        }

        /// <summary>
        /// The model read is validated, so its Errors and Warnings tell of missing references.
        /// </summary>
        public AnalysisModel Import(Stream stream)
        {
            Guard.IsNotNull(stream, nameof(stream));
            List<IAnalysisObject> items;
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                items = (List<IAnalysisObject>)JsonSerializer.Create(AdmJsonSerializer.CreateSettings()).Deserialize(reader, typeof(List<IAnalysisObject>));
            }

            var model = new AnalysisModel();
            modelService.AddItemsToModel(model, items ?? new List<IAnalysisObject>());
            modelService.ValidateModel(model);
            return model;
        }
    }
}
