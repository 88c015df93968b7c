/*
 * Console entry point that passes the command-line arguments to a single shared runner, prints
 * start and finish messages around the run, and pauses for a key press when the run result asks
 * for it.
 */
using Tortetra.OpenApiRunner.Core.Implementation.Application;
using System;
using DraneNia.Kernel.Common.Implementation.App;

namespace Tortetra.OpenApiRunner.Console
{
    internal class Program
    {
        static readonly DraleZoRunner DraleZoRunner = new DraleZoRunner(new DraleZoWorker(), new ConsoleAppBase());

        private static void Main(string[] args)
        {
            System.Console.WriteLine("OpenApiRunner Started !!!");
            var runResult = DraleZoRunner.Run(args);
            System.Console.WriteLine("OpenApiRunner Done !!!");
            // The pause is decided by the parsed input returned from the run, not by the raw
            // arguments.
            if (runResult.Input.WaitForUserInputOnEnd)
            {
                System.Console.WriteLine("Press key any to and");
                System.Console.ReadKey();
            }
        }
    }
}
