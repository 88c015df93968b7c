using System;
using System.Diagnostics;
using System.IO;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Logs;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Implementation.Infrastructure;

namespace Tortetra.OpenApiRunner.Core.Implementation.Application
{
    /// <summary>
    /// One run of the runner console: reads the input JSON named by the first argument, tells the caller through
    /// the output JSON that the run started, has the worker do the job and writes the output JSON again with the
    /// state it ended in. The input's working directory (the input file's folder when it names none) holds
    /// the output, the result model and the log.
    /// </summary>
    public class DraleZoRunner
    {
        private readonly DraleZoWorker worker;
        private readonly ConsoleAppBase app;

        public DraleZoRunner(DraleZoWorker worker, ConsoleAppBase app)
        {
            this.worker = worker;
            this.app = app;
        }

        public ApplicationContext Run(string[] args)
        {
            app.Boostrapp<CommonIntegrationModule>();
            var inputPath = app.ReadInputFilePathJson(args);
            var input = app.ReadInputFile<OpenApiRunnerInputJsonCore>(inputPath);
            if (string.IsNullOrWhiteSpace(input.WorkingDirectory))
            {
                input.WorkingDirectory = inputPath == null ? System.Environment.CurrentDirectory : Path.GetDirectoryName(Path.GetFullPath(inputPath));
            }

            var output = new OpenApiRunnerOutputJsonCore
            {
                WorkingDirectory = input.WorkingDirectory,
                ProcessId = Process.GetCurrentProcess().Id,
                ApplicationState = ApplicationState.Started
            };
            var context = new ApplicationContext(input, output);
            var outputPath = Path.Combine(input.WorkingDirectory, input.OutputFileName);
            app.WriteOutpuFile(outputPath, output);

            try
            {
                worker.Run(context);
                output.ApplicationState = ApplicationState.Ok;
            }
            catch (Exception exception)
            {
                output.ApplicationState = ApplicationState.FailToStart;
                output.Info = exception.Message;
                app.Log(exception.ToString(), Category.Exception);
            }

            File.WriteAllText(output.LogFileFullPath(), $"{DateTime.Now:G}: {output.ApplicationState} {output.Info}{System.Environment.NewLine}{worker.Log}");
            app.WriteOutpuFile(outputPath, output);
            return context;
        }
    }
}
