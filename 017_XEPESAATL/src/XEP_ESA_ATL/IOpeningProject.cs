using System;

namespace XEP_ESA_ATL
{
    /// <summary>
    /// Interface to esa project opener
    /// </summary>
    public interface IOpeningProject
    {
        /// <summary>
        /// Opens the project
        /// </summary>
        /// <param name="projectPath">The path to the project file</param>
        /// <param name="projectId">The id of the esa project</param>
        /// <returns>Error code</returns>
        EnvESA80.TEnvESAApp_Errors Open(string projectPath, out Guid projectId);
    }
}
