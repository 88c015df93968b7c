/*
 * Disposable worker that turns a command context into an add-data result repository, with any
 * number of per-item callbacks registered through SetRunPicturesCallBacks.
 */
using GalnoNo.Abstract.Results;
using GalnoNo.Abstract.Repository;
using System;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_AddDataCheckEngineWorker:IDisposable
    {
        #region Public Methods
        IXEP_AddDataResultRepository Run(Abstract.AppRun.IXEP_AppCommandContext context);

        void SetRunPicturesCallBacks(params Action<IXEP_RepoAddDataItem>[] callBacks);
        #endregion Public Methods
    }
}
