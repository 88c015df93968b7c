/*
 * Declares three ways to open or create a project, each returning a bool.
 */
using System;

namespace XEP_Interfaces
{
    public interface XEP_IOpenEsaProject
    {
        bool OpenEsaFile(string arguments);

        bool NewProjectFromTemplate(string arguments);

        bool NewEsaFile(Guid idProject);
    }
}
