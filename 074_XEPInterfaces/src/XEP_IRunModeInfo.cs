/*
 * Declares how command-line arguments are passed in, plus a parent process id and a
 * started-as-child flag.
 */
namespace XEP_Interfaces
{
    public interface XEP_IRunModeInfo
    {
        void SetCmdLineArguments(string[] args);
        int ParentProcessId
        {
            get; set;
        }
        bool IsStartedAsChild { get; }
    }
}
