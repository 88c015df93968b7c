using System;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;

namespace Tortetra.Conversion.Contracts.Attributes
{
    /// <summary>
    /// Prepares the Nordevan class identifiers of a set of types.
    /// </summary>
    public interface INordevanClassGuidPreparator
    {
        NordevanGuids PrepareGuids(IEnumerable<Type> data);
    }
}
