/*
 * Default update strategy: elements are flagged for deletion during update, and the type is None;
 * subclasses change both through the protected setters.
 */
using System;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <inheritdoc/>
    public class UpdateStrategyData : IUpdateStrategyData
    {
        /// <inheritdoc/>
        public virtual Guid GetUpdateGuid(Guid containerGuid)
        {
            // The container GUID is returned unchanged unless a subclass overrides this virtual
            // method.
            return containerGuid;
        }

        /// <inheritdoc/>
        public bool IsElementForDeleteDuringUpdate { get; protected set; } = true;

        /// <inheritdoc/>
        public UpdateStrategyType UpdateStrategyType { get; protected set; } = UpdateStrategyType.None;
    }
}
