/*
 * Carries the outcome of an export: the model of accepted objects, a separate model of excluded
 * ones, exchange information, any captured export exception, and a flag about excluded non-uniform
 * generated surface loads. ExcludedElements turns the excluded model into readable text.
 */
using System;
using System.Linq;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using static DataModelConversion.ConversionUtils.Export.NordevanProcessedCache;
namespace DataModelConversion.ConversionUtils.Export
{
    public class MappingResultExportTortetraToNordevan
    {
        public NordevanModel ModelExcluded { get; set; } = new NordevanModel();
        public NordevanModel Model { get; set; } = new NordevanModel();
        public AdmModelExchangeInformation ExchangeInformation { get; set; } = new AdmModelExchangeInformation();
        public ExportTortetraToNordevanException? ExportException { get; set; } = null;
        public bool ExcludedNonUniformDistributionObjectsOfTypeGeneratedSurfaceLoads { get; set; } = false;
        public string ExcludedElements()
        {
			// A null excluded model, a null object list or an empty list all return an empty
			// string.
			if (ModelExcluded?.AllObjects?.Any() != true)
            {
                return string.Empty;
            }
            string excludedElementsString = $"Excluded items:";
            excludedElementsString += Environment.NewLine;

            // Each object adds a Name line and a Type line. A null object prints NULL and NO TYPE.
            foreach (INordevanObject excludedElement in ModelExcluded.AllObjects)
            {
                excludedElementsString += "Name: ";
                excludedElementsString += excludedElement?.Name ?? "NULL";
                excludedElementsString += Environment.NewLine;
                excludedElementsString += "Type: ";
                excludedElementsString += excludedElement?.GetType()?.ToString() ?? "NO TYPE";
                excludedElementsString += Environment.NewLine;

            }

            return excludedElementsString;
        }
    }
}
