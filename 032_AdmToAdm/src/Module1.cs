/*
 * Bridges native callers to the managed model-exchange, BimExchange, integration and export
 * helpers. Native callers pass raw null-terminated char* strings and IUnknown* data-server
 * pointers, and bool results are marshalled as one byte. Most methods only forward their arguments
 * and return the helper's result. Two small flows carry logic of their own. GetLoad finds a
 * surface load in a model or creates and adds one, and the export-configuration methods read loads
 * from a data server, build a configuration and can then adjust it with an export setting. Each
 * ModelExchangerService wrapper creates a fresh service, so this class keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using AdmToAdm;
using BimExchange;
using DataModelConversion;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversion.ConversionUtils.Results;
using DataModelConversion.ConversionUtils.NordevanData;
using Integration;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.AdmToAdm.Integration.Tortetra;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

internal partial class Module1
{
	/// <summary>
	/// Native entry point whose one-byte return value is marshalled to a managed bool.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsNativeStartupSafe();

	/// <summary>
	/// Returns a raw pointer to native settings memory; the managed side receives only the address.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern dataIE.sSafSetting* GetSafSettingNative();

	/// <summary>
	/// Backs OrchestrateDataServer, which forwards the data-server pointer here unchanged.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool OrchestrateDataServerNative(IUnknown* p0);

	/// <summary>
	/// Native export taking two handle blocks and a file type; no managed method here calls it.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ExportFileNative(NativeHandleBlock* p0, NativeHandleBlock* p1, ExportFileType p2);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ReleaseNativeResources();

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool KillHubProcess(int processId)
	{
		// The process is looked up before the kill request, so an id with no running process
		// throws ArgumentException and no kill is attempted.
		Process process = Process.GetProcessById(processId);
		bool result = AdmToAdmSignalRService.Instance().TryKillHubProcess(processId);
		// Waits at most 5000 ms for the process to exit; the returned value is only the outcome of
		// TryKillHubProcess, not whether the exit happened within the wait.
		process.WaitForExit(5000);
		return result;
	}

	internal static AdmToAdmHubClientStartResult StartHubClient(AdmToAdmHubClientStartConfig config)
	{
		AdmToAdmHubClientStartResult result = AdmToAdmHelper.StartHubClient(config);
		return result;
	}

	internal unsafe static AdmToAdmHubClientStartResult StartHubClientIntegrationTest(AdmToAdmHubClientStartConfig config, char* testDataFilePath)
	{
		// The test data path stays a raw char* here; any conversion to a string happens inside the
		// helper.
		AdmToAdmHubClientStartResult result = AdmToAdmHelper.StartHubClientIntegrationTest(config, testDataFilePath);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExportToJson(char* filePath, IUnknown* dataServer)
	{
		// Unlike the Integration_ wrappers below, this passes the raw path pointer through without
		// building a managed string.
		bool result = AdmToAdmHelper.ExportToJson(filePath, dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateWithJson(char* filePath, IUnknown* dataServer)
	{
		bool result = AdmToAdmHelper.UpdateWithJson(filePath, dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ImportJson(char* filePath, IUnknown* dataServer)
	{
		bool result = AdmToAdmHelper.ImportJson(filePath, dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareJsonFiles(char* stringContextJsonFirst, char* stringContextJsonSecond)
	{
		bool result = AdmToAdmHelper.CompareJsonFiles(stringContextJsonFirst, stringContextJsonSecond);
		return result;
	}

	internal unsafe static void DisconnectModel(IUnknown* dataServer)
	{
		// Releases only the ADM id connections; DisconnectBimPlusModel also disconnects the
		// BimPlus model.
		CAdmIdHandler.ReleaseAdmIdConnections(dataServer);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DisposeAdmToAdm()
	{
		bool result = AdmToAdmHelper.DisposeAdmToAdm();
		return result;
	}

	internal static AdmToAdmSignalRService GetAdmToAdmSignalRService()
	{
		AdmToAdmSignalRService admToAdmSignalRService = AdmToAdmSignalRService.Instance();
		// Every call sets the directory to "OpenAPI_dll" on the shared instance, so a directory
		// set elsewhere on that instance is overwritten when this method runs.
		admToAdmSignalRService.SetAdmToAdmDirectory("OpenAPI_dll");
		AdmToAdmSignalRService result = admToAdmSignalRService;
		return result;
	}

	internal static void SetModelWriteStatus(ModelWriteStatus status)
	{
		BimExchangeHelper.SetModelWriteStatus(status);
	}

	internal unsafe static void ShowBimExchange(BimExchangeShowBimExchangeConfig config, IUnknown* dataServer)
	{
		BimExchangeHelper.ShowBimExchange(config, dataServer);
	}

	internal static BimExchangeWaitForBimExchangeResult WaitForBimExchangeViewState(ApplicationViewState viewState)
	{
		BimExchangeWaitForBimExchangeResult result = BimExchangeHelper.WaitForBimExchangeViewState(viewState);
		return result;
	}

	internal static ApplicationState GetBimExchangeApplicationState()
	{
		ApplicationState result = BimExchangeHelper.GetBimExchangeApplicationState();
		return result;
	}

	internal unsafe static void DisconnectBimPlusModel(IUnknown* dataServer)
	{
		// The pointer is turned into a numeric address so both helpers below receive the same
		// ulong value.
		ulong dataServerAddress = (ulong)dataServer;
		// ADM id connections are released before the BimPlus model is disconnected.
		CAdmIdHandler.ReleaseAdmIdConnections(dataServerAddress);
		BimExchangeHelper.DisconnectBimPlusModel(dataServerAddress);
	}

	internal unsafe static void ConnectBimPlusModel(IUnknown* dataServer)
	{
		BimExchangeHelper.ConnectBimPlusModel(dataServer);
	}

	internal static void BypassWaitBimExchange()
	{
		BimExchangeHelper.BypassWait();
	}

	internal static void KillWorkingProcessBimExchange()
	{
		BimExchangeHelper.KillWorkingProcess();
	}

	internal static void ReloadTaskManager()
	{
		BimExchangeHelper.ReloadTaskManager();
	}

	internal static ExportConfigurationTortetraToNordevan CreateExportConfigForLoads(NordevanDataServer loadsForExport)
	{
		// Load export is switched on and the loads are attached before PrepareResultsExport runs,
		// so the preparation sees them.
		ExportConfigurationTortetraToNordevan exportConfig = new ExportConfigurationTortetraToNordevan();
		exportConfig.ExportLoadObjects = true;
		exportConfig.LoadsForExport = loadsForExport;
		exportConfig.PrepareResultsExport();
		return exportConfig;
	}

	internal static ExportConfigurationTortetraToNordevan CreateExportConfigFromDataServer(ulong dataServer)
	{
		// The data server arrives as a numeric address; the loads read from it feed straight into
		// CreateExportConfigForLoads.
		TortetraDataServerDataReader reader = new TortetraDataServerDataReader();
		ExportConfigurationTortetraToNordevan result = CreateExportConfigForLoads(reader.ReadLoad(dataServer));
		return result;
	}

	internal static void ApplyExportSetting(ExportConfigurationTortetraToNordevan exportConfig, ExportSetting exportSetting)
	{
		ExportConfigurationCreator creator = new ExportConfigurationCreator();
		// Modifies the given configuration in place; nothing is returned.
		creator.ModifyExportConfigurationForExportSetting(exportConfig, exportSetting);
	}

	internal static NordevanStructuralSurfaceAction FindExistingLoad(DataModelDataAccess.NordevanModel model, int lcid, int memberid)
	{
		IDictionary<Type, IDictionary<string, INordevanObject>> storage = model.ModelNameStorage;
		// A model with no surface actions at all has no entry for that type, so the lookup ends
		// with null before any scan.
		if (!storage.ContainsKey(typeof(NordevanStructuralSurfaceAction)))
		{
			return null;
		}
		// Linear scan that returns the first match in the dictionary's enumeration order.
		foreach (KeyValuePair<string, INordevanObject> pair in storage[typeof(NordevanStructuralSurfaceAction)])
		{
			NordevanStructuralSurfaceAction load = (NordevanStructuralSurfaceAction)pair.Value;
			// All four conditions must hold. A load with the same case and member but a global
			// system or another direction is not matched, so GetLoad would create a separate
			// local-Z load beside it.
			if (load.LoadCase.NordevanId == lcid
				&& load.Member2DReference.NordevanId == memberid
				&& load.CoordinateSystem == CoordinateSystem.Local
				&& load.Direction == ActionDirection.Z)
			{
				return load;
			}
		}
		return null;
	}

	internal unsafe static NordevanStructuralSurfaceAction CreateNewLoad(DataModelDataAccess.NordevanModel model, int lcid, int memberid, NameGenerator* gen)
	{
		NordevanStructuralSurfaceAction load = new NordevanStructuralSurfaceAction();
		// Indexes the storage directly, so a model without any surface members throws
		// KeyNotFoundException. If no member has the id, Member2DReference is left unset.
		foreach (KeyValuePair<string, INordevanObject> pair in model.ModelNameStorage[typeof(NordevanStructuralSurfaceMember)])
		{
			if (pair.Value.NordevanId == memberid)
			{
				load.Member2DReference = (NordevanStructuralSurfaceMember)pair.Value;
				break;
			}
		}
		// Same pattern for the load case: a missing type throws, and an unmatched id leaves
		// LoadCase unset.
		foreach (KeyValuePair<string, INordevanObject> pair in model.ModelNameStorage[typeof(NordevanStructuralLoadCase)])
		{
			if (pair.Value.NordevanId == lcid)
			{
				load.LoadCase = (NordevanStructuralLoadCase)pair.Value;
				break;
			}
		}
		// A new Guid is made on every call, so two created loads never share an Id even when they
		// share a case and member.
		load.Id = Guid.NewGuid();
		load.Name = vt(gen);
		// Direction and coordinate system match the filter in FindExistingLoad, so a later GetLoad
		// with the same ids finds this load instead of creating another.
		load.Direction = ActionDirection.Z;
		load.CoordinateSystem = CoordinateSystem.Local;
		load.Location = Location.Length;
		// The load is added to the model before it is returned, so the caller gets an object the
		// model already holds.
		model.Add(new INordevanObject[] { load });
		return load;
	}

	/// <summary>
	/// Find-or-create. For example, a first call with lcid 3 and memberid 7 creates and adds a
	/// load, and a second call with 3 and 7 returns that same load.
	/// </summary>
	internal unsafe static NordevanStructuralSurfaceAction GetLoad(DataModelDataAccess.NordevanModel model, int lcid, int memberid, NameGenerator* gen)
	{
		NordevanStructuralSurfaceAction existingLoad = FindExistingLoad(model, lcid, memberid);
		if (existingLoad != null)
		{
			return existingLoad;
		}
		return CreateNewLoad(model, lcid, memberid, gen);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidId(int id)
	{
		// Zero and all negative ids are invalid; for example, 0 returns false and 1 returns true.
		return id > 0;
	}

	/// <summary>
	/// Writes -1, which IsValidId rejects, so an invalidated id fails later validity checks.
	/// </summary>
	internal unsafe static void InvalidateId(int* id)
	{
		*id = -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Integration_ExportSAFUpdateDeleteExcludedType(char* destinationPath, IUnknown* dataServer)
	{
		// new string(char*) copies UTF-16 characters up to the first null character into a managed
		// string.
		bool result = IntegrationHelper.ExportSAFUpdateDeleteExcludedType(new string(destinationPath), dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Integration_ExportSAFUpdateDeleteExcludedGroup(char* destinationPath, IUnknown* dataServer)
	{
		bool result = IntegrationHelper.ExportSAFUpdateDeleteExcludedGroup(new string(destinationPath), dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Integration_CreateSafWithNotSupportedAttributes(char* sourcePath, char* destinationPath)
	{
		// The destination is converted before the source; the helper receives them in source,
		// destination order.
		string destination = new string(destinationPath);
		bool result = IntegrationHelper.CreateSafWithNotSupportedAttributes(new string(sourcePath), destination);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Integration_AssertModelNotSupportedAttributes(IUnknown* dataServer)
	{
		bool result = IntegrationHelper.AssertModelNotSupportedAttributes(dataServer);
		return result;
	}

	internal static ModelExchangerService.ModelExchangerServiceContextData GetServiceContextData()
	{
		// Returns the shared context instance rather than creating one.
		ModelExchangerService.ModelExchangerServiceContextData result = ModelExchangerService.ModelExchangerServiceContextData.Instance();
		return result;
	}

	internal static ModelExchangerService.ModelExchangerService CreateModelExchangerService()
	{
		// Every service-based wrapper below calls this, so each operation runs on its own new
		// service instance.
		ModelExchangerService.ModelExchangerService result = new ModelExchangerService.ModelExchangerService();
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OrchestrateDataServer(IUnknown* dataServer)
	{
		// Managed wrapper around the native orchestration entry point; the pointer is passed
		// unchanged.
		bool result = OrchestrateDataServerNative(dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ImportAEFFile(char* filePath, IUnknown* dataServer)
	{
		ModelExchangerService.ModelExchangerService service = CreateModelExchangerService();
		string path = new string(filePath);
		bool result = service.ImportAEFFile(path, dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ImportSAFFileWithInformation(char* filePath, IUnknown* dataServer)
	{
		ModelExchangerService.ModelExchangerService service = CreateModelExchangerService();
		string path = new string(filePath);
		bool result = service.ImportSAFFileWithInformation(path, dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExportNordevanModel(char* destinationPath, IUnknown* dataServer, [MarshalAs(UnmanagedType.U1)] bool ignoreColor)
	{
		ModelExchangerService.ModelExchangerService service = CreateModelExchangerService();
		string path = new string(destinationPath);
		bool result = service.ExportNordevanModel(path, dataServer, ignoreColor);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExportAEFFile(char* destinationPath, IUnknown* dataServer, int showDialog)
	{
		ModelExchangerService.ModelExchangerService service = CreateModelExchangerService();
		string path = new string(destinationPath);
		// Any nonzero int means true, so showDialog values of 1 and 2 both show the dialog.
		bool result = service.ExportAEFFile(path, dataServer, showDialog != 0);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateAEFFile(char* filePath, char* detailedInfoFilePath, IUnknown* dataServer, int showDialog, int prepareDetailedInfo)
	{
		ModelExchangerService.ModelExchangerService service = CreateModelExchangerService();
		// A null detailed-info pointer becomes an empty string, so callers may omit that path; the
		// path is still passed to the service.
		string detailedInfoPath = detailedInfoFilePath == null ? "" : new string(detailedInfoFilePath);
		string path = new string(filePath);
		// Both int flags follow the same nonzero-is-true rule before reaching the service.
		bool result = service.UpdateAEFFile(path, detailedInfoPath, dataServer, showDialog != 0, prepareDetailedInfo != 0);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ExportThenImportNordevanModel(IUnknown* dataServer)
	{
		bool result = CreateModelExchangerService().ExportThenImportNordevanModel(dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReleaseAdmIdConnections(IUnknown* dataServer)
	{
		// Goes through a new service instance, while DisconnectModel calls CAdmIdHandler directly.
		bool result = CreateModelExchangerService().ReleaseAdmIdConnections(dataServer);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UpdateWithRoundTrip(IUnknown* dataServerSource, IUnknown* dataServerTarget)
	{
		// The source and target pointers are passed to the service in the same order they are
		// received.
		bool result = CreateModelExchangerService().UpdateWithRoundTrip(dataServerSource, dataServerTarget);
		return result;
	}
}
