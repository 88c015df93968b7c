/*
 * Starts a process from a file name through Process.Start and returns the resulting Process object
 * to the caller.
 */
using System.Diagnostics;
using DraneNia.Kernel.Common.Contracts.ProcessHelp;

namespace DraneNia.Kernel.Common.Implementation.ProcessHelp
{
    internal sealed class ProcessStarter : IProcessStarter
    {
        public Process Start(string fileName)
        {
            return Process.Start(fileName);
        }
    }
}
