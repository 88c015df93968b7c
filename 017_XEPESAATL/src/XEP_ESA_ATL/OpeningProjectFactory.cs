using EnvESA80;
using System;
using Microsoft.Practices.Prism.Logging;
using XEP_Interfaces;
using XEP_Common;

namespace XEP_ESA_ATL
{
    /// <summary>
    /// Implementation of factory method
    /// </summary>
    public class OpeningProjectFactory
    {
        /// <summary>
        /// Creates opening project of different type
        /// </summary>
        /// <param name="projType">The type of the project</param>
        /// <param name="envEsa">EnvEsa object</param>
        /// <param name="logger">The logger</param>
        /// <param name="runInfoModel">Info about run mode</param>
        /// <returns>Instance of the type IOpeningProject</returns>
        public static IOpeningProject GetOpeningProject(ProjectType projType, EnvESA envEsa, ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
        {
            // Only template and import have their own openers. Every other ProjectType value falls
            // back to the default open.
            switch (projType)
            {
                case ProjectType.esaprojTemplate:
                    return new XEP_ESA_ATL.OpeningTemplateProject(envEsa, logger, runInfoModel);
                case ProjectType.esaprojImport:
                    return new XEP_ESA_ATL.ImportingProject(envEsa, logger, runInfoModel);
            }
            return new XEP_ESA_ATL.OpeningDefaultProject(envEsa, logger, runInfoModel);
        }
    }
    
    /// <summary>
    /// Implements interface IOpeningProject
    /// </summary>
    public abstract class OpeningProjectImpl : IOpeningProject
    {
        /// <summary>
        /// EnvESAAppPipe base member
        /// </summary>
        protected EnvESAAppPipe _esaApp;
        /// <summary>
        /// Logger info
        /// </summary>
        protected ILoggerFacade _logger;
        /// <summary>
        /// Run mode info
        /// </summary>
        protected XEP_IRunModeInfo _runInfoModel = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="envEsa">EnvEsa object</param>
        /// <param name="logger">Logger info</param>
        /// <param name="runInfoModel">Run mode info</param>
        public OpeningProjectImpl(EnvESA envEsa, ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
        {
            _logger = logger;
            _runInfoModel = runInfoModel;
            // A null envEsa leaves _esaApp null. Open then logs and returns UnknowError instead of
            // throwing.
            if (envEsa == null)
                return;

            // The explicit cast throws InvalidCastException from the constructor if the pipe is
            // not an EnvESAAppPipe.
            _esaApp = (EnvESAAppPipe)envEsa.ESAAppPipe;
        }

        #region IOpeningProject Members

        /// <summary>
        /// Opens the project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        public TEnvESAApp_Errors Open(string projectPath, out Guid projectId)
        {
            // The out value must be set on every path. Guid.Empty tells callers that no project id
            // is available.
            projectId = Guid.Empty;
            if (_esaApp == null)
            {
                // ToString names the concrete opener in the log unless a subclass overrides it.
                LoggerHelper.LogException(_logger, "Failed calling ESAApp Open in class = " + ToString(), Category.Exception, Priority.High);
                return TEnvESAApp_Errors.eErrFail;
            }

            // Any exception from OpenIntern, COM ones included, is logged and turned into
            // UnknowError. Callers only ever see an error code, and projectId stays Guid.Empty.
            try
            {
                return OpenIntern(projectPath, out projectId);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(_logger, ex.Message, Category.Exception, Priority.High);
                LoggerHelper.LogException(_logger, "Failed calling ESAApp Open in class = " + ToString(), Category.Exception, Priority.High);
            }

            return TEnvESAApp_Errors.eErrFail;
        }
        #endregion

        /// <summary>
        /// Concrete implementation of open method of specific project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        protected abstract TEnvESAApp_Errors OpenIntern(string projectPath, out Guid projectId);
    }

    /// <summary>
    /// Implements default open project
    /// </summary>
    public class OpeningDefaultProject : OpeningProjectImpl
    {
        public OpeningDefaultProject(EnvESA envEsa, ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
            : base(envEsa, logger, runInfoModel)
        { }

        /// <summary>
        /// Opens the project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        protected override TEnvESAApp_Errors OpenIntern(string projectPath, out Guid projectId)
        {
            projectId = Guid.Empty;
            // Undefined is only a placeholder, since both branches overwrite it.
            TEnvESAApp_Errors ret = TEnvESAApp_Errors.eErrUninitialized;
            // In child mode the Post variant is used, and it yields no project id. projectId stays
            // Guid.Empty even when the result is Ok, so callers must not rely on the id in this
            // mode.
            if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
            {
                ret = _esaApp.PostOpenProject(projectPath);
            }
            else
            {
                ret = _esaApp.OpenProject(projectPath, out projectId);
            }

            // Any non-Ok result is logged and still returned unchanged for the caller to handle.
            if (ret != TEnvESAApp_Errors.eSucceeded)
            {
                LoggerHelper.LogException(_logger, "Failed calling ESAApp OpenProject", Category.Exception, Priority.High);
            }
            return ret;
        }
    }

    /// <summary>
    /// Implements open template project
    /// </summary>
    public class OpeningTemplateProject : OpeningProjectImpl
    {
        public OpeningTemplateProject(EnvESA envEsa, ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
            : base(envEsa, logger, runInfoModel)
        { }

        /// <summary>
        /// Opens the project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        protected override TEnvESAApp_Errors OpenIntern(string projectPath, out Guid projectId)
        {
            projectId = Guid.Empty;
            TEnvESAApp_Errors ret = TEnvESAApp_Errors.eErrUninitialized;
            // In child mode the Post variant is used, as in OpeningDefaultProject, so projectId
            // stays Guid.Empty.
            if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
            {
                ret = _esaApp.PostNewProjectFromTemplate(projectPath);
            }
            else
            {
                ret = _esaApp.NewProjectFromTemplate(projectPath, out projectId);
            }

            if (ret != TEnvESAApp_Errors.eSucceeded)
            {
                LoggerHelper.LogException(_logger, "Failed calling ESAApp NewProjectFromTemplateAsync", Category.Exception, Priority.High);
            }
            return ret;
        }
    }

    /// <summary>
    /// Implements import project
    /// </summary>
    public class ImportingProject : OpeningProjectImpl
    {
        public ImportingProject(EnvESA envEsa, ILoggerFacade logger, XEP_IRunModeInfo runInfoModel)
            : base(envEsa, logger, runInfoModel)
        { }

        /// <summary>
        /// Opens the project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        protected override TEnvESAApp_Errors OpenIntern(string projectPath, out Guid projectId)
        {
            projectId = Guid.Empty;
            TEnvESAApp_Errors ret = TEnvESAApp_Errors.eErrUninitialized;
            // In child mode the Post variant is used, as in OpeningDefaultProject, so projectId
            // stays Guid.Empty.
            if (_runInfoModel != null && _runInfoModel.IsStartedAsChild)
            {
                ret = _esaApp.PostImportProjectFromFile(projectPath);
            }
            else
            {
                ret = _esaApp.ImportProjectFromFile(projectPath, out projectId);
            }

            if (ret != TEnvESAApp_Errors.eSucceeded)
            {
                LoggerHelper.LogException(_logger, "Failed calling ESAApp ImportProjectFromFile", Category.Exception, Priority.High);
            }
            return ret;
        }
    }
}
