using System;
using System.Data;

using Dormebex.Talrinix.Logistics.DbCore;

namespace Dormebex.Talrinix.Logistics.Locking
{
    /// <summary>
    /// Class implements a special exception that describes a lock on an object held by another user or module
    /// </summary>
    public class PPLockException : DataException
    {
        #region Member declarations
        private CDatabase database;
        private Guid objectID;
        private Guid userID;
        private Guid moduleID;

        /// <summary>
        /// Filled lazily on first access to ObjectName, which costs a database read.
        /// </summary>
        private string objectName;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PPLockException"/> class
        /// </summary>
        public PPLockException(CDatabase database,
            Guid objectID, Guid userID, Guid moduleID)
        {
            this.database = database;
            this.objectID = objectID;
            this.userID = userID;
            this.moduleID = moduleID;
        }
        #endregion;

        #region Properties
        /// <summary>
        /// Gets the underlying database
        /// </summary>
        public CDatabase Database
        {
            get { return this.database; }
        }

        /// <summary>
        /// Gets the ObjectID
        /// </summary>
        public Guid ObjectID
        {
            get { return this.objectID; }
        }

        /// <summary>
        /// Gets the ObjectName
        /// </summary>
        public String ObjectName
        {
            get
            {
                // If the name is loaded as null or empty, every later access reads the database
                // again.
                if (String.IsNullOrEmpty(objectName))
                {
                    CObject lObject = new CObject(this.Database, this.ObjectID);
                    lObject.Populate();
                    objectName = lObject.ObjectName;
                }
                return objectName;
            }
        }

        /// <summary>
        /// Gets the ID of the user who is the owner of the lock
        /// </summary>
        public Guid UserID
        {
            get { return this.userID; }
        }

        /// <summary>
        /// Gets the module ID of the module that owns the lock
        /// </summary>
        public Guid ModuleID
        {
            get { return this.moduleID; }
        }
        #endregion
    }
}
