using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace ModelExchange.Tests
{
    /// <summary>
    /// The one thread on which the main program calls its conversion services (their Nordevan scope belongs to
    /// the thread that made it); tests of those services run their calls here.
    /// </summary>
    internal static class MainProgramThread
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static MainProgramThread()
        {
            new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true }.Start();
        }

        public static void Run(Action action)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception exception)
                    {
                        failure = ExceptionDispatchInfo.Capture(exception);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            failure?.Throw();
        }
    }
}
