/*
 * Builds the reply objects that JalvaVex sends back for each command type it can receive:
 * shutdown, opening, saving and closing a project, configuring and running a calculation, and
 * generating and exporting an engineering report. Each method is a one-line pass-through to the
 * matching command type's response constructor, so the reply's concrete type always equals the
 * request's. The integration service exposes this factory through its ThirdPartyCommandFactory
 * property.
 */
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// Every response is built from its request plus JalvaVexIdentifier, the given status
    /// and the given text. Replies therefore always carry the one engineer identifier from
    /// constants. Status and text are passed through unchecked.
    /// </summary>
    internal sealed class ThirdPartyCommandFactory : IThirdPartyCommandFactory
    {
        /// <summary>
        /// Supplies JalvaVexIdentifier, which is read again on every call rather than cached here.
        /// </summary>
        private readonly IThirdPartyConstants constants;

        public ThirdPartyCommandFactory(IThirdPartyConstants constants)
        {
            this.constants = constants;
        }


        /// <summary>
        /// For example, a ShutdownCommand request with status S and text "done" yields new
        /// ShutdownCommand(request, JalvaVexIdentifier, S, "done"); what is taken from the request
        /// is decided by that constructor.
        /// </summary>
        public ShutdownCommand CreateShutdownCommandResponse(ShutdownCommand request, ApiMessageStatus status, string message)
        {
            return new ShutdownCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }

        public CloseProjectCommand CreateCloseProjectCommandResponse(CloseProjectCommand request, ApiMessageStatus status, string message)
        {
            return new CloseProjectCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }

        public OpenProjectCommand CreateOpenProjectCommandResponse(OpenProjectCommand request, ApiMessageStatus status, string message)
        {
            return new OpenProjectCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }
        public SaveProjectCommand CreateSaveProjectCommandResponse(SaveProjectCommand request, ApiMessageStatus status, string message)
        {
            return new SaveProjectCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }

        public ConfigureCalculationCommand CreateConfigureCalculationCommandResponse(ConfigureCalculationCommand request, ApiMessageStatus status, string message)
        {
            return new ConfigureCalculationCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }

        public CalculateCommand CreateCalculateCommandResponse(CalculateCommand request, ApiMessageStatus status, string message)
        {
            return new CalculateCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }


        /// <summary>
        /// Nothing here checks request or message for null; they reach the constructor as given.
        /// </summary>
        public GenerateEngineeringReportCommand CreateGenerateEngineeringReportCommandResponse(GenerateEngineeringReportCommand request, ApiMessageStatus status, string message)
        {
            return new GenerateEngineeringReportCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }

        public ExportEngineeringReportCommand CreateExportEngineeringReportCommandResponse(ExportEngineeringReportCommand request, ApiMessageStatus status, string message)
        {
            return new ExportEngineeringReportCommand(request, this.constants.JalvaVexIdentifier, status, message);
        }
    }
}
