using System;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Interface to declare Create Strategy
    /// </summary>
    public interface ICreateStrategyData
    {
        /// <summary>
        /// Gets the Create Strategy
        /// </summary>
        CreateStrategyType Strategy { get; }

        /// <summary>
        /// Gets the CreateGuid
        /// <para>If StrategyType not <see cref="CreateStrategyType.None"/> the strategy is used to properly define the GUID for the new element.</para>
        /// </summary>
        Guid GetCreateGuid(Guid containerGuid);
    }
}
