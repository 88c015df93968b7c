/*
 * Declares a service that runs from an ADM model path and reads back its JSON output. Each of the
 * three Run overloads adds one more path, first a working directory and then an executable. Each
 * returns the process together with its output file path. ReadJsonOutput takes no arguments and
 * returns the output model.
 */
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using DraneNia.Kernel.Common.Contracts.Ioc;

namespace Tortetra.OpenApiRunner.Core.Contracts.Integration
{
    public interface IDraleZoRunnerIntegratorService
    {
        IInversionOfControlResolver Container { get; }
        OpenApiRunnerInputJsonCore ApplicationInput { get; }

        DraleZoRunnerIntegratorRun Run(string admModelFullPath);

        DraleZoRunnerIntegratorRun Run(string admModelFullPath, string workingDirectoryFullPath);

        DraleZoRunnerIntegratorRun Run(string admModelFullPath, string workingDirectoryFullPath, string applicationExeFullPat);

        OpenApiRunnerOutputJsonCore ReadJsonOutput();
    }
}
