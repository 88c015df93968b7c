/*
 * Maps one row of tabAttribFileExportReinforcement to typed properties: fifteen Bit flags, two
 * integer counts, a row ID, ObjectID and Revision. Each property reads or writes through GetAttrib
 * by the column name registered in Init. The constructor for a new record generates the ID, takes
 * ObjectID from the caller, sets every other column to false or 0 and then calls DefaultValues.
 * GetCopyObjectsAttribute names the same seventeen data columns that DefaultValues resets.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribFileExportReinforcement : CDbTable
	{
		/// <summary>
		/// Init registers this column as FKEY, and the constructor for new records gives it a fresh
		/// Guid.
		/// </summary>
		public System.Guid AttribFileExportReinforcementID
		{
			get { return GetAttrib("AttribFileExportReinforcementID").Guid; }
			set { GetAttrib("AttribFileExportReinforcementID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		/// <summary>
		/// The Boolean properties go through the attribute's Bit accessor, matching the
		/// SqlDbType.Bit registration in Init.
		/// </summary>
		public Boolean CreateReinfData
		{
			get { return GetAttrib("CreateReinfData").Bit; }
			set { GetAttrib("CreateReinfData").Bit = value; }
		}
		public Boolean LongBarsBottom1stDiam
		{
			get { return GetAttrib("LongBarsBottom1stDiam").Bit; }
			set { GetAttrib("LongBarsBottom1stDiam").Bit = value; }
		}
		public Boolean LongBarsBottom2ndDiam
		{
			get { return GetAttrib("LongBarsBottom2ndDiam").Bit; }
			set { GetAttrib("LongBarsBottom2ndDiam").Bit = value; }
		}
		public Boolean LongBarsBottom3rdDiam
		{
			get { return GetAttrib("LongBarsBottom3rdDiam").Bit; }
			set { GetAttrib("LongBarsBottom3rdDiam").Bit = value; }
		}
		public Boolean LongBarsTop1stDiam
		{
			get { return GetAttrib("LongBarsTop1stDiam").Bit; }
			set { GetAttrib("LongBarsTop1stDiam").Bit = value; }
		}
		public Boolean LongBarsTop2ndDiam
		{
			get { return GetAttrib("LongBarsTop2ndDiam").Bit; }
			set { GetAttrib("LongBarsTop2ndDiam").Bit = value; }
		}
		public Boolean CrossBarsBottom1stDiam
		{
			get { return GetAttrib("CrossBarsBottom1stDiam").Bit; }
			set { GetAttrib("CrossBarsBottom1stDiam").Bit = value; }
		}
		public Boolean CrossBarsBottom2ndDiam
		{
			get { return GetAttrib("CrossBarsBottom2ndDiam").Bit; }
			set { GetAttrib("CrossBarsBottom2ndDiam").Bit = value; }
		}
		public Boolean CrossBarsTop1stDiam
		{
			get { return GetAttrib("CrossBarsTop1stDiam").Bit; }
			set { GetAttrib("CrossBarsTop1stDiam").Bit = value; }
		}
		public Boolean CrossBarsTop2ndDiam
		{
			get { return GetAttrib("CrossBarsTop2ndDiam").Bit; }
			set { GetAttrib("CrossBarsTop2ndDiam").Bit = value; }
		}
		public Boolean AttachedReinf
		{
			get { return GetAttrib("AttachedReinf").Bit; }
			set { GetAttrib("AttachedReinf").Bit = value; }
		}
		public Boolean AddBarsBottom
		{
			get { return GetAttrib("AddBarsBottom").Bit; }
			set { GetAttrib("AddBarsBottom").Bit = value; }
		}
		public Boolean AddBarsTop
		{
			get { return GetAttrib("AddBarsTop").Bit; }
			set { GetAttrib("AddBarsTop").Bit = value; }
		}
		public Boolean CoreReinf
		{
			get { return GetAttrib("CoreReinf").Bit; }
			set { GetAttrib("CoreReinf").Bit = value; }
		}
		public Boolean AddStirrups
		{
			get { return GetAttrib("AddStirrups").Bit; }
			set { GetAttrib("AddStirrups").Bit = value; }
		}
		/// <summary>
		/// StirrupBars and BentAdditional are plain Int32 values with no range limit applied here.
		/// </summary>
		public Int32 StirrupBars
		{
			get { return GetAttrib("StirrupBars").Int; }
			set { GetAttrib("StirrupBars").Int = value; }
		}
		public Int32 BentAdditional
		{
			get { return GetAttrib("BentAdditional").Int; }
			set { GetAttrib("BentAdditional").Int = value; }
		}
		/// <summary>
		/// Revision is registered and set to 0 for a new record. DefaultValues and
		/// GetCopyObjectsAttribute both leave it out.
		/// </summary>
		public Int32 Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		public CAttribFileExportReinforcement()
			: base()
		{
		}
		/// <summary>
		/// Wraps an existing DataRow, and bPopulate is handed to the base unchanged.
		/// </summary>
		public CAttribFileExportReinforcement(CDatabase Database, DataRow row, bool bPopulate = false)
			: base(Database, row, bPopulate)
		{
		}
		/// <summary>
		/// For a new record every column gets an explicit value here, the two keys included, before
		/// DefaultValues runs.
		/// </summary>
		public CAttribFileExportReinforcement(CDatabase Database, Guid ObjectID)
			: base(Database)
		{
			GetAttrib("AttribFileExportReinforcementID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("CreateReinfData").Bit = false;
			GetAttrib("LongBarsBottom1stDiam").Bit = false;
			GetAttrib("LongBarsBottom2ndDiam").Bit = false;
			GetAttrib("LongBarsBottom3rdDiam").Bit = false;
			GetAttrib("LongBarsTop1stDiam").Bit = false;
			GetAttrib("LongBarsTop2ndDiam").Bit = false;
			GetAttrib("CrossBarsBottom1stDiam").Bit = false;
			GetAttrib("CrossBarsBottom2ndDiam").Bit = false;
			GetAttrib("CrossBarsTop1stDiam").Bit = false;
			GetAttrib("CrossBarsTop2ndDiam").Bit = false;
			GetAttrib("AttachedReinf").Bit = false;
			GetAttrib("AddBarsBottom").Bit = false;
			GetAttrib("AddBarsTop").Bit = false;
			GetAttrib("CoreReinf").Bit = false;
			GetAttrib("AddStirrups").Bit = false;
			GetAttrib("StirrupBars").Int = 0;
			GetAttrib("BentAdditional").Int = 0;
			GetAttrib("Revision").Int = 0;
			
			// DefaultValues writes the same seventeen data columns with the same values and keeps
			// the ID, ObjectID and Revision set above.
			DefaultValues();
		}

		/// <summary>
		/// Resets the fifteen flags to false and both counts to 0. Identity and Revision stay as
		/// they are, so a loaded record keeps its keys.
		/// </summary>
		public void DefaultValues()
		{
			this.CreateReinfData = false;
			this.LongBarsBottom1stDiam = false;
			this.LongBarsBottom2ndDiam = false;
			this.LongBarsBottom3rdDiam = false;
			this.LongBarsTop1stDiam = false;
			this.LongBarsTop2ndDiam = false;
			this.CrossBarsBottom1stDiam = false;
			this.CrossBarsBottom2ndDiam = false;
			this.CrossBarsTop1stDiam = false;
			this.CrossBarsTop2ndDiam = false;
			this.AttachedReinf = false;
			this.AddBarsBottom = false;
			this.AddBarsTop = false;
			this.CoreReinf = false;
			this.AddStirrups = false;
			this.StirrupBars = 0;
			this.BentAdditional = 0;
		}
		/// <summary>
		/// Registers each column with its SQL type and key role. The names must match the strings
		/// used in the accessors, the constructor, DefaultValues' properties and
		/// GetCopyObjectsAttribute.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribFileExportReinforcement";

			AddAttrib(new CDbAttrib("AttribFileExportReinforcementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			// ObjectID is the PKEY column, while the row ID above is registered as FKEY.
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("CreateReinfData", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LongBarsBottom1stDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LongBarsBottom2ndDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LongBarsBottom3rdDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LongBarsTop1stDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("LongBarsTop2ndDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("CrossBarsBottom1stDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("CrossBarsBottom2ndDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("CrossBarsTop1stDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("CrossBarsTop2ndDiam", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("AttachedReinf", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("AddBarsBottom", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("AddBarsTop", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("CoreReinf", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("AddStirrups", SqlDbType.Bit, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("StirrupBars", SqlDbType.Int, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("BentAdditional", SqlDbType.Int, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB));
		}

		/// <summary>
		/// Lists the same seventeen columns that DefaultValues resets, in the same order, so a new
		/// data column belongs in both places as well as in Init and the constructor. Each call
		/// returns a new array.
		/// </summary>
		public static string[] GetCopyObjectsAttribute()
		{
			return new string[] { 
					"CreateReinfData",
					"LongBarsBottom1stDiam",
					"LongBarsBottom2ndDiam",
					"LongBarsBottom3rdDiam",
					"LongBarsTop1stDiam",
					"LongBarsTop2ndDiam",
					"CrossBarsBottom1stDiam",
					"CrossBarsBottom2ndDiam",
					"CrossBarsTop1stDiam",
					"CrossBarsTop2ndDiam",
					"AttachedReinf",
					"AddBarsBottom",
					"AddBarsTop",
					"CoreReinf",
					"AddStirrups",
					"StirrupBars",
					"BentAdditional"};
		}
	}
}
