/*
 * Contract for building, from a NordevanModel, the read-only list of point connections used as
 * internal nodes during import.
 */
using GarveNor.Mappers;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils
{
    public interface INordevanInternalNodesHelper
    {
        IReadOnlyList<NordevanStructuralPointConnectionAsInternalNode> CreateInternalNodesForImport(NordevanModel nordevanModel);
    }
}
