/*
 * Converts a Nordevan model into an analysis model. Export clears the mapper's references, creates
 * colors and maps subsoils to seed the references. It then runs the base class's generic
 * conversion, which takes objects per type through ObjectsForTypeCallBack and adds them through
 * AddObjectCallBack. A valid result then receives the exported results, is moved into the
 * requested local coordinate system, optionally gets areas and lengths calculated, and is
 * validated. PrepareErrorMessage rewords conversion failures so they name duplicate Ids or
 * validation errors.
 */
using GarveNor.CodeContracts;
using GarveNor.FluentValidation;
using GarveNor.Helpers;
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport;
using ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Tortetra.Conversion.Implementation.ImportExportUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Implementation
{
    public sealed class NordevanExport : NordevanExportImportBase<INordevanObject, IAnalysisObject, NordevanModel, AnalysisModel>, INordevanExport
    {
        private readonly INordevanResultsExport resultExport;
        private readonly INordevanModelColorService colorService;
        private readonly IAnalysisModelService modelService;
        private readonly IAnalysisModelLocalCoordinateSystemTransformationService lcsTransformationService;
        private readonly IAreaCalculationService areaCalculationService;
        private readonly ILengthCalculationService lengthCalculationService;

        public NordevanExport(IObjectMapper mapper, IDependsOnAttributeHelper dependsOnAttributeHelper, 
            IAnalysisModelService modelService, INordevanModelColorService colorService, IAnalysisModelLocalCoordinateSystemTransformationService lcsTransformationService,
            IAreaCalculationService areaCalculationService, ILengthCalculationService lengthCalculationService,
            INordevanResultsExport resultExport) : base(mapper, dependsOnAttributeHelper)
        {
            this.resultExport = resultExport;
            this.modelService = modelService.IsNotNull(nameof(modelService));
            this.areaCalculationService = areaCalculationService.IsNotNull(nameof(areaCalculationService));
            this.lengthCalculationService = lengthCalculationService.IsNotNull(nameof(lengthCalculationService));
            this.colorService = colorService.IsNotNull(nameof(colorService));
            this.lcsTransformationService = lcsTransformationService.IsNotNull(nameof(lcsTransformationService));
        }

        public AnalysisModel Export(NordevanModel nordevanModel)
        {
            // Uses the global local coordinate system; the area and length flags keep whatever
            // defaults the configuration has.
            return Export(nordevanModel, new NordevanExportConfiguration {LocalCoordinateSystem = LocalCoordinateSystem.Global});
        }

        public AnalysisModel Export(NordevanModel nordevanModel, NordevanExportConfiguration configuration)
        {
            // Clearing first keeps references from an earlier export from resolving objects of
            // this model.
            Mapper.ClearReferencesMap();
            colorService.CreateColors(nordevanModel);
            foreach (var subsoil in nordevanModel.Subsoils)
            {
                // A null or empty C1Z is written back as "Linear" on the source subsoil itself, so
                // the input model is changed before mapping.
                subsoil.C1Z = string.IsNullOrEmpty(subsoil.C1Z) ? "Linear" : subsoil.C1Z;
                // Subsoils are mapped here, ahead of the other objects, only so they enter the
                // reference dictionary; the result is discarded and NordevanSubsoil is excluded from
                // the main conversion below.
                Mapper.Map<Subsoil>(subsoil);
            }

            var mappedModel = ConvertModel(nordevanModel);
            // An invalid model is returned as it is, without results, coordinate transformation,
            // calculations or the final validation.
            if (!mappedModel.IsModelValid()) {return mappedModel;}
            // Results are exported after conversion, so the reference dictionary already holds the
            // mapped objects they can point to.
            resultExport.ExportResults(nordevanModel.Results, mappedModel, Mapper.ReferenceDictionary);

            // The transformation runs before the optional area and length calculations, so those
            // calculations see the transformed model.
            lcsTransformationService.Transform(mappedModel, configuration.LocalCoordinateSystem);

            if (configuration.IsAreaCalculationUse)
            {
                areaCalculationService.CalculateAreas(mappedModel);
            }
            if (configuration.IsLengthCalculationUse)
            {
                lengthCalculationService.CalculateLengths(mappedModel);
            }

            // Validation runs last, after every change made to the model above.
            modelService.ValidateModel(mappedModel);
            return mappedModel;
        }

        #region Implementation

        protected override IEnumerable<INordevanObject> ObjectsForTypeCallBack(NordevanModel fromModel, Type analysisType)
        {
            // IsInstanceOfType also matches subclasses, so an object is returned for every
            // requested type it derives from; ToArray takes a snapshot of the matches.
            return fromModel.AllObjects.Where(analysisType.IsInstanceOfType).ToArray();
        }

        protected override void AddObjectCallBack(AnalysisModel toModel, IAnalysisObject data)
        {
            modelService.AddItemToModel(toModel, data);
        }

        protected override bool IsNordevanTypeExcluded(Type typeForJob)
        {
            // Subsoils are already mapped before ConvertModel, so they are skipped here in
            // addition to the base exclusions.
            return typeForJob == typeof(NordevanSubsoil) || base.IsNordevanTypeExcluded(typeForJob);
        }

        /// <summary>
        /// Builds the exception for a failed item. It checks first for objects in the target model
        /// sharing the item's Id, then for validation errors collected in the model, and otherwise
        /// falls back to the base message. The original exception is always kept as the inner
        /// exception.
        /// </summary>
        protected override Exception PrepareErrorMessage(INordevanObject fromItem, NordevanModel fromModel, AnalysisModel toModel, Exception ex)
        {
            var errorObjectWithDuplicateId = toModel.Where(x => x.Id == fromItem.Id);
            // Reuses the sequence when it is already an array, so the query is not enumerated
            // twice.
            var analysisObjects = errorObjectWithDuplicateId as IAnalysisObject[] ?? errorObjectWithDuplicateId.ToArray();
            if (analysisObjects.Any())
            {
                var msg = "Object with same Id already added " + fromItem?.Name + " " + Environment.NewLine;
                msg += "Following objects has same id !";
                foreach (var item in analysisObjects)
                {
                    // Each duplicate adds its name followed directly by its type name; for
                    // example, name B1 and type Member give the line B1Member.
                    msg += item?.Name + item?.GetType().Name;
                    msg += Environment.NewLine;
                }
                return new Exception(msg,ex);
            }

            if (toModel.Errors.Any())
            {
                var msg = "Validation errors" + Environment.NewLine;
                // After the single header line, every validation message of every error is
                // appended one after another.
                foreach (var item in toModel.Errors)
                {
                    foreach (IValidationMessage validationResult in item.ValidationResults)
                    {
                        msg += validationResult.ToString();
                    }
                }

                return new Exception(msg, ex);
            }

            return base.PrepareErrorMessage(fromItem, fromModel, toModel, ex);
        }

        #endregion
    }
}
