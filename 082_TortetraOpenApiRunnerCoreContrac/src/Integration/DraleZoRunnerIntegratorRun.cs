/*
 * Pairs a Process with the full path of an output file. Both arguments pass through Guard in the
 * constructor, and the get-only properties keep what Guard returned from then on.
 */
using GarveNor.CodeContracts;
using System.Diagnostics;

namespace Tortetra.OpenApiRunner.Core.Contracts.Integration
{
    public class DraleZoRunnerIntegratorRun
    {
        public DraleZoRunnerIntegratorRun(
                Process process,
                string outputFileFullPath)
        {
            Process = Guard.IsNotNull(process, nameof(process));
            OutputFileFullPath = Guard.IsNotNullOrWhiteSpace(outputFileFullPath, nameof(outputFileFullPath));
        }

        public Process Process { get; }

        public string OutputFileFullPath { get; }
    }
}
