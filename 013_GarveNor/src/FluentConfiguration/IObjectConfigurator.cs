using System;
using System.Collections.Generic;

namespace GarveNor.FluentConfiguration
{
    /// <summary>
    /// Looks up the configuration of a type, and orders the configured types by their dependencies.
    /// </summary>
    public interface IObjectConfigurator<out T> where T : IObjectConfiguration<IObjectPropertyConfiguration>
    {
        T GetConfiguration(Type t);

        IReadOnlyList<Type> GetConfiguredTypes();

        bool HasConfigurationFor(Type t);

        Queue<Type> GetTypeDependencyTree();
    }
}
