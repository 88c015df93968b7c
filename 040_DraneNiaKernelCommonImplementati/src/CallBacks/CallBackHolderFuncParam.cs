/*
 * Stores single-argument functions and runs them in registration order, returning their results in
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// holder for call backs
    /// </summary>
    /// <typeparam name="T">type of payload</typeparam>
    /// <typeparam name="U">type of return result</typeparam>
    internal sealed class CallBackHolderFuncParam<T, U> : ICallBackHolderFuncParam<T, U>
    {
        /// <summary>
        /// holds callbacks
        /// </summary>
        private readonly IList<Func<T, U>> callBacks = new List<Func<T, U>>();

        /// <inheritdoc />
        public void RegisterCallBack(Func<T, U> callback)
        {
            callBacks.Add(Guard.IsNotNull(callback, nameof(callback)));
        }

        /// <inheritdoc />
        public IReadOnlyList<U> ApplyCallBacks(T payload)
        {
            // Stays empty when nothing was registered, giving an empty list rather than null.
            IList<U> result = new List<U>();

            foreach (var callBack in callBacks)
            {
                // Never false for stored entries, since registration rejects null.
                if (null != callBack)
                    result.Add(callBack(payload));
            }

            // The copy is returned as IReadOnlyList; a throwing callback ends the call before any
            // results are returned.
            return result.ToList();
        }
    }
}
