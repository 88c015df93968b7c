/*
 * Wraps System.Diagnostics.Process lookup, start and kill behind IProcessService, turning the
 * usual failure exceptions into null, -1 or false so callers test return values. The ID-based
 * calls build on the Process-based ones: IsProcessExecuting(int) goes through GetProcessById, and
 * Kill checks IsProcessExecuting first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class ProcessService : IProcessService
    {
        public Process[] GetProcessesByName(string name)
        {
            return Process.GetProcessesByName(name);
        }

        public Process GetProcessByName(string name)
        {
            Process[] processes = GetProcessesByName(name);
            // Only a single match counts: zero matches and two matches both give null, and
            // GetProcessIdByName then returns -1.
            return processes.Length != 1 ? null : processes[0];
        }

        public int GetProcessIdByName(string name)
        {
            return GetProcessByName(name)?.Id ?? -1;
        }

        public int GetCurrentProcessId()
        {
            return GetCurrentProcess().Id;
        }

        public bool IsProcessExecuting(Process process)
        {
            try {
                // HasExited throws InvalidOperationException when no process is associated with
                // the object; that case reads as not running.
                return process != null &&
                       !process.HasExited;
            }
            catch (InvalidOperationException) {
                return false;
            }
        }

        public bool IsProcessExecuting(int processId)
        {
            try {
                // An unknown ID makes GetProcessById return null, which reads as not running.
                return IsProcessExecuting(GetProcessById(processId));
            }
            catch (InvalidOperationException) {
                return false;
            }
        }

        public void Kill(Process process)
        {
            if (!IsProcessExecuting(process))
            {
                return;
            }
            
            try
            {
                // Win32Exception and NotSupportedException reach the caller; an
                // InvalidOperationException, such as the process exiting between the check above
                // and this call, is ignored.
                process.Kill();
            }
            catch (Win32Exception win32Exception)
            {
                throw win32Exception;
            }
            catch(NotSupportedException notSupportedException)
            {
                throw notSupportedException;
            }
            catch(InvalidOperationException invalidOperationException)
            {
                // Trying to kill a process that's already shutdown => wanted outcome
            }
            catch(NullReferenceException nullReferenceException)
            {
            }
        }

        public Process Start(ProcessStartInfo processStartInfo)
        {
            try {
                // Null comes back for the caught start failures and also whenever Process.Start
                // starts no new process, so callers must test for null.
                return Process.Start(processStartInfo);
            }
            catch (System.InvalidOperationException invalidOperationException) {
                return null;
            }
            catch (System.ArgumentNullException argumentNullException) {
                return null;
            }
            catch (Win32Exception win32Exception) {
                return null;
            }
            catch (PlatformNotSupportedException platformNotSupportedException) {
                return null;
            }
        }

        public Process GetCurrentProcess()
        {
            return Process.GetCurrentProcess();
        }

        public Process GetProcessById(int processId)
        {
            try {
                return Process.GetProcessById(processId);
            }
            catch (ArgumentException) {
                return null;
            }
        }
    }
}
