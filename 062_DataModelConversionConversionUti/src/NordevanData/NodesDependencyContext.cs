using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System;
using System.Collections.Generic;

namespace DataModelConversion.ConversionUtils.NordevanData
{
    /// <summary>
    /// The context for the node dependency.
    /// </summary>
    public class NodesDependencyContext
    {
        /// <summary>
        /// Gets or sets the node dependency types.
        /// </summary>
        public IList<Type> NodesDependencyTypes { get; set; } = new List<Type>();

        /// <summary>
        /// Gets or sets the invalid creation objects.
        /// </summary>
        public IList<INordevanObject> InvalidCreationObjects { get; set; } = new List<INordevanObject>();
    }
}
