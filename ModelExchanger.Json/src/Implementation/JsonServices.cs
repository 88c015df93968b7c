/*
 * Converts analysis models and object lists to and from JSON with AdmJsonSerializer's settings.
 * Export writes a model as a flat list of its objects, with shared objects written once and
 * referenced after that. Import either builds a new, validated model from such a list through the
 * model service, or re-points references of the read objects at objects of an existing model
 * through the reference fixer. The stream methods use UTF-8 and leave the caller's stream open.
 */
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
            // UTF8Encoding(false) writes no byte order mark. leaveOpen keeps the caller's stream
            // open, and disposing the writer flushes the JSON into it.
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
            {
                // The declared element type is the interface, so TypeNameHandling.Auto writes a
                // $type for each object, which import needs to create the concrete classes.
                JsonSerializer.Create(AdmJsonSerializer.CreateSettings()).Serialize(writer, model.ToList(), typeof(List<IAnalysisObject>));
            }
        }

        public string Export(AnalysisModel model)
        {
            Guard.IsNotNull(model, nameof(model));
            // Goes through the list overload, so the string matches what the stream overload
            // writes.
            return Export(model.ToList());
        }

        public string Export(IReadOnlyList<IAnalysisObject> items)
        {
            Guard.IsNotNull(items, nameof(items));
            return JsonConvert.SerializeObject(items.ToList(), typeof(List<IAnalysisObject>), AdmJsonSerializer.CreateSettings());
        }
    }

    public sealed class JsonImportService : IJsonImportService
    {
        private readonly IAnalysisModelService modelService;
        private readonly IAnalysisModelReferenceFixer referenceFixer;

        public JsonImportService(IAnalysisModelService modelService, IAnalysisModelReferenceFixer referenceFixer)
        {
            this.modelService = Guard.IsNotNull(modelService, nameof(modelService));
            this.referenceFixer = Guard.IsNotNull(referenceFixer, nameof(referenceFixer));
        }

        /// <summary>
        /// The model read is validated, so its Errors and Warnings tell of missing references.
        /// </summary>
        public AnalysisModel Import(Stream stream)
        {
            Guard.IsNotNull(stream, nameof(stream));
            List<IAnalysisObject> items;
            // Byte order marks are honoured, so UTF-16 input with a BOM also reads; leaveOpen
            // keeps the stream open.
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                // The JSON text null yields a null list, which ToModel turns into an empty model.
                items = (List<IAnalysisObject>)JsonSerializer.Create(AdmJsonSerializer.CreateSettings()).Deserialize(reader, typeof(List<IAnalysisObject>));
            }

            return ToModel(items);
        }

        public AnalysisModel Import(string json)
        {
            Guard.IsNotNull(json, nameof(json));
            return ToModel(Read(json));
        }

        /// <summary>
        /// A referenced object that the model lacks stays as it was read.
        /// </summary>
        public IReadOnlyCollection<IAnalysisObject> Import(string json, AnalysisModel model)
        {
            Guard.IsNotNull(json, nameof(json));
            Guard.IsNotNull(model, nameof(model));
            var items = Read(json);
            // The lookup searches the model linearly by Id each time the fixer asks for one.
            referenceFixer.FixReferences(items, id => model.FirstOrDefault(item => item.Id == id));
            return items;
        }

        private static List<IAnalysisObject> Read(string json)
        {
            // JSON null yields an empty list instead of null.
            return JsonConvert.DeserializeObject<List<IAnalysisObject>>(json, AdmJsonSerializer.CreateSettings()) ?? new List<IAnalysisObject>();
        }

        private AnalysisModel ToModel(List<IAnalysisObject> items)
        {
            var model = new AnalysisModel();
            // All items are added before validation, so a reference to an object later in the list
            // is not reported as missing.
            modelService.AddItemsToModel(model, items ?? new List<IAnalysisObject>());
            modelService.ValidateModel(model);
            return model;
        }
    }
}
