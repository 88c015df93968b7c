/*
 * Receives application events from the EnvESAApp COM object through its connection point and turns
 * the open-project event into a one-shot callback. Advise must run before any event can arrive. It
 * stores the connection point and cookie that Unadvise and the finalizer later use to detach.
 */
using EnvESA80;
using System.Runtime.InteropServices.ComTypes;
using System;

namespace XEP_ESA_ATL
{
    class ESAAppEventsImpl : _IEnvESAAppEvents
    {
        /// <summary>
        /// Minus one marks "not advised", so Unadvise detaches at most once, even when the
        /// finalizer calls it again.
        /// </summary>
        int _cookie = -1;
        IConnectionPoint _connectionPoint;

        public Action<string> ProjectOpenedCallBack { get; set; }

        public void Advise(ref EnvESAApp ConnectEnvEsaApp)
        {
            IConnectionPointContainer cpc = (IConnectionPointContainer)ConnectEnvEsaApp;
            Guid riid = typeof(_IEnvESAAppEvents).GUID;
            cpc.FindConnectionPoint(ref riid, out _connectionPoint);
            _connectionPoint.Advise(this, out _cookie);
        }

        public void Unadvise()
        {
            if (_cookie != -1)
            {
                _connectionPoint.Unadvise(_cookie);
                _cookie = -1;
            }
        }

        ~ESAAppEventsImpl()
        {
            Unadvise();
        }


        #region _IEnvESAAppEvents Members

        public void OnOpenProject(ref Guid ProjectId)
        {
            if (ProjectOpenedCallBack == null)
                return;
            ProjectOpenedCallBack(ProjectId.ToString());
            // Clearing the callback means it fires only for the first project opened after it was
            // set; later open events do nothing until a new callback is assigned.
            ProjectOpenedCallBack = null;
        }

        public void OnCloseProject(ref Guid ProjectId)
        {
        }

        public void OnProjectViewOpen(ref Guid ProjectId, int ViewID)
        {
        }

        public void OnProjectViewClose(ref Guid ProjectId, int ViewID)
        {
        }

        public void OnChangeAppSkin(ref Guid AppSkinId)
        {
        }

        #endregion
    }
}
