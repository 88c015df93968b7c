using PrideLor.Xml;
using XEP_SectionCheckInterfaces.Infrastructure;
using System;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Common aplication settings. (EsaRootDir, type of start program, if we are starting from ESA (in other case unittest is started))
    /// </summary>
    public interface IXEP_AplicationSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Gets a value indicating whether the application pre start was succesfull.
        /// </summary>
        bool IsApplicationPreStart { get; }

        /// <summary>
        /// Gets the type of run.
        /// </summary>
        XEP_eApplicationRunType RunType { get; set; }

        /// <summary>
        /// Gets aplication installation directory.
        /// </summary>
        string EsaRootAppDir { get; }
        
        /// <summary>
        /// Gets Parent process id.
        /// </summary>
        int ParentProcessId { get; }

        /// <summary>
        /// Gets user lib directory.
        /// </summary>
        string UserDirectory { get; }

        /// <summary>
        /// Wheather is app started from parent ESA. 
        /// </summary>
        bool StartedAsChild { get; }
        /// <summary>
        /// Language, debug flag and national code read from the settings XML.
        /// </summary>
        string EsaLang { get; }
        bool IsDebugRun { get; }
        Guid NationalCodeId { get; }
    }
}
