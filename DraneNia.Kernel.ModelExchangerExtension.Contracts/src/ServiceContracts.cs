using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.BimPlus.Client.Models;

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.Export
{
    /// <summary>
    /// Prepares the objects of one kind for an export: skips them, or filters their results.
    /// </summary>
    public interface IExportItemPreparer
    {
        bool IsResponsible(IAnalysisObject admItem);

        bool IsSkipElement(ExportSetting setting, IAnalysisObject admItem);

        void HandleItem(ExportSetting setting, IAnalysisObject admItem);
    }

    /// <summary>
    /// Builds the model to export from a model and the export setting.
    /// </summary>
    public interface IExportModelPreparer
    {
        AnalysisModel PrepareModel(AnalysisModel model, ExportSetting setting);
    }

    /// <summary>
    /// Choosing loads and result types for an export.
    /// </summary>
    public interface IExportSelectionExtensions
    {
        void PrepareDefaultLoadItems(ResultExportSetting setting, AnalysisModel model);

        void PrepareDefaultForBimExchange(ResultExportSetting setting);

        void SetAllSelected(ResultExportSetting setting);

        void SetSelectionAll(ResultExportSetting setting, ExportLoadType loadType, bool isSelection);

        void SelectItem(ResultExportSetting setting, Guid id);

        void SetCalculationOk(ResultExportSetting setting);

        bool IsSelected(ResultExportSetting setting, ResultType item);

        bool IsNodeDisplacementSelected(ResultExportSetting setting);

        bool IsInternalForceSelected(ResultExportSetting setting);

        bool IsDeformationsSelected(ResultExportSetting setting);

        bool CanAnyResultBeExported(ResultExportSetting setting);

        bool IsAllSelectedCalculated(ResultExportSetting setting);

        bool IsAnyLoadSelected(ResultExportSetting setting);

        long SelectedCount(ResultExportSetting setting);

        long SelectedCalculatedCount(ResultExportSetting setting);

        IList<Type> GetZeroDExportTypes(ResultExportSetting setting, Type nordevanStructuralPointConnection);

        IList<Type> GetOneDExportTypes(ResultExportSetting setting, Type nordevanStructuralCurveMember, Type nordevanStructuralCurveMemberRib);
    }

    /// <summary>
    /// Counts the elements of a results export as they are done and reports the progress.
    /// </summary>
    public interface IResultProgressMaker
    {
        long ProgressAfterHits { get; set; }

        Action<ResultProgressPayload> ProgressAction { get; set; }

        void PrepareDefault(ExportSetting setting, Func<Type, long> elementCountFunc, Type nordevanStructuralPointConnection, Type nordevanStructuralCurveMember, Type nordevanStructuralCurveMemberRib);

        void AddOneFinished();

        void ProgressResultsExportError(Exception managed, string native);

        void FinishProgress();
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc
{
    /// <summary>
    /// A service of the model exchanger, created on first use.
    /// </summary>
    public interface IProxyService<out TService> where TService : class
    {
        TService GetServiceProxy();
    }

    public interface IProxyServiceAdm<out TService> : IProxyService<TService> where TService : class
    {
    }

    public interface IProxyServiceJson<out TService> : IProxyService<TService> where TService : class
    {
    }

    public interface IProxyServiceExcel<out TService> : IProxyService<TService> where TService : class
    {
    }

    public interface IProxyServiceBimPlus<out TService> : IProxyService<TService> where TService : class
    {
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules
{
    /// <summary>
    /// Cross-section and material renaming rules, kept as a worksheet or a JSON file.
    /// </summary>
    public interface IMappingRulesStorageService
    {
        void AddRuleCrossSectionDirect(MappingRulesStorage storage, string source, string mapped);

        void AddRuleCrossSection(MappingRulesStorage storage, MappingRule rule);

        string GetRuleCrossSection(MappingRulesStorage storage, string rule);

        void WriteExcelCrossSectionRules(MappingRulesStorage storage, string fileName);

        void WriteExcelCrossSectionRules(MappingRulesStorage storage, Stream excelStream);

        void ReadExcelCrossSectionRules(MappingRulesStorage storage, string fileName);

        void ReadExcelCrossSectionRules(MappingRulesStorage storage, Stream excelStream);

        void WriteJsonRules(MappingRulesStorage storage, string fileName);

        MappingRulesStorage ReadJsonRules(string fileName);

        MappingRulesJsonStorage Convert(MappingRulesStorage storage);

        MappingRulesStorage Convert(MappingRulesJsonStorage storage);
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf
{
    /// <summary>
    /// The SAF versions offered for an export.
    /// </summary>
    public interface ISafVersionService
    {
        IReadOnlyList<Version> GetSupportedVersions();

        IReadOnlyList<Version> GetAllVersions();
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.Services
{
    /// <summary>
    /// Sends a model to BIM+.
    /// </summary>
    public interface ICoreToBimPlusService
    {
        Task<ExchangeResult> ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo, RevisionInfo revisionInfo = null);

        CoreToBimPlusConfiguration ConfigurationProperties { get; }

        /// <summary>
        /// Exports the model; a failure comes back as Error with its message.
        /// </summary>
        Task<ExchangeResult> ExportToBimPlus(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo, ExportSetting exportSetting, string startDirectory, CancellationToken cancellationToken);

        /// <summary>
        /// As ExportToBimPlus; when checking, a model whose objects of one kind share a name is not exported and
        /// comes back as InvalidChange with the names in its message.
        /// </summary>
        Task<ExchangeResult> ExportToBimPlusCheckDuplicatedNames(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo, ExportSetting exportSetting, string startDirectory, CancellationToken cancellationToken, bool isCheckingDuplicatedNames);

        Task FixRevisionAfterExportAsync(Guid? divisionId, RevisionInfo revisionInfo, Func<Guid, CancellationToken, Task<BimPlusApiRevision[]>> getDivisionRevisionsFunc, Func<Guid, string, string, CancellationToken?, Task> updateRevisionInfo);
    }

    /// <summary>
    /// Writes a model as a SAF file.
    /// </summary>
    public interface ICoreToExcelFileService
    {
        ExchangeResult WriteExcel(AnalysisModel source, string destinationPath);

        ExchangeResult WriteExcelInVersion(AnalysisModel source, string destinationPath, Version targetVersion);
    }

    /// <summary>
    /// Writes a model as ADM JSON.
    /// </summary>
    public interface ICoreToJsonFileService
    {
        ExchangeResult WriteJson(AnalysisModel source, string destinationPath);
    }

    /// <summary>
    /// Reads a SAF file into a model.
    /// </summary>
    public interface IExcelToCoreFileService
    {
        ExchangeCoreResult ReadExcel(string fileName);
    }

    /// <summary>
    /// Reads ADM JSON into a model.
    /// </summary>
    public interface IJsonToCoreFileService
    {
        ExchangeCoreResult ReadJson(string fileName);
    }

    /// <summary>
    /// The model exchanger's modules (ADM, JSON, Excel, BIM+), each booted once, and their services.
    /// </summary>
    public interface IModelExchangerService
    {
        TService GetServiceAdm<TService>() where TService : class;

        TService GetServiceJson<TService>() where TService : class;

        TService GetServiceJson<TService>(bool shouldCreateNewScope) where TService : class;

        TService GetServiceExcel<TService>() where TService : class;

        TService GetServiceBimPlus<TService>() where TService : class;

        IScopedServiceProvider GetExcelScope();

        IScopedServiceProvider GetExcelRecreatedScope();
    }
}
