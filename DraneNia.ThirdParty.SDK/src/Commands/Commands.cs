/*
 * Defines the commands a third party sends to the analysis program. Shutdown, close, save and open
 * go through ApplicationControlCommand, which sets ThirdParty as the source and carries the save
 * flags. Configure, calculate and the two report commands derive from ApiMessage directly and set
 * ThirdParty themselves, so they carry no save flags. Each command has three constructors: one for
 * the request, taking the application identifier and its own data; one for the answer, copying
 * that data from the request; and a private parameterless one that builds an empty instance, as
 * JSON reading does.
 */
using System;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Commands.Infrastructure;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Commands
{
    /// <summary>
    /// Has no data beyond its base, so its answer constructor only passes the request on; the base
    /// copies the save flags.
    /// </summary>
    public sealed class ShutdownCommand : ApplicationControlCommand
    {
        public ShutdownCommand(Guid applicationIdentifier)
            : base(applicationIdentifier)
        {
        }

        public ShutdownCommand(ShutdownCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
        }

        private ShutdownCommand()
        {
        }
    }

    /// <summary>
    /// Same shape as ShutdownCommand: only the application identifier and the inherited save flags.
    /// </summary>
    public sealed class CloseProjectCommand : ApplicationControlCommand
    {
        public CloseProjectCommand(Guid applicationIdentifier)
            : base(applicationIdentifier)
        {
        }

        public CloseProjectCommand(CloseProjectCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
        }

        private CloseProjectCommand()
        {
        }
    }

    /// <summary>
    /// Takes only the application identifier; a different file name goes in the inherited
    /// SaveProjectAs after construction.
    /// </summary>
    public sealed class SaveProjectCommand : ApplicationControlCommand
    {
        public SaveProjectCommand(Guid applicationIdentifier)
            : base(applicationIdentifier)
        {
        }

        public SaveProjectCommand(SaveProjectCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
        }

        private SaveProjectCommand()
        {
        }
    }

    public sealed class OpenProjectCommand : ApplicationControlCommand
    {
        /// <summary>
        /// The path is stored as given; nothing here checks that it exists.
        /// </summary>
        public OpenProjectCommand(Guid applicationIdentifier, string projectPath)
            : base(applicationIdentifier)
        {
            ProjectPath = projectPath;
        }

        public OpenProjectCommand(OpenProjectCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            // Copied so that the answer names the project it was about.
            ProjectPath = request.ProjectPath;
        }

        private OpenProjectCommand()
        {
        }

        [JsonProperty]
        public string ProjectPath { get; private set; }
    }

    /// <summary>
    /// Sets the calculation settings of the open project.
    /// </summary>
    public sealed class ConfigureCalculationCommand : ApiMessage
    {
        /// <summary>
        /// Carries no settings of its own; CalculationSettingsProvider builds it from the
        /// identifier set on the provider.
        /// </summary>
        public ConfigureCalculationCommand(Guid applicationIdentifier)
            : base(ApiMessageSource.ThirdParty, applicationIdentifier)
        {
        }

        public ConfigureCalculationCommand(ConfigureCalculationCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
        }

        private ConfigureCalculationCommand()
        {
        }
    }

    /// <summary>
    /// Runs a calculation of the open project; null load cases or combinations mean all of them.
    /// </summary>
    public sealed class CalculateCommand : ApiMessage
    {
        /// <summary>
        /// The arrays are stored as given, not copied, so later changes made by the caller also
        /// show in the command.
        /// </summary>
        public CalculateCommand(Guid applicationIdentifier, CalculationType calculationType, string[] loadCases, string[] nonlinearLoadCombinations)
            : base(ApiMessageSource.ThirdParty, applicationIdentifier)
        {
            CalculationType = calculationType;
            LoadCases = loadCases;
            NonlinearLoadCombinations = nonlinearLoadCombinations;
        }

        public CalculateCommand(CalculateCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            CalculationType = request.CalculationType;
            // The answer shares the same array instances as the request.
            LoadCases = request.LoadCases;
            NonlinearLoadCombinations = request.NonlinearLoadCombinations;
        }

        private CalculateCommand()
        {
        }

        [JsonProperty]
        public CalculationType CalculationType { get; private set; }

        [JsonProperty]
        public string[] LoadCases { get; private set; }

        [JsonProperty]
        public string[] NonlinearLoadCombinations { get; private set; }
    }

    /// <summary>
    /// Derives from ApiMessage directly, so it has no save flags; the report name is stored
    /// unchecked.
    /// </summary>
    public sealed class GenerateEngineeringReportCommand : ApiMessage
    {
        public GenerateEngineeringReportCommand(Guid applicationIdentifier, string reportName)
            : base(ApiMessageSource.ThirdParty, applicationIdentifier)
        {
            ReportName = reportName;
        }

        public GenerateEngineeringReportCommand(GenerateEngineeringReportCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            ReportName = request.ReportName;
        }

        private GenerateEngineeringReportCommand()
        {
        }

        [JsonProperty]
        public string ReportName { get; private set; }
    }

    public sealed class ExportEngineeringReportCommand : ApiMessage
    {
        /// <summary>
        /// The EngineeringReportExportFormat enum has only Pdf; ExportAs is kept as a plain string
        /// and is not checked here.
        /// </summary>
        public ExportEngineeringReportCommand(Guid applicationIdentifier, string reportName, EngineeringReportExportFormat fileFormat, string exportAs)
            : base(ApiMessageSource.ThirdParty, applicationIdentifier)
        {
            ReportName = reportName;
            FileFormat = fileFormat;
            ExportAs = exportAs;
        }

        public ExportEngineeringReportCommand(ExportEngineeringReportCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            // All three export fields are copied, so the answer describes the same export as the
            // request.
            ReportName = request.ReportName;
            FileFormat = request.FileFormat;
            ExportAs = request.ExportAs;
        }

        private ExportEngineeringReportCommand()
        {
        }

        [JsonProperty]
        public string ReportName { get; private set; }

        [JsonProperty]
        public EngineeringReportExportFormat FileFormat { get; private set; }

        [JsonProperty]
        public string ExportAs { get; private set; }
    }
}
