/*
 * Steps on whole Nordevan models: adding internal nodes from a source model to a target, preparing
 * a model for import, putting its elements in order, and giving a queue of types for Tortetra.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using DraneNia.JalvaVex.Conversion.Contracts.Storey;

namespace DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils
{
    /// <summary>
    /// The contract of the NordevanModelService service.
    /// </summary>
    public interface INordevanModelService
    {
        /// <summary>
        /// Every model parameter and return value is nullable, so null may go in and come out.
        /// </summary>
        NordevanModel? AddInternalNodes(NordevanModel? target, NordevanModel? source);
        /// <summary>
        /// Returns a Queue, so types come out in the order they were queued.
        /// </summary>
        Queue<Type> GetDependencyTreeForTortetra();
        NordevanModel? PrepareModelForImport(NordevanModel? nordevanModel);
        NordevanModel? PutElementsInOrder(NordevanModel? nordevanModel);
    }
}
