using System;
using Microsoft.Practices.Prism.Modularity;

namespace XEP_Prism.Extension
{
    public static class XEP_ModuleCatalogExtensions
    {
        /// <summary>
        /// Adds the module type under the name its ModuleAttribute gives, else under the type's
        /// name; modules are initialized in the order they are added.
        /// </summary>
        public static IModuleCatalog AddModuleHelp<TModule>(this IModuleCatalog catalog) where TModule : IModule
        {
            var attribute = (ModuleAttribute)Attribute.GetCustomAttribute(typeof(TModule), typeof(ModuleAttribute));
            catalog.AddModule(new ModuleInfo(attribute?.ModuleName ?? typeof(TModule).Name, typeof(TModule).AssemblyQualifiedName));
            return catalog;
        }
    }
}
