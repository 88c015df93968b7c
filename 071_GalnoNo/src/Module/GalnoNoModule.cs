/*
 * Registers the settings types and the IGalnoNo service in the Unity container. Initialize only
 * forwards to InitializeOnlyTypes, so both entry points register the same set.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using GalnoNo.Abstract.Input;
using GalnoNo.Concrete.Input;
using XEP_Prism.Implementation;

namespace GalnoNo.Module
{
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "GalnoNoModule")]
    public class GalnoNoModule : XEP_Module
    {
        public GalnoNoModule(IUnityContainer container) : base(container, null)
        {
        }


        /// <summary>
        /// When set before initialization, this instance is registered in place of a new
        /// container-built GalnoNoImpl.
        /// </summary>
        public IGalnoNo Input { get; set; }

        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_PipeSetting, XEP_PipeSetting>();
            RegisterType<IXEP_PicturesSetting, XEP_PicturesSetting>();
            RegisterType<IXEP_ApplicationSetting, XEP_ApplicationSetting>();
            RegisterType<IXEP_EmdInputSetting, XEP_EmdInputSetting>();
            RegisterType<IXEP_SdfTemplateSetting, XEP_SdfTemplateSetting>();
            RegisterType<IXEP_SdfTemplatesSetting, XEP_SdfTemplatesSetting>();
            RegisterType<IXEP_AddDataRepositorySetting, XEP_AddDataRepositorySetting>();

            // Input is read only here. A value set after registration has no effect, and without
            // one GalnoNoImpl is registered through RegisterSingleton.
            if (Input == null)
                RegisterSingleton<IGalnoNo, GalnoNoImpl>();
            else
                RegisterInstance(Input);
        }

        public override void Initialize()
        {
            // This is the whole initialization; there is no extra setup beyond the type
            // registrations.
            InitializeOnlyTypes();
        }
    }
}
