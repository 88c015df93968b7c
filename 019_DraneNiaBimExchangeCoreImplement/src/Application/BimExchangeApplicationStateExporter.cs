/*
 * Builds the two output states. One is Started, with a caller-given view state and an Unknown
 * model write status. The other is NotStarted, carrying an exception message with an Unknown view
 * state and a Faulted model write status. Both create a new object on each call, record the
 * current process id and name the same model output file. The context service keeps its first
 * Started object and keeps updating it.
 */
namespace DraneNia.BimExchange.Core.Implementation.Application
{
    using System;
    using System.Diagnostics;
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.BimExchange.Core.Models.AppInOut;
    using DraneNia.Kernel.Common.Models.App;

    public sealed class BimExchangeApplicationStateExporter : IBimExchangeApplicationStateExporter
    {
        /// <summary>
        /// viewState is copied into the output; ReloadCounter and the flags keep whatever values
        /// the model initializes.
        /// </summary>
        public BimExchangeOutputJsonCore PrepareOkState(ApplicationViewState viewState) => new BimExchangeOutputJsonCore
                                                                                     {
                                                                                         Shared =
                                                                                             new BimExchangeOutputJsonBase
                                                                                             {
                                                                                                 ProccessId =
                                                                                                     Process
                                                                                                         .GetCurrentProcess()
                                                                                                         .Id,
                                                                                                 ApplicationState =
                                                                                                     ApplicationState
                                                                                                         .Started,
                                                                                                 ApplicationViewState = viewState,
                                                                                                 ModelDataOut =
                                                                                                     new
                                                                                                         BimExchangeModelJson
                                                                                                         {
                                                                                                             ModelFileName =
                                                                                                                 "BimExchange_model_out.json",
                                                                                                             ModelWriteStatus
                                                                                                                 = ModelWriteStatus
                                                                                                                     .Unknown
                                                                                                         }
                                                                                             }
                                                                                     };

        /// <summary>
        /// exception must not be null, since its Message is read into Info.
        /// </summary>
        public BimExchangeOutputJsonCore PrepareNotStartedState(Exception exception) =>
            new BimExchangeOutputJsonCore
                {
                    Shared =
                        new BimExchangeOutputJsonBase
                            {
                                ProccessId = Process.GetCurrentProcess().Id,
                                ApplicationState
                                    = ApplicationState.NotStarted,
                                ApplicationViewState = ApplicationViewState
                                    .Unknown,
                                Info = exception.Message,
                                ModelDataOut =
                                    new
                                        BimExchangeModelJson
                                        {
                                            ModelFileName
                                                = "BimExchange_model_out.json",
                                            ModelWriteStatus
                                                = ModelWriteStatus
                                                    .Faulted
                                        }
                            }
                };
    }
}
