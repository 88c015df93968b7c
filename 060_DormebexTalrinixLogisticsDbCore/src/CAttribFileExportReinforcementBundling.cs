/*
 * Maps one row of tabAttribFileExportReinforcementBundling to a typed object. Init registers each
 * column with its SQL type and key flag. Every property reads or writes the attribute of the same
 * name through GetAttrib, so each name string has to match in Init, in its property and in the
 * constructor. An object is either wrapped around a loaded DataRow or built fresh for an owner
 * ObjectID. A fresh one gets a new row ID, the angle list "0,90," in both angle columns and every
 * flag switched off. GetCopyObjectsAttribute names the settings columns meant for copying between
 * objects, leaving out both IDs and Revision.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region CAttribFileExportReinforcementBundling
	/// <summary>
	/// Holds the bundling settings for one object: plain flags with Leaf-prefixed counterparts in
	/// parallel. LeafCoreReinforcement is stored as an int, while CoreReinforcement is a bit.
	/// </summary>
	public  class  CAttribFileExportReinforcementBundling : CDbTable
	{
		#region generated code

		/// <summary>
		/// Row identifier. The ObjectID constructor creates it with Guid.NewGuid, and Init
		/// registers it with the FKEY flag.
		/// </summary>
		public Guid AttribFileExportReinforcementBundlingID { get { return GetAttrib("AttribFileExportReinforcementBundlingID").Guid; } set { GetAttrib("AttribFileExportReinforcementBundlingID").Guid = value; } }
		/// <summary>
		/// ID of the owning object. Init registers this column, not the row identifier, with the
		/// PKEY flag.
		/// </summary>
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
        /// <summary>
        /// String of relevant angles
        /// </summary>
		public string InsertionAngleForRobots { get { return GetAttrib("InsertionAngleForRobots").String; } set { GetAttrib("InsertionAngleForRobots").String = value; } }

        /// <summary>
        /// String of relevant angles for walls
        /// </summary>
        public string InsertionAngleForRobotsWall { get { return GetAttrib("InsertionAngleForRobotsWall").String; } set { GetAttrib("InsertionAngleForRobotsWall").String = value; } }
        public bool BasedOnInsertionAngle { get { return GetAttrib("BasedOnInsertionAngle").Bit; } set { GetAttrib("BasedOnInsertionAngle").Bit = value; } }
		public bool CrossBars { get { return GetAttrib("CrossBars").Bit; } set { GetAttrib("CrossBars").Bit = value; } }
		public bool CrossBarsPlacedByHand { get { return GetAttrib("CrossBarsPlacedByHand").Bit; } set { GetAttrib("CrossBarsPlacedByHand").Bit = value; } }
		public bool AdditionalReinforcementNotInDirectionOfSpan { get { return GetAttrib("AdditionalReinforcementNotInDirectionOfSpan").Bit; } set { GetAttrib("AdditionalReinforcementNotInDirectionOfSpan").Bit = value; } }
		public bool AdditionalReinforcementInDirectionOfSpan { get { return GetAttrib("AdditionalReinforcementInDirectionOfSpan").Bit; } set { GetAttrib("AdditionalReinforcementInDirectionOfSpan").Bit = value; } }
		public bool LooseBars { get { return GetAttrib("LooseBars").Bit; } set { GetAttrib("LooseBars").Bit = value; } }
		public bool TopCrossBars { get { return GetAttrib("TopCrossBars").Bit; } set { GetAttrib("TopCrossBars").Bit = value; } }
		public bool TopLongitudalBars { get { return GetAttrib("TopLongitudalBars").Bit; } set { GetAttrib("TopLongitudalBars").Bit = value; } }
		public bool BentAdditional { get { return GetAttrib("BentAdditional").Bit; } set { GetAttrib("BentAdditional").Bit = value; } }
		public bool CoreReinforcement { get { return GetAttrib("CoreReinforcement").Bit; } set { GetAttrib("CoreReinforcement").Bit = value; } }
		public bool LeafBasedOnInsertionAngle { get { return GetAttrib("LeafBasedOnInsertionAngle").Bit; } set { GetAttrib("LeafBasedOnInsertionAngle").Bit = value; } }
		public bool LeafCrossBars { get { return GetAttrib("LeafCrossBars").Bit; } set { GetAttrib("LeafCrossBars").Bit = value; } }
		public bool LeafCrossBarsPlacedByHand { get { return GetAttrib("LeafCrossBarsPlacedByHand").Bit; } set { GetAttrib("LeafCrossBarsPlacedByHand").Bit = value; } }
		public bool LeafAdditionalReinforcementNotInDirectionOfSpan { get { return GetAttrib("LeafAdditionalReinforcementNotInDirectionOfSpan").Bit; } set { GetAttrib("LeafAdditionalReinforcementNotInDirectionOfSpan").Bit = value; } }
		public bool LeafAdditionalReinforcementInDirectionOfSpan { get { return GetAttrib("LeafAdditionalReinforcementInDirectionOfSpan").Bit; } set { GetAttrib("LeafAdditionalReinforcementInDirectionOfSpan").Bit = value; } }
		public bool LeafLooseBars { get { return GetAttrib("LeafLooseBars").Bit; } set { GetAttrib("LeafLooseBars").Bit = value; } }
		/// <summary>
		/// An int column rather than a bit, so callers read it as a number; new records start at 0.
		/// </summary>
		public int LeafCoreReinforcement { get { return GetAttrib("LeafCoreReinforcement").Int; } set { GetAttrib("LeafCoreReinforcement").Int = value; } }
		public bool StirrupBars { get { return GetAttrib("StirrupBars").Bit; } set { GetAttrib("StirrupBars").Bit = value; } }
		/// <summary>
		/// Left out of GetCopyObjectsAttribute along with both IDs, so it is not among the columns
		/// named for copying.
		/// </summary>
		public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
		#endregion

		public CAttribFileExportReinforcementBundling() : base() { }
        /// <summary>
        /// Wraps an existing DataRow; bPopulate is handed unchanged to the base constructor.
        /// </summary>
        public CAttribFileExportReinforcementBundling(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Builds a record for the given owner. The ObjectID parameter shadows the property of the
        /// same name, so the assignment below stores the parameter's value.
        /// </summary>
        public CAttribFileExportReinforcementBundling(CDatabase Database, Guid ObjectID) : base( Database)
		{
			GetAttrib("AttribFileExportReinforcementBundlingID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
            // Both angle lists start as the same comma-terminated text. Splitting "0,90," on
            // commas gives "0", "90" and a third, empty piece.
            GetAttrib("InsertionAngleForRobots").String = "0,90,";
            GetAttrib("InsertionAngleForRobotsWall").String = "0,90,";
            // Every bit flag starts false and both ints start at 0, so a new record has no
            // bundling option enabled until a caller sets one.
            GetAttrib("BasedOnInsertionAngle").Bit = false;
            GetAttrib("CrossBars").Bit = false;
            GetAttrib("CrossBarsPlacedByHand").Bit = false;
            GetAttrib("AdditionalReinforcementNotInDirectionOfSpan").Bit = false;
            GetAttrib("AdditionalReinforcementInDirectionOfSpan").Bit = false;
            GetAttrib("LooseBars").Bit = false;
            GetAttrib("TopCrossBars").Bit = false;
            GetAttrib("TopLongitudalBars").Bit = false;
            GetAttrib("BentAdditional").Bit = false;
            GetAttrib("CoreReinforcement").Bit = false;
            GetAttrib("LeafBasedOnInsertionAngle").Bit = false;
            GetAttrib("LeafCrossBars").Bit = false;
            GetAttrib("LeafCrossBarsPlacedByHand").Bit = false;
            GetAttrib("LeafAdditionalReinforcementNotInDirectionOfSpan").Bit = false;
            GetAttrib("LeafAdditionalReinforcementInDirectionOfSpan").Bit = false;
            GetAttrib("LeafLooseBars").Bit = false;
            GetAttrib("LeafCoreReinforcement").Int = 0;
            GetAttrib("StirrupBars").Bit = false;
            GetAttrib("Revision").Int = 0;
		}

		/// <summary>
		/// Registers the table name and all 23 columns. Each name here must equal the string used
		/// by the matching property and constructor line, because those reach the value only by
		/// passing that string to GetAttrib.
		/// </summary>
		protected override void Init()
		{
			base.Init(); // will call Schema

			TableName = "tabAttribFileExportReinforcementBundling";
			AddAttrib(new CDbAttrib("AttribFileExportReinforcementBundlingID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false)); 
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // The angle lists are NVarChar columns holding comma-separated text, not numeric
            // columns.
            AddAttrib(new CDbAttrib("InsertionAngleForRobots", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("InsertionAngleForRobotsWall", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("BasedOnInsertionAngle", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CrossBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CrossBarsPlacedByHand", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("AdditionalReinforcementNotInDirectionOfSpan", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("AdditionalReinforcementInDirectionOfSpan", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LooseBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("TopCrossBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("TopLongitudalBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("BentAdditional", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CoreReinforcement", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafBasedOnInsertionAngle", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafCrossBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafCrossBarsPlacedByHand", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafAdditionalReinforcementNotInDirectionOfSpan", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafAdditionalReinforcementInDirectionOfSpan", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("LeafLooseBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			// Registered as Int to match the .Int accessor its property uses; every other settings
			// flag here is a Bit.
			AddAttrib(new CDbAttrib("LeafCoreReinforcement", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("StirrupBars", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
 		}

        /// <summary>
        /// Builds a new array on each call, so a caller may change it without affecting later
        /// calls. It lists 20 names: every registered column except
        /// AttribFileExportReinforcementBundlingID, ObjectID and Revision. A new settings column
        /// has to be added here too if it should be among the copied names.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[] { "InsertionAngleForRobots", "InsertionAngleForRobotsWall", "BasedOnInsertionAngle", "CrossBars", "CrossBarsPlacedByHand", "AdditionalReinforcementNotInDirectionOfSpan", "AdditionalReinforcementInDirectionOfSpan", "LooseBars", "TopCrossBars", "TopLongitudalBars", "BentAdditional", "CoreReinforcement", "LeafBasedOnInsertionAngle", "LeafCrossBars", "LeafCrossBarsPlacedByHand", "LeafAdditionalReinforcementNotInDirectionOfSpan", "LeafAdditionalReinforcementInDirectionOfSpan", "LeafLooseBars", "LeafCoreReinforcement", "StirrupBars" };
        }
	}
	#endregion
}
