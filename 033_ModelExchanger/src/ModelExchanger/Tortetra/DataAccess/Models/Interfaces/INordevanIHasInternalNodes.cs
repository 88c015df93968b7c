/*
 * Named element with an id that exposes its internal nodes as a read-only list of point
 * connections, which the setter replaces as a whole.
 */
using System.Collections.Generic;
using GarveNor;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{

    public interface INordevanIHasInternalNodes : INordevanObject, IHasName, IHasId
    {
        IReadOnlyList<NordevanStructuralPointConnection> InternalNodes { get; set; }
    }
}
