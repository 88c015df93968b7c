/*
 * Queries tabAttribPicture through the CDbSet base and wraps each loaded row as a CAttribPicture
 * when indexed. The constructors only choose the select text or command, and Init supplies the
 * table name.
 */
using System.Data;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribPictureSet : CDbSet 
	{
		// Default - Item Property
		public CAttribPicture this[int nIndex]
		{
			get { return (CAttribPicture) GetObject(nIndex); }
		}
		// ein Objekt erzeugen und zur?ckliefern
		override internal CDbTable GetObject(int nIndex)
		{
            // The wrapper takes its select columns from CAttribPicture, where ObjectID and Type
            // together identify a row.
            CAttribPicture dbItem = new CAttribPicture(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return dbItem;
		}
	
		// Konstruktor mit allen Parametern
		internal CAttribPictureSet(CDatabase Database, string csSqlCommand) : base (Database)
		{
			CommandText = csSqlCommand;
		}
		public CAttribPictureSet(CDatabase Database) : base(Database)
		{
			// string zusammensetzen
			CommandText = "SELECT * FROM " + TableName;
		}
		internal CAttribPictureSet(CDatabase Database, int nCount) : base(Database)
		{
			// string zusammensetzen
            CommandText = "SELECT TOP " + nCount.ToString() + " * FROM " + TableName;
		}
		// Konstruktor mit allen Parametern
		internal CAttribPictureSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// select command
			objSelectCommand = cmd;
		}

		override protected void Init()
		{
			base.Init();
			TableName = "tabAttribPicture";
		}		
	}
}
