/*
 * Loads rows of viewElement into a DataSet and hands them out as CElement objects by index. The
 * set is filled either by its SQL command through the base Populate or, when built from a list of
 * IDs, by passing those IDs as a table-valued parameter that is joined against viewElement.
 * GetChildIndexes finds the rows that lie under a given parent.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Linq;

	using Dormebex.Talrinix.Logistics.DbTools;

	
	public class CElementSet :CDbSet 
	{
		/// <summary>
		/// When set, Populate loads the viewElement rows matching these IDs; because of the inner
		/// join, a repeated ID yields a repeated row.
		/// </summary>
		private List<Guid> elementIDs;

		public new CElement this[int nIndex]  
		{ 
			get { return (CElement)GetObject( nIndex ); }
		}
		
		internal override CDbTable GetObject(int nIndex)
		{
			return new CElement(this.Database, this.DataSet.Tables[TableName].Rows[nIndex], true);
		}

		internal CElementSet(CDatabase Database, string   csSqlCommand) 
			: base(Database)
		{ 
			this.CommandText = csSqlCommand; 
		} 

		public CElementSet(CDatabase Database) 
			: base(Database)
		{ 
			this.CommandText = "SELECT * FROM " + TableName; 
		}

		internal CElementSet(CDatabase database, List<Guid> elementIDs) 
			: base(database)
		{
			this.elementIDs = elementIDs;
			this.CommandText = @"SELECT * FROM " + TableName + " WHERE ObjectID = '" + Guid.Empty.ToString() + "'";
		}

		internal CElementSet(CDatabase Database, int nCount) 
			: base(Database)
		{ 
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount); 
		} 

		internal CElementSet(CDatabase Database, IDbCommand cmd) 
			: base(Database)
		{ 
			this.objSelectCommand = cmd; 
		} 

		
		protected override void Init()
		{
		    base.Init();	
			TableName     = "viewElement"; 
		}

		internal override void Populate()
		{
			if (this.elementIDs == null)
			{
				base.Populate();
			}
			else if (this.elementIDs != null && Session != null)
			{
				if (DataSet.Tables.Count > 0)
				{
					DataSet.Tables.Clear();
				}

				int createNetSessionError = 0;

				// create temp table objects and fill
				this.Database.TemElementIDTable.Clear();
				try
				{
					this.Database.Connect();					

					foreach (Guid id in this.elementIDs)
					{
						this.Database.TemElementIDTable.Rows.Add(new object[] { id });
					}

					var sqlDapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
					// Mapping the adapter's default "Table" name to viewElement lets GetObject
					// find the result under TableName.
					sqlDapter.TableMappings.Add("Table", "viewElement");

					sqlDapter.SelectCommand =
						(SqlCommand)CDbConnection.NewSqlCommand(this.Database);
					sqlDapter.SelectCommand.CommandText = "SELECT * FROM "
						+ "@tempTable" + " tT " 
						+ "INNER JOIN " + "viewElement" + " ON tT.ObjectID = " 
						+ "viewElement" + ".ObjectID";

					sqlDapter.SelectCommand.Parameters.Add(
						CDbConnection.NewSqlParameter("@tempTable", 
						SqlDbType.Structured, 
						this.Database.TemElementIDTable));
					// A structured parameter needs the server table type name, and the DataTable's
					// columns must match that type.
					sqlDapter.SelectCommand.Parameters["@tempTable"].TypeName = "dbo.tempObjectNameTable";

					TIMStackFrame.WriteLine(sqlDapter.SelectCommand.CommandText);
					sqlDapter.Fill(DataSet);
				}
				catch (Exception err)
				{
					CDbTools.DelegateException(err, "ElementPictureDataSet.FillData() method failed");
				}
				finally
				{
					// clear temp table
					try
					{
						if (createNetSessionError == 0)
						{
							this.Database.TemElementIDTable.Clear();
						}

						this.Database.Disconnect();
					}
					catch (Exception) { }
				}
			}
		}

		#region IndexOf For Nr Methods

		/// <summary>
		/// Gets the childs indexes.
		/// </summary>
		/// <param name="parentID">The parent ID.</param>
		/// <returns></returns>
		public List<int> GetChildIndexes(Guid parentID)
		{
			// Returns the positions in Tables[0] of rows whose ParentID equals parentID. When an
			// Nr column exists, they are sorted by Nr, and each matching row must then hold a
			// non-null Nr, because Field<int> throws on DBNull. Otherwise they keep table order.
			// Example: matching rows at positions 0 and 3 with Nr 5 and 2 give [3, 0].
			if (this.DataSet.Tables[0].Columns.Contains("Nr"))
			{
				// sort nr
				return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(
													dr => CDbTools.GetSafeGuid(dr["ParentID"]) == parentID).OrderBy(dr => dr.Field<int>("Nr")).Select(
													dr => this.DataSet.Tables[0].Rows.IndexOf(dr)).ToList();
			}

			// no sorting
			return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(
													dr => CDbTools.GetSafeGuid(dr["ParentID"]) == parentID).Select(
													dr => this.DataSet.Tables[0].Rows.IndexOf(dr)).ToList();
		}


		#endregion
	}
}
