/*
 * Loads the file-stream rows of one element from tabAttribFileStream into the inherited DataSet,
 * but only when the database reports SQL file stream support, and lets callers list file names by
 * FileID. The constructor runs FillData, which connects, queries with the element ID as a
 * parameter, stores the result under the table name "tabAttribFileStream" and disconnects.
 * GetFileNames then reads only that stored table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	/// <summary>
	/// Class to process the SQL file stream entries of a specified element.
	/// </summary>
	public class FileStreamDataSet : CDbSet
	{
		public FileStreamDataSet (CDatabase database, Guid elementID)
			: base (database)
		{
            // Without file stream support nothing is queried and SQLFileStream is false, so
            // callers can check it before reading file names.
            if ( database.ExistsSQLFileStream )
            {
			    FillData (elementID);
                SQLFileStream = true;
            }
            else
                SQLFileStream = false;
		}

		#region Properties
        /// <summary>
        /// Get the SQL Filestream Status
        /// </summary>
        public bool SQLFileStream
        {
            get; private set;
        }
		#endregion

		#region Methods
		internal override void Populate ()
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// Create a List of all Filenames in the fileset with the given fileID
		/// </summary>
		/// <param name="fileID">The file ID.</param>
		/// <returns>The file names ordered by name.</returns>
		public List<string> GetFileNames (int fileID)
		{
			List<string> returnvalue = new List<string> ();

            var dt = DataSet.Tables [ "tabAttribFileStream" ];
			var query =	
					from AttribFileStream	in dt.AsEnumerable()
                    where CDbTools.GetSafeInt ( AttribFileStream [ "FileID" ] ).Equals ( fileID )
                    orderby AttribFileStream [ "Name" ]
					select new
					{
                        FileName       = CDbTools.GetSafeString ( AttribFileStream [ "Name" ] )

					};

			foreach ( var item in query )
			{
				returnvalue.Add ( item.FileName );
			}

			return returnvalue;
		}

		#region Fill Data
		private void FillData ( Guid elementID )
		{
			// Without a Session nothing is loaded.
			if ( Session != null )
			{
				if ( DataSet.Tables.Count > 0 )
					DataSet.Tables.Clear ();

				try
				{
					Database.Connect ();
					sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand ( Database );
                    sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommandFromIDs();

                    // The element ID goes in as a typed parameter rather than being concatenated
                    // into the SQL text.
                    sqlDataAdapter.SelectCommand.Parameters.Add ( CDbConnection.NewSqlParameter ( "@elementID", SqlDbType.UniqueIdentifier, elementID ) );

                    // Renames the adapter's default result table "Table" to the name GetFileNames
                    // looks up.
                    sqlDataAdapter.TableMappings.Add ( "Table", "tabAttribFileStream" );
                    sqlDataAdapter.Fill ( DataSet );

					TableName = "tabAttribFileStream";
				}
				catch ( Exception exc)
				{
					// Errors are handed to DelegateException; the finally block still disconnects
					// and ignores any exception from Disconnect.
					CDbTools.DelegateException (exc, "FileStreamDataSet initialization failed");
				}
				finally
				{
					try
					{
						Database.Disconnect ();
					}
					catch ( Exception )
					{
					}
				}
			}
		}

        private string CreateSelectCommandFromIDs()
        {
            return "SELECT [AttribFileStreamID], [ObjectID], [Name], [Description], [Size], [FileID] " +
                   "FROM tabAttribFileStream fs " +
                   "WHERE @elementID = fs.ObjectID ";
        }
		#endregion
		#endregion

	}
}
