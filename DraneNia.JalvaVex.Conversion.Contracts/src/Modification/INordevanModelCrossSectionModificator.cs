/*
 * Two passes over a Nordevan model's cross-sections, each steered by a function the caller
 * supplies.
 */
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using System;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Contracts.Modification
{
    /// <summary>
    /// The contract of the NordevanModelCrossSectionModificator service.
    /// </summary>
    public interface INordevanModelCrossSectionModificator
    {
        /// <summary>
        /// ruleMapperFunc maps one string to another string.
        /// </summary>
        void ModifyCssForMapping(DataModelDataAccess.NordevanModel model, Func<string, string> ruleMapperFunc);
        /// <summary>
        /// coreFormCodeMapper may return null, as FormCode? allows, for a string it cannot map.
        /// </summary>
        void ModifyCssForExport(DataModelDataAccess.NordevanModel model, Func<string, FormCode?> coreFormCodeMapper);
    }
}
