/*
 * Wraps one row of the production facility restriction view as a read-only object. Init registers
 * the view's columns as attributes. Each property then reads or writes one of those attributes by
 * its column name, so the names in the properties and in Init must stay identical. Instances come
 * from a DataRow, as CFacilityRestrictionSet builds them, or from an ObjectID that is handed to
 * the base class. Update and Delete always throw, so values set through the properties stay on
 * this object only.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// This class is read only. 
	/// </summary>
	public class CFacilityRestriction:CDbTableEx
	{
		#region public CFacilityRestriction(CDatabase Database, DataRow row, bool bPopulate)
		/// <summary>
		/// Builds the object from a row that is already loaded; bPopulate is passed through
		/// unchanged to the base class.
		/// </summary>
		public CFacilityRestriction(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{

		}
		#endregion public CFacilityRestriction(CDatabase Database, DataRow row, bool bPopulate)

		#region public CFacilityRestriction(CDatabase Database, Guid ObjectID):
		/// <summary>
		/// Unlike the view classes in the other files, this constructor passes the ObjectID to the
		/// base class instead of writing it into the ObjectID attribute itself.
		/// </summary>
		public CFacilityRestriction(CDatabase Database, System.Guid ObjectID):
			base(Database, ObjectID)
		{
		}
		#endregion  public CFacilityRestriction(CDatabase Database, Guid ObjectID):

		//must override this because we want read only for this kind of object
		public override void Update()
		{
			// Both Update and Delete throw NotSupportedException, so callers that persist generic
			// CDbTableEx objects must not include this type.
			throw new System.NotSupportedException("This is read only object!");
		}

		//must override this because we want read only for this kind of object
		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		public System.Guid FacilityObjectID
		{
			// The key "facilityObjectID" must match the name registered in Init, because the
			// attribute is looked up by that string.
			get{return GetAttrib("facilityObjectID").Guid;}
			set{GetAttrib("facilityObjectID").Guid=value;}
		}

		public System.Guid RestrictionObjectID
		{
			get{return GetAttrib("restrictionObjectID").Guid;}
			set{GetAttrib("restrictionObjectID").Guid=value;}
		}

		public string RestrictionName
		{
			get{return GetAttrib("restrictionName").String;}
			set{GetAttrib("restrictionName").String=value;}
		}

		public string RestrictionDescription
		{
			get{return GetAttrib("restrictionDescription").String;}
			set{GetAttrib("restrictionDescription").String=value;}
		}

		public System.DateTime RestrictionStartDate
		{
			get{return GetAttrib("restrictionStartDate").DateTime;}
			set{GetAttrib("restrictionStartDate").DateTime=value;}
		}

		public System.DateTime RestrictionEndDate
		{
			get{return GetAttrib("restrictionEndDate").DateTime;}
			set{GetAttrib("restrictionEndDate").DateTime=value;}
		}

		public System.Guid RestrictionElementObjectID
		{
			get{return GetAttrib("restrictionElementObjectID").Guid;}
			set{GetAttrib("restrictionElementObjectID").Guid=value;}
		}

		public int RestrictionElementDays
		{
			get{return GetAttrib("restrictionElementDays").Int;}
			set{GetAttrib("restrictionElementDays").Int=value;}
		}

		/// <summary>
		/// The column is registered as SqlDbType.TinyInt, so the value ranges from 0 to 255.
		/// </summary>
		public byte RestrictionElementPattern
		{
			get{return GetAttrib("restrictionElementPattern").Byte;}
			set{GetAttrib("restrictionElementPattern").Byte=value;}
		}

		public string RestrictionElementName
		{
			get{return GetAttrib("restrictionElementName").String;}
			set{GetAttrib("restrictionElementName").String=value;}
		}

		public string RestrictionElementDescription
		{
			get{return GetAttrib("restrictionElementDescription").String;}
			set{GetAttrib("restrictionElementDescription").String=value;}
		}


		#region protected override void Init()
		protected override void Init()
		{
			// base.Init runs first, and only then is TableName set and the eleven view columns
			// added on top of what the base registers.
			base.Init ();
			TableName = "viewProductionFacilityRestrictions";

			this.AddAttrib(new CDbAttrib("restrictionObjectID",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			this.AddAttrib(new CDbAttrib("restrictionStartDate",SqlDbType.DateTime,CDbAttrib.ATTRIB,false));
			this.AddAttrib(new CDbAttrib("restrictionEndDate",SqlDbType.DateTime,CDbAttrib.ATTRIB,false));
			this.AddAttrib(new CDbAttrib("restrictionName",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			this.AddAttrib(new CDbAttrib("restrictionDescription",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));

			this.AddAttrib(new CDbAttrib("restrictionElementObjectID",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			this.AddAttrib(new CDbAttrib("restrictionElementDays",SqlDbType.Int,CDbAttrib.ATTRIB,false));

			// restrictionElementPattern is the only attribute that this Init registers with the
			// PKEY flag rather than ATTRIB.
			this.AddAttrib(new CDbAttrib("restrictionElementPattern",SqlDbType.TinyInt,CDbAttrib.PKEY,false));
			this.AddAttrib(new CDbAttrib("restrictionElementName",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));
			this.AddAttrib(new CDbAttrib("restrictionElementDescription",SqlDbType.NVarChar,CDbAttrib.ATTRIB,false));

			this.AddAttrib(new CDbAttrib("facilityObjectID",SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
		}
		#endregion protected override void Init()

		#region public int CompareTo(object obj)
		//used for sorting elements
		public int CompareTo(object obj)
		{
			// A null argument returns -1, which places this object before null. Any other object
			// is cast to CFacilityRestriction, so an argument of another type throws
			// InvalidCastException. Ordering uses the inherited Name, not RestrictionName.
			if(obj == null) return -1;
			// The result follows string.CompareTo on the two names. For example, "Alpha" compared
			// with "Beta" gives a negative value.
			return Name.CompareTo( ((CFacilityRestriction)obj).Name);
		}
		#endregion public int CompareTo(object obj)
	}
}
