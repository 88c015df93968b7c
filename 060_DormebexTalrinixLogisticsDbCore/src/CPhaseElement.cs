/*
 * Exposes viewPhaseElement as read-only phase-element objects, plus a set class to load them and
 * helpers that query relation tables directly. CPhaseElement maps nine registered columns, eight
 * of them through properties. CPhaseElementSet offers three query templates with a {0} slot for a
 * Guid, the usual constructors, and GetMaxProgress. GetMaxProgress counts matching rows first and
 * runs MAX(Progress) only when there are any. Both static helpers log their SQL through
 * TIMStackFrame.WriteLine, read one scalar and call Disconnect in finally.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPhaseElement : CDbTable
    {
        public System.Guid ObjectID
        {
            get
            {
                return this.GetAttrib("ObjectID").Guid;
            }
            set
            {
                this.GetAttrib("ObjectID").Guid = value;
            }
        }

        public System.Guid PhaseID
        {
            get
            {
                return this.GetAttrib("PhaseID").Guid;
            }
            set
            {
                this.GetAttrib("PhaseID").Guid = value;
            }
        }

        public System.Guid ElementID
        {
            get
            {
                return this.GetAttrib("ElementID").Guid;
            }
            set
            {
                this.GetAttrib("ElementID").Guid = value;
            }
        }

        public System.Guid UserID
        {
            get
            {
                return this.GetAttrib("UserID").Guid;
            }
            set
            {
                this.GetAttrib("UserID").Guid = value;
            }
        }

        public System.Guid AppID
        {
            get
            {
                return this.GetAttrib("AppID").Guid;
            }
            set
            {
                this.GetAttrib("AppID").Guid = value;
            }
        }

        public int Progress
        {
            get
            {
                return this.GetAttrib("Progress").Int;
            }
            set
            {
                this.GetAttrib("Progress").Int = value;
            }
        }

        public string ElementName
        {
            get
            {
                return this.GetAttrib("ElementName").String;
            }
            set
            {
                this.GetAttrib("ElementName").String = value;
            }
        }

        public System.Guid ElementTyp
        {
            get
            {
                return this.GetAttrib("ElementTyp").Guid;
            }
            set
            {
                this.GetAttrib("ElementTyp").Guid = value;
            }
        }

        public CPhaseElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CPhaseElement(CDatabase Database, System.Guid objectID)
            : base(Database)
        {
            // Only the key is set. Here ObjectID is registered as a plain ATTRIB, not as PKEY as
            // in CPhase.
            ObjectID = objectID;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();
            this.TableName = "viewPhaseElement";

            // Date is registered without a property; reach it through GetAttrib.
            this.AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PhaseID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Progress", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Date", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("AppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public static Guid GetElementID(CDatabase database, System.Guid PhaseElementID)
        {
            // Guid.Empty remains the result if the query throws and DelegateException returns.
            System.Guid result = System.Guid.Empty;

            try
            {
                database.Connect();

                IDbCommand sqlCmd = CDbConnection.NewSqlCommand(database);

                // Follows a 'PhaseElement-Element' relation from the phase element's ObjectID and
                // returns its RelationObjectID as the element ID. If several such relations exist,
                // ExecuteScalar returns the first row's value.
                sqlCmd.CommandText = "SELECT RelationObjectID AS ElementID " + 
                    "FROM tabRelation " +
                    "WHERE " +
                    "(RelationName = N'PhaseElement-Element') AND " +
                    "(ObjectID = '" + PhaseElementID.ToString() + "')";

                TIMStackFrame.WriteLine(sqlCmd.CommandText);

                result = CDbTools.GetSafeGuid(sqlCmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                CDbTools.DelegateException(ex, "CDbSet.GetRecordsCount() method failed");
            }
            finally
            {
                database.Disconnect();
            }

            return result;
        }
    }

    public class CPhaseElementSet : CDbSet
    {
        /// <summary>
        /// Templates for String.Format with the Guid in {0}; e.g. String.Format(SQL_MATCH_PHASE,
        /// id) lists a phase's elements with the lowest Progress first. They select six columns, so
        /// rows loaded through them lack UserID, AppID and Date.
        /// </summary>
        public const string SQL_MATCH_PHASE = "SELECT ObjectID, PhaseID, ElementID, Progress, ElementName, ElementTyp FROM viewPhaseElement WHERE (PhaseID = '{0}') ORDER BY Progress ASC";
        public const string SQL_MATCH_PHASE_ELEMENT = "SELECT ObjectID, PhaseID, ElementID, Progress, ElementName, ElementTyp FROM viewPhaseElement WHERE (ObjectID  = '{0}')";
        public const string SQL_MATCH_ELEMENT = "SELECT ObjectID, PhaseID, ElementID, Progress, ElementName, ElementTyp FROM viewPhaseElement WHERE (ElementID  = '{0}')";

        public CPhaseElement this[int nIndex]
        {
            get
            {
                return (CPhaseElement)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Each call wraps the row at nIndex in a new CPhaseElement; the DataSet must already
            // be filled.
            CPhaseElement result = new CPhaseElement(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return result;
        }

        internal CPhaseElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CPhaseElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CPhaseElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CPhaseElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewPhaseElement";
        }

        public static int GetMaxProgress(CDatabase database, System.Guid phaseID)
        {
            // 0 is returned both when no rows match the phase and when the query fails and
            // DelegateException returns.
            int result = 0;

            try
            {
                string condition = "(PhaseID = '" + phaseID.ToString() + "')";

                // MAX over zero rows yields NULL; checking the count first means an empty phase
                // returns 0 without running the MAX query.
                if (CDbSet.GetRecordsCount(database, "viewPhaseElement", condition) > 0)
                {
                    database.Connect();

                    IDbCommand sqlCmd = CDbConnection.NewSqlCommand(database);

                    sqlCmd.CommandText = "SELECT MAX(Progress) " +
                    "FROM viewPhaseElement " +
                    "WHERE " + condition;

                    TIMStackFrame.WriteLine(sqlCmd.CommandText);

                    result = CDbTools.GetSafeInt(sqlCmd.ExecuteScalar());
                }
            }
            catch (System.Exception ex)
            {
                CDbTools.DelegateException(ex, "CDbSet.GetRecordsCount() method failed");
            }
            finally
            {
                // Disconnect runs even when Connect was skipped because the count was zero.
                database.Disconnect();
            }

            return result;
        }
    }
}
