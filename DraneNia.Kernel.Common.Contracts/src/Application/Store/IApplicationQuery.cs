/*
 * Declares read-only access to an application's stored state, with the same four type parameters
 * as the store and its modifier. It exposes the paths of the input, output and shared-data files,
 * the parsed input and output, the shared data and exchange result, and process facts such as the
 * parent process id, the pipe connection key and the working directories.
 */
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Application.Store
{
    public interface IApplicationQuery<TInput, TOutput, TShared, TExchangeResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
        where TExchangeResult : class, new()
    {
        TShared ApplicationShared { get; }

        string ApplicationOutputFilePath { get; }

        string ApplicationInputFilePath { get; }

        ApplicationContext<TInput> Context { get; }

        bool IsShowInTaskBar { get; }

        bool CanUserClose { get; }

        TInput JsonInput { get; }

        string ApplicationSharedDataFilePath { get; }

        ApplicationIntegrationData Integration { get; }

        string ConnectionKey { get; }

        bool IsStartPipeClient { get; }

        int ParentProcessId { get; }

        bool IsParentProcessRun { get; }

        string WorkingDirectory { get; }

        string WorkingDirectoryShared { get; }

        TOutput JsonOutput { get; }

        ApplicationViewState ApplicationViewState { get; }

        TExchangeResult Exchange { get; }
    }
}
