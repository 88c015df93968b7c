/*
 * Loads one member's EMD data from disk. The context's MemberPath names the member directory, and
 * its parent directory is loaded as the data cache. The complete member is then loaded into that
 * cache. On success, the member ID comes from the directory name and the section ID from the
 * context. Any exception instead fills Error and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CalcExe;
using ControlsLibrary;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_EmdReadWrite.Interfaces;
using XEP_Prism.Interfaces;

namespace XEP_EmdReadWrite.Implementations
{
    class XEP_EmdReadWriteService: IXEP_EmdReadWriteService
    {
        private readonly IXEP_Resolver<IXEP_EmdData> m_resEmdData;
        public XEP_EmdReadWriteService(IXEP_EmdDataContext emdDataContext, 
                                       IXEP_Resolver<IXEP_EmdData> resEmdData)
        {
            m_resEmdData = resEmdData;
            EmdData = m_resEmdData.Resolve();
            DataCacheDir = string.Empty;
            EmdDataContext = emdDataContext;
        }
        public string Error { get; set; }
        public IXEP_EmdData EmdData { get; set; }
        public IXEP_EmdDataContext EmdDataContext { get; private set; }
        public string DataCacheDir { get; set; }
        public bool ReadMemberData()
        {
            // Each call builds a fresh data object, so a failed read never leaves the previous
            // member's data in EmdData.
            EmdData = m_resEmdData.Resolve();
            DataCacheDir = string.Empty;
            Error = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(EmdDataContext.MemberPath))
                {
                    // No load is tried here, and Error stays empty.
                    return false;
                }
                var memberDir = new DirectoryInfo(EmdDataContext.MemberPath);
                EmdData.DataCache = new TDataCache();
                // For example, the path C:\a\M1 gives the cache directory C:\a\, keeping the
                // trailing backslash.
                DataCacheDir = memberDir.Parent.FullName + @"\";
                EmdData.DataCache.LoadFromDirectory(DataCacheDir);
                TEMDLoader.LoadCompleteMember(EmdData.DataCache, memberDir, new List<string>());
                EmdData.MemberID = memberDir.Name;
                EmdData.SectionID = EmdDataContext.SectionID;
                return true;
            }
            catch (Exception e)
            {
                Error = "Incorrect load of EMD data: " + Environment.NewLine + EmdDataContext.MemberPath + Environment.NewLine +
                        "Error: " + Environment.NewLine + e.ToString() + Environment.NewLine + "Aplication will be terminated !";
                return false;
            }
        }
    }
}
