/*
 * Internal, path-based checks for save and load, plus removing a named EMD entry from a member
 * list file.
 */
using JalteRex.EmdFiles;

namespace JalteRex.EmdDirectory.Interface
{
    internal interface IXEP_CheckEmdFileInDirectory
    {
        void CheckDirectorySave(string directoryPath, bool isReinforcementInputed);
        void CheckDirectoryLoad(string directoryPath);
        void CheckAndRemoveFromMemberListFile(string directoryPath, string sEmdName);
    }
}
