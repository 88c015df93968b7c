using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// An implementation of the view of CDbTableEx with name viewHumanResource
	/// </summary>
	public class CViewHumanResource : CDbTableExMandant
	{
        #if(FP70)
        #pragma warning disable 0108
        #pragma warning disable 0114
        #endif
        
		private CAttribHumanResource _attribHumanResource;

		public CViewHumanResource(CDatabase Database, System.Guid ObjectID) : base(Database, ObjectID)
		{
			
			
		}

		public CViewHumanResource(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		override public void Update()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		override public void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		public System.Guid ResourceTypeID
		{
			get { return GetAttrib("ResourceType").Guid; }
			set { GetAttrib("ResourceType").Guid = value; }
		}

		public System.Guid PLUTypeID
		{
			get { return GetAttrib("PLUType").Guid; }
			set { GetAttrib("PLUType").Guid = value; }
		}

		public double Capacity
		{
			get { return GetAttrib("Capacity").Double; }
			set { GetAttrib("Capacity").Double = value; }
		}

		public double Cost
		{
			get { return GetAttrib("Cost").Double; }
			set { GetAttrib("Cost").Double = value; }
		}
		
		public bool IsParent
		{
			get { return GetAttrib("IsParent").Bit; }
			set { GetAttrib("IsParent").Bit = value; }
		}

		public System.Guid ParentObjectID
		{
			get { return GetAttrib("ParentObjectID").Guid; }
			set { GetAttrib("ParentObjectID").Guid = value; }
		}

		public DateTime BirthDate
		{
			get { return GetAttrib("BirthDate").DateTime; }
			set { GetAttrib("BirthDate").DateTime = value; }
		}


		protected override void Init()
		{
			base.Init();
			AddAttrib(new CDbAttrib("ResourceType",		SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("PLUType",			SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("Capacity",			SqlDbType.Float,			CDbAttrib.ATTRIB));			
            AddAttrib(new CDbAttrib("Cost",				SqlDbType.Float,			CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("IsParent",			SqlDbType.Bit,				CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("ParentObjectID",	SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("BirthDate",		SqlDbType.DateTime,			CDbAttrib.ATTRIB));
            AddAttrib(new CDbAttrib("MandantID",		SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB));

			TableName = "viewHumanResource";
		}

		public override CAttribHumanResource AttribHumanResource
		{
			get
			{
				if (this._attribHumanResource == null)
				{
					this._attribHumanResource = Database.GetAttribHumanResource(ObjectID);
                    if (this._attribHumanResource == null)
                    {
                        this._attribHumanResource = new CAttribHumanResource(Database, ObjectID);
                    }
				}
				return _attribHumanResource;
			}
			set
			{
				_attribHumanResource = value;
			}
		}

		public object Clone() 
		{
			return new CViewHumanResource(this);
		}

		private CViewHumanResource(CViewHumanResource copyFrom) : this(copyFrom.Database, Guid.NewGuid())
		{
			this.Typ = copyFrom.Typ;
			this.Name = copyFrom.Name;
			this.Description = copyFrom.Description;
			this.UserID = Database.Session.CurrentUser.ObjectID;
			this.AppID = Database.Session.CurrentAppID;
			this.AttribHumanResource = new CAttribHumanResource(ObjectID, copyFrom.AttribHumanResource);
		}


        #if FP70
     #pragma warning restore 0108
     #pragma warning restore 0114
        #endif
    }
}
