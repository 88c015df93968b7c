/*
 * Declares the changes made to application state: write-only context and view state, reads of the
 * input, shared-data and exchange-result files, writing the model output, clearing model
 * information and marking the framework ready. The matching getters are on the query interface.
 */
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Application.Store
{
    public interface IApplicationStoreModifier<TInput, TOutput, TShared, TExchangeResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
        where TExchangeResult : class, new()
    {
        ApplicationContext<TInput> Context { set; }

        ApplicationViewState ApplicationViewState { set; }

        void ReadApplicationInput();

        void ReadApplicationSharedDataFile();

        void ReadAdmJsonOutputModelFile();

        void WriteModelOutput();

        void ClearModelInfo();

        void FrameWorkReady();
    }
}
