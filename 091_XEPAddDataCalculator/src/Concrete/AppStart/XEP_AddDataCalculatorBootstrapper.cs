/*
 * Builds the add data calculator application on a new Unity container. The constructor wires a
 * license failure callback, and ConfigureModuleCatalog lists the modules to load. CreateShell then
 * reads the input XML, registers the start module, starts watching the parent process and runs the
 * protection check, in that order. PrepareModuleInputs copies the application and user directories
 * from the read input into the ZalraVan properties module input. Shutdown after a failed license
 * check, an unreadable input file or a stopped parent process all go through ShutDown, which calls
 * the process killer.
 */
using System;
using GalnoNo.Abstract.Input;
using GalnoNo.Module;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.ProcessHelp;
using XEP_AddDataCalculator.Abstract.Protection;
using XEP_AddDataCalculator.Module;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using RenraLio.Module;
using PrideLor.Infrastructure;
using PrideLor.Info;
using PrideLor.Services;
using XEP_EmdReadWrite.Module;
using JalteRex.EmdDirectory.Interface;
using XEP_GeometryUtils.Module;
using XEP_Prism.Extension;
using XEP_Prism.Implementation;
using XEP_Prism.Implementation.Bootstrapper;
using XEP_Prism.Module;
using XEP_SDFCalculationProvider;
using Microsoft.Practices.Prism.Logging;
using Unity;
using NorsaRio.Abstract.Activity;
using NorsaRio.Abstract.AppStart;
using PrideLor.Exceptions;
using ZalraVan.Model.Module;
using ZalraVanProperties.Model.Module;


namespace XEP_AddDataCalculator.Concrete.AppStart;

public class XEP_AddDataCalculatorBootstrapper : XEP_AppBootstrapperBase
{
	private readonly IXEP_EmdDirectory m_emd;
	private readonly IXEP_ProcessActivityWatcher m_processWatcher;
	private readonly IXEP_Protection m_protection;
	private readonly IXEP_ProcessKiller m_killer;

	protected OBVOLOR_AddDataCalculatorRepositoryModule m_repoModule;

	public XEP_AddDataCalculatorBootstrapper(ILoggerFacade logger, IXEP_StartupArgsData startData,
		IXEP_EmdDirectory emd, IXEP_ProcessActivityWatcher processWatcher, IXEP_Protection protection,
		IXEP_ProcessKiller killer)
		: base(new UnityContainer(), startData, logger, OBVOLOR_CommonLibFactory.CreateDialogService(), "XEP_SectionCheckAddDataCalculatorBootstrapper")
	{
		// emd, protection and killer must not be null; processWatcher is not checked here, and
		// WatchParentProcess allows it to be null.
		XEP_Exceptions.CheckNull<ArgumentException>(emd, protection, killer);
		m_killer = killer;
		m_emd = emd;
		m_protection = protection;
		// Assigned in the constructor, before InitProtection calls Run at the end of CreateShell.
		m_protection.FailCallBack = () =>
		{
			OBVOLOR_CommonLibFactory.CreateDialogService()
				.ShowException(Language.NotValidLicentAppWillBeTerminated, OBVOLOR_eDialogImage.Stop);
			ShutDown();
		};
		m_processWatcher = processWatcher;
	}

	public IXEP_Application CreateApp()
	{
		return GetProxy<IXEP_Application>();
	}

	protected override void Register4InputReading()
	{
		base.Register4InputReading();
		GetProxy<GalnoNoModule>().InitializeOnlyTypes();
	}

	protected override void ConfigureModuleCatalog()
	{
		m_moduleCatalog.Add(GetProxy<XEP_PrismModule>());
		m_moduleCatalog.Add(GetProxy<XEP_GeometryUtilsModule>());
		m_moduleCatalog.Add(GetProxy<XEP_EmdReadWriteModule>());
		m_moduleCatalog.Add(GetProxy<XEP_SDFCalculationProviderModule>());
		m_moduleCatalog.Add(GetProxy<XEP_AddDataCalculatorModule>());
		// A subclass may set m_repoModule before this runs to supply its own repository module;
		// otherwise the default one is resolved.
		m_moduleCatalog.Add(m_repoModule ?? GetProxy<OBVOLOR_AddDataCalculatorRepositoryModule>());
		m_moduleCatalog.Add(GetProxy<OBVOLOR_AddDataCalculatorResultsModule>());
		m_moduleCatalog.Add(GetProxy<ZalraVanModelModule>());
		m_moduleCatalog.Add(GetProxy<ZalraVanPropertiesModule>());
	}

	protected override void CreateShell()
	{
		m_logger.Log(m_errorHelp, "CreateShell call !");
		IGalnoNo input = GetProxy<IGalnoNo>();
		// The input gets the dialog service before Read, and is then passed to WatchParentProcess,
		// which uses the ApplicationSetting that Read filled.
		input.DialogService = m_dialogService;
		ReadInputXml(input);
		Registr4Application();
		// Watching depends on StartedAsChild and ParentProcessId from the input, so it must follow
		// ReadInputXml.
		WatchParentProcess(input);
		InitProtection();
	}

	protected override void ShutDown()
	{
		m_killer.Kill();
	}

	protected override void PrepareModuleInputs()
	{
		IGalnoNo adInput = GetProxy<IGalnoNo>();
		IZalraVanPropertiesModuleInputService esaModuleInput =
			GetProxy<IZalraVanPropertiesModuleInputService>();
		esaModuleInput.EsaRootAppDir = adInput.ApplicationSetting.EsaRootAppDir;
		esaModuleInput.UserDirectory = adInput.ApplicationSetting.UserDirectory;
	}

	protected virtual IXEP_AplicationInfo CreateAppInfo()
	{
		return OBVOLOR_CommonLibFactory.CreateAplicationInfo(false, true, false);
	}

	protected virtual void ReadInputXml(IGalnoNo input)
	{
		m_logger.Log(m_errorHelp, "ReadInputXml call !");
		// When Read returns false, the user sees a stop dialog and the process is killed through
		// ShutDown.
		if(!input.Read(m_startupData.AppXmlSettingPath))
		{
			m_dialogService.ShowException(Language.AppWillBeTerminated, OBVOLOR_eDialogImage.Stop);
			ShutDown();
		}
	}

	private void Registr4Application()
	{
		m_logger.Log(m_errorHelp, "Registr4Application call !");
		XEP_AddDataCalculatorStartModule startModule = GetProxy<XEP_AddDataCalculatorStartModule>();
		startModule.StartupData = m_startupData;
		startModule.Logger = m_logger;
		startModule.DialogService = m_dialogService;
		startModule.Emd = m_emd;
		startModule.Killer = m_killer;

		// CreateAppInfo is virtual, so a subclass can change the flags passed to
		// CreateAplicationInfo; it is assigned along with the other start module properties before
		// InitializeOnlyTypes.
		startModule.ApplicationInfo = CreateAppInfo();
		startModule.InitializeOnlyTypes();
		GetProxy<RenraLioModule>().InitializeOnlyTypes();
	}

	private void InitProtection()
	{
		m_protection.Run();
	}

	private void WatchParentProcess(IGalnoNo input)
	{
		// Only a process started as a child with a watcher supplied is watched; if the parent
		// stops, the callback kills this process and logs the reason.
		if(input.ApplicationSetting.StartedAsChild && m_processWatcher != null)
		{
			m_processWatcher.WatchProcess(input.ApplicationSetting.ParentProcessId, () =>
			{
				ShutDown();
				m_logger.Log("Parent process is not runnnig !");
			}, 10000);
		}
	}
}
