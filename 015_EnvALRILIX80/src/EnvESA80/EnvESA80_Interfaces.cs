/*
 * Declares the dual COM interfaces through which managed code works with the application. IEnvESA
 * opens, quits and closes the application and exposes it. IEnvESAApp works with projects,
 * commands, plug-ins and a data-model service. IEP_GUIDArray carries a counted list of Guids back
 * from GetAllowedProjectTypes. Each interface is ComImport and dual, so calls can go through the
 * vtable or through IDispatch by DispId. For vtable calls, member order in each declaration must
 * match the server's layout: reordering or inserting members would route calls to the wrong slot.
 * Many methods return a TEnvESAApp_Errors code while their real results travel back through out
 * parameters.
 */
#pragma warning disable 1591

namespace EnvESA80
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Read Count, then call Item per index. Both use the ULONG_PTR alias, mapped to ulong here, so
    /// an int loop counter needs a cast.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("8564942A-455F-49BF-968A-A408C992CEBC")]
    public interface IEP_GUIDArray
    {
        [DispId(1610743808)]
        [ComAliasName("EnvESA80.ULONG_PTR")]
        ulong Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743808)]
            [return: ComAliasName("EnvESA80.ULONG_PTR")]
            get;
        }
        
        /// <summary>
        /// Guid is a value type, so each call returns an independent copy of the element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        System.Guid Item([In, ComAliasName("EnvESA80.ULONG_PTR")] ulong lIdx);
    }
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("39D45A5F-37DF-4835-8545-75C31A2B7941")]
    public interface IEnvESA
    {
        /// <summary>
        /// Failure can come back as a TEnvESAApp_Errors value or as an exception from a failed
        /// HRESULT, so callers handle both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ESAAppOpen([In, ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow ShowState);
        
        /// <summary>
        /// The SaveChanges enum tells the server what to do with unsaved work before quitting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ESAAppQuit([In, ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        bool IsESAApp();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        bool IsESAAppOpenedFromThis();
        
        /// <summary>
        /// Takes no save option, unlike ESAAppQuit, and reports its outcome the same way, as a
        /// TEnvESAApp_Errors value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors Close();
        
        /// <summary>
        /// The application object, an EnvESAApp, once ESAAppOpen has succeeded.
        /// </summary>
        [DispId(1610743813)]
        object ESAApp { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// The secured pipe to the application, an EnvESAAppPipe; it can start the application itself.
        /// </summary>
        [DispId(1610743814)]
        object ESAAppPipe { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Class id of the application server that ESAAppOpen starts or attaches to.
        /// </summary>
        [DispId(1610743815)]
        Guid ESAAppClassId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
    
    /// <summary>
    /// Projects are identified by Guid. Opening or creating one hands the id back through an out
    /// parameter, and later calls such as UpdateProject, CloseProject, DisconnectProjectID and
    /// get_ProjectByID take that id as input.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("E108D3FE-49B9-46D9-8FB1-16902AEB6C95")]
    public interface IEnvESAApp
    {
        /// <summary>
        /// A read-only Guid; it can be passed to get_ProjectByID or CloseProject like any other
        /// project id.
        /// </summary>
        [DispId(1610743808)]
        Guid ActiveProjectID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Property accessor with a parameter, called as a method: the open project with this id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743809)]
        IEnvESAProject get_ProjectByID([In] Guid ProjectID);
        
        [DispId(1610743810)]
        bool IsStudent { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(1610743811)]
        bool IsViewer { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The new project's id arrives only through pProjectID. Check the returned code before
        /// using that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenProject(
            [In, MarshalAs(UnmanagedType.BStr)] string bsProjectPath, 
            out Guid pProjectID);
        
        /// <summary>
        /// The kind of update is chosen by a Guid, not an enum, so the accepted values are defined
        /// by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors UpdateProject(
            [In] Guid UpdateType, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsUpdateFilePath, 
            [In] Guid ProjectIDToUpdate);
        
        /// <summary>
        /// The plug-in is picked by both a filter-type enum and a Guid, and it works on the given
        /// file path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors RunPlugIn(
            [In, ComAliasName("EnvESA80.TEnvESAApp_RunFilterType")] TEnvESAApp_RunFilterType PlugInType, 
            [In] Guid PlugInId, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        
        /// <summary>
        /// SaveChanges comes before ProjectID in the argument list, the reverse of UpdateProject,
        /// where the project id is last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseProject(
            [In, ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges, 
            [In] Guid ProjectID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743821)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseAllProjects([In, ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743822)]
        void Quit();
        
        /// <summary>
        /// Declared as a method, not a property, so it is called as Visible(state) and returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743823)]
        void Visible([In, ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);
        
        /// <summary>
        /// Same shape as ExecuteCommandString, except the command is named by Guid. Any output
        /// comes back in pbsRetrieves as a managed string converted from the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743824)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ExecuteCommandClsid(
            [In] Guid CommandId, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsParameters, 
            [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743825)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ExecuteCommandString(
            [In, MarshalAs(UnmanagedType.BStr)] string bsCommandId, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsParameters, 
            [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
        
        /// <summary>
        /// An accessor with an argument: the directory kind goes in as a string and the path comes
        /// back as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743826)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_AppDirTypePath([In, MarshalAs(UnmanagedType.BStr)] string bsDirType);
        
        /// <summary>
        /// Takes an int index, unlike IEP_GUIDArray, which uses ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743830)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_RecentProjectPath([In] int lIdx);
        
        /// <summary>
        /// Enumerates open projects by feeding each returned id back in as PrevProjectID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743832)]
        System.Guid get_NextProjectID([In] Guid PrevProjectID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743833)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors DisconnectProjectID([In] Guid ProjectID);
        
        /// <summary>
        /// Returns nothing directly; the plug-in id for the given application id comes back only
        /// through pPluginID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743834)]
        void LoadPluginID([In] Guid guidAppID, out Guid pPluginID);
        
        /// <summary>
        /// NewProjectFromTemplate, ImportProjectFromFile and CreateProject share one pattern: an
        /// input identifying the source, an out project id and a returned error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743835)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors NewProjectFromTemplate(
            [In, MarshalAs(UnmanagedType.BStr)] string bsTemplatePath, 
            out Guid pProjectID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743836)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ImportProjectFromFile(
            [In, MarshalAs(UnmanagedType.BStr)] string bsProjectPath, 
            out Guid pProjectID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743837)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProject([In] Guid projectTypeID, out Guid pProjectID);
        
        /// <summary>
        /// Takes two input Guids and returns a third through pProjectID, so the caller should use
        /// the returned id rather than the ProjectID it passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743838)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenProjectFromStorage(
            [In] Guid storage_Id, 
            [In] Guid ProjectID, 
            out Guid pProjectID);
        
        /// <summary>
        /// The Guid list comes back as an IEP_GUIDArray interface pointer. Read it through Count
        /// and Item only after the returned code has been checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743840)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors GetAllowedProjectTypes(
            [MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743842)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProjectNoUI([In] Guid projectTypeID, out Guid pProjectID);
        
        /// <summary>
        /// Hands back two strings through out parameters, a start URL and a hub name, alongside the
        /// error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743843)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateAnalyticalDataModelService(
            [In, ComAliasName("EnvESA80.TEnvESA_ADMServiceMode")] TEnvESA_ADMServiceMode serviceMode, 
            [MarshalAs(UnmanagedType.BStr)] out string bsFullStartURL, 
            [MarshalAs(UnmanagedType.BStr)] out string bsHubName);
        
        /// <summary>
        /// Shuts down the service started by CreateAnalyticalDataModelService, with behavior chosen
        /// by the close-mode enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743844)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors StopAnalyticalDataModelService(
            [In, ComAliasName("EnvESA80.TEnvESA_ADMServiceCloseMode")] TEnvESA_ADMServiceCloseMode closeMode);
        
        /// <summary>
        /// Returns nothing, so unlike most members here no error code comes back; only an exception
        /// can signal failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743845)]
        void TbEventTrack(
            [In, MarshalAs(UnmanagedType.BStr)] string group, 
            [In, MarshalAs(UnmanagedType.BStr)] string customText);
        
        /// <summary>
        /// Same signature and argument order as ExecuteCommandString; only the DispId and name
        /// differ, so the two calls are easy to swap by mistake.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743846)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ExecuteCommandString_Hide(
            [In, MarshalAs(UnmanagedType.BStr)] string bsCommandId, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsParameters, 
            [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
        
        /// <summary>
        /// Takes no arguments and reports only a TEnvESAApp_Errors value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743848)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors RunLicenceSettings();
    }
}
