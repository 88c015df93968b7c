/*
 * Reads attribute, phase, user and free-attribute records for the database class: most methods put
 * a SQL command into a typed set object, call Populate on it, and return either the set or one row
 * from it. String arguments are placed inside quoted SQL literals through EscapeSqlText, and Guid
 * arguments are added as their text form. Two lookups first search export sets the caller has
 * already loaded in memory. The reflection-based methods take the set's Type and pass an ID list
 * as a table-valued parameter of type [dbo].[TVP_IDs]. CreateUser writes its three records inside
 * one transaction and then reads the user back by account.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;


using Dormebex.Talrinix.Logistics.DbTools;
using Newtonsoft.Json;


namespace Dormebex.Talrinix.Logistics.DbCore
{
    public partial class CDatabase : CDbConnection
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil. A null input returns null, and C# concatenation turns that into
        /// an empty string, so the literal becomes ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds the ObjectID of the index-th element (counting from zero) that belongs to the
        /// given Dormerio GUID and ID, element type and division. When exportSets holds any entry,
        /// the search runs only over the in-memory tables; otherwise it asks the database through
        /// the four-argument overload.
        /// </summary>
        public Guid GetElementSetByDormerioGUID(ref Dictionary<string, CDbSet> exportSets, Guid Dormerio_GUID, Int64 Dormerio_ID, Guid typGuid, Guid DivisionID, int index)
        {
            Guid retValue = Guid.Empty;
            if (exportSets.Count > 0)
            {
                try
                {
                    // Joins the two exported tables on their ObjectID cells. These are boxed
                    // objects, and Guid compares boxed values by content, so equal IDs match. The
                    // filter casts cells directly, so a DBNull or a missing table key throws, and
                    // the catch below then returns Guid.Empty.
                    var enumerable = exportSets["tabAttribDormerio"].DataSet.Tables["tabAttribDormerio"].AsEnumerable()
                                    .Join(exportSets["tabAttribElement"].DataSet.Tables["tabAttribElement"].AsEnumerable(),
                                          AttribDormerio => AttribDormerio["ObjectID"],
                                          AttribElement => AttribElement["ObjectID"],
                                          (AttribDormerio, AttribElement) =>
                                                   new
                                                   {
                                                       AttribDormerio,
                                                       AttribElement,
                                                   }).Where(a => (Guid)a.AttribElement["ElementTyp"] == typGuid && (Guid)a.AttribElement["DivisionID"] == DivisionID
                                                                  && (Guid)a.AttribDormerio["Dormerio_GUID"] == Dormerio_GUID && (Int64)a.AttribDormerio["Dormerio_ID"] == Dormerio_ID)
                                                             .Select(js => new
                                                             {
                                                                 ObjectID = js.AttribDormerio["ObjectID"],
                                                             });

                    int i = 0;
                    // Walks the matches in order and stops at position index. For example, with
                    // three matches and index 1, the second ObjectID is returned. If index is past
                    // the last match, retValue stays Guid.Empty.
                    foreach (var r in enumerable)
                    {
                        if (index == i)
                        {
                            retValue = (Guid)r.ObjectID;
                            break;
                        }
                        i++;
                    }
                    if (retValue != Guid.Empty)
                    {
                        return retValue;
                    }
                }
                catch
                {
                    // Any failure in the in-memory path, such as a missing "tabAttribDormerio" key
                    // or an invalid cast, yields Guid.Empty. The database overload is not tried in
                    // that case.
                    retValue = Guid.Empty;
                }
            }
            else
            {
                CElementSet cs = GetElementSetByDormerioGUID(Dormerio_GUID, Dormerio_ID, typGuid, DivisionID);
                // The index is checked against the row count before the row is read, so an index
                // at or past the end gives Guid.Empty.
                if (cs.Count > 0 && index < cs.Count)
                {
                    retValue = CDbTools.GetSafeGuid(cs.DataSet.Tables[0].Rows[index]["ObjectID"]);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the ObjectID of the first in-memory material surface whose diffuse color and
        /// transparency both equal the arguments. Nothing is looked up in the database: if
        /// exportSets is empty, if nothing matches, or if anything throws, the result is
        /// Guid.Empty.
        /// </summary>
        public Guid GetMaterialSurface(ref Dictionary<string, CDbSet> exportSets, Int32 diffuseColor, Byte transparency)
        {
            Guid retValue = Guid.Empty;
            if (exportSets.Count > 0)
            {
                try
                {
                    var r = exportSets["tabAttribMaterialSurface"].DataSet.Tables["tabAttribMaterialSurface"].AsEnumerable()
                               .Where(AttribMaterialSurface => CDbTools.GetSafeInt(AttribMaterialSurface["DiffuseColor"]) == diffuseColor && CDbTools.GetSafeByte(AttribMaterialSurface["Transparency"]) == transparency)
                         .Select(AttribMaterialSurface => new
                         {
                             ObjectID = AttribMaterialSurface["ObjectID"],
                         });

                    // Only the first match is used. When several surfaces share the same color and
                    // transparency, their order in the DataTable decides which one is returned.
                    foreach (var s in r)
                    {
                        retValue = (Guid)s.ObjectID;
                        break;
                    }

                }
                catch(Exception)
                {
                    retValue = Guid.Empty;
                }
            }
            return retValue;
        }

        public CElementSet GetAllChildElements(Guid parentobjectID)
        {
            return CStoredProcedures.GetAllChildElements(this, parentobjectID);
        }

        /// <summary>
        /// Loads the viewElement rows of every element whose LogParentID equals the argument, and
        /// adds the Nr column from tabAttribElement to each row. The Guid is written in its default
        /// hyphenated text form, which SQL Server compares against the uniqueidentifier column.
        /// </summary>
        public CElementSet GetLogParentChildElements(Guid LogParentID)
        {
            CElementSet retValue = new CElementSet(this,
                                                          String.Concat("SELECT viewElement.*, tabAttribElement.Nr ",
                                                                        "FROM tabAttribElement INNER JOIN ",
                                                                        "viewElement ON tabAttribElement.ObjectID = viewElement.ObjectID ",
                                                                        "WHERE     (tabAttribElement.LogParentID = '",
                                                                        LogParentID.ToString(), "')"));
            retValue.Populate();
            return retValue;
        }

        public CAttribPictureSet GetAllChildPictures(Guid parentobjectID)
        {
            return CStoredProcedures.GetAllChildPictures(this, parentobjectID);
        }

        /// <summary>
        /// Passes null as the second argument of the stored-procedure helper and forwards the
        /// caller's schema name.
        /// </summary>
        public CElementSet GetAllChildElementsUDT(Guid divisionID, Guid disciplineID, String schema)
        {
            return CStoredProcedures.GetAllChildElementsUDT(this, null, divisionID, disciplineID, schema);
        }

        /// <summary>
        /// Same call as the overload above, with the schema fixed to "dbo".
        /// </summary>
        public CElementSet GetAllChildElementsUDT(Guid divisionID, Guid disciplineID)
        {
            return CStoredProcedures.GetAllChildElementsUDT(this, null, divisionID, disciplineID, "dbo");
        }

        public CAttribPictureSet GetAllChildPicturesUDT(List<Guid> availableIDs, Guid divisionID, Guid disciplineID, String schema)
        {
            return CStoredProcedures.GetAllChildPicturesUDT(this, availableIDs, null, divisionID, disciplineID, schema);
        }

        /// <summary>
        /// The set is built with the command and Populate is called before it is returned. Every
        /// later *Set(Guid) getter in this file follows this same pattern for its own table.
        /// </summary>
        public CAttribPlanningUnitSet GetAttribPlanningUnitSet(Guid objectID)
        {
            CAttribPlanningUnitSet csRetValue = new CAttribPlanningUnitSet(this, String.Concat("SELECT * FROM tabAttribPlanningUnit WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        public CAttribBedPlateCatSet GetAttribBedPlateCatSet(Guid objectID)
        {
            CAttribBedPlateCatSet csRetValue = new CAttribBedPlateCatSet(this, String.Concat("SELECT * FROM tabAttribBedPlateCat WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }
        /// <summary>
        /// Reads every row of tabAttribBedPlateCat without a filter.
        /// </summary>
        public CAttribBedPlateCatSet GetAttribBedPlateCatSet()
        {
            var csRetValue = new CAttribBedPlateCatSet(this, "SELECT * FROM tabAttribBedPlateCat ");
            csRetValue.Populate();
            return csRetValue;
        }
        /// <summary>
        /// Runs caller-supplied SQL. The text is used as given, so any escaping is left to the
        /// caller.
        /// </summary>
        public CAttribBedPlateCatSet GetAttribBedPlateCatSet(string csSqlCommand)
        {
            var csRetValue = new CAttribBedPlateCatSet(this, csSqlCommand);
            csRetValue.Populate();
            return csRetValue;
        }
        public CAttribAddressSet GetAttribAddressSet()
        {
            CAttribAddressSet csRetValue = new CAttribAddressSet(this, "SELECT * FROM tabAttribAddress ");
            csRetValue.Populate();
            return csRetValue;
        }

        public CAttribGeneralSet GetAttribGeneralSet(Guid objectID)
        {
            CAttribGeneralSet csRetValue = new CAttribGeneralSet(this, String.Concat("SELECT * FROM tabAttribGeneral WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Returns general records of project objects with the given name. The outer join keeps
        /// projects that have no Dormerio row, and the results are sorted by PrecastDataTime
        /// ascending; SQL Server lists NULL values first.
        /// </summary>
        public CAttribGeneralSet GetAttribGeneralOldSet(string Name)
        {
            // The '''' in the C# string reaches SQL as a one-character string holding a quote.
            // Coalescing a NULL UpdateState to that string lets the row pass the NOT IN test,
            // because NOT IN against NULL would give unknown and drop the row. Rows in the
            // UpdFull, UpdDiff or Waiting state are excluded.
            CAttribGeneralSet csRetValue = new CAttribGeneralSet(this, "SELECT g.* FROM tabAttribGeneral g join tabAttribProject p on p.ObjectId=g.ObjectId left outer join tabAttribDormerio a on a.ObjectId=g.ObjectId where g.Name='" + EscapeSqlText(Name) + "' and coalesce(g.UpdateState, '''') not in ('UpdFull', 'UpdDiff', 'Waiting') order by a.PrecastDataTime");
            csRetValue.Populate();
            return csRetValue;
        }
        /// <summary>
        /// Returns general records of valid objects whose tabObject.ObjectName equals the argument,
        /// sorted by Name. Columns from both tables are returned because of SELECT *.
        /// </summary>
        public CAttribGeneralSet GetAttribGeneralSet(String objectName)
        {
            CAttribGeneralSet csRetValue = new CAttribGeneralSet(this, "SELECT * FROM tabAttribGeneral g join tabObject o on g.ObjectID = o.ObjectID WHERE o.ObjectName = '" + EscapeSqlText(objectName) + "' AND g.IsObjectValid=1 ORDER BY g.Name");
            csRetValue.Populate();
            return csRetValue;
        }
        /// <summary>
        /// An empty mandantID means "no mandant filter" and is passed on to the overload above. Any
        /// other value limits the result to objects linked to that mandant.
        /// </summary>
        public CAttribGeneralSet GetAttribGeneralSet(String objectName, Guid mandantID)
        {
            if (mandantID == Guid.Empty)
            {
                return GetAttribGeneralSet(objectName);
            }
            else
            {
                // The LEFT JOIN is followed by WHERE conditions on mandantRel, so objects without
                // a matching 'Mandant-Object' relation are dropped and the query acts as an inner
                // join. Each row also gets the mandant's ID as MandantID. This query has no
                // IsObjectValid filter and no ORDER BY.
                String sqlcmd = String.Format(@"SELECT gen.*, mandantRel.ObjectID AS MandantID 
	                                         FROM tabAttribGeneral gen JOIN tabObject obj ON gen.ObjectID = obj.ObjectID 
	                                        LEFT JOIN tabrelation mandantRel ON mandantRel.RelationObjectID=gen.ObjectID
	                                        WHERE obj.ObjectName ='{0}' 
                                            AND mandantRel.RelationName = 'Mandant-Object' 
                                            AND mandantRel.ObjectID = '{1}'", EscapeSqlText(objectName), mandantID);

                CAttribGeneralSet csRetValue = new CAttribGeneralSet(this, sqlcmd);
                csRetValue.Populate();
                return csRetValue;
            }
        }

        public CAttribGeneralSet GetAttribGeneralSet(List<Guid> objectIDs)
        {
            // A null or empty list returns null rather than an empty set, so callers must check
            // for null.
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return null;
            }
            StringBuilder strg = new StringBuilder();
            strg.Append("SELECT * FROM tabAttribGeneral WHERE ObjectID IN (");
            // Builds a quoted, comma-separated list. For two IDs a and b, the text becomes IN
            // ('a','b'), and the comma is added only between items.
            for (int i = 0; i < objectIDs.Count; i++)
            {
                strg.Append("'" + objectIDs[i] + "'");
                if ((i + 1) < objectIDs.Count)
                {
                    strg.Append(",");
                }
            }
            strg.Append(")");
            CAttribGeneralSet csRetValue = new CAttribGeneralSet(this, strg.ToString());
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Creates an instance of attribSet through its constructor that takes only a CDatabase,
        /// then gives it a command that reads the columns of table for every ObjectID in
        /// elementIds. If the type has no such constructor, GetConstructor returns null and Invoke
        /// throws.
        /// </summary>
        public CDbSet GetAttribSetFromExportTableName(System.Type attribSet, DataTable elementIds, CDbTable table)
        {
            Type[] types = new Type[] { typeof(CDatabase) };
            ConstructorInfo info = attribSet.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, CallingConventions.HasThis, types, null);
            CDbSet Cs = (CDbSet)info.Invoke(new object[] { this });

            // The column list comes from the CDbTable under alias "a", but the FROM clause uses
            // the TableName of the new set, so both must describe the same table. ROWLOCK asks SQL
            // Server for row-level locks while it reads.
            Cs.CommandText = "SELECT " + table.GetAllColumnNamesForSelectCommand("a") + " " +
                          "FROM   " + Cs.TableName + " a WITH (ROWLOCK) INNER JOIN  " +
                          "@TVPIDS t ON a.ObjectID = t.ObjectID ";

            // The DataTable goes to the server as a structured table-valued parameter. Its columns
            // must fit the [dbo].[TVP_IDs] table type, whose ObjectID column is joined in the
            // query.
            SqlParameter param = new SqlParameter("@TVPIDS", SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[dbo].[TVP_IDs]";
            param.Value = elementIds;
            Cs.Populate(param);
            return Cs;
        }

        /// <summary>
        /// Loads rows of attribTableName for objects whose Dormerio_GUID is in the passed ID table.
        /// Rows are kept only for Element objects in divisionID, or for Project objects. The set
        /// type must have a (CDatabase, String) constructor, and it receives the finished command.
        /// </summary>
        public CDbSet GetAttribSetFromTemporaryExportTableName(System.Type attribSet, String attribTableName, DataTable str_with_all_Darwing_UUIDs, String projectID, String divisionID)
        {
            Type[] types = new Type[] { typeof(CDatabase), typeof(String) };
            ConstructorInfo info = attribSet.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, CallingConventions.HasThis, types, null);
            String sqlCmd = String.Empty;
            // The three named tables get their own query shapes because one of them is the table
            // being selected; any other name goes through the generic branch. In every branch the
            // object must have rows in tabObject, tabAttribDormerio and tabAttribElement, because
            // all of them are joined with INNER JOIN.
            if (attribTableName == "tabAttribElement")
            {
                // Here the Element/Project condition sits in WHERE, while the other branches place
                // it in the ON clause of the tabAttribElement join. With inner joins, both
                // placements filter the rows the same way.
                sqlCmd = "SELECT tabAttribElement.* " +
                          "FROM   tabAttribElement INNER JOIN " +
                          "tabObject ON tabObject.ObjectID = tabAttribElement.ObjectID INNER JOIN " +
                          "tabAttribDormerio ON tabAttribElement.ObjectID = dbo.tabAttribDormerio.ObjectID INNER JOIN " +
                          "@TVPIDS t ON tabAttribDormerio.Dormerio_GUID = t.ObjectID " +
                          "WHERE (tabAttribElement.DivisionID = '" + EscapeSqlText(divisionID) + "' AND tabObject.ObjectName = 'Element') " +
                          "   OR (tabObject.ObjectName = 'Project') ";
            }
            else if (attribTableName == "tabAttribDormerio")
            {
                sqlCmd = "SELECT tabAttribDormerio.* " +
                          "FROM   tabAttribDormerio INNER JOIN " +
                          "tabObject ON tabObject.ObjectID = tabAttribDormerio.ObjectID INNER JOIN " +
                          "@TVPIDS t ON tabAttribDormerio.Dormerio_GUID = t.ObjectID INNER JOIN " +
                          "tabAttribElement ON tabAttribDormerio.ObjectID = dbo.tabAttribElement.ObjectID " +
                          "AND ((tabAttribElement.DivisionID = '" + EscapeSqlText(divisionID) + "' AND  tabObject.ObjectName = 'Element') " +
                          "  OR (tabObject.ObjectName = 'Project')) ";
            }
            else if (attribTableName == "tabObject")
            {
                sqlCmd = "SELECT tabObject.* " +
                          "FROM   tabObject INNER JOIN " +
                          "tabAttribDormerio ON tabObject.ObjectID = dbo.tabAttribDormerio.ObjectID INNER JOIN " +
                          "@TVPIDS t ON tabAttribDormerio.Dormerio_GUID = t.ObjectID INNER JOIN " +
                          "tabAttribElement ON tabObject.ObjectID = tabAttribElement.ObjectID " +
                          "AND ((tabAttribElement.DivisionID = '" + EscapeSqlText(divisionID) + "' AND tabObject.ObjectName = 'Element') " +
                          "  OR (tabObject.ObjectName = 'Project')) ";
            }
            else
            {
                // attribTableName is inserted into the SQL as plain text, not as a literal, so it
                // must be a real table name that has an ObjectID column.
                sqlCmd = "SELECT " + attribTableName + ".* " +
                          "FROM   " + attribTableName + " INNER JOIN " +
                          "tabAttribDormerio ON " + attribTableName + ".ObjectID = dbo.tabAttribDormerio.ObjectID INNER JOIN " +
                          "tabObject ON tabObject.ObjectID = tabAttribDormerio.ObjectID INNER JOIN " +
                          "@TVPIDS t ON tabAttribDormerio.Dormerio_GUID = t.ObjectID INNER JOIN " +
                          "tabAttribElement ON " + attribTableName + ".ObjectID = tabAttribElement.ObjectID " +
                          "AND ((tabAttribElement.DivisionID = '" + EscapeSqlText(divisionID) + "' AND tabObject.ObjectName = 'Element') " +
                          "  OR (tabObject.ObjectName = 'Project')) ";
            }
            // Same structured parameter as in GetAttribSetFromExportTableName. Here the IDs are
            // matched against tabAttribDormerio.Dormerio_GUID instead of ObjectID.
            SqlParameter param = new SqlParameter("@TVPIDS", SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[dbo].[TVP_IDs]";
            param.Value = str_with_all_Darwing_UUIDs;

            CDbSet Cs = (CDbSet)info.Invoke(new object[] { this, sqlCmd });
            Cs.Populate(param);
            return Cs;
        }

        /// <summary>
        /// Like GetAttribSetFromExportTableName, but it takes the table name from the CDbTable and
        /// passes the command to the set's (CDatabase, String) constructor instead of assigning
        /// CommandText afterwards.
        /// </summary>
        public CDbSet GetAttribSetForGivenObjectIDs(System.Type attribSet, CDbTable table, DataTable objectIDs)
        {
            Type[] types = new Type[] { typeof(CDatabase), typeof(String) };
            ConstructorInfo info = attribSet.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, CallingConventions.HasThis, types, null);

            String cmd = "SELECT " + table.GetAllColumnNamesForSelectCommand("a") + " " +
                        "FROM " + table.TableName + " a WITH (ROWLOCK) " +
                        "INNER JOIN @TVPIDS t ON t.ObjectID = a.ObjectID";
            SqlParameter param = new SqlParameter("@TVPIDS", SqlDbType.Structured) { Direction = ParameterDirection.Input, TypeName = "[dbo].[TVP_IDs]", Value = objectIDs };
            CDbSet Cs = (CDbSet)info.Invoke(new object[] { this, cmd });
            Cs.Populate(param);
            return Cs;
        }

        /// <summary>
        /// Just use to get structure. Do not use for DataAdapter Commands.
        /// Uses FMTONLY, so no rows are returned.
        /// </summary>
        public CDbSet GetEmptyAttribSet(System.Type attribSet, CDbTable table)
        {
            // Looks for a constructor with the (CDatabase, String) signature. Without one, Invoke
            // throws on the null ConstructorInfo.
            Type[] types = new Type[] { typeof(CDatabase), typeof(String) };
            ConstructorInfo info = attribSet.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, CallingConventions.HasThis, types, null);

            // FMTONLY is a session setting, so turning it OFF at the end of the same batch lets
            // later commands on this connection return rows again.
            String cmd = "SET FMTONLY ON; SELECT " + table.GetAllColumnNamesForSelectCommand("tab") + " " +
                     "FROM   " + table.TableName + " tab ; SET FMTONLY OFF; ";

            CDbSet set = (CDbSet)info.Invoke(new object[] { this, cmd });
            set.Populate();
            return set;
        }

        public CAttribStringAttribSet GetAttribStringAttribSet(Guid objectID)
        {
            CAttribStringAttribSet csRetValue = new CAttribStringAttribSet(this, String.Concat("SELECT * FROM tabAttribStringAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        public CAttribIntAttribSet GetAttribIntAttribSet(Guid objectID)
        {
            CAttribIntAttribSet csRetValue = new CAttribIntAttribSet(this, String.Concat("SELECT * FROM tabAttribIntAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Reads the single integer value bound to one object and free attribute. It returns null
        /// when no binding exists and throws when more than one row matches. The double, datetime
        /// and Guid lookups below follow the same rules.
        /// </summary>
        public CAttribIntAttrib GetAttribIntAttrib(Guid objectID, Guid freeAttribID)
        {
            CAttribIntAttribSet csRetValue = new CAttribIntAttribSet(this, String.Format("SELECT * FROM tabAttribIntAttrib WHERE ObjectID='{0}' AND FreeAttribID='{1}'", objectID, freeAttribID));
            csRetValue.Populate();
            // A second matching row means the one-binding-per-pair rule is broken, so it throws
            // instead of choosing a row.
            if (csRetValue.Count > 1)
            {
                throw (new Exception("Database error. Multiple FreeAttrib-Element bindings"));
            }
            else if (csRetValue.Count == 0)
            {
                return null;
            }
            return csRetValue[0];
        }


        public CAttribDoubleAttribSet GetAttribDoubleAttribSet(Guid objectID)
        {
            CAttribDoubleAttribSet csRetValue = new CAttribDoubleAttribSet(this, String.Concat("SELECT * FROM tabAttribDoubleAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Same single-binding rule as GetAttribIntAttrib, applied to tabAttribDoubleAttrib.
        /// </summary>
        public CAttribDoubleAttrib GetAttribDoubleAttrib(Guid objectID, Guid freeAttribID)
        {
            CAttribDoubleAttribSet csRetValue = new CAttribDoubleAttribSet(this, String.Format("SELECT * FROM tabAttribDoubleAttrib WHERE ObjectID='{0}' AND FreeAttribID='{1}'", objectID, freeAttribID));
            csRetValue.Populate();
            if (csRetValue.Count > 1)
            {
                throw (new Exception("Database error. Multiple FreeAttrib-Element bindings"));
            }
            else if (csRetValue.Count == 0)
            {
                return null;
            }
            return csRetValue[0];
        }

        /// <summary>
        /// Loads the whole tabAttribDoubleAttrib table with no filter.
        /// </summary>
        public CAttribDoubleAttribSet GetAttribDoubleAttribSet()
        {
            CAttribDoubleAttribSet csRetValue = new CAttribDoubleAttribSet(this, "SELECT * FROM tabAttribDoubleAttrib");
            csRetValue.Populate();
            return csRetValue;
        }

        public CAttribDatetimeAttribSet GetAttribDatetimeAttribSet(Guid objectID)
        {
            CAttribDatetimeAttribSet csRetValue = new CAttribDatetimeAttribSet(this, String.Concat("SELECT * FROM tabAttribDatetimeAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Same single-binding rule as GetAttribIntAttrib, applied to datetime values.
        /// </summary>
        public CAttribDatetimeAttrib GetAttribDatetimeAttrib(Guid objectID, Guid freeAttribID)
        {
            CAttribDatetimeAttribSet csRetValue = new CAttribDatetimeAttribSet(this, String.Format("SELECT * FROM tabAttribDatetimeAttrib WHERE ObjectID='{0}' AND FreeAttribID='{1}'", objectID, freeAttribID));
            csRetValue.Populate();
            if (csRetValue.Count > 1)
            {
                throw (new Exception("Database error. Multiple FreeAttrib-Element bindings"));
            }
            else if (csRetValue.Count == 0)
            {
                return null;
            }
            return csRetValue[0];
        }

        public CAttribGuidAttribSet GetAttribGuidAttribSet(Guid objectID)
        {
            CAttribGuidAttribSet csRetValue = new CAttribGuidAttribSet(this, String.Concat("SELECT * FROM tabAttribGuidAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Same single-binding rule as GetAttribIntAttrib, applied to Guid values.
        /// </summary>
        public CAttribGuidAttrib GetAttribGuidAttrib(Guid objectID, Guid freeAttribID)
        {
            CAttribGuidAttribSet csRetValue = new CAttribGuidAttribSet(this, String.Format("SELECT * FROM tabAttribGuidAttrib WHERE ObjectID='{0}' AND FreeAttribID='{1}'", objectID, freeAttribID));
            csRetValue.Populate();
            if (csRetValue.Count > 1)
            {
                throw (new Exception("Database error. Multiple FreeAttrib-Element bindings"));
            }
            else if (csRetValue.Count == 0)
            {
                return null;
            }
            return csRetValue[0];
        }

        public CAttribBinaryAttribSet GetAttribBinaryAttribSet(Guid objectID)
        {
            CAttribBinaryAttribSet csRetValue = new CAttribBinaryAttribSet(this, String.Concat("SELECT * FROM tabAttribBinaryAttrib WHERE ObjectID='", objectID, "'"));
            csRetValue.Populate();
            return csRetValue;
        }

        /// <summary>
        /// Returns the phase record only when exactly one row matches. Unlike the free-attribute
        /// lookups, duplicate rows give null instead of throwing.
        /// </summary>
        public CAttribPhase GetAttribPhase(Guid objectID)
        {
            string sqlCommand = "SELECT * FROM " + "tabAttribPhase" + " WHERE ObjectID='" + objectID.ToString() + "'";
            CAttribPhaseSet attribPhaseSet = new CAttribPhaseSet(this, sqlCommand);
            attribPhaseSet.Populate();
            if (attribPhaseSet.Count == 1)
            {
                return attribPhaseSet[0];
            }
            else
            {
                return null;
            }
        }

        public CAttribPhaseSet GetAttribPhaseSet(string sqlCommand)
        {
            CAttribPhaseSet cs = new CAttribPhaseSet(this, sqlCommand);
            cs.Populate();
            return cs;
        }

        /// <summary>
        /// Exactly one matching row is required; no row or several rows both give null.
        /// </summary>
        public CAttribPhaseElement GetAttribPhaseElement(Guid objectID)
        {
            string sqlCommand = "SELECT * FROM " + "tabAttribPhaseElement" + " WHERE ObjectID='" + objectID.ToString() + "'";
            CAttribPhaseElementSet attribPhaseElementSet = new CAttribPhaseElementSet(this, sqlCommand);
            attribPhaseElementSet.Populate();
            if (attribPhaseElementSet.Count == 1)
            {
                return attribPhaseElementSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the phase elements linked to phaseID through 'PhaseElement-Phase' relations, where
        /// the element is the relation's ObjectID and the phase is its RelationObjectID. Only four
        /// columns are returned, sorted by Progress ascending.
        /// </summary>
        public CAttribPhaseElementSet GetAttribPhaseElementSet(Guid phaseID)
        {
            string sqlCommand = "SELECT tabAttribPhaseElement.AttribPhaseElementID, tabAttribPhaseElement.ObjectID, tabAttribPhaseElement.Progress, tabAttribPhaseElement.Date " +
                                "FROM tabAttribPhaseElement INNER JOIN " +
                                "tabRelation ON tabAttribPhaseElement.ObjectID = tabRelation.ObjectID " +
                                "WHERE " +
                                "(tabRelation.RelationName = N'PhaseElement-Phase') AND " +
                                "(tabRelation.RelationObjectID = '" + phaseID.ToString() + "') " +
                                "ORDER BY tabAttribPhaseElement.Progress";
            CAttribPhaseElementSet attribPhaseElementSet = new CAttribPhaseElementSet(this, sqlCommand);
            attribPhaseElementSet.Populate();
            return attribPhaseElementSet;
        }

        /// <summary>
        /// Sorting by StartDate ascending returns the child phases in order of their start.
        /// </summary>
        public CPhaseSet GetPhaseSet(Guid ParentID)
        {
            string sqlCommand = "SELECT * FROM " + "viewPhase" + " WHERE ParentID='" + ParentID.ToString() + "' ORDER BY StartDate ASC";
            CPhaseSet phaseSet = new CPhaseSet(this, sqlCommand);
            phaseSet.Populate();
            return phaseSet;
        }

        /// <summary>
        /// Returns the first row when several match, unlike GetAttribPhase, which returns null on
        /// duplicates.
        /// </summary>
        public CPhase GetPhase(Guid objectID)
        {
            string sqlCommand = "SELECT * FROM " + "viewPhase" + " WHERE ObjectID='" + objectID.ToString() + "'";
            CPhaseSet phaseSet = new CPhaseSet(this, sqlCommand); ;
            phaseSet.Populate();
            if (phaseSet.Count == 0)
            {
                return null;
            }
            else
            {
                return phaseSet[0];
            }
        }

        /// <summary>
        /// Matches on the view's PhaseID column and has no ORDER BY, so rows come back in the order
        /// the server chooses.
        /// </summary>
        public CPhaseElementSet GetPhaseElementSet(Guid parentPhaseID)
        {
            string sqlCommand = "SELECT * FROM " + "viewPhaseElement" + " WHERE PhaseID='" + parentPhaseID.ToString() + "'";
            CPhaseElementSet phaseElementSet = new CPhaseElementSet(this, sqlCommand);
            phaseElementSet.Populate();
            return phaseElementSet;
        }

        public CPhaseElementSet GetPhaseElementSet(string sqlCommand)
        {
            CPhaseElementSet phaseElementSet = new CPhaseElementSet(this, sqlCommand);
            phaseElementSet.Populate();
            return phaseElementSet;
        }

        /// <summary>
        /// Runs caller-supplied SQL and returns a row only when exactly one comes back.
        /// </summary>
        public CPhaseElement GetPhaseElement(string sqlCommand)
        {
            CPhaseElementSet phaseElementSet = new CPhaseElementSet(this, sqlCommand);
            phaseElementSet.Populate();
            if (phaseElementSet.Count == 1)
            {
                return phaseElementSet[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Counts the elements in the given state, grouped by the ResourceNameID of their element
        /// type. For example, if two elements of types with resource A and one of resource B are in
        /// the state, the result rows are (A, 2) and (B, 1).
        /// </summary>
        public CScheduleSet GetStateScheduleSet(Guid stateID)
        {
            string sqlCommand = "SELECT tabAttribType.ResourceNameID, COUNT(tabAttribType.ResourceNameID) AS Count " +
                                "FROM tabAttribElementState INNER JOIN " +
                                "tabAttribElement ON tabAttribElementState.ObjectID = tabAttribElement.ObjectID INNER JOIN " +
                                "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID " +
                                "WHERE (tabAttribElementState.State = '" + stateID.ToString() + "') " +
                                "GROUP BY tabAttribType.ResourceNameID";
            CScheduleSet scheduleSet = new CScheduleSet(this, sqlCommand);
            scheduleSet.Populate();
            return scheduleSet;
        }

        /// <summary>
        /// String.Concat with a single argument returns that string unchanged, so this is a fixed
        /// query sorted by right type.
        /// </summary>
        public CUserRightSet GetUserRightSet()
        {
            CUserRightSet userRightSet = new CUserRightSet(this, String.Concat("SELECT * FROM viewUserRight ORDER BY UserRightTypeID"));
            userRightSet.Populate();
            return userRightSet;
        }

        public CUserRoleSet GetUserRoleSet()
        {
            CUserRoleSet userRoleSet = new CUserRoleSet(this, String.Concat("SELECT * FROM viewUserRole"));
            userRoleSet.Populate();
            return userRoleSet;
        }

        /// <summary>
        /// Returns the rights granted to one role, sorted by right type.
        /// </summary>
        public CRoleUserRightsSet GetRoleUserRightsSet(Guid userRoleID)
        {
            CRoleUserRightsSet roleUserRightSet = new CRoleUserRightsSet(this, String.Concat("SELECT * FROM viewRoleUserRights WHERE UserRoleID='", userRoleID, "' ORDER BY UserRightTypeID"));
            roleUserRightSet.Populate();
            return roleUserRightSet;
        }

        /// <summary>
        /// Returns valid user objects, joining their name and description from tabAttribGeneral
        /// with all columns of tabAttribUser. A user that lacks a row in any of the three tables is
        /// left out.
        /// </summary>
        public CUserSet GetUserSet()
        {
            string sqlCommand = "SELECT dbo.tabObject.ObjectID, dbo.tabAttribGeneral.Name, dbo.tabAttribGeneral.Description, dbo.tabAttribUser.* " +
                                "FROM    dbo.tabObject INNER JOIN " +
                                "			dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID INNER JOIN " +
                                "			dbo.tabAttribUser ON dbo.tabObject.ObjectID = dbo.tabAttribUser.ObjectID " +
                                "WHERE (dbo.tabObject.ObjectName = N'User') AND (dbo.tabAttribGeneral.IsObjectValid = 1)";

            CUserSet userSet = new CUserSet(this, sqlCommand);
            userSet.Populate();
            return userSet;
        }

        /// <summary>
        /// Adds an Account filter to the query of the overload above. The account text is escaped
        /// before it is placed inside quotes.
        /// </summary>
        public CUserSet GetUserSet(String csAccount)
        {
            string sqlCommand = "SELECT dbo.tabObject.ObjectID, dbo.tabAttribGeneral.Name, dbo.tabAttribGeneral.Description, dbo.tabAttribUser.* " +
                                "FROM    dbo.tabObject INNER JOIN " +
                                "			dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID INNER JOIN " +
                                "			dbo.tabAttribUser ON dbo.tabObject.ObjectID = dbo.tabAttribUser.ObjectID " +
                                "WHERE (dbo.tabObject.ObjectName = N'User') AND (dbo.tabAttribGeneral.IsObjectValid = 1) AND (dbo.tabAttribUser.Account='" + EscapeSqlText(csAccount) + "')";

            CUserSet userSet = new CUserSet(this, sqlCommand);
            userSet.Populate();
            return userSet;
        }

        /// <summary>
        /// Creates a user in one transaction. The general record takes the account as its name and
        /// an empty description, and the user record stores the credentials and role. Afterwards
        /// the user is read back by account.
        /// </summary>
        public CUser CreateUser(String csAccount, String csPassword, Int16 Authentication, Guid UserRoleID)
        {
            try
            {
                this.BeginTransaction();
                CObject csNewObject = new CObject(this, "User");
                CAttribGeneral csNewAttribGeneral = new CAttribGeneral(this, csNewObject.ObjectID, csAccount, "");
                CAttribUser csNewAttribUser = new CAttribUser(this, csNewObject.ObjectID, csAccount, csPassword, Authentication, UserRoleID);

                // The rows are written in the order object, general, user, all inside the open
                // transaction, so Commit makes all three visible together.
                csNewObject.Update();
                csNewAttribGeneral.Update();
                csNewAttribUser.Update();

                this.Commit();
            }
            catch (Exception e)
            {
                // Abort ends the open transaction before the exception is passed to
                // CDbTools.DelegateException. The method then continues to the lookup below.
                this.Abort();
                CDbTools.DelegateException(e);
            }
            // Reads the user back through the same query as GetUserSet, so only a valid user with
            // this account is found. If several match, row 0 is returned.
            return GetUserSet(csAccount)[0];
        }

        /// <summary>
        /// Looks up a valid free attribute by name. The row holds its type's ObjectID and
        /// ResourceNameID, and ParentID comes from a 'FreeAttrib-FreeAttrib' relation, so it is
        /// NULL when no parent relation exists. When several share the name, the first row is
        /// returned, and null is returned when none is found.
        /// </summary>
        public CFreeAttrib GetFreeAttrib(string csName)
        {
            CFreeAttribSet csRetValue = new CFreeAttribSet(this,
                                                                                 "SELECT dbo.tabObject.ObjectID, dbo.tabAttribGeneral.Name, dbo.tabAttribGeneral.Description, dbo.tabAttribType.ObjectID AS Typ, dbo.tabAttribType.ResourceNameID, dbo.tabRelation.ObjectID AS ParentID " +
                                                                                 "FROM dbo.tabObject INNER JOIN " +
                                                                                 "     dbo.tabAttribFreeAttrib ON dbo.tabObject.ObjectID = dbo.tabAttribFreeAttrib.ObjectID INNER JOIN " +
                                                                                 "     dbo.tabAttribType ON dbo.tabAttribFreeAttrib.FreeAttribTyp = dbo.tabAttribType.ObjectID LEFT OUTER JOIN " +
                                                                                 "     dbo.tabRelation ON dbo.tabObject.ObjectID = dbo.tabRelation.RelationObjectID AND dbo.tabRelation.RelationName = N'FreeAttrib-FreeAttrib' LEFT OUTER JOIN " +
                                                                                 "     dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID " +
                                                                                 "WHERE (dbo.tabObject.ObjectName = N'FreeAttrib') AND (dbo.tabAttribGeneral.IsObjectValid = 1) AND (Name='" + EscapeSqlText(csName) + "')");
            csRetValue.Populate();
            if (csRetValue.Count == 0)
            {
                return null;
            }
            return csRetValue[0];
        }
    }
}
