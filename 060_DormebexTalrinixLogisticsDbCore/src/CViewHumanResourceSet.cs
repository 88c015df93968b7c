using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Summary description for HumanResourceSet.
	/// </summary>
	public class CViewHumanResourceSet : CDbSet
	{
        #if(FP70)
        #pragma warning disable 0108
        #pragma warning disable 0114
        #endif
		/// <summary>
		/// This property Returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">The index of this object</param>
		/// <returns>CViewHumanResource Object</returns>
		public CViewHumanResource this[int nIndex]
		{
			get { return (CViewHumanResource)GetObject(nIndex);}
		}

		
		/// <summary>
		/// This function returns CDbTable Object for given nIndex
		/// </summary>
		/// <param name="nIndex">Index of the Object</param>
		/// <returns>Object of Type CDbTable</returns>
		internal override CDbTable GetObject(int nIndex)
		{
			CViewHumanResource myObject = new CViewHumanResource(Database, DataSet.Tables[TableName].Rows[nIndex], true);

			return myObject;
		}


		/// <summary>
		/// This constructor Initailizes the Result Sets and assigns the CommandText with the CustomCommand
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="csSqlCommand">The Custom Command</param>
		public  CViewHumanResourceSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CViewHumanResourceSet()
		{
		}
		/// <summary>
		/// This constructor Initailizes the CViewHumanResourceSet
		/// Holds all human resources
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		public CViewHumanResourceSet(CDatabase Database) : base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		/// <summary>
		/// This constructor Initailizes the CViewHumanResourceSet
		/// Returns only certain counts of human resources 
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="nCount">Number of records that should be retrieved</param>
		public  CViewHumanResourceSet(CDatabase Database, int nCount) : base(Database)
		{
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
	

		/// <summary>
		/// This constructor initializes the CViewHumanResourceSet
		/// The results are retrieved through the result from the select command
		/// </summary>
		/// <param name="Database">CDatabase Object</param>
		/// <param name="cmd">The Select Command object from which the results are retrieved</param>
		internal CViewHumanResourceSet(CDatabase Database, System.Data.IDbCommand cmd) : base(Database)
		{
			objSelectCommand = cmd;
		}

        public void FillData()
        {
            this.Populate();
        }

		#region overrides
		override protected void Init()
		{
			base.Init();
			TableName = "viewHumanResource";
		}

        #endregion

        #if FP70
     #pragma warning restore 0108
     #pragma warning restore 0114
        #endif

    }
}
