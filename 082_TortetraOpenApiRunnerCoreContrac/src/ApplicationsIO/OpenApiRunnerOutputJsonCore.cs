/*
 * Extends the base output with model and log file names and builds their full paths by joining
 * each name to WorkingDirectory.
 */
using DraneNia.Kernel.Common.Models.AppInOut;
using System.IO;

namespace Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO
{
    public class OpenApiRunnerOutputJsonCore : ApplicationOutputJsonBase
    {
        /// <summary>
        /// The path is combined anew on each call, so a later change to the directory or the name
        /// shows in the next result.
        /// </summary>
        public string OutModelFileFullPath() => Path.Combine(WorkingDirectory, OutModelFileName);

        public string LogFileFullPath() => Path.Combine(WorkingDirectory, LogFileName);

        public string OutModelFileName { get; set; } = "Model.json";

        public string LogFileName { get; set; } = "DraleZoRunnerApp.log";
    }
}
