using GarveNor.FluentConfiguration;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations
{
    /// <summary>
    /// Stores and provides access to the <see cref="INordevanObject"/> configurations.
    /// </summary>
    /// <seealso cref="INordevanObjectConfigurator" />
    /// <seealso cref="ObjectConfigurator{INordevanObjectConfiguration}" />
    /// <seealso cref="IObjectConfigurator{INordevanObjectConfiguration}" />
    public sealed class NordevanObjectConfigurator : ObjectConfigurator<INordevanObjectConfiguration>, INordevanObjectConfigurator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanObjectConfigurator" /> class.
        /// </summary>
        /// <param name="configurations">The configurations.</param>
        public NordevanObjectConfigurator(IReadOnlyList<INordevanObjectConfiguration> configurations) : base(configurations)
        {
        }
    }
}
