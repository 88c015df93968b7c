/*
 * Locks or unlocks an object together with its children through one stored procedure call, run
 * inside a transaction this class opens itself when the database has none open yet. Both public
 * methods go through the same private overload; unlocking is that call with empty user and app
 * IDs.
 */
using System;
using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.Locking
{
    public class PPLockHelper
    {
        #region Locking method
        /// <summary>
        /// (Un)Locks an specific object and its childs
        /// </summary>
        public static void LockObjectWithChilds(CDbSession session, Guid objectId, Guid appId)
        {
            // A null session is ignored silently. CurrentAppID is switched only for this call and
            // then restored, also when an exception is thrown.
            if (session != null)                
            {
                Guid currentAppId = session.CurrentAppID;
                session.CurrentAppID = appId;
                try
                {
                    LockObjectWithChilds(session.Database, objectId, session.CurrentUser.ObjectID, appId);
                }
                finally
                {
                    session.CurrentAppID = currentAppId;
                }
            }
        }

        private static void LockObjectWithChilds(CDatabase Database, Guid objectId, Guid userId, Guid appId)
        {
            bool localTransaction = true;
            // A null database or an empty object ID makes the call a silent no-op, with no
            // transaction started.
            if ((Database == null) || (objectId == Guid.Empty))
            {
                return;
            }
            // When a transaction is already open, this call joins it and leaves commit or rollback
            // to whoever opened it.
            if (Database.Transaction != null)
            {
                localTransaction = false;
            }
            try
            {
                if (localTransaction)
                {
                    Database.BeginTransaction();
                }
                CStoredProcedures.LockObjectWithChilds(Database, objectId, userId, appId);

                if (localTransaction)
                {
                    Database.Commit();
                }
            }
            catch (Exception e)
            {
                // Only a transaction opened here is rolled back; the original error is kept as
                // InnerException of the new one.
                if (localTransaction)
                {
                    Database.Abort();
                }
                throw new Exception("(Un)Locking a drawing file failed", e);
            }
        }

        /// <summary>
        /// Unlocks an specific object and its childs
        /// </summary>
        public static void UnlockObjectWithChilds(CDbSession session, Guid objectId)
        {
            // Unlike the lock overload, this leaves the session's CurrentAppID unchanged.
            LockObjectWithChilds(session.Database, objectId, Guid.Empty, Guid.Empty);
        }
        #endregion
    }
}
