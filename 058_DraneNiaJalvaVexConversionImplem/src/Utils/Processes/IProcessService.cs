/*
 * Declares starting an executable with string arguments and getting an int back. The second
 * overload adds a flag that says whether to wait for the process.
 */
using DraneNia.JalvaVex.Conversion.Models.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.Processes
{
    /// <summary>
    /// The contract of <see cref="ProcessService"/>.
    /// </summary>
    public interface IProcessService
    {
        int Start(string executable, params string[] arguments);
        int Start(string executable, bool shouldWaitForProcess, params string[] arguments);
    }
}
