/*
 * Maps one row of tabAttribConstObjInstObj onto typed properties backed by attributes that Init
 * registers by name. Each row links an ObjectID to a ConstantObjectID and carries a RelationType
 * string and a Revision. Three constructors serve three cases: loading from a DataRow, addressing
 * an existing row by key only, and creating a new link with a generated key.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribConstObjInstObj : CDbTable
    {
        public System.Guid AttribConstObjInstObjID
        {
            get { return GetAttrib ("AttribConstObjInstObjID").Guid; }
            set { GetAttrib ("AttribConstObjInstObjID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public System.Guid ConstantObjectID
        {
            get { return GetAttrib ("ConstantObjectID").Guid; }
            set { GetAttrib ("ConstantObjectID").Guid = value; }
        }

        public string RelationType
        {
            get { return GetAttrib ("RelationType").String; }
            set { GetAttrib ("RelationType").String = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }
        public CAttribConstObjInstObj (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Only the key is set; the other columns keep their initial attribute values until
        /// assigned.
        /// </summary>
        public CAttribConstObjInstObj (CDatabase Database, Guid AttribConstObjInstObjID)
            : base (Database)
        {
            GetAttrib ("AttribConstObjInstObjID").Guid = AttribConstObjInstObjID;
        }

        /// <summary>
        /// Revision is left unset. Each call creates a new key, so repeating a call with the same
        /// ObjectID, constantObjectID and relationType yields distinct records.
        /// </summary>
        public CAttribConstObjInstObj (CDatabase Database, System.Guid ObjectID, System.Guid constantObjectID, string relationType)
            : base (Database)
        {
            GetAttrib ("AttribConstObjInstObjID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            GetAttrib ("ConstantObjectID").Guid = constantObjectID;
            GetAttrib ("RelationType").String = relationType;
        }
        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribConstObjInstObj";
            // Here the record's own ID is PKEY and ObjectID is FKEY, the arrangement also used by
            // tabAttribCSGObjectDefinition.
            AddAttrib (new CDbAttrib ("AttribConstObjInstObjID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("ConstantObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("RelationType", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
