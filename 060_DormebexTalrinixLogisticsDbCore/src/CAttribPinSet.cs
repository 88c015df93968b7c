using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Loads tabAttribPin rows and wraps each one, by index, as a CAttribPin.
	/// </summary>
	public class CAttribPinSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPin this[int nIndex]
		{
			get { return (CAttribPin) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{
			// A new wrapper over the same DataRow is made on each access.
			CAttribPin dbItem = new CAttribPin(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPinSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPinSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		/// <summary>
		/// nCount goes into TOP, so 4 gives "SELECT TOP 4 * FROM tabAttribPin".
		/// </summary>
		internal CAttribPinSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
		}
		// Konstruktor mit allen Parametern
		internal CAttribPinSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}
		/// <summary>
		/// The constructors build their SELECT text from the table name set here.
		/// </summary>
		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribPin";
		}
	}
}
