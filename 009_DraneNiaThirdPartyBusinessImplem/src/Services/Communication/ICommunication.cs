/*
 * Contracts for the message link between the analysis program, the connector and the third
 * parties; the interfaces hold no behavior of their own. IJalvaVexApiCommunicator takes settings,
 * sends IApiMessage objects and reports incoming ones through MessageReceived.
 * IThirdPartyCommunicator and IThirdPartyApiCommunicator carry the connector's traffic with one
 * third party, and the factory hands out either kind. IThirdPartyCommandFactory turns a received
 * command into its answer, and IThirdPartyConnectorService is set up with settings and then starts
 * third parties from a ThirdPartyCommunicatorInput.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// The analysis program's or the connector's end of the message link between the two.
    /// </summary>
    internal interface IJalvaVexApiCommunicator : IDisposable
    {
        event ApiCommunicatorMessageReceivedHandler MessageReceived;

        void Initialize(ApiCommunicatorSettings settings);

        void Send(IApiMessage message);
    }

    /// <summary>
    /// Receives both communicators, so handling one experimental message can use the link with the
    /// third party and the link with the analysis program.
    /// </summary>
    internal interface IExperimentalCommandsService
    {
        bool IsExperimentalCommand(Type typeOfMessage);

        void HandleExperimentalCommand(IApiMessage message, IThirdPartyApiCommunicator communicatorForConnectorWithThirdParty, IJalvaVexApiCommunicator communicatorForConnectorwithJalvaVex);
    }

    /// <summary>
    /// The analysis program's answers to the commands of third parties.
    /// </summary>
    public interface IThirdPartyCommandFactory
    {
        /// <summary>
        /// Each method takes the request being answered plus a status and a text, and returns a
        /// command of the same type as the request.
        /// </summary>
        ShutdownCommand CreateShutdownCommandResponse(ShutdownCommand request, ApiMessageStatus status, string message);

        CloseProjectCommand CreateCloseProjectCommandResponse(CloseProjectCommand request, ApiMessageStatus status, string message);

        OpenProjectCommand CreateOpenProjectCommandResponse(OpenProjectCommand request, ApiMessageStatus status, string message);

        SaveProjectCommand CreateSaveProjectCommandResponse(SaveProjectCommand request, ApiMessageStatus status, string message);

        ConfigureCalculationCommand CreateConfigureCalculationCommandResponse(ConfigureCalculationCommand request, ApiMessageStatus status, string message);

        CalculateCommand CreateCalculateCommandResponse(CalculateCommand request, ApiMessageStatus status, string message);

        GenerateEngineeringReportCommand CreateGenerateEngineeringReportCommandResponse(GenerateEngineeringReportCommand request, ApiMessageStatus status, string message);

        ExportEngineeringReportCommand CreateExportEngineeringReportCommandResponse(ExportEngineeringReportCommand request, ApiMessageStatus status, string message);
    }

    /// <summary>
    /// The connector's command link with one third party, which it starts.
    /// </summary>
    internal interface IThirdPartyCommunicator : IDisposable
    {
        void Start(ThirdPartyCommunicatorInput input, Action<ApiCommand> onThirdPartyNewCommand);

        void WriteResponse(ApiEndPointResponse response);

        bool IsWorking();
    }

    internal interface IThirdPartyCommunicatorFactory
    {
        IThirdPartyCommunicator CreateObsoleteCommunicator();

        /// <summary>
        /// Unlike CreateObsoleteCommunicator, it takes the third party's id, name, working folder
        /// and executable. It returns the interface that ApiCommunicatorForConnectorWithThirdParty
        /// implements, which reads the configured WriteFolder and writes the ReadFolder.
        /// </summary>
        IThirdPartyApiCommunicator CreateInitializedApiCommunicator(Guid thirdPartyId, string thirdPartyName, string thirdPartyWorkingFolder, string thirdPartyExecutable);
    }

    /// <summary>
    /// The connector: links the analysis program with its third parties.
    /// </summary>
    internal interface IThirdPartyConnectorService : IDisposable
    {
        void Initialize(ApiCommunicatorSettings configurationInputEndPoint);

        /// <summary>
        /// Takes the same input type that ApiEndPointResponse carries as StartExternalInput when
        /// its Type is StartExternalApp.
        /// </summary>
        void Start3RdParty(ThirdPartyCommunicatorInput data);
    }
}
