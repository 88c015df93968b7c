/*
 * Starts a program from a file name and returns its Process object.
 */
using System.Diagnostics;

namespace DraneNia.Kernel.Common.Contracts.ProcessHelp
{
    public interface IProcessStarter
    {
        Process Start(string fileName);
    }
}
