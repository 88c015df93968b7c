/*
 * A single pass over an imported Nordevan model that returns a NordevanModelImproveResult; the
 * integration module registers three item improvers beside it.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Contracts.Modification
{
    /// <summary>
    /// The contract of the NordevanModelImportImprover service.
    /// </summary>
    public interface INordevanModelImportImprover
    {
        NordevanModelImproveResult Run(DataModelDataAccess.NordevanModel model);
    }
}
