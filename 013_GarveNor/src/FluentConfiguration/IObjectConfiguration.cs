using System;
using System.Collections.Generic;

namespace GarveNor.FluentConfiguration
{
    /// <summary>
    /// The configuration of one type: its configured properties and the types it depends on.
    /// </summary>
    public interface IObjectConfiguration<out TProperty> where TProperty : IObjectPropertyConfiguration
    {
        Type ConfiguredType { get; }

        IReadOnlyList<TProperty> Properties { get; }

        IReadOnlyList<Type> DependsOn();
    }
}
