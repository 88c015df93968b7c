using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Data.SqlTypes;
using System.Resources;
using System.Reflection;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
using System.Linq;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// This is the main database class of the AIM database.<br/>
	/// Inherit from <c>CDbConnection</c>.
	/// </summary>
	/// <remarks> 
	/// Il gère les connections à la base de données et les transactions. La classe Database fournie.<br/>
	/// L'utilisation du pattern DataAcces Object. Le principe est de découper les accès aux données du reste de l'application. L'idée est de centraliser toutes les fonctions effectuant des accès à la base de données dans un même composant appelé souvent DAO. 
	/// </remarks>
	public partial class CDatabase : CDbConnection
	{
        #region public CDbSet CreateDBSetFromSource (Type dbSetType, Type dbType, CDbTable table, DataSet sourceDataSet)
        /// <summary>
		/// Create a dbset out of a db table and populate it with the data from the given dataset
		/// </summary>
		/// <param name="dbSetType">Type of the dbset</param>
		/// <param name="dbType">Type of the db</param>
		/// <param name="table">Db table which is used for the structure of the dbset, i.g. table name and collumn names.</param>
		/// <param name="sourceDataSet">Data source for dbset</param>
		/// <returns>New dbset</returns>
		public CDbSet CreateDBSetFromSource(Type dbSetType, Type dbType, CDbTable table, DataSet sourceDataSet)
		{
			// The set starts empty and gets its structure from table; rows are appended below.
			CDbSet dbSet = Session.Database.GetEmptyAttribSet(dbSetType, table);

			// first we must discover the names of all the columns in the dbSet, so we can populate the columns 
			// which we have in the source and leave the others with their defaults
			Type[] types = new Type[] {typeof(CDatabase), typeof(Guid)};														
			// dbType needs an instance constructor (CDatabase, Guid), public or not; otherwise
			// dbConstructor is null and Invoke throws at the first row.
			System.Reflection.ConstructorInfo dbConstructor = dbType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Reflection.CallingConventions.HasThis, types, null);			
			
			// loop all rows in the source dataset
			for (int rowIndex = 0; rowIndex < sourceDataSet.Tables[0].Rows.Count; rowIndex++)
			{
				// a new dummy object of the correspondent dbtype is built and then inserted into the dbSet por population
				CDbTable tblSingelElem = (CDbTable)dbConstructor.Invoke(new object[] {this, Guid.Empty});												
		
				// loop all columns of the source set and so move the data from the dataset into the dbtable
				// we have to double-check if the source set includes columns which are in fact unknown in 
				// the dbtable (other table structure)
				for (int sourceColIndex = 0; sourceColIndex < sourceDataSet.Tables[0].Columns.Count; sourceColIndex++)
				{
					// Source columns unknown to the target table are skipped; target columns
					// missing from the source keep the defaults of the newly built object.
					int targetColIndex = dbSet.DataSet.Tables[table.TableName].Columns.IndexOf(sourceDataSet.Tables[0].Columns[sourceColIndex].ColumnName);
					if (targetColIndex > -1)
					{
						((CDbAttrib)tblSingelElem.DbAttributes[sourceDataSet.Tables[0].Columns[sourceColIndex].ColumnName]).Value = sourceDataSet.Tables[0].Rows[rowIndex][sourceColIndex];
					}
				}

				// finally add row to the set
				dbSet.DataSet.Tables[table.TableName].Rows.Add(tblSingelElem.GetValues(dbSet.DataSet.Tables[table.TableName]));
			}            

			return dbSet;
		}
		#endregion public CDbSet CreateDBSetFromSource (Type dbSetType, Type dbType, CDbTable table, DataSet sourceDataSet)

		#region public CObject GetObject(Guid objectID)
		/// <summary>
		/// Get ObjectID and ObjectName of one object by object ID
		/// </summary>
		/// <param name="objectID">ID of the object</param>
		/// <returns>Object, containing object ID and object name</returns>
		public CObject GetObject(Guid objectID)
		{
			CObjectSet objectSet = new CObjectSet(this, "SELECT ObjectID, ObjectName FROM tabObject WHERE ObjectID='" + objectID + "'");
			objectSet.Populate();
			if (objectSet.Count == 0)
				return (null);
			return (objectSet[0]);
		}
		#endregion public CObject GetObject(Guid objectID)

		#region public CObject GetObject(string objectName)
		/// <summary>
		/// Get ObjectID and ObjectName of one object by object name
		/// </summary>
		/// <param name="objectName">Name of the object</param>
		/// <returns>Object, containing object ID and object name</returns>
		public CObject GetObject(string objectName)
		{
			// Matched with LIKE, so wildcards in objectName act as patterns; when several rows
			// match, the first one returned is used.
			CObjectSet objectSet = new CObjectSet(this, "SELECT ObjectID, ObjectName FROM tabObject WHERE ObjectName LIKE '" + EscapeSqlString(objectName) + "'");
			objectSet.Populate();
			if (objectSet.Count == 0)
				return (null);
			return (objectSet[0]);
		}
		#endregion public CObject GetObject(string objectName)

		#region public CObjectSet GetObjectSet (string sqlCommand)
		/// <summary>
		/// Get set of data by SQL command string.
		/// </summary>
		/// <param name="sqlCommand">SQL command string</param>
		/// <returns>Set of requested data. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CObjectSet GetObjectSet(string sqlCommand)
		{
			CObjectSet objectSet = new CObjectSet(this, sqlCommand);
			objectSet.Populate();
			return objectSet;
		}
		#endregion public CObjectSet GetObjectSet (string sqlCommand)

		#region public CObjectSet GetObjectSet(Int32 topNObjetcs)
		/// <summary>
		/// Get set of top n objects.
		/// </summary>
		/// <param name="topNObjetcs">Number of objects</param>
		/// <returns>Set of requested data. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CObjectSet GetObjectSet(Int32 topNObjetcs)
		{
			CObjectSet objectSet = new CObjectSet(this, topNObjetcs);
			objectSet.Populate();
			return objectSet;
		}
		#endregion public CObjectSet GetObjectSet(Int32 topNObjetcs)

		#region public CObjectSet GetObjectSet(List<Guid> objects)
		public CObjectSet GetObjectSet(List<Guid> objectIDs)
		{
			// Returns null instead of an empty set for a null or empty list, because "IN ()" is
			// not valid SQL.
			if (objectIDs == null || objectIDs.Count == 0) return null;

			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT ObjectID, ObjectName FROM tabObject WHERE ObjectID IN (");
			for (Int32 i=0; i < objectIDs.Count; i++)
			{
				sql.Append("'");
				sql.Append(objectIDs[i]);
				sql.Append("'");
				if ((i + 1) < objectIDs.Count)
					sql.Append(",");
			}
			sql.Append(")");

			CObjectSet objectSet = new CObjectSet(this, sql.ToString());
			objectSet.Populate();
			return objectSet;
		}
		#endregion public CObjectSet GetObjectSet(List<Guid> objects)

		#region public CRelationSet GetRelationSet(Int32 topNObjetcs)
		/// <summary>
		/// Get Set of top n relations
		/// </summary>
		/// <param name="topNObjetcs">Number of relations</param>
		/// <returns>Set of requested data. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetRelationSet(Int32 topNObjetcs)
		{
			CRelationSet relationSet = new CRelationSet(this, topNObjetcs);
			relationSet.Populate();
			return relationSet;
		}
		#endregion public CRelationSet GetRelationSet(Int32 topNObjetcs)

		#region public CRelation GetRelation(string sqlCommand)
		/// <summary>
		/// Get 1 relation via sqlCommand
		/// </summary>
		/// <param name="sqlCommand">SQL Guery</param>
		/// <returns>relation, if just 1 relation exists. Else null.</returns>
		public CRelation GetRelation(string sqlCommand)
		{
			CRelationSet relationSet = GetRelationSet(sqlCommand);
			// Zero or several matches both give null, so a caller cannot tell "missing" from
			// "ambiguous".
			if (relationSet.Count != 1)
				return null;
			return relationSet[0];
		}
		#endregion

		#region public CRelation GetRelation(Guid relationID)
		/// <summary>
		/// Get 1 relation via PrimaryKey
		/// </summary>
		/// <param name="relationID">ID of Relation</param>
		/// <returns>relation, if object exists, null otherwise</returns>
		public CRelation GetRelation(Guid relationID)
		{
			string sqlCommand = "SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation WHERE RelationID='" + relationID + "'";
			return this.GetRelation(sqlCommand);
		}
		#endregion

		#region public CRelationSet GetRelationSet (string sqlCommand)
		public CRelationSet GetRelationSet(Guid objectID, bool filterAchitecturalElements)
		{
            // Without the filter every relation except "Element-Old" is returned; with it only the
            // three listed relation names are returned.
            if (!filterAchitecturalElements)
				return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
									  " WHERE ObjectID='" + objectID + "'" + " and RelationName<>'Element-Old'");
			else
				return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation" +
									  " WHERE ObjectID='" + objectID + "'" +
									  " and (RelationName = 'Element-Element' or RelationName = 'Project-Element'" +
									  " or RelationName = 'Project-Project')");
		}
		/// <summary>
		/// Get set of relations, which have defined objectID as ObjectID
		/// </summary>
		/// <param name="objectID">ObjectID of set</param>
		/// <returns>All relations with requested ObjectID</returns>
		public CRelationSet GetRelationSet(Guid objectID)
		{
            return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
									  " WHERE ObjectID='" + objectID + "'" + " and RelationName<>'Element-Old'");
        }
        /// <summary>
        /// Get set of relations, which have defined objectID as ObjectID,
        /// this method is used because of sort in Update-Project dialog 
        /// </summary>
        /// <param name="objectID">ObjectID of set</param>
        /// <returns>All relations with requested ObjectID</returns>
        public CRelationSet  GetUpdPrjRelationSet(Guid objectID)
        {
            // Left join so relations without an element row are still returned; they sort by a
            // null Nr.
            return GetRelationSet("SELECT r.* FROM tabRelation r left outer join tabAttribElement e on e.ObjectId=r.RelationObjectId" +
                                  " WHERE r.ObjectID='" + objectID + "'" + " and r.RelationName<>'Element-Old'" +
                                  " order by e.Nr");
        }
		/// <summary>
		/// Get set of relations, which have defined objectID as RelationObjectID
		/// </summary>
		/// <param name="relationobjectID">RelationObjectID of set</param>
		/// <returns>All relations with requested RelationObjectID</returns>
		public CRelationSet GetOppositeRelationSet(Guid relationobjectID)
		{
			return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
								  " WHERE RelationObjectID='" + relationobjectID + "'" + " and RelationName<>'Element-Old'");
		}
		/// <summary>
		/// Get set of all relations, which have defined objectID as RelationObjectID and defined relation name
		/// </summary>
		/// <param name="relationobjectID">RelationObjectID of database object</param>
		/// <param name="relationName">Name of relation</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetOppositeRelationSet(Guid relationobjectID, string relationName)
		{
			return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
								  " WHERE (RelationObjectID='" + relationobjectID + "') AND (RelationName LIKE '" + EscapeSqlString(relationName) + "')");
		}
		/// <summary>
		/// Get set of all relations, which have defined objectID as RelationObjectID and any of the relation names from the string array
		/// </summary>
		/// <param name="relationobjectID">RelationObjectID of database object</param>
		/// <param name="relationNames">Names of relation</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetOppositeRelationSet(Guid relationobjectID, string[] relationNames)
		{
			// relationNames must have at least one entry; an empty array throws on index 0.
			string sql = "SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
						   " WHERE RelationObjectID='" + relationobjectID + "' AND RelationName IN " +
						   "('" + EscapeSqlString(relationNames[0]) + "'";
			for (int i = 1; i < relationNames.Length; i++)
			{
				sql += ", " + "'" + EscapeSqlString(relationNames[i]) + "'";
			}
			sql += ")";
			return GetRelationSet(sql);
		}

		/// <summary>
		/// Get set of all relations, which have defined objectID as objectID and defined relation name
		/// </summary>
		/// <param name="objectID">ObjectID of database object</param>
		/// <param name="relationName">Name of relation</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetRelationSet(Guid objectID, string relationName)
		{
			return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
								  " WHERE (ObjectID='" + objectID + "') AND (RelationName LIKE '" + EscapeSqlString(relationName) + "')");
		}

		/// <summary>
		/// Get set of all relations, which have defined objectID as objectID and any of the relation names from the string array
		/// </summary>
		/// <param name="objectID">ObjectID of database object</param>
		/// <param name="relationNames">Names of relation</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetRelationSet(Guid objectID, string[] relationNames)
		{
			// relationNames must have at least one entry; an empty array throws on index 0.
			string sql = "SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation " +
						   " WHERE ObjectID='" + objectID + "' AND RelationName IN " +
						   "('" + EscapeSqlString(relationNames[0]) + "'";
			for (int i = 1; i < relationNames.Length; i++)
			{
				sql += ", " + "'" + EscapeSqlString(relationNames[i]) + "'";
			}
			sql += ")";
			return GetRelationSet(sql);
		}
		/// <summary>
		/// Get set of relations by objectID, relationObjectID and relationName
		/// </summary>
		/// <param name="objectID">ObjectID of database object</param>
		/// <param name="relationobjectID">RelationObjectID of database object</param>
		/// <param name="relationName">Name of relation</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetRelationSet(Guid objectID, Guid relationobjectID, string relationName)
		{
			return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation" +
								  " WHERE (ObjectID='" + objectID + "') AND (RelationObjectID='" + relationobjectID +
								  "') AND (RelationName LIKE '" + EscapeSqlString(relationName) + "')");
		}

		/// <summary>
		/// Get set of relations by objectID and relationObjectID
		/// </summary>
		/// <param name="objectID">ObjectID of database object</param>
		/// <param name="relationobjectID">RelationObjectID of database object</param>
		/// <returns>Set of requested relations. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CRelationSet GetRelationSet(Guid objectID, Guid relationobjectID)
		{
			return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation" +
								  " WHERE ObjectID='" + objectID + "' AND RelationObjectID='" + relationobjectID + "'" +
                                  " and RelationName<>'Element-Old'");
		}

        public CRelationSet GetRelationSet(List<Guid> objectIDs, string relationName)
		{
			// Null or empty list returns null for the same reason as GetObjectSet(List<Guid>).
			// Unlike the other overloads the name is compared with '=', not LIKE.
			if (objectIDs == null || objectIDs.Count == 0)
				return null;

			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation WHERE ObjectID IN (");
			for (Int32 i = 0; i < objectIDs.Count; i++)
			{
				sql.Append("'");
				sql.Append(objectIDs[i]);
				sql.Append("'");
				if ((i + 1) < objectIDs.Count)
					sql.Append(",");
			}
			sql.Append(") AND RelationName='");
			sql.Append(EscapeSqlString(relationName));
			sql.Append("'");

			CRelationSet result = new CRelationSet(this, sql.ToString());
			result.Populate();
			
			return result;
		}

        public CRelationSet GetRelationSet(System.Guid objectID, string relationName, Guid[] elementTypes)
		{

			// An empty elementTypes array gives "()", which is not valid SQL.
			StringBuilder sqlElemTypes = new StringBuilder();

			sqlElemTypes.Append("(");
			for (int i = 0; i < elementTypes.Length; i++)
			{
				sqlElemTypes.Append("(dbo.tabAttribElement.ElementTyp ='" + elementTypes[i] + "')");
				if ((i + 1) < elementTypes.Length)
					sqlElemTypes.Append(" OR ");
			}
			sqlElemTypes.Append(")");

            return GetRelationSet("SELECT tabRelation.* FROM tabRelation INNER JOIN tabAttribElement " +
					" ON tabRelation.RelationObjectID = tabAttribElement.ObjectID " +
					" WHERE (tabRelation.ObjectID='" + objectID + "') AND " + sqlElemTypes +
					" AND (tabRelation.RelationName LIKE '" + EscapeSqlString(relationName) + "')");
		}

        public CRelationSet GetRelationSet(params string[] relationNames) 
        {
            // With no names the WHERE clause is left empty and the query is invalid.
            StringBuilder sqlSub = new StringBuilder();
            for(int i=0; i < relationNames.Length; i++) 
            {
                sqlSub.Append("(dbo.tabRelation.RelationName LIKE '" + EscapeSqlString(relationNames[i]) + "')");
                if ((i+1) < relationNames.Length)
                    sqlSub.Append(" OR ");
            }
            return GetRelationSet("SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation WHERE " + sqlSub);
        }
        
        public CRelationSet GetRelationSetOrderByTabAttribCSGTreeDefinitionHierarchy(System.Guid objectID, string relationName) 
        {
            // Left join keeps relations without a CSG definition; they sort by a null Hierarchy.
            string sql = "SELECT dbo.tabRelation.* FROM tabRelation LEFT OUTER JOIN " +
                         "dbo.tabAttribCSGTreeDefinition ON dbo.tabRelation.RelationObjectID = dbo.tabAttribCSGTreeDefinition.ObjectID " +
                         "WHERE (dbo.tabRelation.ObjectID='" + objectID + "') AND (dbo.tabRelation.RelationName LIKE '" + EscapeSqlString(relationName) + "')" +
                         "ORDER BY dbo.tabAttribCSGTreeDefinition.Hierarchy ";
            
            return GetRelationSet(sql);
        }

		/// <summary>
		/// Get set of relations via sqlCommand
		/// </summary>
		/// <param name="sqlCommand">SQL Query</param>
		/// <returns>Relations specified in the SQL query</returns>
		public CRelationSet GetRelationSet(string sqlCommand)
		{
			CRelationSet relationSet = new CRelationSet(this, sqlCommand);
			relationSet.Populate();
			return relationSet;
		}
		#endregion

		#region public CAttribDormerioSet GetAttribDormerioSet (string sqlCommand)
		/// <summary>
		/// Get set of data by SQL command string.
		/// </summary>
		/// <param name="sqlCommand">SQL command string</param>
		/// <returns>Set of requested data. Attention: it is not granted that property objectsSet in return set is not null.</returns>
		public CAttribDormerioSet GetAttribDormerioSet(string sqlCommand)
		{
			CAttribDormerioSet attribDormerioSet = new CAttribDormerioSet(this, sqlCommand);
			attribDormerioSet.Populate();
			return attribDormerioSet;
		}
		#endregion public CAttribDormerioSet GetAttribDormerioSet (string sqlCommand)

		/// <summary>
		/// DAO class of trigger
		/// </summary>
		/// <returns>true.</returns>
        public bool TRIGGER_CreateMaterialStringsForElement(ref Dictionary<String, CDbSet> exportSets)
		{

            // Every key used below ("tabAttribElementPrecast", "tabRelation", "tabAttribElement",
            // "tabAttribLeafPrecast", "tabAttribGeneral") must be present, otherwise the indexer
            // throws. A null or empty dictionary does nothing and still returns true.
            if (exportSets != null && exportSets.Count > 0)
            {

                #region reinforcement/quadpack
                List<Guid> childlist = new List<Guid>();
                // Caches material names read from the database for the length of this call, so
                // each material is queried at most once when it is found.
                Dictionary<Guid, String> buf = new Dictionary<Guid, string>();

                Dictionary<int, String> names = new Dictionary<int, string>();

                List<DataSet> lstElements = exportSets["tabAttribElementPrecast"].DataSetList;
                for (int k = 0; k < lstElements.Count; k++)
                {
                    DataTable TabElements = lstElements[k].Tables["tabAttribElementPrecast"];
                    for (int i = 0; i < TabElements.Rows.Count; i++)
                    {
                        DataRow TabElement = TabElements.Rows[i];
                        // Only rows that will be written (added or modified) get a new material
                        // summary; unchanged rows keep their stored value.
                        if (TabElement.RowState == DataRowState.Added || TabElement.RowState == DataRowState.Modified)
                        {
                            Guid ObjectID = CDbTools.GetSafeGuid(TabElement["ObjectID"]);
                            List<DataSet> lstRelations = exportSets["tabRelation"].DataSetList;
                            childlist.Clear();
                            for (int j = 0; j < lstRelations.Count; j++)
                            {
                                DataTable TabRelations = lstRelations[j].Tables["tabRelation"];

                                // Children are read only from the pending relation datasets, not
                                // from the database, so relations already stored and not part of
                                // this export are not included.
                                var query = from TabRelation in TabRelations.AsEnumerable()
                                            where ((string)TabRelation["RelationName"] == "Element-Element") && ((Guid)TabRelation["ObjectID"] == ObjectID)
                                            select (Guid)TabRelation["RelationObjectID"];

                                childlist.AddRange(query);
                            }

                            names.Clear();
                            for (int j = 0; j < childlist.Count; j++)
                            {
                                // GetDataRow is indexed directly, so a child without a row in
                                // tabAttribElement fails here, before the tabAttribLeafPrecast
                                // check below.
                                int nr = CDbTools.GetSafeInt(exportSets["tabAttribElement"].GetDataRow(childlist[j])["Nr"]);
                                DataRow TabItem = exportSets["tabAttribLeafPrecast"].GetDataRow(childlist[j]);
                                // Children without a tabAttribLeafPrecast row are skipped entirely
                                // and add no entry; a child with no material, or with material
                                // "Air", still adds an empty name.
                                if (TabItem != null)
                                {
                                    string name = string.Empty;

                                    Guid material_id = CDbTools.GetSafeGuid(TabItem["MaterialID"]);
                                    if (material_id != Guid.Empty)
                                    {
                                        string materialType = CDbTools.GetSafeStringEmpty(TabItem["Material"]);

                                        // A "<PP>" prefix is stripped so that prefixed material
                                        // types fall into the same cases as unprefixed ones, e.g.
                                        // "<PP>Concrete" becomes "Concrete".
                                        if (materialType.StartsWith("<PP>"))
                                            materialType = materialType.Substring(4);

                                        switch (materialType)
                                        {
                                            case "Air":
                                                //Ok, do nothing
                                                break;
                                            case "Concrete":
                                                // The mediator name wins; only a null result falls
                                                // back to the pending tabAttribGeneral row. That row
                                                // is indexed without a null check, unlike the
                                                // default case.
                                                name = MaterialConcreteGradeMediator.GetName(material_id);
                                                if (name == null)
                                                    name = CDbTools.GetSafeStringEmpty(exportSets["tabAttribGeneral"].GetDataRow(material_id)["Name"]);
                                                break;
                                            case "Insulation":
                                                name = MaterialInsulationMaterialMediator.GetName(material_id);
                                                if (name == null)
                                                    name = CDbTools.GetSafeStringEmpty(exportSets["tabAttribGeneral"].GetDataRow(material_id)["Name"]);
                                                break;
                                            case "Brick":
                                                name = MaterialPlacementPatternMediator.GetName(material_id);
                                                if (name == null)
                                                    name = CDbTools.GetSafeStringEmpty(exportSets["tabAttribGeneral"].GetDataRow(material_id)["Name"]);
                                                break;
                                            default:
                                                // Lookup order for other materials: pending export
                                                // rows first, then the per-call cache, then the
                                                // database. Only database hits are cached; a miss
                                                // leaves the name empty and is queried again for the
                                                // next child.
                                                DataRow tabRow = exportSets["tabAttribGeneral"].GetDataRow(material_id);
                                                if (tabRow != null)
                                                {
                                                    name = CDbTools.GetSafeStringEmpty(tabRow["Name"]);
                                                }
                                                else
                                                {
                                                    if (buf.ContainsKey(material_id))
                                                    {
                                                        name = buf[material_id];
                                                    }
                                                    else
                                                    {
                                                        CAttribGeneral row = GetAttribGeneral(material_id);
                                                        if (row != null)
                                                        {
                                                            name = row.Name;
                                                            buf.Add(material_id, name);
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }

                                    // Keyed by the child's Nr; two children with the same Nr make
                                    // Dictionary.Add throw. A child whose Nr is missing is read as
                                    // whatever GetSafeInt returns for it.
                                    names.Add(nr, name);
                                }
                            }

                            // When no child contributes, the Material column is left as it was
                            // rather than cleared.
                            if (names.Count > 0)
                            {
                                TabElement["Material"] = ConcatenateNames(names);
                            }
                        }
                    }
                }
                #endregion
            }

            return true;
        }

        /// <summary>
        /// DAO class of trigger
        /// </summary>
        /// <returns>true.</returns>
        public bool TRIGGER_CreateReinforcementTypeStringsForElement(ref Dictionary<String, CDbSet> exportSets)
        {
            // Needs "tabAttribElementPrecast", "tabRelation" and "tabAttribReinforcementResults"
            // in exportSets. A null or empty dictionary does nothing and returns true.
            if (exportSets != null && exportSets.Count > 0)
            {
                #region reinforcement/quadpack

                List<Guid> childlist = new List<Guid>();
                Dictionary<int, String> names = new Dictionary<int, String>();

                List<DataSet> lstElements = exportSets["tabAttribElementPrecast"].DataSetList;
                for (int k = 0; k < lstElements.Count; k++)
                {
                    DataTable TabElements = lstElements[k].Tables["tabAttribElementPrecast"];

                    for (int i = 0; i < TabElements.Rows.Count; i++)
                    {
                        DataRow TabElement = TabElements.Rows[i];
                        if (TabElement.RowState == DataRowState.Added || TabElement.RowState == DataRowState.Modified)
                        {
                            Guid ObjectID = CDbTools.GetSafeGuid(TabElement["ObjectID"]);
                            List<DataSet> lstRelations = exportSets["tabRelation"].DataSetList;
                            childlist.Clear();
                            for (int j = 0; j < lstRelations.Count; j++)
                            {
                                DataTable TabRelations = lstRelations[j].Tables["tabRelation"];

                                var query = from TabRelation in TabRelations.AsEnumerable()
                                            where ((string)TabRelation["RelationName"] == "Element-Element") && ((Guid)TabRelation["ObjectID"] == ObjectID)
                                            select (Guid)TabRelation["RelationObjectID"];

                                childlist.AddRange(query);
                            }

                            names.Clear();
                            for (int j = 0; j < childlist.Count; j++)
                            {
                                #region Get ResultTyps By ReinforcementLayer
                                List<String> lstReinforcementTyps = new List<String>();
                                List<DataSet> lstReinforcementResults = exportSets["tabAttribReinforcementResults"].DataSetList;
                                for (int h = 0; h < lstReinforcementResults.Count; h++)
                                {
                                    DataTable TabReinforcementResults = lstReinforcementResults[h].Tables["tabAttribReinforcementResults"];

                                    var querytype = from TabReinforcementResult in TabReinforcementResults.AsEnumerable()
                                                    where (Guid)TabReinforcementResult["ObjectID"] == childlist[j]
                                                    orderby (short)TabReinforcementResult["ReinforcementLayer"]
                                                    select CDbTools.GetSafeStringEmpty(TabReinforcementResult["ReinforcementType"]);


                                    lstReinforcementTyps.AddRange(querytype);
                                }
                                string TypeBuffer = string.Empty;
                                switch (lstReinforcementTyps.Count)
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        TypeBuffer = lstReinforcementTyps[0];
                                        break;
                                    case 2:
                                        // Results are ordered by ReinforcementLayer within each
                                        // dataset only, so with several datasets the order follows
                                        // the dataset list first. Example: layers 1 and 2 of types
                                        // "A" and "B" give "A | B".
                                        TypeBuffer = lstReinforcementTyps[0] + " | " + lstReinforcementTyps[1];
                                        break;
                                    default:
                                        // More than two reinforcement results for one child throw
                                        // here, so the whole trigger fails rather than truncating
                                        // the list; a child with none contributes an empty string.
                                        throw new InvalidEnumArgumentException();
                                }
                                #endregion

                                // Keyed by the child's position in childlist, not by its Nr, so
                                // ConcatenateNames keeps the order in which relations were found.
                                names.Add(j, TypeBuffer);
                            }

                            // Any element with at least one child gets a value, even when every
                            // entry is empty; e.g. two children without results give ", ".
                            if (names.Count > 0)
                            {
                                TabElement["ReinforcementType"] = ConcatenateNames(names);
                            }
                        }
                    }
                }
                #endregion
            }
            return true;
        }

        #region public bool InsertFilesToSQLFileStream (CDbSet attribExtraFiles)
        /// <summary>
        /// Iterate through the CDbSet attribExtraFiles for new and modified files.
        /// Insert each of them automaticly (through trigger with DML event statement) into the column RawData of the 
        /// table tabFileData using the methode InsertFileToSQLFileStream().
        /// </summary>
        /// <param name="attribExtraFiles">a reference to the CDbSet object for tabAttribExtraFiles used for trigger</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool InsertFilesToSQLFileStream(CDbSet attribExtraFiles)
        {
            bool result = true;
            DataTable attribExtraFilesAddedOrModified = null;

            // loop through all datasets in CDbSet
            for (int i = 0; i < attribExtraFiles.DataSetList.Count; i++)
            {
                attribExtraFilesAddedOrModified = null;

                // skip datasets without rows
                if (attribExtraFiles.DataSetList[i].Tables[attribExtraFiles.TableName].Rows.Count > 0)
                {
                    // check if the expectedRowState contains some added or modified rows
                    if (attribExtraFiles.DataSetList[i].HasChanges(DataRowState.Added | DataRowState.Modified))
                    {
                        // collect the added or modified rows
                        attribExtraFilesAddedOrModified = attribExtraFiles.DataSetList[i].Tables[attribExtraFiles.TableName].GetChanges(DataRowState.Added | DataRowState.Modified);
                    }

                    // if table set is not empty with added or modified rows
                    if (attribExtraFilesAddedOrModified != null)
                    {
                        // iterate through all the rows with changes
                        foreach (DataRow row in attribExtraFilesAddedOrModified.Rows)
                        {
                            // try to find the preferred filetype
                            System.ComponentModel.EnumConverter converter = new System.ComponentModel.EnumConverter(typeof(CFileExtend.FileExtendType));
                            // Every FileExtendType value is tried for each changed row; a new
                            // CAttribExtraFiles and CFileExtend is built for every type.
                            TypeConverter.StandardValuesCollection values = converter.GetStandardValues(null);

                            // iterate through all file types
                            foreach (CFileExtend.FileExtendType type in values)
                            {
                                CAttribExtraFiles attribExtraFile = new CAttribExtraFiles(this, row, true);
                                CFileExtend fileExtend = new CFileExtend(attribExtraFile, Session.PathForTemporaryFiles, null);

                                // try to find the file with CFileExtend.FileExtendPath.eFE_EXTERNALPATH
                                Int32 count = fileExtend.GetCountFileName(type, CFileExtend.FileExtendPath.eFE_EXTERNALPATH);
                                string fileExternName = fileExtend.GetFileName(type, CFileExtend.FileExtendPath.eFE_EXTERNALPATH);

                                // A single unindexed file takes priority; the indexed names
                                // 0..count-1 are tried only when it does not exist, and indexed
                                // files that are missing are skipped.
                                if (System.IO.File.Exists(fileExternName))
                                {
                                    // remove the temporary path from the file name to persist it in the database
                                    string persister = fileExternName.Replace(Session.PathForTemporaryFiles, string.Empty);

                                    result &= CSQLFileStream.InsertFileToSQLFileStream(Session, attribExtraFile.ObjectID, fileExternName, persister, (int)type);
                                }
                                else
                                {
                                    // no file none or more than one found, iterate count and save files if exists
                                    for (int j = 0; j < count; j++)
                                    {
                                        // try to find the file with CFileExtend.FileExtendPath.eFE_EXTERNALPATH and index
                                        fileExternName = fileExtend.GetFileNameIndex(type, CFileExtend.FileExtendPath.eFE_EXTERNALPATH, j);

                                        if (System.IO.File.Exists(fileExternName))
                                        {
                                            string persister = fileExternName.Replace(Session.PathForTemporaryFiles, string.Empty);

                                            result &= CSQLFileStream.InsertFileToSQLFileStream(Session, attribExtraFile.ObjectID, fileExternName, persister, (int)type);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }
        #endregion public bool InsertFilesToSQLFileStream (CDbSet attribExtraFiles)

        private string ConcatenateNames(Dictionary<int, string> names)
        {
            // Keys are sorted so the output follows the key order and not the insertion order. The
            // separator goes before every entry except the first, e.g. {2:"B",1:"A",3:""} gives
            // "A, B, ".
            int[] keys = names.Keys.ToArray();
            Array.Sort(keys);
            string prefix = string.Empty;
            string res = string.Empty;
            foreach (var item in keys)
            {
                res += prefix;
                res += names[item];
                if (string.IsNullOrEmpty(prefix))
                    prefix = ", ";
            }

            return res;
        }

        /// <summary>
        /// Doubles single quotes so the value can be placed inside a T-SQL string literal. LIKE
        /// wildcards such as % and _ are left as they are, so callers that use LIKE still match on
        /// patterns.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        #region public bool ExistRelation(Guid parentElementID, string relation1, string relation2, ref Dictionary<String, CDbSet> exportSets)
        public bool ExistRelation(Guid parentElementID, string relation1, string relation2, ref Dictionary<String, CDbSet> exportSets)
        {
            #region fetch object from CDbSet
            // The pending relations are checked first so that relations not yet saved count too.
            // Only the first dataset of the set is read here (DataSet, not DataSetList).
            if (exportSets != null && exportSets.Count > 0)
            {
                DataTable TabRelations = exportSets["tabRelation"].DataSet.Tables["tabRelation"];

                var query = from TabRelation in TabRelations.AsEnumerable()
                            where ((Guid)TabRelation["ObjectID"] == parentElementID) && (((string)TabRelation["RelationName"] == relation1) || ((string)TabRelation["RelationName"] == relation2))
                            select (Guid)TabRelation["ObjectID"];

                List<Guid> pos = new List<Guid>();
                pos= query.ToList<Guid>();

                if (pos.Count > 0)
                {
                    return true; 
                }
            }
            #endregion

            // Falls back to the database when nothing pending matches; relation names are matched
            // with LIKE, so wildcards in them act as patterns.
            string sql = "SELECT RelationID, ObjectID, RelationObjectID, RelationName FROM tabRelation" +
                            " WHERE (ObjectID='" + parentElementID + "') AND ((RelationName LIKE '" + EscapeSqlString(relation1) + "') OR (RelationName LIKE '" + EscapeSqlString(relation2) + "') )";
            CRelationSet childSet = new CRelationSet(this, sql);
            childSet.Populate();

            return childSet.Count > 0;
        }
        #endregion


        #region public CAttribConstObjInstObjSet GetElementMaterialElementSet(Guid objectID, Guid materialType)
        /// <summary>
        /// Get the Set of ConstObjInstObj objects for a material element of a given type
        /// </summary>
        /// <param name="objectID">the element</param>
        /// <param name="materialType">the element material type</param>
        /// <returns></returns>
        public CAttribConstObjInstObjSet GetElementMaterialElementSet(Guid objectID, Guid materialType)
        {            
            CAttribConstObjInstObjSet coios = new CAttribConstObjInstObjSet(this,
                    "SELECT tabAttribConstObjInstObj.* \r\n                                    FROM tabAttribConstObjInstObj INNER JOIN tabAttribMaterialElement \r\n                                    ON tabAttribConstObjInstObj.ConstantObjectID = tabAttribMaterialElement.ObjectID\r\n" +
                                           "                                    WHERE (tabAttribConstObjInstObj.ObjectID='" + objectID + "') AND " +
										   "(tabAttribMaterialElement.MaterialElementType='" + materialType + "') AND " +
                                           "(tabAttribConstObjInstObj.RelationType = 'Element-MaterialElement')");
            coios.Populate();

            return coios;
        }
        #endregion public CAttribConstObjInstObjSet GetElementMaterialElementSet(Guid objectID, Guid materialType)

        #region public CAttribConstObjInstObj GetElementMaterialElement(Guid objectID, Guid materialID)
        /// <summary>
        /// Get the ConstObjInstObj object for a element and material
        /// </summary>
        /// <param name="objectID">the element</param>
        /// <param name="materialID">Material ID</param>
        /// <returns>AttribConstObjInstObj for Element and Material</returns>
        public CAttribConstObjInstObj GetElementMaterialElement(Guid objectID, Guid materialID)
        {
            CAttribConstObjInstObjSet coios = new CAttribConstObjInstObjSet(this,
                   "SELECT tabAttribConstObjInstObj.*\r\n                         from  tabAttribConstObjInstObj \r\n" +
                                          "                         WHERE (tabAttribConstObjInstObj.ObjectID='" + objectID + "') AND " +
                                          "(tabAttribConstObjInstObj.ConstantObjectID='" + materialID + "')");
            coios.Populate();

            // Zero or several matches both give null.
            if (coios.Count == 1)
            {
                return coios[0];
            }
            return null;
        }
        #endregion public CAttribConstObjInstObj GetElementMaterialElement(Guid objectID, Guid materialID) 

        #region AttribGeometry3D
        /// <summary>
        /// Get geometry set of the object with three dimensional body data
        /// </summary>
        /// <param name="elementObjectID">object which geometry data should be found</param>
        /// <returns>Geometry3DSet containing all 3d data of given object <c>Geometry3D</c></returns>
        public CAttribGeometry3DSet GetElementGeometry3DSet(System.Guid elementObjectID)
        {            
            // Excludes the geometry type that GetElementPathGeometry3DSet selects, so the two
            // methods split an element's geometry into body and path sets.
            CAttribGeometry3DSet geometry3DSetOutput = new CAttribGeometry3DSet(this,
                "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation \r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabAttribGeometry3D.GeometryType <> 'D0188DB3-DF05-48B7-A200-F10D5D964276' AND\r\n                                                                       tabRelation.RelationName = 'Element-Geometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + elementObjectID + "'");
            geometry3DSetOutput.Populate();

            return geometry3DSetOutput;
        }
        #endregion

        #region AttribGeometry3D
        /// <summary>
        /// Get geometry set of the object with three dimensional path data
        /// </summary>
        /// <param name="elementObjectID">object which geometry data should be found</param>
        /// <returns>Geometry3DSet containing all 3d data of given object <c>Geometry3D</c></returns>
        public CAttribGeometry3DSet GetElementPathGeometry3DSet(System.Guid elementObjectID)
        {
            CAttribGeometry3DSet geometry3DSetOutput = new CAttribGeometry3DSet(this,
                "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation \r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabAttribGeometry3D.GeometryType = 'D0188DB3-DF05-48B7-A200-F10D5D964276' AND\r\n                                                                       tabRelation.RelationName = 'Element-Geometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + elementObjectID + "'");
            geometry3DSetOutput.Populate();
            return geometry3DSetOutput;
        }
        #endregion

        #region AttribGeometry3D
        /// <summary>
        /// Get geometry set of the object with three dimensional body data
        /// </summary>
        /// <param name="operationObjectID">object which geometry data should be found</param>
        /// <returns>Geometry3DSet containing all 3d data of given object <c>Geometry3D</c></returns>
        public CAttribGeometry3DSet GetOperationGeometry3DSet(System.Guid operationObjectID)
        {
            // Same split as for elements, for operations, using their own path geometry type.
            CAttribGeometry3DSet geometry3DSetOutput = new CAttribGeometry3DSet(this,
                "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation \r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabAttribGeometry3D.GeometryType <> '03B9AB98-F234-410C-B300-20B9EE6AA3DE' AND\r\n                                                                       tabRelation.RelationName = 'Operation-Geometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + operationObjectID + "'");
            geometry3DSetOutput.Populate();

            return geometry3DSetOutput;
        }
        #endregion

        #region AttribGeometry3D
        /// <summary>
        /// Get geometry set of the object with three dimensional path data
        /// </summary>
        /// <param name="elementObjectID">object which geometry data should be found</param>
        /// <returns>Geometry3DSet containing all 3d data of given object <c>Geometry3D</c></returns>
        public CAttribGeometry3DSet GetOperationPathGeometry3DSet(System.Guid elementObjectID)
        {
            CAttribGeometry3DSet geometry3DSetOutput = new CAttribGeometry3DSet(this,
                "SELECT tabAttribGeometry3D.* \r\n                                                                       FROM tabAttribGeometry3D INNER JOIN tabRelation \r\n                                                                       ON \r\n                                                                       tabAttribGeometry3D.ObjectID = tabRelation.RelationObjectID \r\n                                                                       WHERE \r\n                                                                       tabAttribGeometry3D.GeometryType = '03B9AB98-F234-410C-B300-20B9EE6AA3DE' AND\r\n                                                                       tabRelation.RelationName = 'Operation-Geometry3D' AND\r\n                                                                       tabRelation.ObjectID='" + elementObjectID + "'");
            geometry3DSetOutput.Populate();

            return geometry3DSetOutput;
        }
        #endregion
	}
}
