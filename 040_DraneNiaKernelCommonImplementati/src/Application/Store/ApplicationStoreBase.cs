using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Implementation.Application.Store
{
    /// <summary>
    /// base store class
    /// </summary>
    /// <typeparam name="TInput">type of input json</typeparam>
    /// <typeparam name="TOutput">type of output json</typeparam>
    /// <typeparam name="TShared">type of shared data holder</typeparam>
    /// <typeparam name="TExchangeResult">type of exchange result</typeparam>
    public class ApplicationStoreBase<TInput, TOutput, TShared, TExchangeResult> : IApplicationStore<TInput, TOutput, TShared, TExchangeResult>, INoIocResolve where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new() where TShared : class, new()
        where TExchangeResult : class, new()
    {
        /// <summary>
        /// json input
        /// </summary>
        private ApplicationContext<TInput> context;

        /// <summary>
        /// json output
        /// </summary>
        private TOutput jsonOutput;

        /// <summary>
        /// all data shared with other app instances
        /// </summary>
        public TShared ApplicationShared { get; set; } = new TShared();

        /// <summary>
        /// exchange data
        /// </summary>
        public TExchangeResult Exchange { get; set; } = new TExchangeResult();

        /// <summary>
        /// ctor
        /// </summary>
        public ApplicationStoreBase()
        {
            // Defaults are set so Context and JsonOutput are never null, even before real input is
            // assigned.
            context = new ApplicationContext<TInput>(new TInput(), string.Empty);
            jsonOutput = new TOutput();
        }

        /// <summary>
        /// context
        /// </summary>
        public ApplicationContext<TInput> Context
        {
            get => context;
            // The setter rejects null, keeping the never-null rule for Context.
            set => context = Guard.IsNotNull(value, nameof(Context));
        }

        /// <summary>
        /// Json output 
        /// </summary>
        public TOutput JsonOutput
        {
            get => jsonOutput;
            // The setter rejects null, keeping the never-null rule for JsonOutput.
            // ApplicationShared and Exchange setters have no such guard.
            set => jsonOutput = Guard.IsNotNull(value, nameof(JsonOutput));
        }
    }
}
