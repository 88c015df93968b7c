/*
 * Settings for the JalvaVex third-party service: a temp folder path, a connector library path and
 * a flag for starting the process without a window.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Models.EndPoint
{
    public sealed class JalvaVexThirdPartyServiceSettings
    {
        [System.Obsolete("Please use ctor(string, string), as we no longer want to support with or without window (which was only for testing purposes)")]
        internal JalvaVexThirdPartyServiceSettings(string tempFolderFullPath, string thirdPartyConnectorDllFullPath, bool isCreateNoWindow)
        {
            IsCreateNoWindow = isCreateNoWindow;
            TempFolderFullPath = tempFolderFullPath;
            ThirdPartyConnectorDllFullPath = thirdPartyConnectorDllFullPath;
        }

        internal JalvaVexThirdPartyServiceSettings(string tempFolderPath, string thirdPartyLibrariesPath)
        {
            TempFolderFullPath = tempFolderPath;
            // The libraries path is stored as given in ThirdPartyConnectorDllFullPath; no path
            // combining happens here.
            ThirdPartyConnectorDllFullPath = thirdPartyLibrariesPath;
            // This constructor always sets IsCreateNoWindow to true; only the obsolete
            // three-argument constructor can set it to false.
            IsCreateNoWindow = true;
        }

        public string TempFolderFullPath { get; }

        public string ThirdPartyConnectorDllFullPath { get; }

        [System.Obsolete("Will be removed soon, only exists for test purposes")]
        public bool IsCreateNoWindow { get; }
    }
}
