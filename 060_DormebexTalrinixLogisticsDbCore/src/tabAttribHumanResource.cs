using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Class CAttribHumanResource uses tabAttribHumanResource for storing data
	///	AttribHumanResourceID	uniqueidentifier	16	0	0	0	0		
	///	ObjectID		uniqueidentifier		COLUMN_SET		False
	///	ResourceType	uniqueidentifier		COLUMN_SET		False
	///	PLUType			uniqueidentifier		COLUMN_SET		False
	///	Capacity		real					COLUMN_SET		False
	///	Cost			real					COLUMN_SET		False
	///	Efficiency		real					COLUMN_SET		False
	///	Number			int						COLUMN_SET		False
	///	BirthDate		datetime	
	/// </summary>
	public class CAttribHumanResource : CDbTable
	{
	#region public properties

		public System.Guid AttribHumanResourceID
		{
			get {return GetAttrib("AttribHumanResourceID").Guid;}
			set {GetAttrib("AttribHumanResourceID").Guid = value;}
		}

		public System.Guid ObjectID
		{
			get {return GetAttrib("ObjectID").Guid;}
			set {GetAttrib("ObjectID").Guid = value;}
		}
		
		public System.Guid ResourceType
		{
			get { return GetAttrib("ResourceType").Guid; }
			set { GetAttrib("ResourceType").Guid = value; }
		}

		public System.Guid PLUType
		{
			get { return GetAttrib("PLUType").Guid; }
			set { GetAttrib("PLUType").Guid = value; }
		}

		/// <summary>
		/// The attribute only documents the default of 1; the value itself comes from the
		/// constructor that assigns Capacity.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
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

		public double Efficiency
		{
			get { return GetAttrib("Efficiency").Double; }
			set { GetAttrib("Efficiency").Double = value; }
		}
		
		public int Number
		{
			get { return GetAttrib("Number").Int; }
			set { GetAttrib("Number").Int = value; }
		}

		public DateTime BirthDate
		{
			get { return GetAttrib("BirthDate").DateTime; }
			set { GetAttrib("BirthDate").DateTime = value; }
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
	#endregion

	#region constructor

		public CAttribHumanResource() : base()
		{
		}
		
		public CAttribHumanResource( CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// New resource for an object: PLU type depends on the database mode, hour when
		/// TortetraProtEnabled, otherwise m2.
		/// </summary>
		public CAttribHumanResource( CDatabase Database, System.Guid objectID) : base(Database)
		{
			AttribHumanResourceID = System.Guid.NewGuid();
			this.ObjectID = objectID;
			if (Database.TortetraProtEnabled)
				PLUType = UnitNames.hour;
			else
				PLUType = UnitNames.m2;

			// Numeric fields start at zero except Capacity, which starts at 1.
			Cost = 0;
			Capacity = 1;
			Efficiency = 0;
			// ResourceType and BirthDate are not set here and keep whatever default the attribute
			// holds.
			Number = 0;

		}

		/// <summary>
		/// Copies the values of another resource onto a new row for a different object, with a new
		/// identifier.
		/// </summary>
		public CAttribHumanResource( Guid ObjectID, CAttribHumanResource attrRes) : base(attrRes.Database)
		{
			AttribHumanResourceID = Guid.NewGuid();
			this.ObjectID = ObjectID;


			// ResourceType and Revision are not copied, so the copy starts without the source's
			// resource type.
			this.Capacity = attrRes.Capacity;
			this.PLUType = attrRes.PLUType;
			this.Efficiency = attrRes.Efficiency;
			this.Cost = attrRes.Cost;
			this.Number = attrRes.Number;
			this.BirthDate = attrRes.BirthDate;
		}

	#endregion

	#region Overrides

		override protected void Init()
		{
			base.Init();

			TableName = "tabAttribHumanResource";

			// Here AttribHumanResourceID is the primary key and ObjectID the foreign key.
			AddAttrib(new CDbAttrib("AttribHumanResourceID",	SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("ObjectID",	SqlDbType.UniqueIdentifier,	CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ResourceType",	SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("PLUType",	SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Capacity",	SqlDbType.Float,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Cost",	SqlDbType.Float,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Efficiency",	SqlDbType.Float,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Number",	SqlDbType.Int,	CDbAttrib.ATTRIB));
			// BirthDate is stored as SQL datetime, whose range begins at the year 1753, narrower
			// than DateTime.
			AddAttrib(new CDbAttrib("BirthDate",	SqlDbType.DateTime,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Revision",	SqlDbType.Int,	CDbAttrib.ATTRIB));
		}

	#endregion

	}


	/// <summary>
	/// Class CAttribHumanResourceSet for holding a collection of tabAttribHumanResource objects
	/// </summary>
	public class CAttribHumanResourceSet : CDbSet
	{



		/// <summary>
		/// This property Returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">The index of this object</param>
		/// <returns>tabAttribHumanResource Object</returns>
		public CAttribHumanResource this[int nIndex]
		{
			get { return (CAttribHumanResource) GetObject(nIndex);}
		}

		
		/// <summary>
		/// This function returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">Index of the Object</param>
		/// <returns>Object of Type CDbTable</returns>
		internal override CDbTable GetObject(int nIndex)
		{
			// Each index access builds a fresh object from the loaded row; changes on one instance
			// are not seen by another.
			CAttribHumanResource myObject = new CAttribHumanResource(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return myObject;
		}

		internal CAttribHumanResourceSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribHumanResourceSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		
		internal CAttribHumanResourceSet(CDatabase Database, int nCount) : base(Database)
		{
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
	
		internal CAttribHumanResourceSet(CDatabase Database, System.Data.IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

		#region overrides
		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribHumanResource";
		}
		#endregion

	}
}
