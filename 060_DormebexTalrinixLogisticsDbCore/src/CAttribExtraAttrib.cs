/*
 * Maps one row of tabAttribExtraAttrib onto typed properties: a numbered name/value pair tied to
 * an owning ObjectID. Init registers the six columns with their SQL types and key roles. Every
 * property and constructor reads or writes through GetAttrib by column name, so each name string
 * must match one added in Init. TableSelectObjects and TableSelectColumns return ObjectID and
 * Number as a column list and a matching value list.
 */
namespace Dormebex.Talrinix.Logistics.DbCore {
	using System;
	using System.Data;
	using System.Data.SqlTypes;

	public class CAttribExtraAttrib : CDbTable {
		#region Properties

		public Guid AttribExtraAttribID { 
			get { return GetAttrib("AttribExtraAttribID").Guid; }
			set { GetAttrib("AttribExtraAttribID").Guid = value; }
		}

		public Guid ObjectID { 
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public int Number { 
			get { return GetAttrib("Number").Int; }
			set { GetAttrib("Number").Int = value; }
		}

		public string ExtraAttribName { 
			get { return GetAttrib("ExtraAttribName").String; }
			set { GetAttrib("ExtraAttribName").String = value; }
		}

		public string ExtraAttribValue { 
			get { return GetAttrib("ExtraAttribValue").String; }
			set { GetAttrib("ExtraAttribValue").String = value; }
		}

		public int Revision { 
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}

		#endregion

		#region Constructors

		public CAttribExtraAttrib(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) {
		}

		/// <summary>
		/// Sets just the primary key and leaves the other five columns untouched.
		/// </summary>
		public CAttribExtraAttrib(CDatabase Database, Guid AttribExtraAttribID) : base(Database) {
			GetAttrib("AttribExtraAttribID").Guid=AttribExtraAttribID;
		}

		/// <summary>
		/// Builds a new row with a fresh key from Guid.NewGuid, so two calls with the same
		/// arguments give two distinct IDs. Revision is not set here.
		/// </summary>
		public CAttribExtraAttrib(CDatabase Database, Guid ObjectID, int Number, string ExtraAttribName, string ExtraAttribValue) : base(Database) {
			GetAttrib("AttribExtraAttribID").Guid=Guid.NewGuid();
			GetAttrib("ObjectID").Guid=ObjectID;
			GetAttrib("Number").Int=Number;
			GetAttrib("ExtraAttribName").String=ExtraAttribName;
			GetAttrib("ExtraAttribValue").String=ExtraAttribValue;
		}

		#endregion

		#region Init

		protected override void Init() {
			base.Init();

			this.TableName="tabAttribExtraAttrib";

			// ObjectID is flagged FKEY, and Number, the name and the value are flagged as plain
			// attributes.
			AddAttrib(new CDbAttrib("AttribExtraAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("Number", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExtraAttribName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ExtraAttribValue", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}

		#endregion

		public override object[] TableSelectObjects() {
			// The values come from Value rather than the typed accessors. Their order must match
			// TableSelectColumns: position 0 is ObjectID and position 1 is Number.
			return new object[] { GetAttrib("ObjectID").Value, GetAttrib("Number").Value };
		}

		public override string[] TableSelectColumns() {
			return new string[] { "ObjectID", "Number" };
		}
	}
}
