namespace EnvESA80
{
    /// <summary>
    /// Application window show states
    /// </summary>
    public enum tagTEnvESAApp_ShowWindow
    {
        eEPShowWindowHide = 0,
        eEPShowWindowShow = 1,
        eEPShowWindowShowNA = 2,
        eEPShowWindowShowNormal = 3,
        eEPShowWindowShowMinimized = 4,
        eEPShowWindowShowMinNoActive = 5
    }

    /// <summary>
    /// Processor notification types
    /// </summary>
    public enum tagTEnvESAProcessor_NotifyType
    {
        /// <summary>
        /// Numbering starts at 1, so Stop is 2 and FinishRequest is 3; a default or zero value
        /// matches no named member.
        /// </summary>
        eEPNotify_Start = 1,
        eEPNotify_Stop,
        eEPNotify_FinishRequest
    }

    /// <summary>
    /// ADMService Close mode
    /// </summary>
    public enum tagTEnvESA_ADMServiceCloseMode
    {
        eEnvESA_ADMServiceCloseMode_Exit = 0,
        /// <summary>
        /// Takes the implicit value 1; inserting a member above it shifts this value.
        /// </summary>
        eEnvESA_ADMServiceCloseMode_Detach
    }

    /// <summary>
    /// ADMService mode
    /// </summary>
    public enum tagTEnvESA_ADMServiceMode
    {
        /// <summary>
        /// Unknown is 0 and so is the default; ServerWithClient and LocalConnect follow implicitly
        /// as 1 and 2.
        /// </summary>
        eEnvESA_ADMServiceMode_Unknown = 0,
        eEnvESA_ADMServiceMode_ServerWithClient,
        eEnvESA_ADMServiceMode_LocalConnect
    }

    /// <summary>
    /// Synchronization direction
    /// </summary>
    public enum tagTEnvESA_SynchronizeDirection
    {
        eEnvESA_SyncDir_From_DS_To_ExternalSource = 0,
        /// <summary>
        /// Implicitly 1; the numeric value is all that separates direction.
        /// </summary>
        eEnvESA_SyncDir_From_ExternalSource_To_DS
    }

    /// <summary>
    /// Synchronization types
    /// </summary>
    public enum tagTEnvESA_SynchronizeType
    {
        eEnvESA_SyncType_Unknown = 0,
        eEnvESA_SyncType_ADM
    }
}
