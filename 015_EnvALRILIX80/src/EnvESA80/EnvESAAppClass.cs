/*
 * Wraps a creatable COM class, identified by its class GUID, so .NET code can open, create,
 * import, update and close projects, run plug-ins and commands, show or quit the window, and start
 * or stop an analytical data model service. Every method is an extern stub whose body the runtime
 * supplies by forwarding the call to the COM object. Projects are handled by Guid: the open,
 * create and import calls hand one back through an out parameter, and the update, close,
 * disconnect and storage calls take one as input. ComSourceInterfaces links the class to its event
 * interface, which the listed _Event interface exposes as .NET events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("EA18DACE-1DF0-42E4-801F-6DFEF0B4FDAB")]
	[ComSourceInterfaces("EnvESA80._IEnvESAAppEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class EnvESAAppClass : IEnvESAApp, EnvESAApp, _IEnvESAAppEvents_Event
	{
		/// <summary>
		/// PreserveSig is not set, so a failing HRESULT is thrown as a COMException and pProjectID
		/// is left unassigned; otherwise the returned TEnvESAApp_Errors carries the outcome, and
		/// callers have to check both. The path goes across as a BSTR built from the .NET string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743814)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors OpenProject([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath, out Guid pProjectID);

		/// <summary>
		/// UpdateType is a Guid rather than an enum, so nothing on the .NET side limits which
		/// values are passed. All three arguments are input only, and the error code is the only
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743815)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors UpdateProject([In] Guid UpdateType, [MarshalAs(UnmanagedType.BStr)] [In] string bsUpdateFilePath, [In] Guid ProjectIDToUpdate);

		/// <summary>
		/// The plug-in is selected by a filter-type enum plus a Guid, and the file path is sent as
		/// a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743816)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors RunPlugIn([In] [ComAliasName("EnvESA80.TEnvESAApp_RunFilterType")] TEnvESAApp_RunFilterType PlugInType, [In] Guid PlugInId, [MarshalAs(UnmanagedType.BStr)] [In] string bsFilePath);

		/// <summary>
		/// ProjectID is the same Guid type that OpenProject and the create calls return. The
		/// SaveChanges enum is passed through to the COM side unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743820)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CloseProject([In] [ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges, [In] Guid ProjectID);

		/// <summary>
		/// Takes the same save choice as CloseProject but no project ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743821)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CloseAllProjects([In] [ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);

		/// <summary>
		/// Returns void, so the only failure signal is a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743822)]
		public virtual extern void Quit();

		/// <summary>
		/// The Visible method on EnvESAAppPipeClass returns an error code, but this one returns
		/// void, so a failed show-state change can only surface as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743823)]
		public virtual extern void Visible([In] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);

		/// <summary>
		/// pbsRetrieves is an out BSTR allocated by the COM side. The interop marshaler copies it
		/// into a .NET string and frees the BSTR. Here the command is chosen by Guid, while
		/// ExecuteCommandString chooses it by string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743824)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ExecuteCommandClsid([In] Guid CommandId, [In] [MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743825)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ExecuteCommandString([In] [MarshalAs(UnmanagedType.BStr)] string bsCommandId, [In] [MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);

		/// <summary>
		/// The path comes back directly as the return value, so there is no TEnvESAApp_Errors to
		/// inspect and any failure arrives only as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743826)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_AppDirTypePath([In] [MarshalAs(UnmanagedType.BStr)] string bsDirType);

		/// <summary>
		/// lIdx is a plain int with no range check here, so whatever an out-of-range index produces
		/// comes from the COM side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743830)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_RecentProjectPath([In] int lIdx);

		/// <summary>
		/// Takes one project Guid and returns another directly, with no error code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743832)]
		public virtual extern Guid get_NextProjectID([In] Guid PrevProjectID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743833)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors DisconnectProjectID([In] Guid ProjectID);

		/// <summary>
		/// Returns void and yields its result only through pPluginID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743834)]
		public virtual extern void LoadPluginID([In] Guid guidAppID, out Guid pPluginID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743835)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors NewProjectFromTemplate([MarshalAs(UnmanagedType.BStr)] [In] string bsTemplatePath, out Guid pProjectID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743836)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ImportProjectFromFile([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath, out Guid pProjectID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743837)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CreateProject([In] Guid projectTypeID, out Guid pProjectID);

		/// <summary>
		/// Takes two input Guids and returns a third through pProjectID, which is a separate value
		/// from the ProjectID passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743838)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors OpenProjectFromStorage([In] Guid storage_Id, [In] Guid ProjectID, out Guid pProjectID);

		/// <summary>
		/// The out interface pointer arrives wrapped in a runtime callable wrapper. The Guids it
		/// holds have the same type that CreateProject and CreateProjectNoUI take as projectTypeID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743840)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors GetAllowedProjectTypes([MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);

		/// <summary>
		/// Its signature matches CreateProject exactly, so any difference in behaviour lies
		/// entirely on the COM side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743842)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CreateProjectNoUI([In] Guid projectTypeID, out Guid pProjectID);

		/// <summary>
		/// Both out strings are filled by one call, and neither is assigned if it throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743843)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CreateAnalyticalDataModelService([In] [ComAliasName("EnvESA80.TEnvESA_ADMServiceMode")] TEnvESA_ADMServiceMode serviceMode, [MarshalAs(UnmanagedType.BStr)] out string bsFullStartURL, [MarshalAs(UnmanagedType.BStr)] out string bsHubName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743844)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors StopAnalyticalDataModelService([In] [ComAliasName("EnvESA80.TEnvESA_ADMServiceCloseMode")] TEnvESA_ADMServiceCloseMode closeMode);

		/// <summary>
		/// Returns void and takes two BSTR inputs, so its only failure signal is an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743845)]
		public virtual extern void TbEventTrack([In] [MarshalAs(UnmanagedType.BStr)] string group, [In] [MarshalAs(UnmanagedType.BStr)] string customText);

		/// <summary>
		/// Same signature as ExecuteCommandString but a separate DispId, so the two are distinct
		/// COM methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743846)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ExecuteCommandString_Hide([In] [MarshalAs(UnmanagedType.BStr)] string bsCommandId, [In] [MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743848)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors RunLicenceSettings();
	}
}
