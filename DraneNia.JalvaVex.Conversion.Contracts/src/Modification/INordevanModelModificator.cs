/*
 * Adjustments of a Nordevan model in both directions: an import step driven by a context object
 * that returns a result, and an export step that returns nothing and works on the model passed in.
 */
using System.IO;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Contracts.Store;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Contracts.Modification
{
    /// <summary>
    /// The contract of the NordevanModelModificator service.
    /// </summary>
    public interface INordevanModelModificator
    {
        /// <summary>
        /// Everything the import needs travels in the context, and the caller reads the outcome
        /// from NordevanModelModificatorResult.
        /// </summary>
        NordevanModelModificatorResult HandleImport(NordevanModelModificatorImportContext context);
        void HandleExport(DataModelDataAccess.NordevanModel model);
    }
}
