using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// holder for call backs of Action param
    /// </summary>
    /// <typeparam name="T">type of action params</typeparam>
    internal sealed class CallBackHolderActionParam<T> : ICallBackHolderActionParam<T>
    {
        /// <summary>
        /// holds callbacks
        /// </summary>
        private readonly IList<Action<T>> callBacks = new List<Action<T>>();

        /// <inheritdoc />
        public void RegisterCallBack(Action<T> callback)
        {
            // Null callbacks are rejected here. Callbacks run in registration order.
            callBacks.Add(Guard.IsNotNull(callback, nameof(callback)));
        }

        /// <inheritdoc />
        public void ApplyCallBacks(T payload)
        {
            foreach (var callBack in callBacks)
            {
                // Every callback receives the same payload value. For a reference type, changes
                // made by one callback are seen by the ones after it.
                callBack?.Invoke(payload);
            }
        }

        /// <inheritdoc />
        public void Clear()
        {
            // Calling this from inside a callback changes the list during enumeration, which List
            // rejects with InvalidOperationException.
            callBacks.Clear();
        }
    }
}
