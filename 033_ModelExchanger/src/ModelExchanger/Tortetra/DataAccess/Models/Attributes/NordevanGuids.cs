/*
 * Two-way lookup between types and Guids, held as two separate dictionaries that callers must fill
 * in step.
 */
using System;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes
{
    public class NordevanGuids
    {
        public Dictionary<Type, Guid> TypeForGuid { get; set; } = new Dictionary<Type, Guid>();

        public Dictionary<Guid, Type> GuidForType { get; set; } = new Dictionary<Guid, Type>();
    }
}
