using System;
using System.IO;
using System.Text;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.AnalysisDataModel.Models;
using TORTETRA.OpenAPI;
using TORTETRA.OpenAPI.Utils;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Implementation.Infrastructure;
using Tortetra.OpenApiRunner.Core.Implementation.Results;
using OpenApiEnvironment = TORTETRA.OpenAPI.Environment;

namespace Tortetra.OpenApiRunner.Core.Implementation.Application
{
    /// <summary>
    /// The job of a run: the input's ADM model (the OpenAPI's test model when it names none) is imported into the
    /// application as a new project, which is calculated when asked; the beam forces of its results are written
    /// into the model, and the model is written as the output model file. The application is the one installed
    /// beside the OpenAPI library.
    /// </summary>
    public class DraleZoWorker
    {
        private readonly IResultReader resultReader = new BeamInternalForcesReader();
        private readonly StringBuilder log = new StringBuilder();

        public string Log => log.ToString();

        public void Run(ApplicationContext context)
        {
            var input = context.Input;
            var output = context.Output;
            Directory.CreateDirectory(input.WorkingDirectory);
            var modelPath = string.IsNullOrWhiteSpace(input.AdmConfig.AdmModelJsonFullPath)
                ? new TortetraFileGetter().PrepareJsonTestModelFile(input.WorkingDirectory)
                : input.AdmConfig.AdmModelJsonFullPath;
            var read = DraleZoIntegratorService.Instance().GetJsonToCoreFileService().ReadJson(modelPath);
            var model = read.Model ?? throw new InvalidDataException($"The ADM model {modelPath} cannot be read: {read.Status}");

            var draleZo = new DraleZoContext(Path.GetDirectoryName(typeof(OpenApiEnvironment).Assembly.Location), environment => Work(environment, input, model))
            {
                YourAppTempFullPath = input.WorkingDirectory
            };
            DraleZoUtils.RunDraleZo(draleZo);
            if (draleZo.Exception != null)
            {
                throw new InvalidOperationException("The OpenAPI run failed: " + draleZo.Exception.Message, draleZo.Exception);
            }

            if (input.AdmConfig.ExportToJson)
            {
                var written = DraleZoIntegratorService.Instance().GetCoreToJsonFileService().WriteJson(model, output.OutModelFileFullPath());
                output.ModelFullPath = output.OutModelFileFullPath();
                output.IsModelOk = written.Status == AdmChangeStatus.Ok;
            }
        }

        /// <summary>
        /// The model goes to the application through a file of the environment's own temp folder: the run clears
        /// the application's temp folder, where the input may lie.
        /// </summary>
        private object Work(OpenApiEnvironment environment, OpenApiRunnerInputJsonCore input, AnalysisModel model)
        {
            if (!environment.RunJalvaVex(OpenApiEnvironment.GuiMode.ShowWindowHide))
            {
                throw new InvalidOperationException("The application does not start: " + string.Join("; ", environment.ErrorRepository.Errors));
            }

            var modelPath = Path.Combine(environment.AppTempPath, "AdmModel.json");
            DraleZoIntegratorService.Instance().GetCoreToJsonFileService().WriteJson(model, modelPath);
            var project = environment.ImportProjectFromFile(OpenApiEnvironment.TypeOfExtProject.TypeXML, modelPath, out _)
                ?? throw new InvalidOperationException("The application does not import " + modelPath);
            log.AppendLine("Imported " + modelPath);
            if (input.NordevanConfigJson.RunCalculation)
            {
                project.CreateMesh();
                project.RunCalculation();
                log.AppendLine("Calculated");
            }

            if (input.AdmConfig.IncludeResults)
            {
                using (var results = project.Model.InitializeResultsAPI())
                {
                    log.AppendLine(results == null ? "No results" : "Results read");
                    resultReader.AddResultsToAdm(resultReader.ReadResults(input.ResultConfig, results, model), model);
                }
            }

            return null;
        }
    }
}
