/*
 * Takes a list of structural storeys, which may be null, and returns a list of storeys.
 */
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Storey;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Contracts.Storey
{
    /// <summary>
    /// The contract of the NordevanStoreyService service.
    /// </summary>
    public interface INordevanStoreyService
    {
        /// <summary>
        /// The input is nullable while the return type is not.
        /// </summary>
        IList<NordevanStructuralStorey> PrepareStoreyList(IList<NordevanStructuralStorey>? storeyList);
    }
}
