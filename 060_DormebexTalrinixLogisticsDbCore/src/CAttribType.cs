/*
 * Wraps one row of tabAttribType. The row holds icon and resource name strings, previous type and
 * subtype numbers, two 64-bit flag fields, an attribute flag string, an IFC type string, a
 * revision and two SQL Server hierarchyid values. Init declares thirteen columns, two of them Udt
 * columns tagged as HierarchyId, and properties read or write them by name through GetAttrib. The
 * full constructor fills a fresh row, sets both hierarchy columns to SqlHierarchyId.Null and sets
 * IFCType to an empty string.
 */
using System;
using Microsoft.SqlServer.Types;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CAttribType : CDbTable
    {
        #region Properties
        /// <summary>
		/// Value for column:AttribTypeID
		/// </summary>
		private System.Guid AttribTypeID
		{
            get { return GetAttrib("AttribTypeID").Guid; }
            set { GetAttrib("AttribTypeID").Guid = value; }
		}
		/// <summary>
		/// Value for column:ObjectID
		/// </summary>
		public System.Guid ObjectID
		{
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
		}
        /// <summary>
        /// Value for column:IconID
        /// </summary>
        public string IconID
        {
            get { return GetAttrib("IconID").String; }
            set { GetAttrib("IconID").String = value; }
        }
        /// <summary>
        /// Value for column:ResourceNameID
        /// </summary>
        public string ResourceNameID
        {
            get { return GetAttrib("ResourceNameID").String; }
            set { GetAttrib("ResourceNameID").String = value; }
        }

        /// <summary>
        /// Value for column:PreviousType
        /// </summary>
        public int PreviousType
        {
            get { return GetAttrib("PreviousType").Int; }
            set { GetAttrib("PreviousType").Int = value; }
        }

        /// <summary>
        /// Value for column:PreviousSubType
        /// </summary>
        public int PreviousSubType
        {
            get { return GetAttrib("PreviousSubType").Int; }
            set { GetAttrib("PreviousSubType").Int = value; }
        }

       
        /// <summary>
        /// Value for column:AppFlag
        /// </summary>
        public long AppFlag
        {
            // Neither constructor assigns AppFlag; it gets a value from this setter or from a
            // loaded row.
            get { return GetAttrib("AppFlag").Long; }
            set { GetAttrib("AppFlag").Long = value; }

        }

        /// <summary>
        /// Value for column:VisibilityFlag
        /// </summary>
        public long VisibilityFlag
        {
            get { return GetAttrib("VisibilityFlag").Long; }
            set { GetAttrib("VisibilityFlag").Long = value; }

        }
        /// <summary>
        /// Value for column:AttributeFlag
        /// </summary>
        public string AttributeFlag
        {
            get { return GetAttrib("AttributeFlag").String; }
            set { GetAttrib("AttributeFlag").String = value; }

        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        /// <summary>
        /// Value for column:Type_Id
        /// </summary>
        public SqlHierarchyId Type_Id
        {
            get { return GetAttrib("Type_Id").HierarchyId; }
            set { GetAttrib("Type_Id").HierarchyId = value; }
        }

        /// <summary>
        /// Value for column:Type_Id
        /// </summary>
        public string Type_Id_String
        {
            // Gives the canonical path text of the hierarchyid, such as /1/2/ for a node labeled 2
            // under /1/.
            get { return Type_Id.ToString(); }
        }

        /// <summary>
        /// Value for column:Topology_Id
        /// </summary>
        public SqlHierarchyId Topology_Id
        {
            get { return GetAttrib("Topology_Id").HierarchyId; }
            set { GetAttrib("Topology_Id").HierarchyId = value; }
        }

        /// <summary>
        /// Value for column:Topology_Id
        /// </summary>
        public string Topology_Id_String  
        {
            // This string is rebuilt from the Topology_Id column on every read, so it always
            // reflects the current value.
            get { return Topology_Id.ToString(); }
        }

        /// <summary>
        /// Value for column:IFCType
        /// </summary>
        public string IFCType
        {
            // IFCType has only a getter. Outside the full constructor, which writes the column
            // through GetAttrib, this class offers no way to change it.
            get { return GetAttrib("IFCType").String; }
        }
        #endregion
        #region Constructors


        /// <summary>
        /// Takes no database, unlike the other constructors.
        /// </summary>
        public CAttribType(){}

        /// <summary>
        /// Because this constructor is internal, rows are wrapped only inside this assembly, as
        /// CAttribTypeSet.GetObject does.
        /// </summary>
        internal CAttribType(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }

        public CAttribType(CDatabase Database, System.Guid AttribTypeID) : base(Database)
        {
            GetAttrib("AttribTypeID").Guid = AttribTypeID;
        }


        /// <summary>
        /// Creates new Object and initializes the AttribTypeID with a new Guid
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="ObjectID"></param>
        public CAttribType(CDatabase Database, System.Guid ObjectID, string iconID, string ResourceNameID, int PreviousType, int PreviousSubType, long VisibilityFlag, string AttribFlag)
            : base(Database)
        {
            GetAttrib("AttribTypeID").Guid = System.Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;
            GetAttrib("IconID").String = iconID;
            GetAttrib("ResourceNameID").String = ResourceNameID;
            GetAttrib("PreviousType").Int = PreviousType;
            GetAttrib("PreviousSubType").Int = PreviousSubType;
            GetAttrib("VisibilityFlag").Long = VisibilityFlag;
            GetAttrib("AttributeFlag").String = AttribFlag;
            // Both hierarchy columns start as SqlHierarchyId.Null rather than the root node, so a
            // new row has no position in either hierarchy until one is assigned.
            GetAttrib("Type_Id").HierarchyId = SqlHierarchyId.Null;
            GetAttrib("Topology_Id").HierarchyId = SqlHierarchyId.Null;
            // IFCType is set here because its property has no setter; an empty string is stored
            // rather than null.
            GetAttrib("IFCType").String = String.Empty;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Method for initializing the table columns
        /// </summary>
        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribType";
            AddAttrib(new CDbAttrib("AttribTypeID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            AddAttrib(new CDbAttrib("ObjectID", System.Data.SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            AddAttrib(new CDbAttrib("ResourceNameID", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PreviousType", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("PreviousSubType", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AppFlag", System.Data.SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("VisibilityFlag", System.Data.SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("AttributeFlag", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IconID", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("IFCType", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // SqlDbType.Udt alone does not say which user-defined type is meant, so the extra
            // SqlDbTypeEx.HierarchyId argument marks these two columns as hierarchyid.
            AddAttrib(new CDbAttrib("Type_Id", System.Data.SqlDbType.Udt, CDbAttrib.ATTRIB, SqlDbTypeEx.HierarchyId, false));
            AddAttrib(new CDbAttrib("Topology_Id", System.Data.SqlDbType.Udt, CDbAttrib.ATTRIB, SqlDbTypeEx.HierarchyId, false));
        }

        #endregion

    }
}
