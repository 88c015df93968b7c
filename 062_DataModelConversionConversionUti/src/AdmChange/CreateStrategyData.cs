/*
 * Strategy markers for creating objects. The base class reports None and returns the container
 * guid unchanged from the overridable GetCreateGuid. The material and cross-section subclasses
 * only set their strategy type.
 */
using System;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class CreateStrategyData : ICreateStrategyData
    {
        /// <summary>
        /// The setter is protected so that only subclasses choose the strategy.
        /// </summary>
        public CreateStrategyType Strategy { get; protected set; } = CreateStrategyType.None;

        public virtual Guid GetCreateGuid(Guid containerGuid)
        {
            return containerGuid;
        }
    }

    public class CreateStrategyDataMaterial : CreateStrategyData
    {
        public CreateStrategyDataMaterial()
        {
            Strategy = CreateStrategyType.Material;
        }
    }
    public class CreateStrategyDataCrossSection : CreateStrategyData
    {
        public CreateStrategyDataCrossSection()
        {
            Strategy = CreateStrategyType.CrossSection;
        }

    }
}
