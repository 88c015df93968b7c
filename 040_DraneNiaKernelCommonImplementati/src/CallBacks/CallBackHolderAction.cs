/*
 * Keeps registered actions in a plain list and runs them all in registration order; no member
 * removes them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// holder for call backs of Action
    /// </summary>
    internal sealed class CallBackHolderAction : ICallBackHolderAction
    {
        /// <summary>
        /// holds callbacks
        /// </summary>
        private readonly IList<Action> callBacks = new List<Action>();

        /// <inheritdoc />
        public void RegisterCallBack(Action callback)
        {
            // Null is rejected here, so each stored entry is non-null.
            callBacks.Add(Guard.IsNotNull(callback, nameof(callback)));
        }

        /// <inheritdoc />
        public void ApplyCallBacks()
        {
            // An exception from one action stops the loop, so later actions do not run.
            foreach (var callBack in callBacks)
            {
                callBack?.Invoke();
            }
        }
    }
}
