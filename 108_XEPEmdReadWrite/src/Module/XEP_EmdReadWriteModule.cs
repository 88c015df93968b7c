/*
 * Registers this module's types in the Unity container through the XEP_Module base helpers.
 * Prism's Initialize call runs the same registration.
 */
using CalcExe;
using ControlsLibrary;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using System.Windows;
using XEP_Prism.Implementation;
using XEP_EmdReadWrite.Implementations;
using XEP_EmdReadWrite.Interfaces;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_EmdReadWrite.Module
{
    [Module(ModuleName = "XEP_EmdReadWriteModule")]
    public class XEP_EmdReadWriteModule : XEP_Module
    {
        public XEP_EmdReadWriteModule(IUnityContainer container)
            : base(container)
        {
        }

        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_EmdDataContext, XEP_EmdDataContext>();
            RegisterType<IXEP_EmdData, XEP_EmdData>();
            // Registered through the singleton helper. The service keeps the context it received
            // when built, so callers set MemberPath on that context through EmdDataContext.
            RegisterSingleton<IXEP_EmdReadWriteService, XEP_EmdReadWriteService>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
