/*
 * Maps rows of the tabAttribFileExportLineAttributes table to typed properties and lets a set of
 * them be loaded, indexed and written back. CAttribFileExportLineAttributes registers its columns
 * in Init and reads or writes each one through GetAttrib by column name. Three dotted address
 * strings are built from twelve byte columns and split back into them.
 * CAttribFileExportLineAttributesSet gets its rows through a SELECT chosen by its constructor and
 * wraps a DataRow in a new row object on each index access. Its Update writes every row and then
 * accepts the DataSet's changes.
 */
using System;
using System.Linq;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Each property passes a literal column name to GetAttrib, so that string has to match a name
	/// registered in Init.
	/// </summary>
	public class CAttribFileExportLineAttributes : CDbTable
	{
		/// <summary>
		/// Init registers this column as FKEY, and the constructor for new records fills it with a
		/// fresh Guid.
		/// </summary>
		public System.Guid AttribFileExportLineAttributesID
		{
			get { return GetAttrib("AttribFileExportLineAttributesID").Guid; }
			set { GetAttrib("AttribFileExportLineAttributesID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public Int32 PouredJoints
		{
			get { return GetAttrib("PouredJoints").Int; }
			set { GetAttrib("PouredJoints").Int = value; }
		}
		/// <summary>
		/// The twelve byte columns hold three four-part addresses: the first digit picks the
		/// address and the second the part, so IPAddress23 is part three of the second address.
		/// </summary>
		public Byte IPAddress11
		{
			get { return GetAttrib("IPAddress11").Byte; }
			set { GetAttrib("IPAddress11").Byte = value; }
		}
		public Byte IPAddress12
		{
			get { return GetAttrib("IPAddress12").Byte; }
			set { GetAttrib("IPAddress12").Byte = value; }
		}
		public Byte IPAddress13
		{
			get { return GetAttrib("IPAddress13").Byte; }
			set { GetAttrib("IPAddress13").Byte = value; }
		}
		public Byte IPAddress14
		{
			get { return GetAttrib("IPAddress14").Byte; }
			set { GetAttrib("IPAddress14").Byte = value; }
		}
		public Byte IPAddress21
		{
			get { return GetAttrib("IPAddress21").Byte; }
			set { GetAttrib("IPAddress21").Byte = value; }
		}
		public Byte IPAddress22
		{
			get { return GetAttrib("IPAddress22").Byte; }
			set { GetAttrib("IPAddress22").Byte = value; }
		}
		public Byte IPAddress23
		{
			get { return GetAttrib("IPAddress23").Byte; }
			set { GetAttrib("IPAddress23").Byte = value; }
		}
		public Byte IPAddress24
		{
			get { return GetAttrib("IPAddress24").Byte; }
			set { GetAttrib("IPAddress24").Byte = value; }
		}
		public Byte IPAddress31
		{
			get { return GetAttrib("IPAddress31").Byte; }
			set { GetAttrib("IPAddress31").Byte = value; }
		}
		public Byte IPAddress32
		{
			get { return GetAttrib("IPAddress32").Byte; }
			set { GetAttrib("IPAddress32").Byte = value; }
		}
		public Byte IPAddress33
		{
			get { return GetAttrib("IPAddress33").Byte; }
			set { GetAttrib("IPAddress33").Byte = value; }
		}
		public Byte IPAddress34
		{
			get { return GetAttrib("IPAddress34").Byte; }
			set { GetAttrib("IPAddress34").Byte = value; }
		}
		public String IPAddress_1
		{
			get { return string.Format("{0}.{1}.{2}.{3}", IPAddress11, IPAddress12, IPAddress13, IPAddress14); }
			// The assigned value is split into its four parts and stored in the byte properties;
			// the setter then rebuilds the string from the stored bytes into a field that no
			// getter returns.
			set { SetIPAddress(value, "IPAddress1"); m_IPAddress_1 = string.Format("{0}.{1}.{2}.{3}", IPAddress11, IPAddress12, IPAddress13, IPAddress14); }
		}
		public String IPAddress_2
		{
			get { return string.Format("{0}.{1}.{2}.{3}", IPAddress21, IPAddress22, IPAddress23, IPAddress24); }
			set { SetIPAddress(value, "IPAddress2"); m_IPAddress_2 = string.Format("{0}.{1}.{2}.{3}", IPAddress21, IPAddress22, IPAddress23, IPAddress24); }
		}
		public String IPAddress_3
		{
			get { return string.Format("{0}.{1}.{2}.{3}", IPAddress31, IPAddress32, IPAddress33, IPAddress34); }
			set { SetIPAddress(value, "IPAddress3"); m_IPAddress_3 = string.Format("{0}.{1}.{2}.{3}", IPAddress31, IPAddress32, IPAddress33, IPAddress34); }
		}
		String m_IPAddress_1 = String.Empty;
		String m_IPAddress_2 = String.Empty;
		String m_IPAddress_3 = String.Empty;
		private void SetIPAddress(string csAddress, string csPrefix)
		{
			string[] parts = csAddress.Split('.');
			for (int i = 0; i < 4; i++)
				GetAttrib(csPrefix + (i + 1)).Byte = Byte.Parse(parts[i]);
		}
		public Int32 Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		public CAttribFileExportLineAttributes()
			: base()
		{
		}
		/// <summary>
		/// Wraps an existing DataRow, and bPopulate is handed to the base unchanged; the set passes
		/// true.
		/// </summary>
		public CAttribFileExportLineAttributes(CDatabase Database, DataRow row, bool bPopulate = false)
			: base(Database, row, bPopulate)
		{
		}
		/// <summary>
		/// Starts a new record: a fresh Guid becomes its ID, ObjectID comes from the caller, and
		/// every other column begins at 0.
		/// </summary>
		public CAttribFileExportLineAttributes(CDatabase Database, Guid ObjectID)
			: base(Database)
		{
			GetAttrib("AttribFileExportLineAttributesID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("PouredJoints").Int = 0;
			GetAttrib("IPAddress11").Byte = 0;
			GetAttrib("IPAddress12").Byte = 0;
			GetAttrib("IPAddress13").Byte = 0;
			GetAttrib("IPAddress14").Byte = 0;
			GetAttrib("IPAddress21").Byte = 0;
			GetAttrib("IPAddress22").Byte = 0;
			GetAttrib("IPAddress23").Byte = 0;
			GetAttrib("IPAddress24").Byte = 0;
			GetAttrib("IPAddress31").Byte = 0;
			GetAttrib("IPAddress32").Byte = 0;
			GetAttrib("IPAddress33").Byte = 0;
			GetAttrib("IPAddress34").Byte = 0;
			GetAttrib("Revision").Int = 0;
			
			// DefaultValues zeroes the data columns again but leaves the ID, ObjectID and Revision
			// as set above.
			DefaultValues();
		}

		/// <summary>
		/// Resets every data column to 0 without touching AttribFileExportLineAttributesID,
		/// ObjectID or Revision, so a loaded record keeps its identity when cleared.
		/// </summary>
		public void DefaultValues()
		{
			this.PouredJoints = 0;
			this.IPAddress11 = 0;
			this.IPAddress12 = 0;
			this.IPAddress13 = 0;
			this.IPAddress14 = 0;
			this.IPAddress21 = 0;
			this.IPAddress22 = 0;
			this.IPAddress23 = 0;
			this.IPAddress24 = 0;
			this.IPAddress31 = 0;
			this.IPAddress32 = 0;
			this.IPAddress33 = 0;
			this.IPAddress34 = 0;
		}
		/// <summary>
		/// Registers each column with its SQL type and key role. The accessors, the constructor and
		/// GetCopyObjectsAttribute pass these same names as strings, so renaming a column means
		/// changing it in each place.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribFileExportLineAttributes";

			AddAttrib(new CDbAttrib("AttribFileExportLineAttributesID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("PouredJoints", SqlDbType.Int, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress11", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress12", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress13", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress14", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress21", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress22", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress23", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress24", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress31", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress32", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress33", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("IPAddress34", SqlDbType.TinyInt, CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB));
		}

		/// <summary>
		/// Names only the data columns and leaves out the ID, ObjectID and Revision. A new array is
		/// returned on each call, so a caller may change it freely.
		/// </summary>
		public static string[] GetCopyObjectsAttribute()
		{
			return new string[] { 
					"PouredJoints",
					"IPAddress11",
					"IPAddress12",
					"IPAddress13",
					"IPAddress14",
					"IPAddress21",
					"IPAddress22",
					"IPAddress23",
					"IPAddress24",
					"IPAddress31",
					"IPAddress32",
					"IPAddress33",
					"IPAddress34"
			};
		}
	}

	public class CAttribFileExportLineAttributesSet : CDbSet
	{
		/// <summary>
		/// Hides the base indexer to return the typed row. Each access goes through GetObject and
		/// builds a new object, so two reads of the same index give two distinct instances.
		/// </summary>
		public new CAttribFileExportLineAttributes this[int nIndex]
		{
			get { return (CAttribFileExportLineAttributes)GetObject(nIndex); }
		}

		internal override CDbTable GetObject(int nIndex)
		{
			// The index is not checked here; one outside the loaded rows makes Rows[nIndex] throw.
			CAttribFileExportLineAttributes oObject = new CAttribFileExportLineAttributes(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return oObject;
		}

		internal CAttribFileExportLineAttributesSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribFileExportLineAttributesSet(CDatabase Database)
			: base(Database)
		{
			// With the TableName set in Init this reads "SELECT * FROM
			// tabAttribFileExportLineAttributes".
			CommandText = "SELECT * FROM " + TableName;
		}
		internal CAttribFileExportLineAttributesSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// TableName is joined into the format string before formatting, so nCount 10 gives
			// "SELECT TOP 10 * FROM tabAttribFileExportLineAttributes".
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		internal CAttribFileExportLineAttributesSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			// The caller's command becomes the select command, and CommandText is left unset.
			this.objSelectCommand = cmd;
		}
		
		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribFileExportLineAttributes";
		}
		/// <summary>
		/// IsNewTable makes every row be treated as unsaved, which leads to an insert, as does a
		/// row added since loading; otherwise each row is marked changed and written as an update
		/// keyed by ObjectID.
		/// </summary>
		public void Update(bool IsNewTable)
		{
			// Each this[i] builds a new wrapper, so the flags set below apply only to that
			// wrapper, just before its own Update call.
			for (int i = 0; i < Count; i++)
			{
				// Sets sql command with objectID as primary key to determine the row which is going to be updated.
				CAttribFileExportLineAttributes AttribFileExportLineAttributes = this[i];
				if (IsNewTable || GetDataRow(AttribFileExportLineAttributes).RowState == DataRowState.Added)
					AttribFileExportLineAttributes.IsPopulated = false;
				else AttribFileExportLineAttributes.SetChangedStatus(true);
				AttribFileExportLineAttributes.Update();
			}
			// AcceptChanges turns Added and Modified rows into Unchanged, so a later Update(false)
			// on the same set no longer takes these rows for new ones.
			DataSet.AcceptChanges();
		}

		public string GetName(Guid objectID)
		{
			// Scans the first table for the first row whose ObjectID matches and returns its Name
			// column through CDbTools.GetSafeStringEmpty. First throws InvalidOperationException
			// when no row matches.
			return DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == objectID).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First();
		}
	}
}
