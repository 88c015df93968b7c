using System;
using Microsoft.Practices.Prism.Events;
using PrideLor.Info;

namespace XEP_Prism.Extension
{
    public static class XEP_CompositePresentationEventExtensions
    {
        /// <summary>
        /// Keeps the subscriber alive; it is called on the UI thread, or on the publisher's thread
        /// in a unit-test or console run, which has no UI thread.
        /// </summary>
        public static SubscriptionToken Subscribe4Action<TPayload>(this CompositePresentationEvent<TPayload> ev,
            Action<TPayload> action, IXEP_AplicationInfo appInfo)
        {
            var threadOption = appInfo.IsUnitTest || appInfo.IsConsoleRun ? ThreadOption.PublisherThread : ThreadOption.UIThread;
            return ev.Subscribe(action, threadOption, true);
        }

        /// <summary>
        /// As above, for a subscriber that ignores the payload.
        /// </summary>
        public static SubscriptionToken Subscribe4Action<TPayload>(this CompositePresentationEvent<TPayload> ev,
            Action action, IXEP_AplicationInfo appInfo)
        {
            return ev.Subscribe4Action<TPayload>(payload => action(), appInfo);
        }

        /// <summary>
        /// Keeps the subscriber alive and calls it on a background thread, whatever the run.
        /// </summary>
        public static SubscriptionToken Subscribe4ActionBackgroundThread<TPayload>(this CompositePresentationEvent<TPayload> ev,
            Action action)
        {
            return ev.Subscribe(payload => action(), ThreadOption.BackgroundThread, true);
        }
    }
}
