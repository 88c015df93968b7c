/*
 * Maps one row of tabAttribFileExportReinforcementFilter to a typed object. Init registers the
 * columns, and each property reads or writes the attribute of the same name through GetAttrib. The
 * ObjectID constructor fills every column, then calls DefaultValues, which writes the 13 settings
 * columns a second time. DefaultValues and GetCopyObjectsAttribute cover the same 13 settings and
 * leave out both IDs and Revision. Adding a settings column therefore means changing the
 * properties, Init, the constructor, DefaultValues and the copy list together.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	#region CAttribFileExportReinforcementFilter
	/// <summary>
	/// Holds nine bit flags in three groups of Write, BVBS and Warning (for bar types, diameter and
	/// bar lengths), plus four text columns.
	/// </summary>
	public  class  CAttribFileExportReinforcementFilter : CDbTable
	{
		#region generated code

		/// <summary>
		/// Row identifier from Guid.NewGuid in the ObjectID constructor, registered with FKEY;
		/// ObjectID carries the PKEY flag instead.
		/// </summary>
		public Guid AttribFileExportReinforcementFilterID { get { return GetAttrib("AttribFileExportReinforcementFilterID").Guid; } set { GetAttrib("AttribFileExportReinforcementFilterID").Guid = value; } }
		public Guid ObjectID { get { return GetAttrib("ObjectID").Guid; } set { GetAttrib("ObjectID").Guid = value; } }
		public bool NPBarTypesWrite { get { return GetAttrib("NPBarTypesWrite").Bit; } set { GetAttrib("NPBarTypesWrite").Bit = value; } }
		public bool NPBarTypesBVBS { get { return GetAttrib("NPBarTypesBVBS").Bit; } set { GetAttrib("NPBarTypesBVBS").Bit = value; } }
		public bool NPBarTypesWarning { get { return GetAttrib("NPBarTypesWarning").Bit; } set { GetAttrib("NPBarTypesWarning").Bit = value; } }
		public bool NPDiameterWrite { get { return GetAttrib("NPDiameterWrite").Bit; } set { GetAttrib("NPDiameterWrite").Bit = value; } }
		public bool NPDiameterBVBS { get { return GetAttrib("NPDiameterBVBS").Bit; } set { GetAttrib("NPDiameterBVBS").Bit = value; } }
		public bool NPDiameterWarning { get { return GetAttrib("NPDiameterWarning").Bit; } set { GetAttrib("NPDiameterWarning").Bit = value; } }
		public bool NPBarLengthsWrite { get { return GetAttrib("NPBarLengthsWrite").Bit; } set { GetAttrib("NPBarLengthsWrite").Bit = value; } }
		public bool NPBarLengthsBVBS { get { return GetAttrib("NPBarLengthsBVBS").Bit; } set { GetAttrib("NPBarLengthsBVBS").Bit = value; } }
		public bool NPBarLengthsWarning { get { return GetAttrib("NPBarLengthsWarning").Bit; } set { GetAttrib("NPBarLengthsWarning").Bit = value; } }
		/// <summary>
		/// The four string columns are NVarChar and start as empty strings, not null, in a new
		/// record.
		/// </summary>
		public string PCrossDiam { get { return GetAttrib("PCrossDiam").String; } set { GetAttrib("PCrossDiam").String = value; } }
		public string PLongiDiamAndSec { get { return GetAttrib("PLongiDiamAndSec").String; } set { GetAttrib("PLongiDiamAndSec").String = value; } }
		public string NPCrossLength { get { return GetAttrib("NPCrossLength").String; } set { GetAttrib("NPCrossLength").String = value; } }
		public string NPLongAndSecLength { get { return GetAttrib("NPLongAndSecLength").String; } set { GetAttrib("NPLongAndSecLength").String = value; } }
		public int Revision { get { return GetAttrib("Revision").Int; } set { GetAttrib("Revision").Int = value; } }
		#endregion

		public CAttribFileExportReinforcementFilter() : base() { }
        public CAttribFileExportReinforcementFilter(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
        /// <summary>
        /// Sets every attribute explicitly and then calls DefaultValues. A new record ends with all
        /// nine flags false, all four strings empty, Revision 0, a fresh row ID and the given
        /// owner.
        /// </summary>
        public CAttribFileExportReinforcementFilter(CDatabase Database, Guid ObjectID) : base( Database)
		{
			GetAttrib("AttribFileExportReinforcementFilterID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("NPBarTypesWrite").Bit = false;
			GetAttrib("NPBarTypesBVBS").Bit = false;
			GetAttrib("NPBarTypesWarning").Bit = false;
			GetAttrib("NPDiameterWrite").Bit = false;
			GetAttrib("NPDiameterBVBS").Bit = false;
			GetAttrib("NPDiameterWarning").Bit = false;
			GetAttrib("NPBarLengthsWrite").Bit = false;
			GetAttrib("NPBarLengthsBVBS").Bit = false;
			GetAttrib("NPBarLengthsWarning").Bit = false;
			GetAttrib("PCrossDiam").String = string.Empty;
			GetAttrib("PLongiDiamAndSec").String = string.Empty;
			GetAttrib("NPCrossLength").String = string.Empty;
			GetAttrib("NPLongAndSecLength").String = string.Empty;
			GetAttrib("Revision").Int = 0;
			// Runs last, so if its values ever differed from the assignments above, the
			// DefaultValues values would be the ones kept.
			DefaultValues();
		}

		/// <summary>
		/// Resets the 13 settings to false or empty through the properties. It leaves
		/// AttribFileExportReinforcementFilterID, ObjectID and Revision untouched, so calling it on
		/// a loaded record clears its settings but keeps its identity.
		/// </summary>
		public void DefaultValues()
		{
			NPBarTypesWrite = false;
			NPBarTypesBVBS = false;
			NPBarTypesWarning = false;
			NPDiameterWrite = false;
			NPDiameterBVBS = false;
			NPDiameterWarning = false;
			NPBarLengthsWrite = false;
			NPBarLengthsBVBS = false;
			NPBarLengthsWarning = false;
			PCrossDiam = string.Empty;
			PLongiDiamAndSec = string.Empty;
			NPCrossLength = string.Empty;
			NPLongAndSecLength = string.Empty;
		}

		/// <summary>
		/// Registers the table name and 16 columns; every name must match the string its property
		/// passes to GetAttrib.
		/// </summary>
		protected override void Init()
		{
			base.Init(); // will call Schema

			TableName = "tabAttribFileExportReinforcementFilter";
			AddAttrib(new CDbAttrib("AttribFileExportReinforcementFilterID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false)); 
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("NPBarTypesWrite", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPBarTypesBVBS", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPBarTypesWarning", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPDiameterWrite", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPDiameterBVBS", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPDiameterWarning", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPBarLengthsWrite", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPBarLengthsBVBS", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPBarLengthsWarning", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PCrossDiam", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PLongiDiamAndSec", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPCrossLength", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("NPLongAndSecLength", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
 		}

        /// <summary>
        /// Returns a new array with the same 13 names DefaultValues resets, i.e. every column
        /// except both IDs and Revision.
        /// </summary>
        public static string[] GetCopyObjectsAttribute()
        {
            return new string[] { "NPBarTypesWrite", "NPBarTypesBVBS", "NPBarTypesWarning", "NPDiameterWrite", "NPDiameterBVBS", "NPDiameterWarning", "NPBarLengthsWrite", "NPBarLengthsBVBS", "NPBarLengthsWarning", "PCrossDiam", "PLongiDiamAndSec", "NPCrossLength", "NPLongAndSecLength" };
        }
	}
	#endregion
}
