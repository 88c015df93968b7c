using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Implementation;
using DraneNia.ThirdParty.SDK.ADM.Integration;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Commands.Infrastructure;
using DraneNia.ThirdParty.SDK.Commands.Providers;
using System;
using System.IO;

namespace DraneNia.ThirdParty.SDK.ADM
{
    /// <summary>
    /// Facade over one analysis model service and the bootstrapper that built it; it owns both and
    /// disposes them in Dispose.
    /// </summary>
    public sealed class ThirdPartySdkAnalysisDataModelWrapper : IThirdPartySdkAnalysisDataModelWrapper
    {
        private ThirdPartySdkAdmConfiguration configuration;
        private IThirdPartySdkAdmBootstrapper bootstrapper;
        private IThirdPartySdkAnalysisModelService modelService;
        private OnLogEventHandler loggingCallback;

        /// <summary>
        /// A null registration means launched by Tortetra Engineer; any other value means launched
        /// manually and triggers launch plus registration. A null mockedBootstrapper falls back to
        /// a real ThirdPartySdkAdmBootstrapper.
        /// </summary>
        internal ThirdPartySdkAnalysisDataModelWrapper(ThirdPartySdkAdmConfiguration configuration, RegisterCommand registration, string nordevanTempFolder, string tortetraExecutablePath,
            string esaProject, IThirdPartySdkAdmBootstrapper mockedBootstrapper)
        {
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration), "A ThirdPartySdkAdmConfiguration instance is required.");

            bootstrapper = mockedBootstrapper ?? new ThirdPartySdkAdmBootstrapper();

            if (registration is null)
            {
                // Launched by Tortetra Engineer
                modelService = bootstrapper.GetService(configuration);
            }
            else
            {
                // Launched manually
                bootstrapper.LaunchJalvaVex(nordevanTempFolder, tortetraExecutablePath, esaProject);
                // Registration runs only after the launch call returns, so the registration talks
                // to the instance that was just started.
                modelService = bootstrapper.RegisterApplication(registration, nordevanTempFolder, configuration);
            }
        }

        /// <summary>
        /// Disposes any unmanaged resources from this ThirdPartySdkAnalysisDataModelWrapper.
        /// </summary>
        public void Dispose()
        {
            // Logging is unhooked before the model service is disposed, so the handler is detached
            // while the service still exists.
            if (loggingCallback is not null)
            {
                DisableLogging();
            }

            // Null-conditional calls let Dispose run even if the constructor threw before these
            // fields were assigned.
            modelService?.Dispose();
            bootstrapper?.Dispose();
        }

        /// <summary>
        /// The unique identifier of this third party application.
        /// This is the same identifier that has been passed into the constructor.
        /// </summary>
        public Guid ApplicationIdentifier { get => configuration.ApplicationIdentifier; }

        /// <summary>
        /// Factory method to get a new instance of a ThirdPartySdkAnalysisDataModelWrapper that has been launched from Tortetra Engineer.
        /// This means that Tortetra Engineer has started this third party application.
        /// In this situation default configuration is enough, so no ThirdPartySdkAdmConfiguration is required.
        /// </summary>
        /// <param name="applicationIdentifier">The unique identifier of this third party application</param>
        /// <returns>The prepared wrapper instance to work with</returns>
        public static IThirdPartySdkAnalysisDataModelWrapper LaunchedByJalvaVex(Guid applicationIdentifier)
            => LaunchedByJalvaVex(new ThirdPartySdkAdmConfiguration(applicationIdentifier, Environment.GetCommandLineArgs()[1]));

        /// <summary>
        /// Factory method to get a new instance of a ThirdPartySdkAnalysisDataModelWrapper that has been launched from Tortetra Engineer.
        /// This means that Tortetra Engineer has started this third party application.
        /// In this situation default configuration is enough, so no ThirdPartySdkAdmConfiguration is required.
        /// </summary>
        /// <param name="applicationIdentifier">The unique identifier of this third party application.</param>
        /// <param name="pathToConfigurationFileFromJalvaVex">The path to the config file that contains connection parameters that Tortetra Engineer has provided to this third party application.</param>
        /// <returns>The prepared wrapper instance to work with.</returns>
        public static IThirdPartySdkAnalysisDataModelWrapper LaunchedByJalvaVex(Guid applicationIdentifier, string pathToConfigurationFileFromJalvaVex)
            => LaunchedByJalvaVex(new ThirdPartySdkAdmConfiguration(applicationIdentifier, pathToConfigurationFileFromJalvaVex));

        /// <summary>
        /// The launched-by-engineer path passes no registration, so the constructor goes through
        /// bootstrapper.GetService and the configuration must carry the configuration file path.
        /// </summary>
        public static IThirdPartySdkAnalysisDataModelWrapper LaunchedByJalvaVex(ThirdPartySdkAdmConfiguration configuration)
            => LaunchedByJalvaVex(configuration, default, default, default);

        internal static IThirdPartySdkAnalysisDataModelWrapper LaunchedByJalvaVex(ThirdPartySdkAdmConfiguration configuration, string tortetraExecutablePath, string esaProject,
            IThirdPartySdkAdmBootstrapper mockedBootstrapper)
            => new ThirdPartySdkAnalysisDataModelWrapper(configuration, default, default, tortetraExecutablePath, esaProject, mockedBootstrapper);

        /// <summary>
        /// Factory method to get a new instance of a ThirdPartySdkAnalysisDataModelWrapper that has been launched manually.
        /// This means that Tortetra Engineer has been started independently, then the user has manually started this third party application.
        /// In this situation a manual registration for this third party application is required via the contents of the registration object.
        /// The Tortetra Engineer temp folder is also required, and must be equal to the value set on Tortetra Engineers global ui settings.
        /// A config for how to run the third party application can be used to configure whether or not one beam neighbourhood strategy should be applied.
        /// The executable path and Tortetra Engineer project are optional parameters, used to provide a specific version of Tortetra Engineer, and to preload a project.
        /// </summary>
        /// <param name="registration">The registration details of this third party application and project.</param>
        /// <param name="jalvaVexTempFolder">The temp folder of Tortetra Engineer (global ui settings).</param>
        /// <param name="configuration">Optional configuration of how this third party application should be launched.</param>
        /// <param name="tortetraExecutablePath">Optional path to the Tortetra Engineer executable in the format '{drive}:\{branch}\{platform}\{configuration}\JalvaVex.exe'.</param>
        /// <param name="esaProject">Optional Tortetra Engineer project that should be pre-launched.</param>
        /// <returns>The prepared wrapper instance to work with.</returns>
        public static IThirdPartySdkAnalysisDataModelWrapper LaunchedManually(RegisterCommand registration, string jalvaVexTempFolder, ThirdPartySdkAdmConfiguration configuration,
            string tortetraExecutablePath, string esaProject)
            => LaunchedManually(registration, jalvaVexTempFolder, configuration, tortetraExecutablePath, esaProject, default);

        /// <summary>
        /// Registration and temp folder are checked here, before the bootstrapper is built, so bad
        /// input fails without starting anything. A null configuration is rejected by the
        /// constructor.
        /// </summary>
        internal static IThirdPartySdkAnalysisDataModelWrapper LaunchedManually(RegisterCommand registration, string jalvaVexTempFolder, ThirdPartySdkAdmConfiguration configuration,
            string tortetraExecutablePath, string esaProject, IThirdPartySdkAdmBootstrapper mockedBootstrapper)
        {
            if (registration is null)
            {
                throw new ArgumentNullException(nameof(registration), "Registration details are required.");
            }

            if (string.IsNullOrWhiteSpace(jalvaVexTempFolder))
            {
                throw new ArgumentException("You must provide the path to the temp folder of Tortetra Engineer. (View > Global UI settings > Templates & directories)", nameof(jalvaVexTempFolder));
            }

            return new ThirdPartySdkAnalysisDataModelWrapper(configuration, registration, jalvaVexTempFolder, tortetraExecutablePath, esaProject, mockedBootstrapper);
        }

        /// <summary>
        /// Retrieves the Analysis Model containing all the results of the current Tortetra Engineer model,
        /// using the ExportConfiguration (set in the constructor on the configuration parameter) to filter which results to include/exclude.
        /// </summary>
        /// <returns>The Analysis Model</returns>
        public AnalysisModel GetAnalysisModelFromJalvaVex()
            => modelService.GetAnalysisModelFromJalvaVex();

        /// <summary>
        /// Retrieves the selected objects in Tortetra Engineer.
        /// If all, or no elements in a class are selected, all objects in that class will be returned.
        /// </summary>
        /// <returns>The Analysis Model</returns>
        public AnalysisModel GetSelectedObjectsFromJalvaVex()
            => modelService.GetSelectedObjectsFromJalvaVex();

        /// <summary>
        /// Sends the provided Analysis Model to Tortetra Engineer.
        /// If the ImportConfiguration has set the Import.SectionsToImport property to
        ///  ThirdPartySdkAdmSectionsImport.ImportAllSectionsFromAnalysisModelIntoJalvaVex the propery analysisModel.CrossSectionOperations will be used to apply changes.
        /// </summary>
        /// <param name="model">The Analysis Model to send</param>
        /// <returns>True | False based on success or failure.</returns>
        public bool SendAnalysisModelToJalvaVex(AnalysisModel model)
            => modelService.SendAnalysisModelToJalvaVex(model);

        /// <summary>
        /// Sends the provided Analysis Model to Tortetra Engineer.
        /// The full model will be sent to Tortetra Engineer. The partial part determines if the current model in Tortetra Engineer should be flushed first. 
        /// If set to true the current model in Tortetra Engineer will be flushed, and the Analysis Model will be imported instead. Make sure the analysis model contains all the elements of course.
        /// If set to false the partyial model will simply be added to the current model in Tortetra Engineer.
        /// If the analysis model contains the same Id value as an existing item in the model, it will be overwritten.
        /// </summary>
        /// <param name="analysisModel">The current model in Tortetra Engineer will be flushed, and the Analysis Model will be imported instead.</param>
        /// <returns>True | False based on success or failure.</returns>
        public bool SendPartialAnalysisModelToJalvaVex(AnalysisModel analysisModel)
            => modelService.SendPartialAnalysisModelToJalvaVex(analysisModel);

        /// <summary>
        /// A command to shut down Tortetra Engineer.
        /// </summary>
        /// <param name="saveBehavior">Whether or not to save the project (and if so, if it should be save as a different project).</param>
        /// <param name="saveCurrentProjectAs">Must be set (with a valid filename, with or without path) if saveBehavior is set to ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs.</param>
        /// <returns>True if the shutdown was successful.</returns>
        public bool ShutdownJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs)
        {
            // Validation runs before the command is built, so a SaveCurrentProjectAs flag without
            // a file name throws instead of being sent.
            CheckSaveArguments(saveBehavior, saveCurrentProjectAs);

            var command = new ShutdownCommand(ApplicationIdentifier);
            SetSaveProjectParameters(command, saveBehavior, saveCurrentProjectAs);

            return modelService.SendCommandToJalvaVex(command);
        }

        /// <summary>
        /// A command to close the current project in Tortetra Engineer.
        /// </summary>
        /// <param name="saveBehavior">Whether or not to save the project (and if so, if it should be save as a different project).</param>
        /// <param name="saveCurrentProjectAs">Must be set (with a valid filename, with or without path) if saveBehavior is set to ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs.</param>
        /// <returns>True if the close was successful.</returns>
        public bool CloseProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs)
        {
            CheckSaveArguments(saveBehavior, saveCurrentProjectAs);

            var command = new CloseProjectCommand(ApplicationIdentifier);
            SetSaveProjectParameters(command, saveBehavior, saveCurrentProjectAs);

            return modelService.SendCommandToJalvaVex(command);
        }

        /// <summary>
        /// A command to open the provided project in Tortetra Engineer, requires administrator rights to the project on disk.
        /// </summary>
        /// <param name="saveBehavior">Whether or not to save the project (and if so, if it should be save as a different project).</param>
        /// <param name="saveCurrentProjectAs">Must be set (with a valid filename, with or without path) if saveBehavior is set to ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs.</param>
        /// <param name="absolutePathOfProjectToOpen">The project to open.</param>
        /// <returns>True if the open was successful.</returns>
        public bool OpenProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs, string absolutePathOfProjectToOpen)
        {
            CheckSaveArguments(saveBehavior, saveCurrentProjectAs);

            var command = new OpenProjectCommand(ApplicationIdentifier, absolutePathOfProjectToOpen);
            SetSaveProjectParameters(command, saveBehavior, saveCurrentProjectAs);

            // The existence check comes after the command is built but before it is sent; a
            // missing file throws FileNotFoundException and nothing is sent.
            if (!bootstrapper.FileService.Exists(absolutePathOfProjectToOpen))
            {
                throw new FileNotFoundException($"Unable to locate the project to open: '{absolutePathOfProjectToOpen}'");
            }

            return modelService.SendCommandToJalvaVex(command);
        }

        /// <summary>
        /// A command to save the current project in Tortetra Engineer.
        /// </summary>
        /// <param name="saveBehavior">Whether or not to save the current project and if so, if it should be saved as a different project.</param>
        /// <param name="saveCurrentProjectAs">Must be set (with a valid filename, with or without path) if saveBehavior is set to ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs.</param>
        /// <returns>True if the save was successful.</returns>
        public bool SaveProjectInJalvaVex(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs)
        {
            CheckSaveArguments(saveBehavior, saveCurrentProjectAs);

            var command = new SaveProjectCommand(ApplicationIdentifier);
            SetSaveProjectParameters(command, saveBehavior, saveCurrentProjectAs);

            // With neither flag set there is nothing to save, so false is returned without
            // contacting Tortetra Engineer.
            if (!command.SaveProject && string.IsNullOrWhiteSpace(command.SaveProjectAs))
            {
                return false;
            }

            return modelService.SendCommandToJalvaVex(command);
        }


        /// <summary>
        /// A command to configure the current project calculation settings in Tortetra Engineer.
        /// </summary>
        /// <param name="settingsProvider">The configuration of the calculation settings.</param>
        /// <returns>True if the calculation configuration was successful.</returns>
        public bool ConfigureCalculationsInJalvaVex(CalculationSettingsProvider settingsProvider)
        {
            // This mutates the caller's provider, so the command it creates carries this
            // application's identifier.
            settingsProvider.WithApplicationIdentifier(ApplicationIdentifier);

            var command = settingsProvider.CreateCommand();

            return modelService.SendCommandToJalvaVex(command);
        }

        /// <summary>
        /// A command to start the current project calculation in Tortetra Engineer.
        /// </summary>
        /// <param name="calculationType">Which calculation type to perform.</param>
        /// <param name="loadCases">Which load cases to perform. Only load cases in the provided array will be executed. Passing in null will execute all load cases.</param>
        /// <param name="nonlinearLoadCombinations">Which nonlinear load combinations to perform. Only nonlinear load combinations in the provided array will be executed. Passing in null will execute all nonlinear load combinations.</param>
        /// <returns>True if the calculation was successful.</returns>
        public bool StartCalculationInJalvaVex(CalculationType calculationType, string[] loadCases, string[] nonlinearLoadCombinations)
            => StartCalculationInJalvaVex(calculationType, loadCases, nonlinearLoadCombinations, 3600000);

        /// <summary>
        /// A command to start the current project calculation in Tortetra Engineer.
        /// </summary>
        /// <param name="calculationType">Which calculation type to perform.</param>
        /// <param name="loadCases">Which load cases to perform. Only load cases in the provided array will be executed. Passing in null will execute all load cases.</param>
        /// <param name="nonlinearLoadCombinations">Which nonlinear load combinations to perform. Only nonlinear load combinations in the provided array will be executed. Passing in null will execute all nonlinear load combinations.</param>
        /// <param name="timeoutInMilliseconds">The timeout for the calculation finishing, default is 1000 * 60 * 60 (1 hour)</param>
        /// <returns>True if the calculation was successful.</returns>
        public bool StartCalculationInJalvaVex(CalculationType calculationType, string[] loadCases, string[] nonlinearLoadCombinations, int timeoutInMilliseconds)
        {
            // Null load case or combination arrays mean all of them are run, per the parameter
            // docs. The shorter overload passes 3600000 ms, which is 1000 * 60 * 60, one hour.
            var command = new CalculateCommand(ApplicationIdentifier, calculationType, loadCases, nonlinearLoadCombinations);

           return modelService.SendCommandToJalvaVex(command, timeoutInMilliseconds);
        }

        /// <summary>
        /// A command to generate the expressions for a specific engineering report defined in the current project.
        /// Calculation must have been run first.
        /// This call uses the currently set communication timeout.
        /// </summary>
        /// <param name="reportName">The name of the report to generate.</param>
        /// <returns>True if the generation of the expressions was successful, otherwise False.</returns>
        public bool GenerateEngineeringReportInJalvaVex(string reportName)
            => GenerateEngineeringReportInJalvaVex(reportName, configuration.CommunicationsTimeoutInMilliseconds);

        /// <summary>
        /// A command to generate the expressions for a specific engineering report defined in the current project.
        /// Calculation must have been run first.
        /// </summary>
        /// <param name="reportName">The name of the report to generate.</param>
        /// <param name="timeoutInMilliseconds">The timeout for the generation to finish.</param>
        /// <returns>True if the generation of the expressions was successful, otherwise False.</returns>
        public bool GenerateEngineeringReportInJalvaVex(string reportName, int timeoutInMilliseconds)
        {
            var command = new GenerateEngineeringReportCommand(ApplicationIdentifier, reportName);
            return modelService.SendCommandToJalvaVex(command, timeoutInMilliseconds);
        }

        /// <summary>
        /// A command to export an generated engineering report to an external file
        /// </summary>
        /// <param name="reportName">The name of the report to export.</param>
        /// <param name="fileFormat">The format of the exported output.</param>
        /// <param name="exportAs">The exact name and path of the output file where the report will be saved to.</param>
        /// <returns>True if the export was successfull.</returns>
        public bool ExportEngineeringReportFromJalvaVex(string reportName, EngineeringReportExportFormat fileFormat, string exportAs)
            => ExportEngineeringReportFromJalvaVex(reportName, fileFormat, exportAs, configuration.CommunicationsTimeoutInMilliseconds);

        /// <summary>
        /// A command to export an generated engineering report to an external file
        /// </summary>
        /// <param name="reportName">The name of the report to export.</param>
        /// <param name="fileFormat">The format of the exported output.</param>
        /// <param name="exportAs">The exact name and path of the output file where the report will be saved to.</param>
        /// <param name="timeoutInMilliseconds">The timeout for the report export to finish.</param>
        /// <returns>True if the export was successfull.</returns>
        public bool ExportEngineeringReportFromJalvaVex(string reportName, EngineeringReportExportFormat fileFormat, string exportAs, int timeoutInMilliseconds)
        {
            // When the target file already exists, its MD5 is taken before the export. The result
            // is true only if the command succeeded and the hash then differs, so a file left
            // unchanged by the export counts as a failure.
            var exists = bootstrapper.FileService.Exists(exportAs);
            var md5Before = string.Empty;
            if (exists)
            {
                md5Before = bootstrapper.FileService.ComputeMD5Hash(exportAs);
            }

            var command = new ExportEngineeringReportCommand(ApplicationIdentifier, reportName, fileFormat, exportAs);
            var success = modelService.SendCommandToJalvaVex(command, timeoutInMilliseconds);

            if (exists)
            {
                return success && md5Before != bootstrapper.FileService.ComputeMD5Hash(exportAs);
            }

            // A file that did not exist beforehand has no hash to compare, so the command result
            // alone decides.
            return success;
        }

        private void CheckSaveArguments(ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs)
        {
            // Flags are tested with HasFlag, so SaveCurrentProject and SaveCurrentProjectAs may be
            // combined.
            if (saveBehavior.HasFlag(ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs) && string.IsNullOrWhiteSpace(saveCurrentProjectAs))
            {
                throw new ArgumentException($"When {nameof(saveBehavior)} has SaveCurrentProjectAs set, then {nameof(saveCurrentProjectAs)} can not be NULL, empty or only whitespace");
            }
        }

        private void SetSaveProjectParameters(ApplicationControlCommand cmd, ThirdPartySdkSaveProjectEnum saveBehavior, string saveCurrentProjectAs)
        {
            cmd.SaveProject = saveBehavior.HasFlag(ThirdPartySdkSaveProjectEnum.SaveCurrentProject);
            // SaveProjectAs stays null unless the As flag is set and a non-blank name is given. A
            // name passed without the flag is ignored.
            cmd.SaveProjectAs = saveBehavior.HasFlag(ThirdPartySdkSaveProjectEnum.SaveCurrentProjectAs) && !string.IsNullOrWhiteSpace(saveCurrentProjectAs) ? saveCurrentProjectAs : null;
        }

        /// <summary>
        /// Enables logging for this Third Party application.
        /// 
        /// This will report three types of log events:
        /// [DEBUG] - some debug logging, this can be ignored
        /// [INFO]  - high level events
        /// [ERROR] - any kind of error, including network communications
        /// 
        /// Be sure to filter these out based on your own analytical needs. Just logging everything may be too much to manage and act on.
        /// 
        /// You must remember to call DisableLogging when logging is no longer required! Failure to do so may lead to memory leaks.
        /// (this is also done on Dispose, just to be safe)
        /// </summary>
        /// <param name="callback">The callback for handling log events.</param>
        public void EnableLogging(OnLogEventHandler callback)
        {
            // Only one callback is tracked. Calling this twice subscribes both, but DisableLogging
            // then removes only the second one.
            loggingCallback = callback;
            modelService.OnLogEvent += loggingCallback;
        }

        /// <summary>
        /// Disables logging.
        /// </summary>
        public void DisableLogging()
        {
            // Removing the handler first and then clearing the field means Dispose skips this
            // method once logging is off.
            modelService.OnLogEvent -= loggingCallback;
            loggingCallback = null;
        }
    }
}
