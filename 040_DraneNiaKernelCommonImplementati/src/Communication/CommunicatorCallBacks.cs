/*
 * Keeps a dictionary from message keys to callbacks and runs the one matching a received message.
 * Unknown messages go to a default callback, which is stored in the same dictionary under a key
 * made from a fresh GUID for each instance. An async callback wins over a sync one.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Models.Communication;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    internal sealed class CommunicatorCallBacks : ICommunicatorCallBacks
    {
        /// <summary>
        /// A new GUID for each instance, used only as the dictionary key of the default entry.
        /// </summary>
        private readonly string defaultMsg = Guid.NewGuid().ToString();

        private readonly IDictionary<string, CommunicatorCallBackData> callBacks =
            new Dictionary<string, CommunicatorCallBackData>();

        public void RegisterDefaultMessageCallback(CommunicatorCallBackData callback)
        {
            RegisterMessageCallback(defaultMsg, callback);
        }

        public void RegisterMessageCallback(string key, CommunicatorCallBackData callback)
        {
            Guard.IsNotNullOrWhiteSpace(key, nameof(key));
            Guard.IsNotNull(callback, nameof(callback));
            // Assigning through the indexer replaces any earlier callback for the same key rather
            // than throwing.
            callBacks[key] = callback;
        }

        public async Task<string> RunAsync(string key)
        {
            // Blank messages return null and never reach the default callback.
            if (string.IsNullOrWhiteSpace(key)) return null;

            if (callBacks.TryGetValue(key, out CommunicatorCallBackData callback))
            {
                // If an entry has neither an async nor a sync delegate, the result is null.
                if (callback.CallBackAsync != null) return await callback.CallBackAsync(key);

                return callback.CallBack?.Invoke(key);
            }

            // The original message, not the default key, is passed on, so the default callback
            // sees what arrived.
            return await TryDefaultAsync(key);
        }

        private async Task<string> TryDefaultAsync(string key)
        {
            if (!callBacks.ContainsKey(defaultMsg)) return null;

            if (!callBacks.TryGetValue(defaultMsg, out CommunicatorCallBackData callback)) return null;

            if (callback.CallBackAsync != null) return await callback.CallBackAsync(key);

            return callback.CallBack?.Invoke(key);
        }

        public void Dispose()
        {
            // Also removes the default entry, so after this RunAsync returns null for every
            // message until callbacks are registered again.
            callBacks.Clear();
        }
    }
}
