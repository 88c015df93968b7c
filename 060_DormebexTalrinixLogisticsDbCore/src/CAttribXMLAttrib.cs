/*
 * Maps tabAttribXMLAttrib rows, each holding an XML document and its file name for an object ID,
 * to typed objects, and loads sets of them by query. CAttribXMLAttrib reads and writes the columns
 * through named attributes registered in Init, and CAttribXMLAttribSet wraps row n of its loaded
 * table in a fresh object on each index read.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribXMLAttrib : CDbTable
	{
		/// <summary>
		/// The property name differs from its column: AttribXMLID reads and writes the
		/// AttribXMLAttribID column, so SQL text must use the column name.
		/// </summary>
		public Guid AttribXMLID				{ get { return GetAttrib("AttribXMLAttribID").Guid; }		set { GetAttrib("AttribXMLAttribID").Guid = value; } }
        public Guid ObjectID                { get { return GetAttrib("ObjectID").Guid; }			set { GetAttrib("ObjectID").Guid = value; } }
		public String XMLFileName			{ get { return GetAttrib("XMLFileName").String; }			set { GetAttrib("XMLFileName").String = value; } }
		public String XMLFile				{ get { return GetAttrib("XMLFile").String; }				set { GetAttrib("XMLFile").String = value; } }
		public int Revision					{ get { return GetAttrib("Revision").Int; }				set { GetAttrib("Revision").Int = value; } }

		public CAttribXMLAttrib(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
		/// <summary>
		/// Gives the new row a fresh ID and stores the name and XML text; Revision is not set here.
		/// </summary>
		public CAttribXMLAttrib(CDatabase Database, Guid ObjectID, String XMLFileName, String XMLFile) : base(Database) 
		{ 
			GetAttrib("AttribXMLAttribID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid		    = ObjectID;
			GetAttrib("XMLFileName").String	= XMLFileName;
			GetAttrib("XMLFile").String		= XMLFile;
		}
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribXMLAttrib";
			AddAttrib(new CDbAttrib("AttribXMLAttribID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("XMLFileName", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			// Declared as SqlDbType.Xml yet handled through the String accessor, so the XML
			// travels as text.
			AddAttrib(new CDbAttrib("XMLFile", SqlDbType.Xml, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
	}

	public class CAttribXMLAttribSet : CDbSet
	{
		public CAttribXMLAttrib this[int nIndex] { get { return (CAttribXMLAttrib)GetObject(nIndex); } }
		internal override CDbTable GetObject(int nIndex)
		{
			CAttribXMLAttrib obj = new CAttribXMLAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}
		internal CAttribXMLAttribSet(CDatabase Database, string csSqlCommand) : base(Database) { CommandText = csSqlCommand; }
		public CAttribXMLAttribSet(CDatabase Database) : base(Database) { CommandText = "SELECT * FROM " + TableName; }
		/// <summary>
		/// With nCount 2 the text becomes "SELECT TOP 2 * FROM tabAttribXMLAttrib".
		/// </summary>
		internal CAttribXMLAttribSet(CDatabase Database, int nCount) : base(Database) { CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); }
		/// <summary>
		/// Stores the caller's command directly in objSelectCommand; no CommandText is set on this
		/// path.
		/// </summary>
		internal CAttribXMLAttribSet(CDatabase Database, IDbCommand cmd): base(Database) { this.objSelectCommand = cmd; }
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribXMLAttrib";
		}
	}
}
