/*
 * Holds the result of a SELECT on viewProductType and hands out each row as a CViewProductType.
 * The constructors build the command from a given SQL string, as a full SELECT, or as a TOP n
 * SELECT. FillData runs Populate, and the indexer then wraps rows of the DataSet table named
 * TableName, creating a new object on each access.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Produktart, z. B. Schal-, Fertigteilstatik
	/// </summary>
    public class CViewProductTypeSet : CDbSet
    {
        //--------------------------------------------------
        public CViewProductType this[int nIndex]
        {
            get { return (CViewProductType)GetObject(nIndex); }
        }
        //--------------------------------------------------
        internal override CDbTable GetObject(int nIndex)
        {
            // Row nIndex must exist in the table named TableName; an out-of-range index throws
            // from DataRowCollection.
            CViewProductType cTmp = new CViewProductType(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return (CDbTable)cTmp;
        }
        //--------------------------------------------------
        public CViewProductTypeSet(CDatabase Database, string csSqlCommand) : base(Database)
        {
            // The given SQL is used unchanged; it must select from a source whose columns match
            // CViewProductType's attributes.
            CommandText = csSqlCommand;
        }
        //--------------------------------------------------
        public CViewProductTypeSet(CDatabase Database) : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }
        //--------------------------------------------------
        public CViewProductTypeSet(CDatabase Database, int nCount) : base(Database)
        {
            // For nCount 5 the command becomes "SELECT TOP 5 * FROM viewProductType", with
            // TableName taken from Init.
            CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }


        //--------------------------------------------------
        public void FillData()
        {
            // Call before the indexer, which reads rows that Populate leaves in DataSet.
            Populate();
        }

        //--------------------------------------------------
        protected override void Init()
        {
            // The view name here has to match CViewProductType.Init for GetObject's table lookup
            // and the built SELECT strings.
            base.Init();

            //---
            TableName = "viewProductType";
        }

    }
}
