/*
 * Declares a contract for driving an external ESA application. Async starts, project opening,
 * creation and import report back through a callback. The AsyncWait members return a bool, and
 * some also return values through out parameters.
 */
using System;
using System.Collections.Generic;

namespace XEP_Interfaces
{
    /// <summary>
    /// Receives a success flag and a result. T is contravariant, so a callback taking object can be
    /// passed where EsaActionCallBack&lt;string&gt; is expected.
    /// </summary>
    public delegate void EsaActionCallBack<in T>(bool succedeed, T obj);

    public interface XEP_IEsaAtlConnection
    {
        void RunEsaVisibleAsync(EsaActionCallBack<string> runEsa);

        void RunEsaInvisibleAsync(EsaActionCallBack<string> runEsa);

        void OpenProjectAsync(string projectPath, EsaActionCallBack<string> projectOpened);

        void NewProjectAsync(Guid newProjectType, EsaActionCallBack<string> projectCreated);

        void NewProjectFromTemplateAsync(string projectTemplatePath, EsaActionCallBack<string> projectCreated);

        void ImportProjectAsync(string projectPath, EsaActionCallBack<string> projectImported);

        void ShowEsaAsync();

        void RunLicenceSettings();

        void RunEsaVisibleAsyncWait(EsaActionCallBack<string> runEsa);

        bool CloseEsaAsyncWait();

        bool GetSupportedProjectsAsyncWait(out List<Guid> projectIds);

        bool IsEsaOpenAsyncWait(out bool isVisible, out bool isMyEsaInstance);

        bool IsViewerAsyncWait();

        bool IsStudentAsyncWait();
    }
}
