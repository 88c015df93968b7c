/*
 * Maps one row of tabAttribMaterialElement to typed properties. Init registers six columns with
 * their SQL types and flags, and each property reads or writes its column through GetAttrib by
 * name. The constructors either bind an existing DataRow, set only an ID, or start a new record
 * with a fresh GUID.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribMaterialElement : CDbTable
    {
        public Guid AttribMaterialElementID
        {
            get { return GetAttrib("AttribMaterialElementID").Guid; }
            set { GetAttrib("AttribMaterialElementID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public Guid MaterialElementType
        {
            get { return GetAttrib("MaterialElementType").Guid; }
            set { GetAttrib("MaterialElementType").Guid = value; }
        }

        public Guid ReferenceID
        {
            get { return GetAttrib("ReferenceID").Guid; }
            set { GetAttrib("ReferenceID").Guid = value; }
        }

        public bool SysDefined
        {
            get { return GetAttrib("SysDefined").Bit; }
            set { GetAttrib("SysDefined").Bit = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }    

        /// <summary>
        /// Sets no attribute here, so no ID is generated on this path.
        /// </summary>
        public CAttribMaterialElement() : base()
        {
        }

        public CAttribMaterialElement(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CAttribMaterialElement(CDatabase Database, Guid AttribMaterialElementID)
            : base(Database)
        {
            // Only the ID is set; the other five attributes keep whatever the base gives them
            // until they are assigned or loaded.
            GetAttrib("AttribMaterialElementID").Guid = AttribMaterialElementID;
        }

        public CAttribMaterialElement(CDatabase Database, Guid ObjectID, Guid materialtyp)
            : base(Database)
        {
            // A new GUID is drawn on each call, so two elements built with the same ObjectID and
            // type still get distinct IDs; ReferenceID, SysDefined and Revision stay unset.
            GetAttrib("AttribMaterialElementID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("MaterialElementType").Guid = materialtyp;
          
        }

        protected override void Init()
        {
            base.Init();

            // Set after base.Init so this table name is the one the object keeps; the property
            // strings above must match the names registered below exactly.
            TableName = "tabAttribMaterialElement";

            AddAttrib(new CDbAttrib("AttribMaterialElementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("MaterialElementType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("ReferenceID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("SysDefined", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }

    }
}
