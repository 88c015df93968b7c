/*
 * Maps one row of tabAttribCrossSectionVar onto typed properties backed by attributes that Init
 * registers by name. Each row is a named variable with a description that ties an ObjectID to a
 * MaterialPropertyID. Loaded rows are wrapped through the DataRow constructor. The value
 * constructor creates a new record with a generated key and fills every column except Revision.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCrossSectionVar : CDbTable
    {
        public System.Guid AttribCrossSectionVarID
        {
            get { return GetAttrib ("AttribCrossSectionVarID").Guid; }
            set { GetAttrib ("AttribCrossSectionVarID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public System.Guid MaterialPropertyID
        {
            get { return GetAttrib ("MaterialPropertyID").Guid; }
            set { GetAttrib ("MaterialPropertyID").Guid = value; }
        }

        public string VarName
        {
            get { return GetAttrib ("VarName").String; }
            set { GetAttrib ("VarName").String = value; }
        }

        public string Description
        {
            get { return GetAttrib ("Description").String; }
            set { GetAttrib ("Description").String = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }
        public CAttribCrossSectionVar (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Every parameter is copied into the attribute of the same name, and Revision is left at
        /// its initial value.
        /// </summary>
        public CAttribCrossSectionVar (CDatabase Database, Guid ObjectID, Guid MaterialPropertyID, string VarName, string Description)
            : base (Database)
        {
            // The key comes from Guid.NewGuid and never from the caller, so each call creates a
            // distinct record.
            GetAttrib ("AttribCrossSectionVarID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            GetAttrib ("MaterialPropertyID").Guid = MaterialPropertyID;
            GetAttrib ("VarName").String = VarName;
            GetAttrib ("Description").String = Description;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCrossSectionVar";
            // The record's own ID is PKEY and ObjectID is FKEY; MaterialPropertyID is a plain
            // attribute with no key flag.
            AddAttrib (new CDbAttrib ("AttribCrossSectionVarID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("MaterialPropertyID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            // VarName and Description are NVarChar columns, so they hold Unicode text.
            AddAttrib (new CDbAttrib ("VarName", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Description", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
