/*
 * Maps one row of tabAttribFileExportReinforcementPlacement to a typed object: a storing position
 * (X, Y, height), a flag for the insertion angle and an int placement type. Each property goes
 * through GetAttrib by name to the column Init registers. The ObjectID constructor fills every
 * column and then calls DefaultValues, which zeroes the five settings again.
 * GetCopyObjectsAttribute names those same five settings, so both IDs and Revision stay out of
 * copying.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region CAttribFileExportReinforcementPlacement
	public  class  CAttribFileExportReinforcementPlacement : CDbTable
	{
		#region generated code

		public Guid AttribFileExportReinforcementPlacementID { get { return GetAttrib("AttribFileExportReinforcementPlacementID").Guid; } set { GetAttrib("AttribFileExportReinforcementPlacementID").Guid = value; } }
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
		/// <summary>
		/// SqlDbType.Float is SQL Server's 8-byte floating type, matching the double accessors used
		/// by the three storing values.
		/// </summary>
		public double StoringCoordinateX { get { return GetAttrib("StoringCoordinateX").Double; } set { GetAttrib("StoringCoordinateX").Double = value; } }
		public double StoringCoordinateY { get { return GetAttrib("StoringCoordinateY").Double; } set { GetAttrib("StoringCoordinateY").Double = value; } }
		public double StoringHeight { get { return GetAttrib("StoringHeight").Double; } set { GetAttrib("StoringHeight").Double = value; } }
		public bool SetInsertionAngleToZero { get { return GetAttrib("SetInsertionAngleToZero").Bit; } set { GetAttrib("SetInsertionAngleToZero").Bit = value; } }
		/// <summary>
		/// Stored as a plain int; new records start at 0, and this class defines no other meaning
		/// for its values.
		/// </summary>
		public int PlacementType { get { return GetAttrib("PlacementType").Int; } set { GetAttrib("PlacementType").Int = value; } }
		public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
		#endregion

		public CAttribFileExportReinforcementPlacement() : base() { }
        public CAttribFileExportReinforcementPlacement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// A new record ends with zero coordinates and height, the flag false, PlacementType 0,
        /// Revision 0, a fresh row ID and the given owner.
        /// </summary>
        public CAttribFileExportReinforcementPlacement(CDatabase Database, Guid ObjectID) : base( Database)
		{
			GetAttrib("AttribFileExportReinforcementPlacementID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("StoringCoordinateX").Double = 0; 
			GetAttrib("StoringCoordinateY").Double = 0; 
			GetAttrib("StoringHeight").Double = 0; 
			GetAttrib("SetInsertionAngleToZero").Bit = false;
			GetAttrib("PlacementType").Int = 0; 
			GetAttrib("Revision").Int = 0;
			DefaultValues();
		}

		/// <summary>
		/// Resets only the five settings, never the IDs or Revision, so a loaded record can be
		/// reset in place.
		/// </summary>
		public void DefaultValues()
		{
			StoringCoordinateX = 0;
			StoringCoordinateY = 0;
			StoringHeight = 0;
			SetInsertionAngleToZero = false;
			PlacementType = 0;
		}

		protected override void Init()
		{
			base.Init(); // will call Schema

			TableName = "tabAttribFileExportReinforcementPlacement";
			AddAttrib(new CDbAttrib("AttribFileExportReinforcementPlacementID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false)); 
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("StoringCoordinateX", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StoringCoordinateY", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StoringHeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("SetInsertionAngleToZero", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PlacementType", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
 		}
        /// <summary>
        /// Builds a new array each call with exactly the five names DefaultValues resets.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[] { "StoringCoordinateX", "StoringCoordinateY", "StoringHeight", "SetInsertionAngleToZero", "PlacementType" };
        }
	}
	#endregion
}
