/*
 * Prism module that registers the section-check services in the Unity container and does nothing
 * else when initialized. Calculation types are registered first, then the document export, result
 * request, last-results, bootstrapper, backup and combination-loading services. Each is bound
 * through either RegisterSingleton or RegisterType from the XEP_Module base.
 */
namespace XEP_SectionCheckServices.Module
{
    #region using
    using Abstract.Bootstrap;
    using Abstract.DocumentExport;
    using Concrete;
    using Concrete.BackUp;
    using Concrete.Bootstrap;
    using Concrete.Calculation;
    using Concrete.DocumentExport;
    using Microsoft.Practices.Prism.Modularity;
    using Unity;
    using Services;
    using XEP_Prism.Implementation;
    using XEP_SectionCheckInterfaces.Service;
    using XEP_SectionCheckInterfaces.Service.Backup;
    using XEP_SectionCheckInterfaces.Service.Calculation;
    #endregion

    /// <summary>
    /// The Prism module catalog identifies this module by this name.
    /// </summary>
    [Module(ModuleName = "XEP_SectionCheckServiceModule")]
    public class XEP_SectionCheckServiceModule : XEP_Module
    {
        public XEP_SectionCheckServiceModule(IUnityContainer container)
                : base(container, null)
        {
        }

        #region Overrides of XEP_Module

        public override void InitializeOnlyTypes()
        {
            RegisterCalculationService();

            RegisterSingleton<IXEP_DocuElememntsPreparatorService, XEP_DocuElememntsPreparatorService   >();
            RegisterType     <IXEP_ExportToDocumentContext      , XEP_ExportToDocumentContext            >();
            RegisterType     <IXEP_ExportToDocument             , XEP_ExportToDocument                   >();
            RegisterSingleton<IXEP_Export2DocumentService       , XEP_Export2DocumentService             >();

            RegisterSingleton<IXEP_SdfResultRequestService      , XEP_SdfResultRequestService            >();

            // XEP_LastResultsService subscribes to its events in its constructor, so it listens
            // only from the moment it is first resolved.
            RegisterSingleton<IXEP_LastResultsService           , XEP_LastResultsService                 >();

            RegisterSingleton<IXEP_ServiceBootstrapper          , XEP_ServiceBootstrapper                >();

            RegisterSingleton<IXEP_BackupMaker                  , XEP_BackupMaker                        >();
            RegisterType     <IXEP_LoadCombiInfoFromEmdData     , XEP_LoadCombiInfoFromEmdData           >();
        }

        /// <summary>
        /// Initialize only repeats the type registration; no service is resolved or started here.
        /// </summary>
        public override void Initialize()
        {
            InitializeOnlyTypes();
        }

        public void RegisterCalculationService()
        {
            RegisterType     <IXEP_SDFCalculationContext      , XEP_SdfCalculationContext   >();
            RegisterSingleton<IXEP_SDFCalcGeneralSettings     , XEP_SdfCalcGeneralSettings     >();
            RegisterSingleton<IXEP_CalculationService, XEP_CalculationService>();
        }
        #endregion
    }
}
