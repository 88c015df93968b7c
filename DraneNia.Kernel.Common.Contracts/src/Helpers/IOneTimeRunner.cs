/*
 * Declares a runner that takes an action to run.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.Helpers
{
    public interface IOneTimeRunner
    {
        void Run(Action runnerAction);
    }
}
