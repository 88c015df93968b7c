/*
 * Wraps one read-only row of viewElementMaterialElement: an element's ObjectID, name, type,
 * resource name, name and description, together with its parent's ID, name, type and resource, and
 * a relation name. The only constructor is internal and takes a DataRow, so instances come from
 * CviewElementMaterialElementSet or other code in this assembly. Update and Delete throw.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CviewElementMaterialElement : CDbTable
	{        
		#region Public Properties
		/// <summary>
		/// The parent columns are plain attributes; only ObjectID is registered as the key.
		/// </summary>
		public Guid ParentObjectID
		{
			get { return GetAttrib("ParentObjectID").Guid; }
			set { GetAttrib("ParentObjectID").Guid = value; }
		}
		
		public string ParentName
		{
			get { return GetAttrib("ParentName").String; }
			set { GetAttrib("ParentName").String = value; }
		}
		
		/// <summary>
		/// Typed as Guid to match its UniqueIdentifier column, as is MaterialElementType.
		/// </summary>
		public Guid ParentType
		{
			get { return GetAttrib("ParentType").Guid; }
			set { GetAttrib("ParentType").Guid = value; }
		}
		
		public string ParentResource
		{
			get { return GetAttrib("ParentResource").String; }
			set { GetAttrib("ParentResource").String = value; }
		}
		
		public string RelationName
		{
			get { return GetAttrib("RelationName").String; }
			set { GetAttrib("RelationName").String = value; }
		}
		
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		
		public string ObjectName
		{
			get { return GetAttrib("ObjectName").String; }
			set { GetAttrib("ObjectName").String = value; }
		}
		
		public Guid MaterialElementType
		{
			get { return GetAttrib("MaterialElementType").Guid; }
			set { GetAttrib("MaterialElementType").Guid = value; }
		}
		
		public string ResourceNameID
		{
			get { return GetAttrib("ResourceNameID").String; }
			set { GetAttrib("ResourceNameID").String = value; }
		}
		
		public string Name
		{
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}
		
		public string Description
		{
			get { return GetAttrib("Description").String; }
			set { GetAttrib("Description").String = value; }
		}


		#endregion Public Properties
		
		#region Constructors
		/// <summary>
		/// The only constructor, so this object cannot be built without a DataRow.
		/// </summary>
		internal CviewElementMaterialElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database,row,bPopulate)
		{

		}

        /// <summary>
        /// Throws NotSupportedException, so changes made through the setters are never written back
        /// by this class.
        /// </summary>
        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }
        #endregion Constructors

        #region CDbObject overrides
        /// <summary>
        /// Runs base.Init first, then registers eleven columns, ObjectID as PKEY and the other ten
        /// as ATTRIB. Each name must match the GetAttrib string of its property.
        /// </summary>
        protected override void Init()
		{
            base.Init();	
			TableName = "viewElementMaterialElement";
			AddAttrib(new CDbAttrib("ParentObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ParentName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ParentType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ParentResource", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RelationName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MaterialElementType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ResourceNameID", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
		}
		#endregion CDbObject overrides
	}
}
