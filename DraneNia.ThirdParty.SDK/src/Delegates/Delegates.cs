/*
 * Event handler signatures of the link: a SAF exchange response, a project switch, a message from
 * the connector or communicator, and a file created in a watched folder, given by its full path
 * and name.
 */
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Infrastructure;

namespace DraneNia.ThirdParty.SDK.Delegates
{
    public delegate void JalvaVexThirdPartyApiResponseReceived(object sender, ApiResponse response);

    public delegate void JalvaVexThirdPartyProjectSwitched(object sender, ProjectSwitchContext context);

    public delegate void MessageReceivedFromConnectorHandler(object sender, IApiMessage message);

    public delegate void ApiCommunicatorMessageReceivedHandler(object sender, IApiMessage message);

    public delegate void FileSystemWatcherWrapperFileCreatedEventHandler(string fileFullPath, string fileName);
}
