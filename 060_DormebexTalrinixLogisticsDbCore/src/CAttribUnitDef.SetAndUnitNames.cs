/*
 * Loads tabAttribUnitDef rows into CAttribUnitDef objects by index and provides UnitNames, a set
 * of fixed GUIDs named after units and other value kinds. The set can be built from SQL text, from
 * a whole-table or TOP n query, or from a prepared command, and its indexer wraps row n of the
 * loaded table in a fresh CAttribUnitDef each time.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribUnitDefSet : CDbSet
	{
		public CAttribUnitDef this[int nIndex] { get { return (CAttribUnitDef)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribUnitDef obj = new CAttribUnitDef(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribUnitDefSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		internal CAttribUnitDefSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// nCount is formatted into the text after the table name is appended, so 20 yields "SELECT
		/// TOP 20 * FROM tabAttribUnitDef".
		/// </summary>
		internal CAttribUnitDefSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		/// <summary>
		/// Stores a ready command in objSelectCommand instead of setting CommandText, so its
		/// parameters and text come entirely from the caller.
		/// </summary>
		internal CAttribUnitDefSet(CDatabase Database, IDbCommand cmd): base(Database) { this.objSelectCommand = cmd; }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribUnitDef";
		}
	}

	/// <summary>
	/// Holds no instance data: every member is a static GUID created once when the type is first
	/// used, to be compared with GUID columns rather than looked up by name.
	/// </summary>
	public struct UnitNames
	{
		public static Guid mm = new Guid("F99F40CF-DA64-4C4F-8434-CB90722BA485");
		public static Guid cm = new Guid("6B568706-3215-4da5-B566-9257C8060AE0"); 
		public static Guid m = new Guid("7BE3452A-47F9-4FD8-BD94-EF6C967D684E"); 
		public static Guid m1 = new Guid("c8544529-a252-4cef-8396-c6465bf5f8bd");
		public static Guid mm2 = new Guid("D47960CB-1908-41A3-B1F5-5A84D7E568FC"); 
		public static Guid kgPm3 = new Guid("3A2FF2A1-C659-4235-802D-9C95E789A9D8");
		public static Guid kg = new Guid("B449A590-2F1C-4C52-AFB4-FB498048CFE6");
		public static Guid kg1 = new Guid("3B871B65-516E-4E7E-A35F-FAA7501D5D0D");
		public static Guid cm2Pm = new Guid("BDA91F09-2CC6-45DA-BBA0-5F92828F58BC");
        public static Guid mm2Pmm = new Guid("5B8B395B-120A-4A15-A4A0-85743A0919A9");
		public static Guid kgPm2 = new Guid("36AB0C03-F7FE-47B7-9716-7AB4A1CC5893");
		public static Guid kgPm = new Guid("F2A03C46-6815-44D5-81D5-F02339128DCF");
        public static Guid hour = new Guid("1E7AAF9A-93B0-4D42-BE36-E3A955B36F26");
        public static Guid m2 = new Guid("0FEDB927-C763-4773-A5CF-23438C0B7599");
        public static Guid ton = new Guid("2F3B915E-9460-45F0-962F-F4AED97AA06A");
        public static Guid day = new Guid("B0B2F794-4C1E-4CA2-A8EB-14A5D4072882");
        public static Guid m3 = new Guid("ADFA288D-86A4-4B49-9015-A03BD728C2B6");
        public static Guid Value = new Guid("2de0aee3-f203-46b5-9c81-71abeb6c23aa");
        public static Guid UnitNameID = new Guid("4274500F-7F43-41d1-A917-04014FDA1464");
        public static Guid Bool = new Guid("d83998c0-3ec2-4bf6-bb7f-69bcecd94697");
        public static Guid Inch = new Guid("9609ac90-ebd3-4903-82ae-60286f72e648");
        public static Guid Foot = new Guid("0843d750-48e4-4976-a1f5-424db236d48b");
	}
}
