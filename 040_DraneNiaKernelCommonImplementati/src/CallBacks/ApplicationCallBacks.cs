/*
 * Keeps callbacks in a two-level concurrent map: payload type, then token id, then a CallBackData
 * holding a sync or an async delegate. Registration creates the inner map for a type on first use
 * and returns a token naming both keys. Unregistering clears the holder's delegates but leaves
 * both map entries. Applying looks up the payload's exact runtime type and runs the matching kind
 * of delegate for each entry. It collects failures and throws them together after all callbacks
 * have run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// implements callback
    /// </summary>
    public class ApplicationCallBacks : IApplicationCallBacks
    {
        /// <summary>
        /// actions db
        /// </summary>
        private readonly ConcurrentDictionary<Type, ConcurrentDictionary<Guid, CallBackData>> callBacks =
            new ConcurrentDictionary<Type, ConcurrentDictionary<Guid, CallBackData>>();

        /// <inheritdoc />
        public bool IsEventRegistered(Type payload)
        {
            Guard.IsNotNull(payload, nameof(payload));
            // True once any callback was ever registered for the type, even after every one has
            // been unregistered, since entries are never removed.
            return callBacks.TryGetValue(payload, out var list);
        }

        /// <inheritdoc />
        public IReadOnlyList<ApplicationCallBackResult> ApplyCallBacks(ApplicationPayload payload)
        {
            var task = ApplyCallBacksInternalAsync(payload, false);
            // With isAsync false the internal method never awaits, so the task is already complete
            // here; a failure surfaces from Result as an AggregateException wrapping the one
            // thrown inside.
            return task.Result;
        }

        /// <inheritdoc />
        public Task<IReadOnlyList<ApplicationCallBackResult>> ApplyCallBacksAsync(ApplicationPayload payload)
        {
            var task = ApplyCallBacksInternalAsync(payload, true);
            return task;
        }

        /// <summary>
        /// don by apply async
        /// </summary>
        /// <param name="payload">payload</param>
        /// <param name="isAsync">do async ?</param>
        /// <returns></returns>
        private async Task<IReadOnlyList<ApplicationCallBackResult>> ApplyCallBacksInternalAsync(ApplicationPayload payload, bool isAsync)
        {
            Guard.IsNotNull(payload, nameof(payload));

            var result = new List<ApplicationCallBackResult>();
            // Exact type match: a callback registered for a base type does not run for a derived
            // payload.
            if (true == callBacks.TryGetValue(((object)payload).GetType(), out var dataTypeCallBacks))
            {
                // Snapshot of the ids, so callbacks added while this loop runs are not invoked
                // this time.
                var keys = dataTypeCallBacks.Select(item => item.Key).ToList();
                IList<Exception> exceptions = new List<Exception>();
                foreach (var key in keys)
                {
                    if (true == dataTypeCallBacks.TryGetValue(key, out var holder))
                        try
                        {
                            // Unregistered holders have both delegates null and are skipped.
                            if (null == holder || (null == holder.SyncAction && null == holder.AsyncAction))
                                continue;

                            // Each mode runs only its own kind of delegate: async-registered
                            // callbacks never run in the sync path, and sync ones add no result in
                            // the async path.
                            if (isAsync)
                            {
                                if (null != holder.AsyncAction)
                                    await holder.AsyncAction.Invoke(payload);
                            }
                            else
                                if (null != holder.SyncAction)
                                result.Add(holder.SyncAction?.Invoke(payload));
                        }
                        catch (Exception exception)
                        {
                            exceptions.Add(exception);
                        }
                }

                // One failing callback does not stop the others; with three callbacks where the
                // second throws, the first and third still run, then an AggregateException with
                // one inner exception is thrown.
                if (exceptions.Any()) throw new AggregateException(exceptions);
            }

            return result;
        }

        /// <inheritdoc />
        public bool DoUnregisterCallBack(ApplicationCallBackToken token)
        {
            Guard.IsNotNull(token, nameof(token));
            if (callBacks.TryGetValue(token.PayloadType, out var actions) &&
                true == actions.TryGetValue(token.Id, out var callback))
            {
                // Clearing the delegates instead of removing the entry makes the apply loop skip
                // it.
                callback.SyncAction = null;
                callback.AsyncAction = null;
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public ApplicationCallBackToken RegisterCallBack(Action<ApplicationPayload> callback, Type payloadType)
        {
            Guard.IsNotNull(callback, nameof(callback));
            Guard.IsNotNull(payloadType, nameof(payloadType));
            // The wrapper returns an empty result so the sync apply yields one entry per plain
            // action too.
            return RegisterCallBackInternal(payload =>
            {
                callback(payload);
                return new ApplicationCallBackResult();
            }, null, payloadType);
        }

        /// <inheritdoc />
        public ApplicationCallBackToken RegisterCallBackResult(Func<ApplicationPayload, ApplicationCallBackResult> callback, Type payloadType)
        {
            Guard.IsNotNull(callback, nameof(callback));
            Guard.IsNotNull(payloadType, nameof(payloadType));
            return RegisterCallBackInternal(callback, null, payloadType);
        }

        /// <inheritdoc />
        public ApplicationCallBackToken RegisterCallBackAsync(Func<ApplicationPayload, Task> callback, Type payloadType)
        {
            Guard.IsNotNull(callback, nameof(callback));
            Guard.IsNotNull(payloadType, nameof(payloadType));
            return RegisterCallBackInternal(null, callback, payloadType);
        }

        /// <summary>
        /// concrete implementaion of callback registration
        /// </summary>
        /// <param name="callback">callback sync</param>
        /// <param name="callbackAsync">async</param>
        /// <param name="payloadType">type of payload</param>
        /// <returns>token for unregister</returns>
        private ApplicationCallBackToken RegisterCallBackInternal(Func<ApplicationPayload, ApplicationCallBackResult> callback, Func<ApplicationPayload, Task> callbackAsync, Type payloadType)
        {
            Guard.IsNotNull(payloadType, nameof(payloadType));

            // TryAdd may lose to a concurrent registration; reading the map again afterwards gets
            // whichever inner map won, so no callback lands in a discarded map.
            if (false == callBacks.TryGetValue(payloadType, out var _))
                callBacks.TryAdd(payloadType, new ConcurrentDictionary<Guid, CallBackData>());

            if (true == callBacks.TryGetValue(payloadType, out var actions))
            {
                // A fresh Guid per registration, so registering the same delegate twice gives two
                // separate entries and tokens.
                var tok = new ApplicationCallBackToken(Guid.NewGuid(), payloadType);
                actions.TryAdd(tok.Id, new CallBackData {SyncAction = callback, AsyncAction = callbackAsync});
                return tok;
            }

            return null;
        }
    }
}
