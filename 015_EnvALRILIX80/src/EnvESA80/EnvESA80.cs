/*
 * Declares the managed view of a set of COM interfaces, enumerations and delegates through which
 * the program drives an external application, its projects and each project's data server. Each
 * interface is imported, not implemented: its methods have no body, and the runtime forwards every
 * call to a COM object matched by the Guid on the declaration. The methods of IEnvESAAppPipe and
 * IEnvMainApp report their outcome as a TEnvESAApp_Errors value, and failing HRESULTs surface
 * separately as exceptions. IEnvESAProject hands out its data server only as an untyped object,
 * which callers cast to IEnvESADataServer. The underscore-prefixed interfaces describe
 * notifications, and each delegate beside them mirrors one notification method's signature.
 */
namespace EnvESA80
{

    /// <summary>
    /// Application-level control surface: checking liveness, opening and closing the application
    /// window, and creating, opening or importing projects. No InterfaceType attribute is given, so
    /// the runtime treats it as dual. Early-bound calls go through vtable slots in declaration
    /// order, after the seven IUnknown and IDispatch methods. Reordering, inserting or removing a
    /// member here shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("5DB55A2D-33A6-444D-A311-24453F8C835F"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnvESAAppPipe
    {
        /// <summary>
        /// PreserveSig is not set, so the declared return value is the native [out, retval]
        /// parameter and a failing HRESULT throws COMException. Callers therefore need to check
        /// both the thrown exception and the returned code. The liveness answer comes back as an
        /// int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020001)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors IsResponding(out int pIsResponding);
        /// <summary>
        /// Three independent int flags come back in one call. Read them as a group rather than
        /// calling three times, so that they describe the same moment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020002)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors IsJalvaVexOpen(out int pIsOpen, out int pIsVisible, out int pIsMyEsaInstance);
        /// <summary>
        /// State is passed by value as one of the TEnvESAApp_ShowWindow members, and the int passed
        /// to the native side is the enum's underlying value. The started process id is returned
        /// through pProcessID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020003)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenJalvaVex([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State, out int pProcessID);
        /// <summary>
        /// Takes no arguments and reports only through the returned code. Per-project state held by
        /// the caller is not touched by this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020004)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseJalvaVex();
        /// <summary>
        /// The path is marshaled in as a BSTR copy that the marshaler frees after the call. The new
        /// project's id comes back as a Guid through the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020005)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenProject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsProjectPath, out System.Guid pProjectID);
        /// <summary>
        /// Takes the same path argument as OpenProject, but returns only a status code, with no
        /// project id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020006)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostOpenProject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsProjectPath);
        /// <summary>
        /// Same shape as OpenProject, but the input is a template path. The resulting project's id
        /// is returned through pProjectID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020007)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors NewProjectFromTemplate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsTemplatePath, out System.Guid pProjectID);
        /// <summary>
        /// Counterpart of NewProjectFromTemplate that takes the same template path and returns only
        /// a status code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020008)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostNewProjectFromTemplate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsTemplatePath);
        /// <summary>
        /// Same signature shape as OpenProject, used for importing from a file path. It yields a
        /// project id Guid on output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020009)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ImportProjectFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsProjectPath, out System.Guid pProjectID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000a)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostImportProjectFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsProjectPath);
        /// <summary>
        /// The project type is passed by value as a Guid. The ids GetAllowedProjectTypes returns
        /// are the natural source for this argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000b)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProject([System.Runtime.InteropServices.In] System.Guid projectTypeID, out System.Guid pProjectID);
        /// <summary>
        /// Identical signature to CreateProject. The two differ only in which native method they
        /// reach, so swapping them changes behavior, not compilation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000c)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProjectNoUI([System.Runtime.InteropServices.In] System.Guid projectTypeID, out System.Guid pProjectID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000d)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostCreateProject([System.Runtime.InteropServices.In] System.Guid projectTypeID);
        /// <summary>
        /// The array is received as a COM interface pointer, marshaled as UnmanagedType.Interface.
        /// The runtime wraps it in a runtime-callable wrapper that holds a reference until that
        /// wrapper is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000e)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors GetAllowedProjectTypes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);
        /// <summary>
        /// Uses the same TEnvESAApp_ShowWindow values as OpenJalvaVex, but acts on an application
        /// that is already running.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000f)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors Visible([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);
        /// <summary>
        /// One DispId serves both accessors. Late-bound callers tell get from set by the IDispatch
        /// invoke flags, and in the vtable the getter slot precedes the setter slot. Both
        /// directions marshal the string as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020010)]
        string TempDir { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only. A bool on a COM interface marshals by default as VARIANT_BOOL, unlike the int
        /// flags returned by IsResponding and IsJalvaVexOpen.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020011)]
        bool IsViewer { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only, and marshaled like IsViewer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020012)]
        bool IsStudent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes no arguments. Its outcome comes only through the returned TEnvESAApp_Errors code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020013)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors RunLicenceSettings();
    }

    /// <summary>
    /// Data-store access for a project: containers identified by Guid, objects inside them
    /// identified by an int id, and reference queries. Callers reach it by casting
    /// IEnvESAProject.EnvDataServer. Its DispIds overlap those of IEnvESAAppPipe, which is legal
    /// because dispatch ids are scoped to one interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("711F7CA1-75B6-4236-B6C3-5F7C8E5117AB"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnvESADataServer
    {
        /// <summary>
        /// The lock argument is only marshaled in. The managed string is immutable and nothing is
        /// copied back into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020004)]
        void MakeUnLock([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLockInMMBuffer);
        /// <summary>
        /// Same single BSTR input as MakeUnLock, routed to a different native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020005)]
        void MakeBackLock([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLockInMMBuffer);
        /// <summary>
        /// SpecialName marks this as a property getter exposed as a method because it returns an
        /// out argument alongside the int result. The Guid written to type seeds the chained
        /// enumeration in get_NextContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020006), System.Runtime.CompilerServices.SpecialName]
        int get_FirstContainer(out System.Guid type);
        /// <summary>
        /// The enumeration is chained: pass the type produced by the previous get_FirstContainer or
        /// get_NextContainer call as pretype to get the one after it. For example, a first call
        /// yielding container A feeds A into the next call, which yields B, and B is fed in after
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020007), System.Runtime.CompilerServices.SpecialName]
        int get_NextContainer([System.Runtime.InteropServices.In] System.Guid pretype, out System.Guid type);
        /// <summary>
        /// The answer is an int, not a bool, and is returned as the call's value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020008), System.Runtime.CompilerServices.SpecialName]
        int get_IsExistContainer([System.Runtime.InteropServices.In] System.Guid identType);
        /// <summary>
        /// Takes two Guids, the container's identifying type and a creator id, and returns nothing.
        /// Failure is reported only by exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020009)]
        void AddFloatContainer([System.Runtime.InteropServices.In] System.Guid identType, [System.Runtime.InteropServices.In] System.Guid _creator);
        /// <summary>
        /// Declared as a property getter with SpecialName despite its name, so late-bound callers
        /// reach it with a property-get invoke, not a method invoke. Its int result is returned
        /// directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000a), System.Runtime.CompilerServices.SpecialName]
        int get_RemoveContainer([System.Runtime.InteropServices.In] System.Guid identType);
        /// <summary>
        /// Returns the int size for the container Guid passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000b), System.Runtime.CompilerServices.SpecialName]
        int get_SizeContainer([System.Runtime.InteropServices.In] System.Guid container);
        /// <summary>
        /// An object is addressed by the pair of container type Guid and int id. The same pair is
        /// used by get_NextId, ObjectDirectRef and ObjectBackRef.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000c), System.Runtime.CompilerServices.SpecialName]
        int get_IsExistObject([System.Runtime.InteropServices.In] System.Guid type, [System.Runtime.InteropServices.In] int id);
        /// <summary>
        /// Starts the per-container id enumeration that get_NextId continues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000d), System.Runtime.CompilerServices.SpecialName]
        int get_FirstId([System.Runtime.InteropServices.In] System.Guid type);
        /// <summary>
        /// Chained like get_NextContainer: feed the id returned by the previous call back in as
        /// preId, within the same container type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000e), System.Runtime.CompilerServices.SpecialName]
        int get_NextId([System.Runtime.InteropServices.In] System.Guid type, [System.Runtime.InteropServices.In] int preId);
        /// <summary>
        /// The buffer string is marked In only, so it travels one way as a BSTR. No text returns to
        /// the managed caller through this parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000f)]
        void FeaturesContainer([System.Runtime.InteropServices.In] System.Guid type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020010)]
        void ContainersOfFeature([System.Runtime.InteropServices.In] System.Guid feature, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        /// <summary>
        /// The object is addressed by type and id. The trailing buffer string is marshaled in
        /// exactly as in FeaturesContainer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020011)]
        void ObjectDirectRef([System.Runtime.InteropServices.In] System.Guid type, [System.Runtime.InteropServices.In] int id, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020012)]
        void ObjectBackRef([System.Runtime.InteropServices.In] System.Guid type, [System.Runtime.InteropServices.In] int id, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        /// <summary>
        /// Takes the delete list as a BSTR input together with a Guid for DeleteSetupObjType. It
        /// returns nothing, so failure shows up only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020013)]
        void SafeDeleteList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDeleteListInMMBuffer, [System.Runtime.InteropServices.In] System.Guid DeleteSetupObjType);
        /// <summary>
        /// Maps a container type and a unique Guid to the identifying pair used elsewhere in this
        /// interface: a container type Guid and an int id, both returned as out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020014)]
        void FindIdentByUniqueId([System.Runtime.InteropServices.In] System.Guid containerType, [System.Runtime.InteropServices.In] System.Guid uniqueId, out System.Guid pRetValContainerType, out int pRetValId);
    }

    /// <summary>
    /// Per-project operations: saving, processor control, view export, results access and
    /// synchronization of the data server.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("88B44BEA-7829-4884-BC77-EF89598A532C"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnvESAProject
    {
        /// <summary>
        /// Folder of the project's request exchange, with a trailing backslash; its EPROC_REQUEST and
        /// EPROC_OUTPUT subfolders carry the task files.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020000)]
        string ProjectCommRootPath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        /// <summary>
        /// Returns a bool, marshaled by default as VARIANT_BOOL. The target path goes in as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020002)]
        bool SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsProjectPath);
        /// <summary>
        /// The project's data server, an IEnvESADataServer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60020003)]
        object EnvDataServer { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes no arguments. It is the only release-style member declared next to EnvDataServer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020004)]
        void ReleaseEnvDataServer();
        /// <summary>
        /// Starts the project's processor. StopProcessor and ProceedProcessor complete the trio,
        /// and processor state changes are reported through
        /// _IEnvESAProjectEvents.OnProcessorNotify.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020007)]
        void StartProcessor();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020008)]
        void StopProcessor();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020009)]
        void ProceedProcessor();
        /// <summary>
        /// Renders the view with the given id at ImageWidth by ImageHeight and writes the result to
        /// bsViewInfoFilePath. All four arguments are passed by value or as a BSTR copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000c)]
        void StoreProjectViewToFile([System.Runtime.InteropServices.In] int ViewID, [System.Runtime.InteropServices.In] int ImageWidth, [System.Runtime.InteropServices.In] int ImageHeight, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsViewInfoFilePath);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000d)]
        void ReleaseCalcManagerInhibitor();
        /// <summary>
        /// The string comes back through an out BSTR. The marshaler converts it to a managed string
        /// and frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000e)]
        void GetResultsAPIInitString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbsResultsInitializationString);
        /// <summary>
        /// Both arguments are plain ints on the wire. With default values, eEnvESA_SyncType_Unknown
        /// and eEnvESA_SyncDir_From_DS_To_ExternalSource, the call would request an Unknown sync
        /// toward the external source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x6002000f)]
        void SynchronizeDS([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESA_SynchronizeType")] TEnvESA_SynchronizeType syncType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESA_SynchronizeDirection")] TEnvESA_SynchronizeDirection syncDirection);
        /// <summary>
        /// Given a data type Guid, returns a string through an out BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020010)]
        void GetMappingUniqueID([System.Runtime.InteropServices.In] System.Guid dataType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string fileMapping);
    }

    /// <summary>
    /// Environment lifetime interface with two calls, each answering with a TEnvESAApp_Errors code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("5F257C8F-E82A-42AB-AF2C-98AC1DE564B1"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnvMainApp
    {
        /// <summary>
        /// Marshaled like the IEnvESAAppPipe methods: the code is the retval, and failing HRESULTs
        /// throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020004)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors InitEnvironment();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x60020005)]
        [return: System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseEnvironment();
    }

    /// <summary>
    /// Several members share one numeric value: -1 is eErrAppOpenInvalidAppPath,
    /// eErrCloseNotOpenedApp and eErrNotExistCommand, and -2 is eErrAppOpenSecondInstance and
    /// eErrCloseCantCloseDocuments. A switch cannot list two names with the same value, and
    /// ToString on -1 returns a single name regardless of which operation produced it. Interpret a
    /// value by the call that returned it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("C0BC480A-F44C-4B0E-A964-BE12E7C9124E")]
    public enum TEnvESAApp_Errors
    {
        /// <summary>
        /// Uses -9999, well outside the other codes. A value that is never assigned does not reach
        /// it, because default(TEnvESAApp_Errors) is 0, which is eErrFail.
        /// </summary>
        eErrUninitialized = -9999,
        eErrFail = 0,
        /// <summary>
        /// The only positive member, so comparing a result against eSucceeded is the direct success
        /// test.
        /// </summary>
        eSucceeded = 1,
        eErrAppOpenInvalidAppPath = -1,
        eErrAppOpenSecondInstance = -2,
        eErrAppOpenDCOM = -3,
        eErrAppOpenMarshalling = -4,
        eErrAppOpenDCOMCommunication = -5,
        eErrAppOpenServerExecutionFailed = -6,
        eErrInitEnvironmentFailed = -7,
        eErrAppOpenServerExecutionFailed2 = -8,
        eErrAppOpenStartLocalServer = -9,
        eErrAppOpenStartEsaTimeout = -10,
        /// <summary>
        /// Same value as eErrAppOpenInvalidAppPath. The two compare equal and cannot both appear as
        /// case labels.
        /// </summary>
        eErrCloseNotOpenedApp = -1,
        eErrCloseCantCloseDocuments = -2,
        /// <summary>
        /// Also -1, making three names for that value.
        /// </summary>
        eErrNotExistCommand = -1,
        /// <summary>
        /// Stands apart from the consecutive -1 to -10 range.
        /// </summary>
        eErrGDIObjectsLimitExceeded = -20
    }

    /// <summary>
    /// Four consecutive values from 0, so default(TEnvESAApp_RunFilterType) is eEP_ImportFilter.
    /// </summary>
    [System.Runtime.InteropServices.Guid("F1CE924B-90D5-4A87-BD77-41A67BA0E696")]
    public enum TEnvESAApp_RunFilterType
    {
        eEP_ImportFilter = 0,
        eEP_UpdateFilter = 1,
        eEP_ExportFilter = 2,
        eEP_ExternWizardFilter = 3
    }

    /// <summary>
    /// A zero-initialized value means eEPSaveChangesNo.
    /// </summary>
    [System.Runtime.InteropServices.Guid("25D3DD02-E31D-4C3B-B1B1-55CD80E95B79")]
    public enum TEnvESAApp_SaveChanges
    {
        eEPSaveChangesNo = 0,
        eEPSaveChangesPrompt = 1,
        eEPSaveChangesYes = 2
    }

    /// <summary>
    /// Values 0 to 5 are passed unchanged as the State argument of OpenJalvaVex and Visible. The
    /// default value, 0, hides the window.
    /// </summary>
    [System.Runtime.InteropServices.Guid("43C1B047-9F6E-4624-BD20-A8DDAD3F24D1")]
    public enum TEnvESAApp_ShowWindow
    {
        eEPShowWindowHide = 0,
        eEPShowWindowShow = 1,
        eEPShowWindowShowNA = 2,
        eEPShowWindowShowNormal = 3,
        eEPShowWindowShowMinimized = 4,
        eEPShowWindowShowMinNoActive = 5
    }

    /// <summary>
    /// Numbering starts at 1, so default(TEnvESAProcessor_NotifyType) is 0 and matches no member.
    /// Handlers of OnProcessorNotify need a fallback branch for it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("5727763C-8684-4EC6-B575-204DE49065BC")]
    public enum TEnvESAProcessor_NotifyType
    {
        eEPNotify_Start = 1,
        eEPNotify_Stop = 2,
        eEPNotify_FinishRequest = 3
    }

    /// <summary>
    /// A zero-initialized value selects eEnvESA_ADMServiceCloseMode_Exit, not Detach.
    /// </summary>
    [System.Runtime.InteropServices.Guid("48D506C5-000A-4C2F-9873-94ED91E86256")]
    public enum TEnvESA_ADMServiceCloseMode
    {
        eEnvESA_ADMServiceCloseMode_Exit = 0,
        eEnvESA_ADMServiceCloseMode_Detach = 1
    }

    /// <summary>
    /// The zero value is the explicit Unknown member.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AC4A9E33-DA9D-4960-BBAA-B22EE8207662")]
    public enum TEnvESA_ADMServiceMode
    {
        eEnvESA_ADMServiceMode_Unknown = 0,
        eEnvESA_ADMServiceMode_ServerWithClient = 1,
        eEnvESA_ADMServiceMode_LocalConnect = 2
    }

    /// <summary>
    /// The default value, 0, means from the data server to the external source. Pass
    /// eEnvESA_SyncDir_From_ExternalSource_To_DS explicitly to sync the other way.
    /// </summary>
    [System.Runtime.InteropServices.Guid("E996D4BA-C23B-49F3-BD54-72CD25AEDD67")]
    public enum TEnvESA_SynchronizeDirection
    {
        eEnvESA_SyncDir_From_DS_To_ExternalSource = 0,
        eEnvESA_SyncDir_From_ExternalSource_To_DS = 1
    }

    /// <summary>
    /// The zero value is eEnvESA_SyncType_Unknown, so an unset field passes Unknown to
    /// SynchronizeDS.
    /// </summary>
    [System.Runtime.InteropServices.Guid("279AE9F3-1114-4982-BEF6-47BA8CF1017A")]
    public enum TEnvESA_SynchronizeType
    {
        eEnvESA_SyncType_Unknown = 0,
        eEnvESA_SyncType_ADM = 1
    }

    /// <summary>
    /// Application-level notifications, declared as a dispatchable interface. Dispatch ids 0x65 to
    /// 0x69 identify each notification when it is invoked through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("B7149FF8-D062-4822-AE23-A72FA7607709"), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IEnvESAAppEvents
    {
        /// <summary>
        /// The project id arrives by reference but is marked In. Handlers should read it, not
        /// expect changes to flow back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x65)]
        void OnOpenProject([System.Runtime.InteropServices.In] ref System.Guid pProjectID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x66)]
        void OnCloseProject([System.Runtime.InteropServices.In] ref System.Guid pProjectID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x67)]
        void OnProjectViewOpen([System.Runtime.InteropServices.In] ref System.Guid pProjectID, [System.Runtime.InteropServices.In] int lViewID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x68)]
        void OnProjectViewClose([System.Runtime.InteropServices.In] ref System.Guid pProjectID, [System.Runtime.InteropServices.In] int lViewID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x69)]
        void OnChangeAppSkin([System.Runtime.InteropServices.In] ref System.Guid pAppSkinID);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM exposure of the assembly. It mirrors
    /// OnChangeAppSkin's signature so a handler can be bound to that notification.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnChangeAppSkinEventHandler([System.Runtime.InteropServices.In] ref System.Guid pAppSkinID);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnCloseProjectEventHandler([System.Runtime.InteropServices.In] ref System.Guid pProjectID);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnOpenProjectEventHandler([System.Runtime.InteropServices.In] ref System.Guid pProjectID);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnProjectViewCloseEventHandler([System.Runtime.InteropServices.In] ref System.Guid pProjectID, [System.Runtime.InteropServices.In] int lViewID);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnProjectViewOpenEventHandler([System.Runtime.InteropServices.In] ref System.Guid pProjectID, [System.Runtime.InteropServices.In] int lViewID);

    /// <summary>
    /// Data-server change notifications, with a single dispatch id, 0x65.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.Guid("EFDB7AFF-B27B-4CC2-BDB3-4EBC33BD4299")]
    public interface _IEnvESADataServerEvents
    {
        /// <summary>
        /// The event data comes as an In-only BSTR, so the handler receives a managed copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x65)]
        void OnChangedDs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsInDsEventsDataMMBuffer);
    }

    /// <summary>
    /// Matches OnChangedDs exactly, including the BStr marshaling attribute on its parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESADataServerEvents_OnChangedDsEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsInDsEventsDataMMBuffer);

    /// <summary>
    /// Application open and quit notifications. Neither carries arguments.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.Guid("0E99DF1E-AEC9-4C7D-86E5-41EADD10669D")]
    public interface _IEnvESAEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x65)]
        void OnESAAppOpen();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x66)]
        void OnESAAppQuit();
    }

    /// <summary>
    /// Parameterless, like OnESAAppOpen.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAEvents_OnESAAppOpenEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAEvents_OnESAAppQuitEventHandler();

    /// <summary>
    /// Processor notifications for a project. Their values come from TEnvESAProcessor_NotifyType.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable), System.Runtime.InteropServices.Guid("377D94B0-BF21-4C9B-9901-506D6D7FA510")]
    public interface _IEnvESAProjectEvents
    {
        /// <summary>
        /// The notification type is passed as an int on the wire and read as
        /// TEnvESAProcessor_NotifyType. Any value outside 1 to 3 still arrives, unnamed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x65)]
        void OnProcessorNotify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAProcessor_NotifyType")] TEnvESAProcessor_NotifyType eNotifyType);
    }

    /// <summary>
    /// Mirrors OnProcessorNotify, including the ComAliasName on the enum parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IEnvESAProjectEvents_OnProcessorNotifyEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("EnvESA80.TEnvESAProcessor_NotifyType")] TEnvESAProcessor_NotifyType eNotifyType);

    /// <summary>
    /// Repeats every value of TEnvESAApp_Errors, including the duplicates, but is a separate type
    /// without a Guid attribute. Converting between the two needs a cast through int, and that cast
    /// preserves the meaning.
    /// </summary>
    public enum tagTEnvESAApp_Errors
    {
        eErrUninitialized = -9999,
        eErrFail = 0,
        eSucceeded = 1,
        eErrAppOpenInvalidAppPath = -1,
        eErrAppOpenSecondInstance = -2,
        eErrAppOpenDCOM = -3,
        eErrAppOpenMarshalling = -4,
        eErrAppOpenDCOMCommunication = -5,
        eErrAppOpenServerExecutionFailed = -6,
        eErrInitEnvironmentFailed = -7,
        eErrAppOpenServerExecutionFailed2 = -8,
        eErrAppOpenStartLocalServer = -9,
        eErrAppOpenStartEsaTimeout = -10,
        eErrCloseNotOpenedApp = -1,
        eErrCloseCantCloseDocuments = -2,
        eErrNotExistCommand = -1,
        eErrGDIObjectsLimitExceeded = -20
    }

    /// <summary>
    /// Same four values as TEnvESAApp_RunFilterType in a distinct type.
    /// </summary>
    public enum tagTEnvESAApp_RunFilterType
    {
        eEP_ImportFilter = 0,
        eEP_UpdateFilter = 1,
        eEP_ExportFilter = 2,
        eEP_ExternWizardFilter = 3
    }

    /// <summary>
    /// Same three values as TEnvESAApp_SaveChanges. A cast through int maps each member to its
    /// counterpart.
    /// </summary>
    public enum tagTEnvESAApp_SaveChanges
    {
        eEPSaveChangesNo = 0,
        eEPSaveChangesPrompt = 1,
        eEPSaveChangesYes = 2
    }
}
