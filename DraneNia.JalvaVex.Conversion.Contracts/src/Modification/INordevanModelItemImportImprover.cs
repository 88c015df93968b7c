using DataModelDataAccess;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Contracts.Modification
{
    /// <summary>
    /// One improvement of an imported model (load cases, free point and curve loads); the import improver runs
    /// them all.
    /// </summary>
    public interface INordevanModelItemImportImprover
    {
        NordevanModelImproveItemResult Run(NordevanModel model);
    }
}
