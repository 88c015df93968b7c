/*
 * Wraps one row of tabAttribRelationTaskDependency as a CDbTable. Init registers the five columns
 * with their SQL types and key roles, and each property reads or writes its column by name through
 * GetAttrib. A row is either wrapped from a DataRow loaded by CAttribRelationTaskDependencySet or
 * built by the relation constructor, which gives it a fresh ID, a zero lag and the NotDefined
 * type.
 */
using System;

using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribRelationTaskDependency : CDbTable
    {

        public System.Guid AttribRelationTaskDependencyID
        {
            get { return GetAttrib("AttribRelationTaskDependencyID").Guid; }
            set { GetAttrib("AttribRelationTaskDependencyID").Guid = value; }
        }

        public System.Guid RelationID
        {
            get { return GetAttrib("RelationID").Guid; }
            set { GetAttrib("RelationID").Guid = value; }
        }

        public eDependencyType Type
        {
            // The enum goes through the SmallInt column as a short, so its underlying numbers must
            // fit in the short range.
            get { return (eDependencyType)GetAttrib("Type").Short; }
            set { GetAttrib("Type").Short = (short)value; }
        }

        public TimeSpan Lag
        {
            // Lag is kept as a BigInt tick count and read back through Convert.ToInt64. For
            // example, a lag of 1.5 hours is written as 54,000,000,000 ticks and comes back as the
            // same TimeSpan.
            get { return TimeSpan.FromTicks(Convert.ToInt64(GetAttrib("Lag").Value)); }
            set { GetAttrib("Lag").Value = value.Ticks; }
        }



        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        public CAttribRelationTaskDependency(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate) { }
        public CAttribRelationTaskDependency(CDatabase Database, System.Guid relationID)
            : base(Database)
        {
            // Only the ID, relation, lag and type are assigned here; this constructor does not set
            // Revision.
            AttribRelationTaskDependencyID = System.Guid.NewGuid();
            RelationID = relationID;
            Lag = TimeSpan.Zero;
            Type = eDependencyType.NotDefined;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRelationTaskDependency";

            AddAttrib(new CDbAttrib("AttribRelationTaskDependencyID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("Type", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Lag", SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));

        }

    }
}
