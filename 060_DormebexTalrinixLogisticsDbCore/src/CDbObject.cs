/*
 * Base for database-bound objects. It ties each object to a CDatabase and runs the subclass's Init
 * from every constructor. Exceptions raised while setting the database or running Init go to
 * CDbTools.DelegateException instead of escaping the constructor.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DbTools;
    using System;
    using System.ComponentModel;
    using System.Data;

    public abstract class CDbObject : CDbConnection
    {
        private CDatabase dbDatabase;
        protected bool bIsPopulated;

        /// <summary>
        /// Runs Init without a Database, so Init must cope with Database being null.
        /// </summary>
        protected CDbObject()
        {
            this.Init();
        }

        /// <summary>
        /// Init runs from the base constructor, before the derived constructor body.
        /// </summary>
        public CDbObject(CDbSession Session) : base(Session)
        {
            try
            {
                this.Database = Session.Database;
                this.Init();
            }
            catch (Exception exception)
            {
                CDbTools.DelegateException(exception, "CDbObject(CDbSession Session) method failed");
            }
        }

        public CDbObject(CDatabase Database) : base(Database)
        {
            try
            {
                this.Database = Database;
                this.Init();
            }
            catch (Exception exception)
            {
                CDbTools.DelegateException(exception, "CDbObject(CDatabase Database) method failed");
            }
        }

        protected abstract void Init();

        [Browsable(false)]
        internal IDbConnection SqlConnection
        {
            get
            {
                // Returns null when no Database is set, instead of throwing.
                if (this.dbDatabase != null)
                {
                    return this.dbDatabase.SqlConnection;
                }
                return null;
            }
        }

        [Browsable(false)]
        internal string SqlConnString
        {
            get
            {
                // Refreshes the connection string first. Unlike SqlConnection, this needs Database
                // to be set.
                base.UpdateConnectionString();
                return this.Database.SqlConnection.ConnectionString;
            }
        }

        [Browsable(false)]
        public CDatabase Database
        {
            get
            {
                return this.dbDatabase;
            }
            set
            {
                this.dbDatabase = value;
            }
        }

        [Browsable(false)]
        public bool IsPopulated
        {
            get
            {
                return this.bIsPopulated;
            }
            set
            {
                this.bIsPopulated = value;
            }
        }
    }
}
