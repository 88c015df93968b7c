/*
 * Stores, reads and deletes files in the FILESTREAM table tabAttribFileStream, keyed by object id
 * and name, and creates or removes the filegroup, database file and table behind it. Most data
 * methods first check Session.Database.ExistsSQLFileStream and return false when FILESTREAM is not
 * set up; RemoveFileFromSQLFileStream uses the local ExistsSQLFileStream, which checks for the
 * table, the database file and the filegroup. Row inserts, row deletes and the single-file read
 * run between BeginTransaction and Commit and call Abort on failure; the catalog and schema
 * methods open the connection with Connect. Caught failures mostly go to
 * CDbTools.DelegateException and are reported as false, while CreateSQLFileStream returns the
 * first line of the message instead. GetFilesFromSQLFileStream lists a project's files and writes
 * each one through GetFileFromSQLFileStream.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;

    using Dormebex.Talrinix.Logistics.DbTools;

    public static class CSQLFileStream
    {
        /// <summary>
        /// Wraps a SQL identifier in brackets and doubles any closing bracket, for example "a]b"
        /// becomes "[a]]b]"; null becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Only doubles single quotes, for example "a'b" becomes "a''b"; callers write the
        /// surrounding quotes themselves.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Reads the whole input file into memory and inserts one row with a fresh NEWID() key.
        /// Errors while opening or reading the file are not caught here and reach the caller.
        /// </summary>
        public static bool InsertFileToSQLFileStream(CDbSession Session, Guid ObjectID, string inputFileName, 
                                                     string fileStreamName, int fileID)
        {
            if (!Session.Database.ExistsSQLFileStream)
            {
                return false;
            }

            byte[] buffer = null;
            using (FileStream fs = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
            {
                buffer = new byte[fs.Length];

                int toRead = (int)fs.Length;
                int readIndex = 0;

                // Read may return fewer bytes than requested, so the loop moves readIndex forward
                // until toRead reaches zero or Read returns 0 at end of stream.
                while (toRead > 0)
                {
                    int read = fs.Read(buffer, readIndex, toRead);
                    if (read == 0)
                    {
                        break;
                    }
                    readIndex += read;
                    toRead -= read;
                }
            }
            if (buffer == null)
            {
                return false;
            }

            try
            {
                Session.Database.BeginTransaction();
                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                // The Guid is written as a quoted literal in its default hyphenated form, while
                // the name and bytes travel as parameters. Size is the byte count, for example
                // 1024 for a 1,024-byte file.
                cmd.CommandText = "INSERT INTO tabAttribFileStream ([AttribFileStreamID],[ObjectID],[Name],[Description],[FileStream],[Size],[FileID]) " +
                    "VALUES (NEWID(), '" + ObjectID + "', @name, NULL, @bytes, " + buffer.Length + ", " + fileID + ")";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, fileStreamName ?? string.Empty));
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@bytes", SqlDbType.VarBinary, buffer));

                cmd.ExecuteNonQuery();
                Session.Database.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the transaction begun at the start of the try block before the error
                // is reported.
                Session.Database.Abort();
                CDbTools.DelegateException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes rows by object id, by name, or by both, and returns false when neither is given.
        /// The name is matched with LIKE, so % and _ act as wildcards; for example, an empty
        /// ObjectID with "%.PDF" deletes every row whose Name ends in .PDF, across all objects.
        /// </summary>
        public static bool RemoveFileFromSQLFileStream(CDbSession Session, Guid ObjectID, string fileStreamName)
        {
            if (!ExistsSQLFileStream(Session))
            {
                return false;
            }
            // Checked before any transaction is opened, so this early return leaves nothing to
            // roll back.
            if (ObjectID == Guid.Empty && string.IsNullOrEmpty(fileStreamName))
            {
                return false;
            }

            try
            {
                Session.Database.BeginTransaction();
                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "DELETE FROM tabAttribFileStream WHERE ";
                if (ObjectID != Guid.Empty)
                {
                    cmd.CommandText += "ObjectID = '" + ObjectID + "' ";
                    if (!string.IsNullOrEmpty(fileStreamName))
                    {
                        cmd.CommandText += "AND Name Like @name ";
                        cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, fileStreamName));
                    }
                }
                else
                    if (!string.IsNullOrEmpty(fileStreamName))
                {
                    cmd.CommandText += "Name Like @name ";
                    cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, fileStreamName));
                }
                else
                {
                    Session.Database.Abort();
                    return false;
                }

                cmd.ExecuteNonQuery();
                // A statement that matches no rows still commits and returns true.
                Session.Database.Commit();
            }
            catch (Exception ex)
            {
                Session.Database.Abort();
                CDbTools.DelegateException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the stored files of every element whose LogParentID is projectID, found through
        /// tabAttribElement. Finding no rows still counts as success.
        /// </summary>
        public static bool RemoveFilesFromSQLFileStream(CDbSession Session, Guid projectID)
        {
            if (!Session.Database.ExistsSQLFileStream)
            {
                return false;
            }

            try
            {
                Session.Database.BeginTransaction();
                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "DELETE FROM tabAttribFileStream " +
                                  "WHERE ObjectID IN (SELECT ObjectID FROM tabAttribElement WHERE LogParentID = '" + projectID + "')";

                cmd.ExecuteNonQuery();
                Session.Database.Commit();
            }
            catch (Exception ex)
            {
                Session.Database.Abort();
                CDbTools.DelegateException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches the name exactly (=, not LIKE). ExecuteScalar yields the FileStream column of
        /// the first matching row only. With no matching row it yields null, toRead stays -1, and
        /// the method returns false without creating outputFileName.
        /// </summary>
        public static bool GetFileFromSQLFileStream(CDbSession Session, Guid ObjectID, string fileStreamName, string outputFileName)
        {
            if (!Session.Database.ExistsSQLFileStream)
            {
                return false;
            }

            byte[] buffer = null;
            // -1 is the "no data" sentinel; a stored file of zero length gives 0 and still writes
            // an empty output file.
            int toRead = -1;

            try
            {
                Session.Database.BeginTransaction();
                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT FileStream " +
                                  "FROM tabAttribFileStream " +
                                  "WHERE ObjectID = '" + ObjectID + "' AND Name = @name";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, fileStreamName ?? string.Empty));

                // A row whose FileStream is NULL returns DBNull, and the cast then throws; the
                // catch block turns that into false.
                buffer = (byte[])cmd.ExecuteScalar();
                if (buffer != null)
                {
                    toRead = buffer.Length;
                }
                Session.Database.Commit();
            }
            catch (Exception ex)
            {
                Session.Database.Abort();
                CDbTools.DelegateException(ex);
                return false;
            }

            if (toRead != -1)
            {
                // FileMode.Create overwrites an existing file. The write happens after the commit,
                // so a write error is not caught here.
                using (FileStream fs = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(buffer, 0, toRead);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates outputPath if it is missing, lists the (ObjectID, Name) pairs of the project's
        /// elements, and writes each file under outputPath using its stored name. It returns false
        /// at the first file that cannot be fetched, and files already written stay on disk.
        /// </summary>
        public static bool GetFilesFromSQLFileStream(CDbSession Session, Guid projectID, string outputPath)
        {
            if (!Session.Database.ExistsSQLFileStream)
            {
                return false;
            }

            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }

            try
            {
                Session.Database.Connect();

                string strSql = "SELECT tabAttribFileStream.ObjectID, tabAttribFileStream.Name " +
                                "FROM tabAttribFileStream INNER JOIN " +
                                "     tabAttribElement ON tabAttribFileStream.ObjectID = tabAttribElement.ObjectID " +
                                "WHERE tabAttribElement.LogParentID = '" + projectID + "'";

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(Session.Database);
                adapter.SelectCommand.CommandText = strSql;

                DataSet dst = new DataSet();
                adapter.Fill(dst);

                // The projection is lazy and is evaluated row by row in the foreach below.
                var fileParams = dst.Tables[0].Rows
                                          .Cast<DataRow>()
                                          .Select(row => new { objectID = CDbTools.GetSafeGuid(row["ObjectID"]),
                                                               fileStreamName = CDbTools.GetSafeString(row["Name"]) });
                // The prefix ends with a separator, so a base of C:\out does not also accept
                // C:\outside\x.
                string basePath = Path.GetFullPath(outputPath);
                string basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
                                        ? basePath
                                        : basePath + Path.DirectorySeparatorChar;
                foreach (var param in fileParams)
                {
                    // Resolves ".." segments and absolute names; for example, with base C:\out the
                    // name "..\x.pdf" resolves to C:\x.pdf, fails the prefix test and is skipped
                    // without error.
                    string targetPath = Path.GetFullPath(Path.Combine(basePath, param.fileStreamName));
                    if (!targetPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // The stored name is still used for the lookup, because
                    // GetFileFromSQLFileStream matches Name exactly; only the write goes to the
                    // resolved targetPath.
                    if (!GetFileFromSQLFileStream(Session, param.objectID, param.fileStreamName, targetPath))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                CDbTools.DelegateException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the tabAttribExtraFiles row whose CodeName is a prefix of fileStreamName and
        /// returns its ObjectID, plus a code chosen from the name's ending. For example,
        /// "ABC.EPL.PDF" with CodeName "ABC" gives fileID 1, and an unlisted ending gives 0. If no
        /// row matches, the SELECT assigns nothing and the InputOutput parameters return the
        /// caller's values unchanged.
        /// </summary>
        public static bool GetParamsForSQLFileStream(CDbSession Session, string fileStreamName, ref Guid objectID, ref int fileID)
        {
            try
            {
                Session.Database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT @objectID = ObjectID, @fileID = CASE " +
                                                                          "WHEN @fileStreamName LIKE '%.EPL.PDF' THEN 1 " +
                                                                          "WHEN @fileStreamName LIKE '%.NCG.TXT' THEN 2 " +
                                                                          "WHEN @fileStreamName LIKE '%.LST.TXT' THEN 4 " +
                                                                          "WHEN @fileStreamName LIKE '%.BIN.VAR' THEN 8 " +
                                                                          "WHEN @fileStreamName LIKE '%.TXT.ABS' THEN 16 " +
                                                                          "WHEN @fileStreamName LIKE '%.EPL.PLT' THEN 32 " +
                                                                          "ELSE 0 " +
                                                                     "END " +
                                  "FROM tabAttribExtraFiles WHERE @fileStreamName LIKE CodeName + '%'";

                SqlParameter paramFileStreamName = new SqlParameter("@fileStreamName", SqlDbType.NVarChar);
                paramFileStreamName.Value = fileStreamName ?? string.Empty;
                cmd.Parameters.Add(paramFileStreamName);

                SqlParameter paramObjectID = new SqlParameter("@objectID", SqlDbType.UniqueIdentifier);
                // InputOutput direction sends the caller's value in, so it comes back unchanged
                // when the SELECT assigns nothing.
                paramObjectID.Direction = ParameterDirection.InputOutput;
                paramObjectID.Value = objectID;
                cmd.Parameters.Add(paramObjectID);

                SqlParameter paramFileID = new SqlParameter("@fileID", SqlDbType.Int);
                paramFileID.Direction = ParameterDirection.InputOutput;
                paramFileID.Value = fileID;
                cmd.Parameters.Add(paramFileID);
                
                cmd.ExecuteNonQuery();

                objectID = (Guid)paramObjectID.Value; 
                fileID = (int)paramFileID.Value;
            }
            catch (Exception ex)
            {
                CDbTools.DelegateException(ex);
                return false;
            }
            finally
            {
                // Disconnect runs in finally, on success and on failure alike.
                Session.Database.Disconnect();
            }
            return true;
        }

        /// <summary>
        /// Creates the FILESTREAM filegroup, a database file named DatabaseName + "_fs", and
        /// tabAttribFileStream, checking the catalog before each step so a repeat call skips parts
        /// that already exist. For example, DatabaseName "Logi" with path D:\fs gives file Logi_fs
        /// with FILENAME 'D:\fs\Logi'.
        /// </summary>
        public static bool CreateSQLFileStream(CDbSession Session, string fileStreamPath, ref string errorMessage)
        {
            try
            {
                Session.Database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT COUNT(*) FROM sys.filegroups WHERE name = 'FileStreamGroup'";
                // A count above zero converts to true, so each step runs only when its object is
                // missing.
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    // The filegroup must exist before the file can be added to it, and both must
                    // exist before the table can use FILESTREAM_ON.
                    cmd.CommandText = "ALTER DATABASE " + QuoteName(Session.DatabaseName) + " ADD FILEGROUP FileStreamGroup " +
                                      "CONTAINS FILESTREAM";
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "SELECT COUNT(*) FROM sys.database_files WHERE name = @name";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, Session.DatabaseName + "_fs"));
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    cmd.CommandText = "ALTER DATABASE " + QuoteName(Session.DatabaseName) + " ADD FILE( NAME = '" + QuoteLiteral(Session.DatabaseName) + "_fs', " +
                                      "FILENAME = '" + QuoteLiteral(Path.Combine(fileStreamPath, Session.DatabaseName)) + "') TO FILEGROUP FileStreamGroup";
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "SELECT COUNT(*) FROM sys.tables WHERE name = 'tabAttribFileStream'";
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    cmd.CommandText = "CREATE TABLE tabAttribFileStream ( " +
								      "    [AttribFileStreamID] [uniqueidentifier] ROWGUIDCOL NOT NULL UNIQUE, " +
								      "    [ObjectID] [uniqueidentifier] NULL, " +
								      "    [Name] [nvarchar](max) NULL, " +
								      "    [Description] [nvarchar](max) NULL, " +
								      "    [FileStream] VARBINARY(MAX) FILESTREAM NULL, " +
								      "    [Size] [int] NULL, " +
								      "    [FileID] [int] NULL, " +
								      "    [Revision] [int] NULL, " +
							          " CONSTRAINT [PK_tabAttribFileStream] PRIMARY KEY NONCLUSTERED " +
                                      "( " +
                                      "    [AttribFileStreamID] ASC " +
                                      ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " +
                                      ") ON [PRIMARY] FILESTREAM_ON FileStreamGroup";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Keeps the text before the first carriage return, for example "X failed\r\nmore"
                // becomes "X failed". A message with no \r, or one that starts with \r, is
                // returned whole.
                errorMessage = ex.Message.IndexOf('\r') > 0 ? ex.Message.Substring(0, ex.Message.IndexOf('\r')) : ex.Message;
                return false;
            }
            finally
            {
                Session.Database.Disconnect();
            }
            return true;
        }

        /// <summary>
        /// Removes the objects in the reverse order of CreateSQLFileStream (table, then file, then
        /// filegroup), since the filegroup cannot be removed while it still holds a file. Each step
        /// runs only if its object exists.
        /// </summary>
        public static bool DeleteSQLFileStream(CDbSession Session)
        {
            try
            {
                Session.Database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT COUNT(*) FROM sys.tables WHERE name = 'tabAttribFileStream'";
                if (Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    cmd.CommandText = "DROP TABLE tabAttribFileStream";
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "SELECT COUNT(*) FROM sys.database_files WHERE name = @name";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, Session.DatabaseName + "_fs"));
                if (Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    cmd.CommandText = "ALTER DATABASE " + QuoteName(Session.DatabaseName) + " REMOVE FILE " + QuoteName(Session.DatabaseName + "_fs");
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "SELECT COUNT(*) FROM sys.filegroups WHERE name = 'FileStreamGroup'";
                if (Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar())))
                {
                    cmd.CommandText = "ALTER DATABASE " + QuoteName(Session.DatabaseName) + " REMOVE FILEGROUP FileStreamGroup";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                CDbTools.DelegateException(ex);
                return false;
            }
            finally
            {
                Session.Database.Disconnect();
            }
            return true;
        }

        /// <summary>
        /// Kontrolliert, ob das FileStream angelegt ist.
        /// </summary>
        /// <param name="Session"></param>
        /// <returns></returns>
        internal static bool ExistsSQLFileStream(CDbSession Session)
        {
            // Stays false when any of the three objects is missing or when a query throws.
            bool bFileStream = false;

            try
            {
                Session.Database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT COUNT(*) FROM sys.tables WHERE name = 'tabAttribFileStream'";
                // Stops at the first missing object; these are the same three objects that
                // CreateSQLFileStream creates.
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar()))) return bFileStream;

                cmd.CommandText = "SELECT COUNT(*) FROM sys.database_files WHERE name = @name";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, Session.DatabaseName + "_fs"));
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar()))) return bFileStream;

                cmd.CommandText = "SELECT COUNT(*) FROM sys.filegroups WHERE name = 'FileStreamGroup'";
                if (!Convert.ToBoolean(CDbTools.GetSafeInt(cmd.ExecuteScalar()))) return bFileStream;

                bFileStream = true;
            }
            catch (Exception ex)
            {
                CDbTools.DelegateException(ex);
            }
            finally
            {
                Session.Database.Disconnect();
            }
            return bFileStream;
        }
        
        /// <summary>
        /// Returns the directory that holds the FILESTREAM container, or an empty string when
        /// FILESTREAM is not set up or the lookup fails.
        /// </summary>
        public static string GetPathSQLFileStream(CDbSession Session)
        {
            string fileStreamPath = String.Empty;
            if (!Session.Database.ExistsSQLFileStream)
            {
                return fileStreamPath;
            }

            try
            {
                Session.Database.Connect();

                IDbCommand cmd = CDbConnection.NewSqlCommand(Session.Database);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT physical_name FROM sys.database_files WHERE name = @name";
                cmd.Parameters.Add(CDbConnection.NewSqlParameter("@name", SqlDbType.NVarChar, Session.DatabaseName + "_fs"));

                fileStreamPath = CDbTools.GetSafeString(cmd.ExecuteScalar());
                if (!string.IsNullOrEmpty(fileStreamPath))
                {
                    // Cuts off the last path segment. For example, D:\fs\Logi gives D:\fs, while
                    // D:\Logi keeps the backslash after the drive and gives D:\, because the
                    // backslash follows the colon directly. A path with no backslash is returned
                    // unchanged.
                    int pos = fileStreamPath.LastIndexOf('\\');
                    if (pos != -1)
                    {
                        fileStreamPath = pos - 1 != fileStreamPath.LastIndexOf(':') ? fileStreamPath.Substring(0, pos) : fileStreamPath.Substring(0, pos + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                CDbTools.DelegateException(ex);
            }
            finally
            {
                Session.Database.Disconnect();
            }
            return fileStreamPath;
        }
    }
}
