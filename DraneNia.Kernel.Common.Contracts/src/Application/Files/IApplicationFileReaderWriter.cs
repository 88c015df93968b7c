/*
 * Declares an application's file reads and writes, typed by input, output, shared-data and
 * exchange-result classes that all need parameterless constructors. WriteApplicationSharedDataFile
 * takes no data, so the implementation must supply it from its own state.
 */
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Application.Files
{
    /// <summary>
    /// reads and writes the json files of an application
    /// </summary>
    public interface IApplicationFileReaderWriter<TInput, TOutput, TShared, TExchangeResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
        where TExchangeResult : class, new()
    {
        TInput ReadApplicationInput();

        void WriteApplicationOutputFile(TOutput data);

        TShared ReadApplicationSharedDataFile();

        void WriteApplicationSharedDataFile();

        TExchangeResult ReadAdmJsonOutputModelFile();
    }
}
