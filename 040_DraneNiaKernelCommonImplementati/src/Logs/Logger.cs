using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using System;

namespace DraneNia.Kernel.Common.Implementation.Logs
{
    /// <inheritdoc />
    internal sealed class Logger : ILogger
    {
        /// <summary>
        /// The call back holder.
        /// </summary>
        private readonly ICallBackHolderActionParamParam<string, Category> callBacks;

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        /// <param name="callBacks">
        /// The call backs.
        /// </param>
        public Logger(IResolver<ICallBackHolderActionParamParam<string, Category>> callBacks)
        {
            // The holder is resolved once, here, so every registration and every message on this
            // instance goes to that one holder.
            this.callBacks = callBacks.Resolve().IsNotNull(nameof(callBacks));
        }

        /// <inheritdoc />
        public void RegisterLogAction(Action<string, Category> logAction)
        {
            // Adds an action to the holder. Log later passes each message to the registered
            // actions.
            this.callBacks.RegisterCallBack(logAction);
        }

        /// <inheritdoc />
        public void Log(string message, Category category = Category.Info)
        {
            // Message and category are passed through unchanged. Any formatting belongs to the
            // facade or to the actions.
            this.callBacks.ApplyCallBacks(message, category);
        }
    }
}
