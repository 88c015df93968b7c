/*
 * Reads an object's layer name, giving null when the object is null or is not a layered object.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanObject;

namespace DraneNia.JalvaVex.Conversion.Implementation.NordevanObject;

internal sealed class NordevanObjectService : INordevanObjectService, IJalvaVexService
{
    public string? ReadNordevanLayerName(INordevanObject? elem)
    {
        return (elem as IHasLayer)?.Layer;
    }
}
