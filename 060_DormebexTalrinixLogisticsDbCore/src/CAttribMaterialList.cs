/*
 * Maps one row of tabAttribMaterialList to four typed properties through GetAttrib, with Init
 * declaring the columns and their flags. A new list gets a fresh GUID plus the caller's ObjectID,
 * Number and TypeID; an existing one is bound to a DataRow.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMaterialList : CDbTable
    {
        public Guid AttribMaterialListID
        {
            get { return GetAttrib("AttribMaterialListID").Guid; }
            set { GetAttrib("AttribMaterialListID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public int Number
        {
            get { return GetAttrib("Number").Int; }
            set { GetAttrib("Number").Int = value; }
        }

        public Guid TypeID
        {
            get { return GetAttrib("TypeID").Guid; }
            set { GetAttrib("TypeID").Guid = value; }
        }

        public CAttribMaterialList(CDatabase database, Guid objectID, int number, Guid typeID)
            : base(database)
        {
            // Each construction draws a new GUID, so repeated calls with the same ObjectID and
            // Number give separate records rather than the same one.
            GetAttrib("AttribMaterialListID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = objectID;
            GetAttrib("Number").Int = number;
            GetAttrib("TypeID").Guid = typeID;
        }

        public CAttribMaterialList(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribMaterialList";

            AddAttrib(new CDbAttrib("AttribMaterialListID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // Number is an Int column, so the full 32-bit range of the Number property
            // round-trips.
            AddAttrib(new CDbAttrib("Number", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("TypeID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }
    }
}
