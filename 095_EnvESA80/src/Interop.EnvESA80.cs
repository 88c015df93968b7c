#pragma warning disable 1591

namespace EnvESA80
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// eSucceeded (1) is the only positive code, and every failure is zero or negative. Several
    /// names share a value, so Enum.ToString on a returned -1 may show any one of three names. A
    /// switch statement also cannot list two names with the same value as separate cases.
    /// </summary>
    [Guid("C0BC480A-F44C-4B0E-A964-BE12E7C9124E")]
    public enum TEnvESAApp_Errors
    {
        
        /// <summary>
        /// A variable of this type defaults to 0, which is eErrFail. A code that was never assigned
        /// therefore reads as a failure, not as this value, unless it is set here explicitly.
        /// </summary>
        eErrUninitialized = -9999,
        
        eErrFail = 0,
        
        eSucceeded = 1,
        
        eErrAppOpenInvalidAppPath = -1,
        
        /// <summary>
        /// Same number as eErrCloseCantCloseDocuments, so the value alone cannot tell the two
        /// apart; which method returned it decides the meaning.
        /// </summary>
        eErrAppOpenSecondInstance = -2,
        
        eErrAppOpenDCOM = -3,
        
        eErrAppOpenMarshalling = -4,
        
        eErrAppOpenDCOMCommunication = -5,
        
        eErrAppOpenServerExecutionFailed = -6,
        
        eErrInitEnvironmentFailed = -7,
        
        /// <summary>
        /// Equals eErrAppOpenInvalidAppPath (-1). A -1 from CloseJalvaVex means the
        /// application was not open, not that the path was invalid.
        /// </summary>
        eErrCloseNotOpenedApp = -1,
        
        eErrCloseCantCloseDocuments = -2,
        
        /// <summary>
        /// Shares -1 with eErrAppOpenInvalidAppPath and eErrCloseNotOpenedApp. For a returned -1,
        /// an equality test against any of the three is true.
        /// </summary>
        eErrNotExistCommand = -1,
    }
    
    [Guid("25D3DD02-E31D-4C3B-B1B1-55CD80E95B79")]
    public enum TEnvESAApp_SaveChanges
    {
        
        /// <summary>
        /// Casting an int outside 0 to 2 to this enum still compiles and gives a value with no
        /// name.
        /// </summary>
        eEPSaveChangesNo = 0,
        
        eEPSaveChangesPrompt = 1,
        
        eEPSaveChangesYes = 2,
    }
    
    [Guid("F1CE924B-90D5-4A87-BD77-41A67BA0E696")]
    public enum TEnvESAApp_RunFilterType
    {
        
        eEP_ImportFilter = 0,
        
        eEP_UpdateFilter = 1,
        
        eEP_ExportFilter = 2,
        
        eEP_ExternWizardFilter = 3,
    }
    
    /// <summary>
    /// Passed to OpenJalvaVex and Visible as its underlying integer, so these numbers must match
    /// what the server expects.
    /// </summary>
    [Guid("43C1B047-9F6E-4624-BD20-A8DDAD3F24D1")]
    public enum TEnvESAApp_ShowWindow
    {
        
        eEPShowWindowHide = 0,
        
        eEPShowWindowShow = 1,
        
        eEPShowWindowShowNA = 2,
        
        eEPShowWindowShowNormal = 3,
        
        eEPShowWindowShowMinimized = 4,
        
        eEPShowWindowShowMinNoActive = 5,
    }
    
    [Guid("5727763C-8684-4EC6-B575-204DE49065BC")]
    public enum TEnvESAProcessor_NotifyType
    {
        
        /// <summary>
        /// Numbering starts at 1, so this enum's default value, 0, has no name.
        /// </summary>
        eEPNotify_Start = 1,
        
        eEPNotify_Stop = 2,
        
        eEPNotify_FinishRequest = 3,
    }
    
    [Guid("48D506C5-000A-4C2F-9873-94ED91E86256")]
    public enum TEnvESA_ADMServiceCloseMode
    {
        
        /// <summary>
        /// Exit is 0, so a default-initialized value selects Exit.
        /// </summary>
        eEnvESA_ADMServiceCloseMode_Exit = 0,
        
        eEnvESA_ADMServiceCloseMode_Detach = 1,
    }
    
    [Guid("AC4A9E33-DA9D-4960-BBAA-B22EE8207662")]
    public enum TEnvESA_ADMServiceMode
    {
        
        /// <summary>
        /// Unknown is 0 and therefore also the default.
        /// </summary>
        eEnvESA_ADMServiceMode_Unknown = 0,
        
        eEnvESA_ADMServiceMode_ServerWithClient = 1,
        
        eEnvESA_ADMServiceMode_LocalConnect = 2,
    }
    
    [Guid("E996D4BA-C23B-49F3-BD54-72CD25AEDD67")]
    public enum TEnvESA_SynchronizeDirection
    {
        
        /// <summary>
        /// Passed with a TEnvESA_SynchronizeType to IEnvESAProject.SynchronizeDS. The default, 0,
        /// selects this direction.
        /// </summary>
        eEnvESA_SyncDir_From_DS_To_ExternalSource = 0,
        
        eEnvESA_SyncDir_From_ExternalSource_To_DS = 1,
    }
    
    [Guid("279AE9F3-1114-4982-BEF6-47BA8CF1017A")]
    public enum TEnvESA_SynchronizeType
    {
        
        eEnvESA_SyncType_Unknown = 0,
        
        eEnvESA_SyncType_ADM = 1,
    }
    
    /// <summary>
    /// Repeats TEnvESAApp_Errors value for value, including the shared -1 and -2, but carries no
    /// Guid. The interface members here return the untagged type, so converting between the two is
    /// a plain cast that keeps the number.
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
        
        eErrCloseNotOpenedApp = -1,
        
        eErrCloseCantCloseDocuments = -2,
        
        eErrNotExistCommand = -1,
    }
    
    /// <summary>
    /// Like every tag-prefixed enum below, its values match the untagged counterpart one for one. A
    /// cast between the pair keeps its meaning only while both lists stay in step.
    /// </summary>
    public enum tagTEnvESAApp_RunFilterType
    {
        
        eEP_ImportFilter = 0,
        
        eEP_UpdateFilter = 1,
        
        eEP_ExportFilter = 2,
        
        eEP_ExternWizardFilter = 3,
    }
    
    public enum tagTEnvESAApp_SaveChanges
    {
        
        eEPSaveChangesNo = 0,
        
        eEPSaveChangesPrompt = 1,
        
        eEPSaveChangesYes = 2,
    }
    
    public enum tagTEnvESAApp_ShowWindow
    {
        
        eEPShowWindowHide = 0,
        
        eEPShowWindowShow = 1,
        
        eEPShowWindowShowNA = 2,
        
        eEPShowWindowShowNormal = 3,
        
        eEPShowWindowShowMinimized = 4,
        
        eEPShowWindowShowMinNoActive = 5,
    }
    
    public enum tagTEnvESAProcessor_NotifyType
    {
        
        eEPNotify_Start = 1,
        
        eEPNotify_Stop = 2,
        
        eEPNotify_FinishRequest = 3,
    }
    
    public enum tagTEnvESA_ADMServiceCloseMode
    {
        
        eEnvESA_ADMServiceCloseMode_Exit = 0,
        
        eEnvESA_ADMServiceCloseMode_Detach = 1,
    }
    
    public enum tagTEnvESA_ADMServiceMode
    {
        
        eEnvESA_ADMServiceMode_Unknown = 0,
        
        eEnvESA_ADMServiceMode_ServerWithClient = 1,
        
        eEnvESA_ADMServiceMode_LocalConnect = 2,
    }
    
    public enum tagTEnvESA_SynchronizeDirection
    {
        
        eEnvESA_SyncDir_From_DS_To_ExternalSource = 0,
        
        eEnvESA_SyncDir_From_ExternalSource_To_DS = 1,
    }
    
    public enum tagTEnvESA_SynchronizeType
    {
        
        eEnvESA_SyncType_Unknown = 0,
        
        eEnvESA_SyncType_ADM = 1,
    }
    
    /// <summary>
    /// Members must stay in this order and keep these DispIds. Early-bound calls go by slot
    /// position and late-bound calls by dispatch ID, so reordering or renumbering would call a
    /// different server method. Each method's declared return is the COM retval, filled in by the
    /// server.
    /// </summary>
    [ComImport()]
    [Guid("5DB55A2D-33A6-444D-A311-24453F8C835F")]
    [TypeLibType(((short)(4160)))]
    public interface IEnvESAAppPipe
    {
        
        [DispId(1610743809)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors IsResponding(out int pIsResponding);
        
        /// <summary>
        /// The three flags come back as 32-bit ints, not bools, and callers convert them
        /// themselves. The returned code only says whether the query itself worked.
        /// </summary>
        [DispId(1610743810)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors IsJalvaVexOpen(out int pIsOpen, out int pIsVisible, out int pIsMyEsaInstance);
        
        /// <summary>
        /// The codes named eErrAppOpen... run from -1 to -6. Because -1 and -2 are shared with
        /// close and command codes, read them as open errors only when they come from this call.
        /// </summary>
        [DispId(1610743811)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenJalvaVex([In()] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State, out int pProcessID);
        
        /// <summary>
        /// A -2 from this call equals eErrCloseCantCloseDocuments, which is also the number of
        /// eErrAppOpenSecondInstance.
        /// </summary>
        [DispId(1610743812)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseJalvaVex();
        
        /// <summary>
        /// Gives back the project's identifier through pProjectID. PostOpenProject takes only the
        /// path and returns no identifier, so a caller that needs the ID uses this method.
        /// </summary>
        [DispId(1610743813)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors OpenProject([In()] [MarshalAs(UnmanagedType.BStr)] string bsProjectPath, out System.Guid pProjectID);
        
        [DispId(1610743814)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostOpenProject([In()] [MarshalAs(UnmanagedType.BStr)] string bsProjectPath);
        
        [DispId(1610743815)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors NewProjectFromTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string bsTemplatePath, out System.Guid pProjectID);
        
        [DispId(1610743816)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostNewProjectFromTemplate([In()] [MarshalAs(UnmanagedType.BStr)] string bsTemplatePath);
        
        [DispId(1610743817)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ImportProjectFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsProjectPath, out System.Guid pProjectID);
        
        [DispId(1610743818)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostImportProjectFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsProjectPath);
        
        /// <summary>
        /// CreateProject and CreateProjectNoUI have the same signature. PostCreateProject takes the
        /// same type ID but gives back no project ID.
        /// </summary>
        [DispId(1610743819)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProject([In()] System.Guid projectTypeID, out System.Guid pProjectID);
        
        [DispId(1610743820)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CreateProjectNoUI([In()] System.Guid projectTypeID, out System.Guid pProjectID);
        
        [DispId(1610743821)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors PostCreateProject([In()] System.Guid projectTypeID);
        
        /// <summary>
        /// The result is marshalled as an interface pointer wrapped in a runtime callable wrapper,
        /// not as a managed array.
        /// </summary>
        [DispId(1610743822)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors GetAllowedProjectTypes([MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);
        
        [DispId(1610743823)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors Visible([In()] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);
    }
    
    /// <summary>
    /// Event-source interface the server calls on a sink, with DispIds 101 to 105. Each method has
    /// a delegate below with identical parameters, ref Guid included.
    /// </summary>
    [ComImport()]
    [Guid("B7149FF8-D062-4822-AE23-A72FA7607709")]
    [TypeLibType(((short)(4160)))]
    public interface _IEnvESAAppEvents
    {
        
        /// <summary>
        /// The project ID arrives by ref, matching the delegate signature below.
        /// </summary>
        [DispId(101)]
        void OnOpenProject([In()] ref System.Guid pProjectID);
        
        [DispId(102)]
        void OnCloseProject([In()] ref System.Guid pProjectID);
        
        [DispId(103)]
        void OnProjectViewOpen([In()] ref System.Guid pProjectID, [In()] int lViewID);
        
        [DispId(104)]
        void OnProjectViewClose([In()] ref System.Guid pProjectID, [In()] int lViewID);
        
        [DispId(105)]
        void OnChangeAppSkin([In()] ref System.Guid pAppSkinID);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types from being exported to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnOpenProjectEventHandler([In()] ref System.Guid pProjectID);
    
    [ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnCloseProjectEventHandler([In()] ref System.Guid pProjectID);
    
    [ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnProjectViewOpenEventHandler([In()] ref System.Guid pProjectID, [In()] int lViewID);
    
    [ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnProjectViewCloseEventHandler([In()] ref System.Guid pProjectID, [In()] int lViewID);
    
    [ComVisible(false)]
    public delegate void _IEnvESAAppEvents_OnChangeAppSkinEventHandler([In()] ref System.Guid pAppSkinID);
    
    /// <summary>
    /// Traversal is stepwise. get_FirstContainer starts a walk, and get_NextContainer takes the
    /// previously returned type to produce the next one; get_FirstId and get_NextId do the same for
    /// int ids within one type. The get_ members are ordinary methods with an int return, not
    /// properties, so they are called with parentheses.
    /// </summary>
    [ComImport()]
    [Guid("711F7CA1-75B6-4236-B6C3-5F7C8E5117AB")]
    [TypeLibType(((short)(4160)))]
    public interface IEnvESADataServer
    {
        
        /// <summary>
        /// MakeUnLock and MakeBackLock take the same kind of buffer string. Nothing declared here
        /// makes a caller pair them.
        /// </summary>
        [DispId(1610743812)]
        void MakeUnLock([In()] [MarshalAs(UnmanagedType.BStr)] string bsLockInMMBuffer);
        
        [DispId(1610743813)]
        void MakeBackLock([In()] [MarshalAs(UnmanagedType.BStr)] string bsLockInMMBuffer);
        
        [DispId(1610743814)]
        int get_FirstContainer(out System.Guid type);
        
        [DispId(1610743815)]
        int get_NextContainer([In()] System.Guid pretype, out System.Guid type);
        
        [DispId(1610743816)]
        int get_IsExistContainer([In()] System.Guid identType);
        
        [DispId(1610743817)]
        void AddFloatContainer([In()] System.Guid identType, [In()] System.Guid _creator);
        
        [DispId(1610743818)]
        int get_RemoveContainer([In()] System.Guid identType);
        
        [DispId(1610743819)]
        int get_SizeContainer([In()] System.Guid container);
        
        [DispId(1610743820)]
        int get_IsExistObject([In()] System.Guid type, [In()] int id);
        
        [DispId(1610743821)]
        int get_FirstId([In()] System.Guid type);
        
        [DispId(1610743822)]
        int get_NextId([In()] System.Guid type, [In()] int preId);
        
        /// <summary>
        /// Each BStr parameter is marshalled in only: the runtime builds a BSTR copy for the call
        /// and frees it afterwards.
        /// </summary>
        [DispId(1610743823)]
        void FeaturesContainer([In()] System.Guid type, [In()] [MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [DispId(1610743824)]
        void ContainersOfFeature([In()] System.Guid feature, [In()] [MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [DispId(1610743825)]
        void ObjectDirectRef([In()] System.Guid type, [In()] int id, [In()] [MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [DispId(1610743826)]
        void ObjectBackRef([In()] System.Guid type, [In()] int id, [In()] [MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [DispId(1610743827)]
        void SafeDeleteList([In()] [MarshalAs(UnmanagedType.BStr)] string bsDeleteListInMMBuffer, [In()] System.Guid DeleteSetupObjType);
        
        /// <summary>
        /// Both results come back through out parameters. Together they form the same (Guid type,
        /// int id) pair that get_IsExistObject, ObjectDirectRef and ObjectBackRef take.
        /// </summary>
        [DispId(1610743828)]
        void FindIdentByUniqueId([In()] System.Guid containerType, [In()] System.Guid uniqueId, out System.Guid pRetValContainerType, out int pRetValId);
    }
    
    [ComImport()]
    [Guid("EFDB7AFF-B27B-4CC2-BDB3-4EBC33BD4299")]
    [TypeLibType(((short)(4160)))]
    public interface _IEnvESADataServerEvents
    {
        
        /// <summary>
        /// Single event, DispId 101. All change data travels in the one string argument.
        /// </summary>
        [DispId(101)]
        void OnChangedDs([In()] [MarshalAs(UnmanagedType.BStr)] string bsInDsEventsDataMMBuffer);
    }
    
    [ComVisible(false)]
    public delegate void _IEnvESADataServerEvents_OnChangedDsEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string bsInDsEventsDataMMBuffer);
    
    [ComImport()]
    [Guid("88B44BEA-7829-4884-BC77-EF89598A532C")]
    [TypeLibType(((short)(4160)))]
    public interface IEnvESAProject
    {
        
        /// <summary>
        /// The bool return is marshalled as VARIANT_BOOL, the COM interop default for interface
        /// methods.
        /// </summary>
        [DispId(1610743810)]
        bool SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsProjectPath);
        
        [DispId(1610743812)]
        void ReleaseEnvDataServer();
        
        /// <summary>
        /// StartProcessor, StopProcessor and ProceedProcessor return nothing, so a failure shows up
        /// only as an exception raised from the HRESULT.
        /// </summary>
        [DispId(1610743815)]
        void StartProcessor();
        
        [DispId(1610743816)]
        void StopProcessor();
        
        [DispId(1610743817)]
        void ProceedProcessor();
        
        [DispId(1610743820)]
        void StoreProjectViewToFile([In()] int ViewID, [In()] int ImageWidth, [In()] int ImageHeight, [In()] [MarshalAs(UnmanagedType.BStr)] string bsViewInfoFilePath);
        
        [DispId(1610743821)]
        void ReleaseCalcManagerInhibitor();
        
        /// <summary>
        /// The out BSTR is copied into a managed string, and the runtime frees the native copy.
        /// </summary>
        [DispId(1610743822)]
        void GetResultsAPIInitString([MarshalAs(UnmanagedType.BStr)] out string pbsResultsInitializationString);
        
        /// <summary>
        /// Both arguments cross as their integer values, so an unnamed enum value is passed through
        /// unchanged.
        /// </summary>
        [DispId(1610743823)]
        void SynchronizeDS([In()] [ComAliasName("EnvESA80.TEnvESA_SynchronizeType")] TEnvESA_SynchronizeType syncType, [In()] [ComAliasName("EnvESA80.TEnvESA_SynchronizeDirection")] TEnvESA_SynchronizeDirection syncDirection);
    }
    
    [ComImport()]
    [Guid("377D94B0-BF21-4C9B-9901-506D6D7FA510")]
    [TypeLibType(((short)(4160)))]
    public interface _IEnvESAProjectEvents
    {
        
        /// <summary>
        /// Its delegate below carries the same enum, so a handler receives the raw notify value,
        /// including any value without a name.
        /// </summary>
        [DispId(101)]
        void OnProcessorNotify([In()] [ComAliasName("EnvESA80.TEnvESAProcessor_NotifyType")] TEnvESAProcessor_NotifyType eNotifyType);
    }
    
    [ComVisible(false)]
    public delegate void _IEnvESAProjectEvents_OnProcessorNotifyEventHandler([In()] [ComAliasName("EnvESA80.TEnvESAProcessor_NotifyType")] TEnvESAProcessor_NotifyType eNotifyType);
    
    /// <summary>
    /// Each of the four calls returns a TEnvESAApp_Errors, and eErrInitEnvironmentFailed (-7)
    /// carries InitEnvironment's name. Nothing in these declarations makes callers use them in the
    /// order listed.
    /// </summary>
    [ComImport()]
    [Guid("5F257C8F-E82A-42AB-AF2C-98AC1DE564B1")]
    [TypeLibType(((short)(4160)))]
    public interface IEnvMainApp
    {
        
        [DispId(1610743812)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors InitEnvironment();
        
        [DispId(1610743813)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors InitModules();
        
        [DispId(1610743814)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors ReleaseModules();
        
        [DispId(1610743815)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        TEnvESAApp_Errors CloseEnvironment();
    }
    
    [ComImport()]
    [Guid("0E99DF1E-AEC9-4C7D-86E5-41EADD10669D")]
    [TypeLibType(((short)(4160)))]
    public interface _IEnvESAEvents
    {
        
        /// <summary>
        /// OnESAAppOpen and OnESAAppQuit take no arguments, and their delegates below match that.
        /// </summary>
        [DispId(101)]
        void OnESAAppOpen();
        
        [DispId(102)]
        void OnESAAppQuit();
    }
    
    [ComVisible(false)]
    public delegate void _IEnvESAEvents_OnESAAppOpenEventHandler();
    
    /// <summary>
    /// Matches OnESAAppQuit (DispId 102); like every delegate here it is hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IEnvESAEvents_OnESAAppQuitEventHandler();
}
#pragma warning restore 1591
