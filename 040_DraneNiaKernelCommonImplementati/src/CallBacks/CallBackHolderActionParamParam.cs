/*
 * Holds two-argument callbacks in a list and calls each with the same pair of arguments, in
 * registration order.
 */
using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// holder for call backs of Action
    /// </summary>
    internal sealed class CallBackHolderActionParamParam<TFirst,TSecond> : ICallBackHolderActionParamParam<TFirst, TSecond>
    {
        /// <summary>
        /// holds callbacks
        /// </summary>
        private readonly IList<Action<TFirst, TSecond>> callBacks = new List<Action<TFirst, TSecond>>();

        /// <inheritdoc />
        public void RegisterCallBack(Action<TFirst, TSecond> callback)
        {
            // This null check is what lets the loop invoke without a null test.
            callBacks.Add(Guard.IsNotNull(callback, nameof(callback)));
        }

        /// <inheritdoc />
        public void ApplyCallBacks(TFirst payloadFirst, TSecond payloadSecond)
        {
            foreach (var callBack in callBacks)
            {
                // A throwing callback stops the loop; callbacks registered after it are skipped
                // for that call.
                callBack.Invoke(payloadFirst, payloadSecond);
            }
        }
    }
}
