using System;

namespace ModelExchanger.Tortetra.Conversion.Contracts.Services
{
    /// <summary>
    /// Finds the analysis data model type that corresponds to a Nordevan type.
    /// </summary>
    public interface ICorrespondingTypeService
    {
        Type CorrespondingAdmTypeForNordevanType(Type nordevanType);
    }
}
