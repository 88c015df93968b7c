/*
 * Test helpers for moving analysis models between JSON, Excel and Nordevan form. The Create and
 * Assert pair writes marker values into a model loaded from Excel and checks them after a round
 * trip. Both use the same fixed Guid literal, so any value the Create pass writes can be compared
 * in the Assert pass. The exclusion methods build a Nordevan model without ignored object types
 * and with exactly one model-information object. That model is then exchanged to ADM and written
 * to Excel, stopping at the first step whose status is not Ok.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using System;
using System.Linq;
using DataModelDataAccess;
using DraneNia.JalvaVex.Conversion.Contracts.IntegrationUtils;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using SModel = ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.JalvaVex.Conversion.Implementation.IntegrationUtils
{
    internal class IntegrationUtils : IIntegrationUtils, IJalvaVexService
    {
        private readonly IUpdateDeleteExcludeService updateExclude;
    private readonly IExchangeNordevanToAdm exchangeNordevanToAdm;

    private readonly ICoreToExcelFileService coreToExcel;
    private readonly IExcelToCoreFileService excelToCore;
    private readonly IJsonToCoreFileService jsonToCore;
    private readonly ModelExchanger.AnalysisDataModel.Contracts.IAnalysisModelService modelService;
    private readonly IAnalysisModelInfo info;

    public IntegrationUtils(IUpdateDeleteExcludeService updateExclude, IExchangeNordevanToAdm exchangeNordevanToAdm,
        ICoreToExcelFileService coreToExcel, IExcelToCoreFileService excelToCore,
        IJsonToCoreFileService jsonToCore, IProxyServiceNordevan<ModelExchanger.AnalysisDataModel.Contracts.IAnalysisModelService> modelService,
        IAnalysisModelInfo info)
    {
        // Guard.IsNotNull returns its argument, so each dependency is checked and assigned in one
        // step and a null injection fails at construction. The analysis model service is taken
        // from the proxy rather than stored as the proxy itself.
        this.modelService = Guard.IsNotNull(modelService, nameof(modelService)).GetServiceProxy();
        this.jsonToCore = Guard.IsNotNull(jsonToCore, nameof(jsonToCore));
        this.info = Guard.IsNotNull(info, nameof(info));
        this.excelToCore = Guard.IsNotNull(excelToCore, nameof(excelToCore));
        this.coreToExcel = Guard.IsNotNull(coreToExcel, nameof(coreToExcel));
        this.exchangeNordevanToAdm = Guard.IsNotNull(exchangeNordevanToAdm, nameof(exchangeNordevanToAdm));
        this.updateExclude = Guard.IsNotNull(updateExclude, nameof(updateExclude));
    }

    public bool IsCoreModelWithResults(string admJsonFileFullPath)
    {
        // The path must name an existing file. The JSON is then read into a model, and that model
        // is asked whether it carries results.
        Guard.IsExistingFile(admJsonFileFullPath, nameof(admJsonFileFullPath));
        var result = jsonToCore.ReadJson(admJsonFileFullPath);
        return info.AreResults(result);
    }

    public bool CreateSafWithNotSupportedAttributes(string sourceFile , string destinationFile )
    {
        Guard.IsExistingFile(sourceFile, nameof(sourceFile));
        Guard.IsNotNullOrWhiteSpace(destinationFile, nameof(destinationFile));

        var result = excelToCore.ReadExcel(sourceFile);

        // A failed Excel read returns false before anything is written to destinationFile.
        if (result.Status != AdmChangeStatus.Ok)
        {
            return false;
        }

        Guid parentId = Guid.Parse("ae427cc1-b4f1-490d-9880-3b70cd5ef727");
        // Every object in the model that has a ParentId property gets the Guid, and every object
        // with StructuralName gets its string form. Objects without the property are skipped.
        SetPropertyForModel(result.Model, parentId, "ParentId");
        SetPropertyForModel(result.Model, parentId.ToString(), "StructuralName");
        result.Model.ModelInformation.LocalCoordinateSystem = LocalCoordinateSystem.Local;

        var strucSection = result.Model.OfType<StructuralGeneralCrossSection>();
        foreach (var item in strucSection)
        {
            // Reflection finds a property called Name on the definition's runtime type and sets
            // it. For example, a section named CS1 gets definition name CS1_test. A null
            // Definition is skipped.
            var name = item.Definition?.GetType().GetProperties().FirstOrDefault(property => property.Name == "Name");
            name?.SetValue(item.Definition, $"{item.Name}_test");
        }

        // The modified model is validated before it is written, and the write result's status
        // decides the return value.
        modelService.ValidateModel(result.Model);
        var resultSaf = coreToExcel.WriteExcel(result.Model, destinationFile);

        return resultSaf.Status == AdmChangeStatus.Ok;
    }

    public bool AssertModelNotSupportedAttributes(AnalysisModel? model)
    {
        // This single test covers both a null model and a model that fails IsModelValid.
        if (model?.IsModelValid() != true)
        {
            return false;
        }

        Guid parentId = Guid.Parse("ae427cc1-b4f1-490d-9880-3b70cd5ef727");
        // Only ParentId is compared here, against the same Guid literal used by the Create pass.
        if (!AssertPropertyForModel(model,parentId, "ParentId"))
        {
            return false;
        }

        var strucSection = model.OfType<StructuralGeneralCrossSection>();
        foreach (var item in strucSection)
        {
            var name = item.Definition.Name;
            // This is the suffix rule from the Create pass. The method returns false at the first
            // section whose definition name differs.
            var expected = item.Name + "_test";
            if (name != expected)
            {
                return false;
            }
        }

        return true;
    }

    private void SetPropertyForModel(AnalysisModel model, object value, string propertyName)
    {
        foreach (var obj in model)
        {
            // The property is looked up by name on each object's runtime type. If the value's type
            // does not fit the property, reflection's SetValue throws.
            var name = obj.GetType().GetProperties().FirstOrDefault(property => property.Name == propertyName);
            name?.SetValue(obj, value);
        }
    }

    private bool AssertPropertyForModel(AnalysisModel model, object expected, string propertyName)
    {
        foreach (var obj in model)
        {
            var name = obj.GetType().GetProperties().FirstOrDefault(property => property.Name == propertyName);
            // Objects that lack the property are ignored, so an empty model returns true. A boxed
            // Guid compares by value through Equals.
            if (name != null && !expected.Equals(name.GetValue(obj)))
            {
                return false;
            }
        }
        return true;
    }



    public NordevanModelInformation PrepareNordevanModelInformation(ISet<IgnoredObject> elements, ISet<IgnoredGroups> elementsGroups)
        {
            // Each call produces a new random Id. Both sets are required to be non-null.
            NordevanModelInformation result = new NordevanModelInformation()
            {
                Name = $"Model data",
                Id = Guid.NewGuid(),
                IgnoredObjects = Guard.IsNotNull(elements, nameof(elements)),
                IgnoredGroups = Guard.IsNotNull(elementsGroups, nameof(elementsGroups))
            };

            return result;
        }

        public NordevanModel PrepareModelExcluded(NordevanModel source, NordevanModelInformation modelInfo)
        {
            Guard.IsNotNull(source, nameof(source));
            // Filtering matches each object's exact runtime type against the set. A subclass of an
            // ignored type is kept unless it is listed itself.
            ISet<Type> ignored = updateExclude.Prepare(modelInfo);
            NordevanModel sourceExcluded = new NordevanModel();

            foreach (var obj in source.AllObjects)
            {
                var type = obj.GetType();
                // Existing NordevanModelInformation objects are always dropped so that the model ends
                // up with exactly one, the modelInfo added below.
                if (!ignored.Contains(type) && type != typeof(NordevanModelInformation))
                {
                    sourceExcluded.Add(obj);
                }
            }

            sourceExcluded.Add(modelInfo);

            return sourceExcluded;
        }

        public bool PrepareModelExcludedToSaf(NordevanModel source, string destinationFile, NordevanModelInformation modelInfo)
        {
            NordevanModel sourceExcluded = PrepareModelExcluded(source, modelInfo);

            // The filtered model is converted to ADM. A non-Ok status returns false and no file is
            // written.
            ExchangeNordevanToCoreResult exchangedResult = exchangeNordevanToAdm.Exchange(new ExchangeNordevanToCoreContext(sourceExcluded));

            if (exchangedResult.Status != AdmChangeStatus.Ok)
            {
                return false;
            }
            ExchangeResult resultSaf = coreToExcel.WriteExcel(exchangedResult.Model, destinationFile);

            return resultSaf.Status == AdmChangeStatus.Ok;
        }

        public void MoveGeometryForLoadIntegrationTest(NordevanModel source)
        {
            // The `as` cast yields the point connections from the dependency model so that their Y
            // can be set by name.
            var clines = Guard.IsNotNull(source, nameof(source)).DependencyModel
                .GetElements(typeof(SModel.NordevanStructuralPointConnection))
                .Select(elem => elem as SModel.NordevanStructuralPointConnection).ToList();

            // Both beam points go to Y=50, slabs 01 and 02 go to 60, and slabs 03 and 04 go to 80.
            SetY(clines, 50, "Load_Exclude_Beam_01");
            SetY(clines, 50, "Load_Exclude_Beam_02");
            SetY(clines, 60, "Load_Exclude_Slab_01");
            SetY(clines, 60, "Load_Exclude_Slab_02");
            SetY(clines, 80, "Load_Exclude_Slab_03");
            SetY(clines, 80, "Load_Exclude_Slab_04");
        }

        private void SetY(IList<SModel.NordevanStructuralPointConnection> points, double value, string name)
        {
            // First throws InvalidOperationException when no point has the name. If several share
            // it, only the first one is moved.
            points.First(elem => elem.Name == name).Y = value;
        }

    }
}
