using System;
using GarveNor;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    /// <summary>
    /// Every object a NordevanModel holds: found by its Id and, per type, by its Name.
    /// </summary>
    public interface INordevanObject : IHasId, IHasName
    {
        new Guid Id { get; set; }

        new string Name { get; set; }

        int NordevanId { get; set; }
    }
}
