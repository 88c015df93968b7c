using System;

namespace ModelExchanger.Tortetra.DataAccess.Contracts
{
    /// <summary>
    /// Reads the main program's class identifier that a Nordevan class carries.
    /// </summary>
    public interface INordevanAttributeService
    {
        /// <summary>
        /// Guid.Empty for a type without one.
        /// </summary>
        Guid FindNordevanClassGuid(Type typeForJob);
    }
}
