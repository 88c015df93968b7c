// Stand-in for Prism 4's modularity (Microsoft.Practices.Prism.Modularity and .MefExtensions.Modularity),
// which NuGet does not serve: a catalog of module types that the bootstrapper creates and initializes in order.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }

    public class ModuleInfo
    {
        public ModuleInfo(string name, string type)
        {
            ModuleName = name;
            ModuleType = type;
        }

        public string ModuleName { get; set; }

        /// <summary>
        /// Assembly-qualified name of the module's type.
        /// </summary>
        public string ModuleType { get; set; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> m_modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules => m_modules;

        public void AddModule(ModuleInfo moduleInfo)
        {
            m_modules.Add(moduleInfo);
        }
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    /// <summary>
    /// Exports a module class to MEF under IModule.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType)
            : base(typeof(Microsoft.Practices.Prism.Modularity.IModule))
        {
            ModuleName = moduleType.Name;
            ModuleType = moduleType;
        }

        public string ModuleName { get; private set; }

        public Type ModuleType { get; private set; }
    }
}
