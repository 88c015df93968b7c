/*
 * Reads a layer name from a Nordevan object; both the object and the returned name may be null.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanObject;

namespace DraneNia.JalvaVex.Conversion.Contracts.NordevanObject
{
    /// <summary>
    /// The contract of the NordevanObjectService service.
    /// </summary>
    public interface INordevanObjectService
    {
        string? ReadNordevanLayerName(INordevanObject? elem);
    }
}
