/*
 * Builds the endpoint's session folder layout and the settings derived from it.
 * CreateSessionDirectory creates tempFullPath/RootThirdPartyFolderName/uniqueId.
 * CreateRootWorkingDirectoryForThirdPartyApplication creates a subfolder named after the third
 * party inside an existing session directory. CreateApiCommunicatorSettings only computes the
 * Read, Write and Temp paths directly under the session directory and does not create them. It
 * pairs those paths with the current process id. DeterminePathForConnectorSettings places the
 * connector input file name inside the settings' temp folder.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.IO;

    using GarveNor.CodeContracts;
    using DraneNia.ThirdParty.SDK.Models.Configuration;
    using DraneNia.ThirdParty.SDK.Services.Utils;

    internal sealed class EndPointPathMaker : PathMakerBase, IEndPointPathMaker
    {
        private readonly IThirdPartyConstants constants;
        private readonly IProcessService processService;

        public EndPointPathMaker(IThirdPartyConstants constants, IProcessService processService)
        {
            this.constants = constants;
            this.processService = processService;
        }

        public string DeterminePathForConnectorSettings(ApiCommunicatorSettings input)
        {
            // With ThirdPartyConstants and a TempFolder of "s/Temp", the result is
            // "s/Temp/ThirdPartyConnectorInput.json".
            return Path.Combine(input.TempFolder, this.constants.ThirdPartyConnectorInputFileName);
        }

        public string CreateRootWorkingDirectoryForThirdPartyApplication(DirectoryInfo sessionDirectory, string thirdPartyName)
        {
            // Both guards run before any folder is touched: the session directory must already
            // exist and the name must not be blank.
            Guard.IsExistingDirectory(sessionDirectory.FullName, $"Input: {sessionDirectory.FullName}, has to be existing directory !");
            Guard.IsNotNullOrWhiteSpace(thirdPartyName, $"thirdPartyName: {thirdPartyName}, has to be valid !");

            var rootDirForThirdParty = Path.Combine(sessionDirectory.FullName, thirdPartyName);
            // An existing folder is reused, so calling this twice with the same name returns the
            // same path.
            this.CreateNotExistingFolder(rootDirForThirdParty);

            return rootDirForThirdParty;
        }

        public DirectoryInfo CreateSessionDirectory(string tempFullPath, string uniqueId)
        {
            Guard.IsExistingDirectory(tempFullPath, $"Input: {tempFullPath}, has to be existing directory !");
            Guard.IsNotNullOrWhiteSpace(uniqueId, $"uniqueId: {uniqueId}, has to be valid !");

            // For example, tempFullPath "t" and uniqueId "abc" give "t/ThirdPartyLink/abc" with
            // ThirdPartyConstants. DirectoryInfo.Create also creates the intermediate
            // ThirdPartyLink folder and does nothing if the folder already exists.
            var sessionDirectory = Path.Combine(tempFullPath, this.constants.RootThirdPartyFolderName, uniqueId);
            var directory = new DirectoryInfo(sessionDirectory);
            directory.Create();

            return directory;
        }

        public ApiCommunicatorSettings CreateApiCommunicatorSettings(DirectoryInfo sessionDirectory)
        {
            Guard.IsExistingDirectory(sessionDirectory.FullName, $"Input: {sessionDirectory.FullName}, has to be existing directory !");
            // The guard requires the session directory to exist, but the Read, Write and Temp
            // subfolders are only named here, not created.
            return new ApiCommunicatorSettings(
                this.GetReadFolderFullPath(sessionDirectory),
                this.GetWriteFolderFullPath(sessionDirectory),
                this.GetTempFolderFullPath(sessionDirectory),
                this.processService.GetCurrentProcessId());
        }

        /// <summary>
        /// Connector App As client reads from this location (provides results).
        /// It's good to name it opposite to construct.
        /// </summary>
        private string GetReadFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(this.GetWorkingDir(sessionDirectory), this.constants.ReadFolderName);
        }

        /// <summary>
        /// Connector App As client writes here (provides commands).
        /// It's good to name it opposite to construct.
        /// </summary>
        private string GetWriteFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(this.GetWorkingDir(sessionDirectory), this.constants.WriteFolderName);
        }

        /// <summary>
        /// Temp folder for inter-process communication.
        /// </summary>
        private string GetTempFolderFullPath(DirectoryInfo sessionDirectory)
        {
            return Path.Combine(this.GetWorkingDir(sessionDirectory), this.constants.TempFolderName);
        }

        /// <summary>
        /// The working directory is the session directory itself, so the three communication
        /// folders are its direct children.
        /// </summary>
        private string GetWorkingDir(DirectoryInfo sessionDirectory)
        {
            return sessionDirectory.FullName;
        }
    }
}
