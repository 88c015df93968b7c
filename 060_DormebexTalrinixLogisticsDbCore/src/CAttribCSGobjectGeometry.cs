/*
 * Maps one row of tabAttribCSGobjectGeometry onto typed properties: a binary blob, a type string
 * and a revision, tied to an ObjectID. Every property reads and writes an attribute that Init
 * registers under the same name. Three constructors cover three cases: loading from a DataRow,
 * addressing a row by an existing key only, and creating a new record with a generated key.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribCSGobjectGeometry : CDbTable
    {
        public System.Guid AttribCSGobjectGeometryID
        {
            get { return GetAttrib ("AttribCSGobjectGeometryID").Guid; }
            set { GetAttrib ("AttribCSGobjectGeometryID").Guid = value; }
        }

        public System.Guid ObjectID
        {
            get { return GetAttrib ("ObjectID").Guid; }
            set { GetAttrib ("ObjectID").Guid = value; }
        }

        public byte[] BinaryBlob
        {
            get { return GetAttrib ("BinaryBlob").Binary; }
            set { GetAttrib ("BinaryBlob").Binary = value; }
        }

        public string Type
        {
            get { return GetAttrib ("Type").String; }
            set { GetAttrib ("Type").String = value; }
        }

        public int Revision
        {
            get { return GetAttrib ("Revision").Int; }
            set { GetAttrib ("Revision").Int = value; }
        }
        public CAttribCSGobjectGeometry (CDatabase Database, System.Data.DataRow row, bool bPopulate)
            : base (Database, row, bPopulate)
        {
        }
        /// <summary>
        /// Sets only the primary key; ObjectID, BinaryBlob, Type and Revision keep whatever values
        /// their attributes start with.
        /// </summary>
        public CAttribCSGobjectGeometry (CDatabase Database, Guid AttribCSGobjectGeometryID)
            : base (Database)
        {
            GetAttrib ("AttribCSGobjectGeometryID").Guid = AttribCSGobjectGeometryID;
        }

        /// <summary>
        /// Revision is not assigned here, so a new record carries the attribute's initial Revision
        /// value until a caller sets it.
        /// </summary>
        public CAttribCSGobjectGeometry (CDatabase Database, System.Guid ObjectID, Byte[] Value, string tp)
            : base (Database)
        {
            // Each call generates a new key, so storing the same blob twice through this
            // constructor gives two separate records.
            GetAttrib ("AttribCSGobjectGeometryID").Guid = System.Guid.NewGuid ();
            GetAttrib ("ObjectID").Guid = ObjectID;
            GetAttrib ("BinaryBlob").Binary = Value;
            GetAttrib ("Type").String = tp;
        }

        override protected void Init ()
        {
            base.Init ();
            TableName = "tabAttribCSGobjectGeometry";
            AddAttrib (new CDbAttrib ("AttribCSGobjectGeometryID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib (new CDbAttrib ("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib (new CDbAttrib ("BinaryBlob", System.Data.SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Type", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib (new CDbAttrib ("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }
}
