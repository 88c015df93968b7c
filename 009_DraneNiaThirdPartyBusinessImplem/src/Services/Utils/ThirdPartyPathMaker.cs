/*
 * Lays out a third party's folders under input.WorkingDirectory/uniqueId: Read, Write and Temp
 * subfolders plus a ThirdPartyExeInput.json file path. CreateAll validates the input and then
 * creates the four folders. CreateApiConfiguration only computes the same paths and adds the
 * current process id, so callers that need the folders on disk must call CreateAll as well. The
 * folder names are literals equal to the ThirdPartyConstants values.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.Diagnostics;
    using System.IO;

    using DraneNia.ThirdParty.Business.Implementation.Models.Input;
    using DraneNia.ThirdParty.SDK.Models.Configuration;

    internal sealed class ThirdPartyPathMaker : PathMakerBase, IThirdPartyPathMaker
    {
        private string GetThirdPartyWorkingDir(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // For example, WorkingDirectory "w" and uniqueId "abc" give "w/abc", and the read
            // folder becomes "w/abc/Read".
            return Path.Combine(input.WorkingDirectory, uniqueId);
        }

        private string GetThirdPartyReadFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(this.GetThirdPartyWorkingDir(input, uniqueId), "Read");
        }

        private string GetThirdPartyWriteFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(this.GetThirdPartyWorkingDir(input, uniqueId), "Write");
        }

        private string GetThirdPartyTempFolder(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(this.GetThirdPartyWorkingDir(input, uniqueId), "Temp");
        }

        public string ThirdPartyExeInputJson(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            return Path.Combine(
                this.GetThirdPartyWorkingDir(input, uniqueId),
                "ThirdPartyExeInput.json");
        }

        public void CreateAll(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // Validation runs before any folder is created, so input rejected by Check leaves the
            // disk untouched.
            input.Check();

            // The working folder is created before its children, and each folder is created only
            // when missing, so a repeated call leaves existing folders in place.
            this.CreateNotExistingFolder(this.GetThirdPartyWorkingDir(input, uniqueId));
            this.CreateNotExistingFolder(this.GetThirdPartyReadFolder(input, uniqueId));
            this.CreateNotExistingFolder(this.GetThirdPartyWriteFolder(input, uniqueId));
            this.CreateNotExistingFolder(this.GetThirdPartyTempFolder(input, uniqueId));
        }

        /// <summary>
        /// Preparation of the API configuration directory structure.
        /// </summary>
        public ApiCommunicatorSettings CreateApiConfiguration(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // The read and write paths here are the third party's own, which the endpoint
            // communicator mirrors by swapping them.
            return new ApiCommunicatorSettings(
                this.GetThirdPartyReadFolder(input, uniqueId),
                this.GetThirdPartyWriteFolder(input, uniqueId),
                this.GetThirdPartyTempFolder(input, uniqueId),
                Process.GetCurrentProcess().Id
            );
        }

        public ApiCommunicatorSettings CreateApiCommunicatorSettings(ThirdPartyCommunicatorInput input)
        {
            // Delegates with an empty uniqueId in place of a session id.
            return this.CreateApiConfiguration(input, "");
        }
    }
}
