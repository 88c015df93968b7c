/*
 * Runs the given action on the first successful call only.
 */
using DraneNia.Kernel.Common.Contracts.Helpers;
using System;

namespace DraneNia.Kernel.Common.Implementation.Helpers
{
    internal class OneTimeRunner : IOneTimeRunner
    {
        private bool runned = false;
        public void Run(Action runnerAction)
        {
            if (runned)
                return;

            runnerAction?.Invoke();
            // Set only after the action, so an action that throws runs again on the next call; a
            // null action still marks the runner as used.
            runned = true;
        }
    }
}
