/*
 * Puts startup objects created outside the container into it. The caller sets the six properties,
 * whose getters are private. InitializeOnlyTypes checks them all for null and then registers each
 * one as an instance, so later resolution of these interfaces returns exactly these objects.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_AddDataCalculator.Abstract.ProcessHelp;
using PrideLor.Exceptions;
using PrideLor.Info;
using PrideLor.Services;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Implementation;
using NorsaRio.Abstract.AppStart;

namespace XEP_AddDataCalculator.Module
{
  /// <summary>
  /// I will initialize all classes for XEP_AddDataCalculatorExe
  /// </summary>
  [ModuleAttribute(ModuleName = "XEP_AddDataCalculatorStartModule")]
  public class XEP_AddDataCalculatorStartModule : XEP_Module
  {
    public XEP_AddDataCalculatorStartModule( IUnityContainer container )
      : base( container, null )
    {
    }

    /// <summary>
    /// The setter is public and the getter private, so the value is supplied from outside and read
    /// only by this module.
    /// </summary>
    public IXEP_StartupArgsData StartupData
    {
      private get;
      set;
    }
    public ILoggerFacade Logger
    {
      private get;
      set;
    }
    public IXEP_DialogService DialogService
    {
      private get;
      set;
    }
    public IXEP_EmdDirectory Emd
    {
      private get;
      set;
    }

    public IXEP_ProcessKiller Killer
    {
      private get;
      set;
    }

    public IXEP_AplicationInfo ApplicationInfo { private get; set; }

    public override void InitializeOnlyTypes()
    {
      // CheckNull gets InvalidOperationException as its exception type and runs before any
      // registration, so an unset property is reported before the container changes.
      XEP_Exceptions.CheckNull<System.InvalidOperationException>( StartupData
      , Logger
      , DialogService
      , Emd
      , Killer
      , ApplicationInfo
      );

      RegisterInstance(ApplicationInfo);
      RegisterInstance(Killer);
      RegisterInstance(StartupData);
      RegisterInstance(Logger);
      RegisterInstance(DialogService);
      RegisterInstance(Emd);
    }

    public override void Initialize()
    {
      InitializeOnlyTypes();
    }
  }
}
