/*
 * Maps one row of tabAttribLayerSubelement onto typed properties, turning out-of-range or empty
 * input into null columns. Each setter either stores the value or stores null: Body keeps only 0,
 * 1 or 2, GroupNr keeps only positive numbers, and the Guid, byte array and string properties turn
 * Guid.Empty, null or an empty string into null. The full constructor assigns through these
 * setters, so its arguments get the same mapping. Rows are found by ObjectID together with
 * AttribLayerSubelementID.
 */
using System;
using Dormebex.Talrinix.Logistics.DbTools;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribLayerSubelement : CDbTable
    {
        #region Public Properties
        public Guid AttribLayerSubelementID
        {
            get { return GetAttrib("AttribLayerSubelementID").Guid; }
            set { GetAttrib("AttribLayerSubelementID").Guid = value; }
        }
        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }
        public Int16 Body
        {
            get
            {
                return GetAttrib("Body").Short;
            }
            set
            {
                // For example, Body = 2 is stored, while Body = 3 or Body = -1 stores null instead
                // of the number.
                switch(value)
                {
                    case 0:
                    case 1:
                    case 2:
                        GetAttrib("Body").Short = value;
                        break;
                    default:
                        GetAttrib("Body").Value = null;
                        break;
                }               
            }
        }
        public Guid VirtualBodyID
        {
            get
            {
                return GetAttrib("VirtualBodyID").Guid;                
            }
            set
            {
                // Guid.Empty is stored as null rather than as a Guid value.
                if (value == Guid.Empty)
                    GetAttrib("VirtualBodyID").Value = null;
                else
                    GetAttrib("VirtualBodyID").Guid = value;
            }
        }
        public Int32 GroupNr
        {
            get { return GetAttrib("GroupNr").Int; }
            set 
            {
                // Zero and negative numbers become null: 0 stores null, while 4 stores 4.
                if(value > 0)
                    GetAttrib("GroupNr").Int = value;
                else
                    GetAttrib("GroupNr").Value = null;
            }
        }
        public Boolean GeometryAllowed
        {
            get { return GetAttrib("GeometryAllowed").Bit; }
            set { GetAttrib("GeometryAllowed").Bit = value; }
        }
        public Byte[] Polyeder
        {
            get 
            { 
                return GetAttrib("Polyeder").Binary; 
            }
            set 
            {
                // Null clears the column; any non-null array, even an empty one, is stored as
                // given.
                if(value == null)
                    GetAttrib("Polyeder").Value = null;
                else
                    GetAttrib("Polyeder").Binary = value; 
            }
        }
        public Byte Compress
        {
            get { return GetAttrib("Compress").Byte; }
            set { GetAttrib("Compress").Byte = value; }
        }
        public string Material
        {
            get { return GetAttrib("Material").String; }
            set
            {
                // Null and "" both store null, so the column does not tell the two apart.
                if(string.IsNullOrEmpty(value))
                    GetAttrib("Material").Value = null;
                else
                    GetAttrib("Material").String = value;
            }
        }
        public Guid MaterialID
        {
            get 
            {
                return GetAttrib("MaterialID").Guid;                
            }
            set
            {
                if(value == Guid.Empty)
                    GetAttrib("MaterialID").Value = null;
                else
                    GetAttrib("MaterialID").Guid = value;
            }
        }

        #endregion

        #region Con/Destructors

        public CAttribLayerSubelement(CDatabase Database, DataRow row, Boolean bPopulate) :
            base(Database, row, bPopulate)
        { }

        /// <summary>
        /// Each argument passes through its property setter, so a groupNr of 0 or a body of 7
        /// reaches the row as null; virtualObjectID ends up in VirtualBodyID.
        /// </summary>
        public CAttribLayerSubelement(CDatabase Database, 
            Guid attribLayerSubelementID, 
            Guid objectID, 
            Int16 body, 
            Guid virtualObjectID, 
            Int32 groupNr, 
            Boolean geometryAlowed, 
            Byte[] polyeder, 
            Byte compress, 
            string materialName, 
            Guid materialID)
            : base(Database)
        {
            this.AttribLayerSubelementID = attribLayerSubelementID;
            this.ObjectID = objectID;
            this.Body = body;
            this.VirtualBodyID = virtualObjectID;
            this.GroupNr = groupNr;
            this.GeometryAllowed = geometryAlowed;
            this.Polyeder = polyeder;
            this.Compress = compress;
            this.Material = materialName;
            this.MaterialID = materialID;
        }

        #endregion
        #region DB functions

        protected override void Init()
        {
            base.Init();

            TableName = "tabAttribLayerSubelement";

            AddAttrib(new CDbAttrib("AttribLayerSubelementID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("Body", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("VirtualBodyID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GroupNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("GeometryAllowed", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Polyeder", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Compress", SqlDbType.TinyInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Material", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("MaterialID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        /// <summary>
        /// These values follow TableSelectColumns by position.
        /// </summary>
        public override object[] TableSelectObjects()
        {
            return new object[] { GetAttrib("ObjectID").Value,  GetAttrib("AttribLayerSubelementID").Value };
        }

        public override string[] TableSelectColumns()
        {
            return new string[] { "ObjectID", "AttribLayerSubelementID" };
        }
        #endregion
    }
}
