/*
 * Turns ignored object types, ignored groups or a whole model information into a set of CLR types,
 * and takes a list of data server containers, passed as itemsForDelete, through that model
 * information to give containers or items.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.Conversion.Contracts.ModelInfo;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow
{
    /// <summary>
    /// The contract of the UpdateDeleteExcludeService service.
    /// </summary>
    public interface IUpdateDeleteExcludeService
    {
        /// <summary>
        /// Three overloads chosen by argument type; a bare null argument matches all three and does
        /// not compile without a cast to pick one.
        /// </summary>
        ISet<Type> Prepare(ISet<IgnoredObject>? elementsTypes);
        ISet<Type> Prepare(ISet<IgnoredGroups>? elementsGroups);
        ISet<Type> Prepare(NordevanModelInformation? modelInformation);
        /// <summary>
        /// Both take the same arguments; RemoveExcluded returns containers and RemoveExcludedItems
        /// returns INordevanDataServerItem entries.
        /// </summary>
        IList<INordevanDataServerContainer> RemoveExcluded(IList<INordevanDataServerContainer>? itemsForDelete, NordevanModelInformation? modelInformation);
        IList<INordevanDataServerItem> RemoveExcludedItems(IList<INordevanDataServerContainer>? itemsForDelete, NordevanModelInformation? modelInformation);
    }
}
