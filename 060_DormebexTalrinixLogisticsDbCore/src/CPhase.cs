/*
 * Represents a viewPhase row as a read-only object and offers two static queries about a phase's
 * elements. Properties go through GetAttrib by the names registered in Init, with ObjectID as the
 * primary key. Both static helpers take a phase's ObjectID. GetActualWeight sums geometry weights
 * reached through two hops of tabRelation. GetElementsCount counts the direct 'PhaseElement-Phase'
 * relations.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPhase : CDbTable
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

        public System.Guid ParentID
        {
            get
            {
                return this.GetAttrib("ParentID").Guid;
            }
            set
            {
                this.GetAttrib("ParentID").Guid = value;
            }
        }

        public System.Guid PhaseTypeID
        {
            get
            {
                return this.GetAttrib("PhaseTypeID").Guid;
            }
            set
            {
                this.GetAttrib("PhaseTypeID").Guid = value;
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

        public CPhase(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CPhase(CDatabase Database, System.Guid objectID)
            : base(Database)
        {
            // Only the key is set; the other attributes keep their defaults until Populate is
            // called, as other classes here do with freshly keyed objects.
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
            this.TableName = "viewPhase";

            // ObjectID is the only PKEY. StartDate, Color, Nr, Name and Description are registered
            // but have no property, so they are reachable only through GetAttrib.
            this.AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("ParentID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("PhaseTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("StartDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Color", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Name", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Description", SqlDbType.VarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("AppID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("UserID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public static double GetActualWeight(CDatabase database, System.Guid PhaseID)
        {
            // -1 remains the result if the query throws and DelegateException returns instead of
            // rethrowing.
            double result = -1;

            try
            {
                database.Connect();

                IDbCommand sqlCmd = CDbConnection.NewSqlCommand(database);

                // Starts from relations named 'PhaseElement-Phase' whose RelationObjectID is the
                // phase. It then takes every relation sharing those relations' ObjectID, with no
                // name filter on that second hop. Finally it sums Weight over the geometry rows
                // keyed by their RelationObjectID.
                sqlCmd.CommandText = "SELECT SUM(dbo.tabAttribGeometry.Weight) " +
                    "FROM dbo.tabRelation INNER JOIN " +
                    "dbo.tabRelation AS tabRelation_1 ON dbo.tabRelation.ObjectID = tabRelation_1.ObjectID INNER JOIN " +
                    "dbo.tabAttribGeometry ON tabRelation_1.RelationObjectID = dbo.tabAttribGeometry.ObjectID " +
                    "WHERE     (dbo.tabRelation.RelationName = N'PhaseElement-Phase') AND (dbo.tabRelation.RelationObjectID = '" + PhaseID.ToString() + "')";

                TIMStackFrame.WriteLine(sqlCmd.CommandText);

                // SUM over no matching rows gives NULL, so the scalar goes through GetSafeDouble
                // before it becomes the result.
                result = CDbTools.GetSafeDouble(sqlCmd.ExecuteScalar());
            }
            catch (System.Exception ex)
            {
                CDbTools.DelegateException(ex, "CDbSet.GetRecordsCount() method failed");
            }
            finally
            {
                // Disconnect is in finally, so it runs after both success and failure.
                database.Disconnect();
            }

            return result;
        }

        public static int GetElementsCount(CDatabase database, System.Guid PhaseID)
        {
            // Counts tabRelation rows that link to this phase under the same relation name
            // GetActualWeight starts from.
            return CDbSet.GetRecordsCount(database, "tabRelation", "(RelationName = N'PhaseElement-Phase') AND (RelationObjectID = '" + PhaseID.ToString() + "')");
        }
    }
}
