/*
 * Gates a fixed set of commands behind an app setting. Callers first ask IsExperimentalCommand
 * with a message type. For a match, HandleExperimentalCommand either forwards the message to
 * JalvaVex or, when the setting is off, turns it into a cancelled error reply and returns it to
 * the third party.
 */
using System;
using System.Collections.Generic;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Commands.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal sealed class ExperimentalCommandsService : IExperimentalCommandsService
    {
        private readonly IAppSettingsService appSettingsService;
        private readonly IThirdPartyConstants constants;
        /// <summary>
        /// Matched by exact Type, so subclasses of these commands are not treated as experimental.
        /// </summary>
        private readonly HashSet<Type> commandsConsideredExperimental = new HashSet<Type>
        {
            typeof(OpenProjectCommand),
            typeof(CloseProjectCommand)
            
        };
        
        public ExperimentalCommandsService(IAppSettingsService appSettingsService, IThirdPartyConstants constants)
        {
            this.appSettingsService = appSettingsService;
            this.constants = constants;
        }

        
        
        public bool IsExperimentalCommand(Type typeOfMessage)
        {
            return this.commandsConsideredExperimental.Contains(typeOfMessage);
        }

        public void HandleExperimentalCommand(IApiMessage message, IThirdPartyApiCommunicator communicatorForConnectorWithThirdParty, IJalvaVexApiCommunicator communicatorForConnectorwithJalvaVex)
        {
            if (this.appSettingsService.IsEnabled(constants.ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands))
            {
                communicatorForConnectorwithJalvaVex.Send(message);
            }
            else
            {
                // The incoming message is cast to ApiMessage and changed in place, so the caller's
                // object now carries the Cancelled status and error text; a message of another
                // type throws InvalidCastException.
                var msg = (ApiMessage)message;
                msg.Status = ApiMessageStatus.Cancelled;
                msg.Type = ApiMessageType.Error;
                msg.Message = "This command is currently not enabled.";
                communicatorForConnectorWithThirdParty.Send(message);
            }

        }
    }
}
