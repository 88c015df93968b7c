using System;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// StartedAsChild is derived from ParentProcessId, so the two always agree.
    /// </summary>
    public interface IXEP_ApplicationSetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Language that is passed to the application
        /// </summary>
        string EsaLang { get; }

        /// <summary>
        /// Id of the parent process - if this object is not the main application
        /// </summary>
        int ParentProcessId { get; }

        /// <summary>
        /// Path of the user directory to load user defined Sdf files for sdf checks
        /// </summary>
        string UserDirectory { get; }
        /// <summary>
        /// Path of the esaRoot
        /// </summary>
        string EsaRootAppDir { get; }

        /// <summary>
        /// Indicates if it was started as child
        /// </summary>
        bool StartedAsChild { get; }

        /// <summary>
        /// Id of the national code
        /// </summary>
        Guid NationalCodeId { get; }
    }
}
