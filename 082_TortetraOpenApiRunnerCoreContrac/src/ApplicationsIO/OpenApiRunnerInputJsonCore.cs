/*
 * Extends ApplicationInputBase with the runner's input settings. Each nested settings object
 * starts as a new instance, so its flags can be read without a null check unless a caller assigns
 * null.
 */
using DraneNia.Kernel.Common.Models.App;

namespace Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO
{
    public class OpenApiRunnerInputJsonCore : ApplicationInputBase
    {
        public AdmConfigJson AdmConfig { get; set; } = new AdmConfigJson();

        public ResultConfigJson ResultConfig { get; set; } = new ResultConfigJson();

        public NordevanConfigJson NordevanConfigJson { get; set; } = new NordevanConfigJson();

        public bool WaitForUserInputOnEnd { get; set; } = false;

        /// <summary>
        /// A bare file name with no directory part.
        /// </summary>
        public string OutputFileName { get; set; } = "OpenApiRunnerOutput.json";
    }
}
