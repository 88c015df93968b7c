/*
 * Registers in the Unity container the types the additional data calculator resolves, and
 * Initialize only runs InitializeOnlyTypes. Order matters in a few places. The SDF check settings
 * singleton is registered and created first, then the section check module registers its
 * calculation service, and then this module replaces the IXEP_CalculationService mapping. The
 * general settings language is set from the input before the export and result services are added.
 * Most components are transient. The settings, calculation, export, result request, last results
 * and worker services are singletons, and the check result manager is one prebuilt instance.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.Calculator;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using XEP_AddDataCalculator.Abstract.Sdf;
using XEP_AddDataCalculator.Concrete.AppRun;
using XEP_AddDataCalculator.Concrete.Calculator;
using XEP_AddDataCalculator.Concrete.CheckEngine;
using XEP_AddDataCalculator.Concrete.ReinforcementReader;
using XEP_AddDataCalculator.Concrete.Sdf;
using XEP_AddDataCalculator.Concrete.Service;
using GalnoNo.Abstract.Input;
using PrideLor.Info;
using PrideLor.Services;
using XEP_Prism.Implementation;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckServices.Abstract.Bootstrap;
using XEP_SectionCheckServices.Abstract.DocumentExport;
using XEP_SectionCheckServices.Concrete.Bootstrap;
using XEP_SectionCheckServices.Concrete.Calculation;
using XEP_SectionCheckServices.Concrete.DocumentExport;
using XEP_CheckManager.Model.Infrastructure;
using XEP_CheckManager.Model.Interfaces;

namespace XEP_AddDataCalculator.Module
{
  [ModuleAttribute(ModuleName = "XEP_AddDataCalculatorModule")]
  public class XEP_AddDataCalculatorModule : XEP_Module
  {
    public XEP_AddDataCalculatorModule( IUnityContainer container )
      : base( container, null )
    {
      //---------------------------------
      // nothing to do
      //---------------------------------
    }

    public override void InitializeOnlyTypes()
    {
      RegisterType<IXEP_SDFLayoutProvider, XEP_SDFLayoutProvider>();
      RegisterSingleton<IXEP_SDFCalcCheckSettings, XEP_SDFCalcCheckSettings>();
      // Created right after registration, so the single settings instance exists before the
      // section check services are registered.
      Create<IXEP_SDFCalcCheckSettings>();

      Resolve<XEP_SectionCheckServices.Module.XEP_SectionCheckServiceModule>()
      .RegisterCalculationService();

      // Registered after RegisterCalculationService, so this subclass, which runs the end
      // callbacks, becomes the default mapping; in Unity a later registration of the same
      // interface replaces the earlier one.
      RegisterSingleton<IXEP_CalculationService, XEP_CalculationService4AddDataCalc>();

      // Both the general settings and the input service must already be resolvable at this point.
      var calcGen = Resolve<IXEP_SDFCalcGeneralSettings>();
      var input = Resolve<IGalnoNo>();
      // Takes the language code from the input's application settings.
      calcGen.LangCode = input.ApplicationSetting.EsaLang;

      RegisterSingleton<IXEP_DocuElememntsPreparatorService, XEP_DocuElememntsPreparatorService>();
      RegisterType<IXEP_ExportToDocumentContext, XEP_ExportToDocumentContext>();
      RegisterType<IXEP_ExportToDocument, XEP_ExportToDocument>();
      
      RegisterSingleton<IXEP_Export2DocumentService, XEP_Export2DocumentService>();
      RegisterSingleton<IXEP_SdfResultRequestService, XEP_SectionCheckServices.Concrete.XEP_SdfResultRequestService>();
      RegisterSingleton<IXEP_LastResultsService, XEP_SectionCheckServices.Concrete.XEP_LastResultsService>();

      // The factory builds the manager once with the dialog service, so IXEP_DialogService must
      // already be registered, and every resolution shares this instance.
      RegisterInstance<IXEP_CheckResultManager>(XEP_CheckManagerFactory.CreateCheckResultManager(Resolve<IXEP_DialogService>()));

      RegisterType<IXEP_TemplatePreparator, XEP_TemplatePreparator>();
      RegisterType<IXEP_AddDataPreparator, XEP_AddDataPreparator>();
      RegisterType<IXEP_AddDataXmlCheckEngine, XEP_AddDataXmlCheckEngine>();
      RegisterType<IXEP_AddDataPictureCheckEngine, XEP_AddDataPictureCheckEngine>();
      RegisterType<IXEP_OutPutTypeSelector, XEP_OutPutTypeSelector>();
      RegisterType<IXEP_AppRunnerXml, XEP_XmlResultRunner>();
      RegisterType<IXEP_AppRunnerPicture, XEP_PictureResultRunner>();
      RegisterType<IXEP_CommandParser, XEP_CommandParser>();
      RegisterType<IXEP_AppCommandRunner, XEP_AppCommandRunner>();
      RegisterType<IXEP_CommandResultParser, XEP_CommandResultParser>();
      RegisterType<IXEP_Application, XEP_Application>();
      RegisterType<IXEP_AppCommandContext, XEP_AppCommandContext>();
      RegisterType<IXEP_ReinforcementReader, XEP_ReinforcementReader>();
      RegisterType<IXEP_LongReinfReadKeyBeam, XEP_LongReinfReadKeyBeam>();
      RegisterType<IXEP_LongReinfReadKeyColumn, XEP_LongReinfReadKeyColumn>();
      RegisterType<IXEP_LongReinfReaderColumn, XEP_LongReinfReaderColumn>();
      RegisterType<IXEP_LongReinfReaderBeam, XEP_LongReinfReaderBeam>();
      RegisterType<IXEP_ShearReinfKey, XEP_ShearReinfKey>();
      RegisterType<IXEP_ShearReinfReader, XEP_ShearReinfReader>();
      RegisterType<IXEP_CheckEngineAddDataResultCreator, XEP_CheckEngineAddDataResultCreator>();
      RegisterType<IXEP_CheckEngineEmdModifier, XEP_CheckEngineEmdModifier>();
      RegisterType<IXEP_CheckEngineInputReader, XEP_CheckEngineInputReader>();
      RegisterType<IXEP_LoadCombiInfoFromEmdData, XEP_LoadCombiInfoFromEmdData>();


      // As a singleton, the worker is shared by every component that resolves it.
      RegisterSingleton<IXEP_AddDataCheckEngineWorker, XEP_AddDataCheckEngineWorker>();
    }

    public override void Initialize()
    {
      InitializeOnlyTypes();
    }
  }
}
