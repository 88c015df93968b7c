/*
 * Loads one level of the project tree for navigation. The constructors build a query from a parent
 * ID and fill a table named Childs right away; ReadElementAt then returns each row's fields and
 * whether the node should be shown as expandable. Populate is blocked, so data is loaded only
 * through Initialize, which can be called again to reload with another parent.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.Views
{
	public class CNavigator3DSet : CDbSet
	{
		#region ctor

		public CNavigator3DSet(CDatabase database, Guid parentID)
			: base(database)
		{
			Initialize(database, parentID, false);
		}

		public CNavigator3DSet(CDatabase database, Guid parentID, bool currentElement)
			: base(database)
		{
			Initialize(database, parentID, currentElement);
		}

		#endregion


		#region public methods

		public void Initialize(CDatabase database, Guid parentID, bool currentElement)
		{

			// With currentElement true, the join forces tabObject.ObjectID to equal parentID, so
			// the query returns the node itself; DISTINCT collapses the rows produced by its
			// several relation rows of any name. Otherwise it returns the objects that parentID
			// points to through Project-Project relations. In both queries, Count is the number of
			// Project-Project relations that start at each row's object, and DrawingNr repeats Nr
			// only for one fixed element type GUID and is NULL for every other type.
			if (currentElement)
			{
				// origninal & show plan view
				CommandText = String.Format(@"SELECT DISTINCT dbo.tabObject.ObjectID AS ObjectID,  dbo.tabAttribGeneral.Name,  
	                   tabAttribType_1.IconID, 
	                   tabAttribType_1.AppFlag,  
                       (SELECT  COUNT(dbo.tabRelation.ObjectID) 
                         FROM dbo.tabRelation  
                         WHERE (dbo.tabRelation.RelationName = N'Project-Project') AND  
                               (dbo.tabRelation.ObjectID = dbo.tabObject.ObjectID)) AS Count,  
                        CASE tabAttribElement_1.ElementTyp WHEN 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b' THEN 
						tabAttribElement_1.Nr ELSE NULL END AS DrawingNr, 
		                tabAttribElement_1.ElementTyp, 
                        tabAttribElement_1.Nr  
                     FROM dbo.tabObject INNER JOIN  
                     dbo.tabRelation AS tabRelation_1 ON dbo.tabObject.ObjectID = tabRelation_1.ObjectID INNER JOIN  
                     dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID INNER JOIN  
                     dbo.tabAttribElement AS tabAttribElement_1 ON dbo.tabObject.ObjectID = tabAttribElement_1.ObjectID INNER JOIN 
                     dbo.tabAttribType AS tabAttribType_1 ON tabAttribElement_1.ElementTyp = tabAttribType_1.ObjectID 
                WHERE (dbo.tabObject.ObjectName = N'Project') AND  
                      --(tabRelation_1.RelationName = N'Project-Project') AND  
                      (tabRelation_1.ObjectID = '{0}')  
                ORDER BY Nr, DrawingNr, Name", parentID);
			}
			else
			{
				// original with currentElementFlag = false
				CommandText = @"SELECT dbo.tabObject.ObjectID AS ObjectID,  " +
				@"dbo.tabAttribGeneral.Name,  " +
				@"tabAttribType_1.IconID,  " +
				@"tabAttribType_1.AppFlag,  " +
				@"(SELECT  COUNT(dbo.tabRelation.ObjectID) " +
				@"FROM dbo.tabRelation  " +
				@"WHERE (dbo.tabRelation.RelationName = N'Project-Project') AND  " +
				@"(dbo.tabRelation.ObjectID = dbo.tabObject.ObjectID)) AS Count,  " +
				@"CASE tabAttribElement_1.ElementTyp WHEN 'd72696e0-6f5e-4883-a54d-f36ccb3b5f3b' THEN tabAttribElement_1.Nr ELSE NULL END AS DrawingNr,  " +
				@"tabAttribElement_1.ElementTyp,  " +
				@"tabAttribElement_1.Nr  " +
				@"FROM dbo.tabObject INNER JOIN  " +
				@"dbo.tabRelation AS tabRelation_1 ON dbo.tabObject.ObjectID = tabRelation_1.RelationObjectID INNER JOIN  " +
				@"dbo.tabAttribGeneral ON dbo.tabObject.ObjectID = dbo.tabAttribGeneral.ObjectID INNER JOIN  " +
				@"dbo.tabAttribElement AS tabAttribElement_1 ON dbo.tabObject.ObjectID = tabAttribElement_1.ObjectID INNER JOIN " +
				@"dbo.tabAttribType AS tabAttribType_1 ON tabAttribElement_1.ElementTyp = tabAttribType_1.ObjectID " +
				@"WHERE (dbo.tabObject.ObjectName = N'Project') AND  " +
				@"(tabRelation_1.RelationName = N'Project-Project') AND  " +
				@"(tabRelation_1.ObjectID = '" + parentID.ToString() + @"')  " +
				@"ORDER BY Nr, DrawingNr, Name";
			}

			// TableName must be set before ReadData, which renames the filled table to it;
			// ReadElementAt looks the table up by this name.
			TableName = "Childs";
			ReadData();
		}

		/// <summary>
		/// Reads the index of the element at.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="objectID">The Object ID.</param>
		/// <param name="name">The name.</param>
		/// <param name="iconName">The icon ID.</param>
		/// <param name="childsCount">The childs count.</param>
		/// <param name="drawingNr">The drawing nr.</param>
		/// <param name="elementType">Type of the element.</param>
		/// <returns>True if the child should be processed.</returns>
		public bool ReadElementAt(
			int index, 
			out Guid objectID, out string name, out string iconName, out int childsCount, out object drawingNr, out Guid elementType)
		{
			// DataTableCollection returns null for a missing name, so a set that was never read
			// (no Session) or whose fill left no table ends here with InvalidOperationException.
			if (DataSet.Tables == null || DataSet.Tables[TableName] == null)
			{
				throw new InvalidOperationException("Not initialized!");
			}

			var table = DataSet.Tables[TableName];
			if (index < 0 || index >= table.Rows.Count)
			{
				throw new IndexOutOfRangeException();
			}

			var row = table.Rows[index];

			objectID = CDbTools.GetSafeGuid(row["ObjectID"]);
			name = CDbTools.GetSafeStringEmpty(row["Name"]);
			iconName = CDbTools.GetSafeStringEmpty(row["IconID"]);
			childsCount = CDbTools.GetSafeInt(row["Count"]);
			// DrawingNr is passed through raw, so callers get DBNull.Value for rows where the CASE
			// yielded NULL.
			drawingNr = row["DrawingNr"];

			elementType = CDbTools.GetSafeGuid(row["ElementTyp"]);
			// The checks run in this order, so Topology, Teilbild and architect parent types are
			// reported as expandable even if IsArchitectObject would also hold for them; other
			// architect objects are not expandable.
			if (elementType == ElementTypes.Topology || elementType == ElementTypes.Teilbild)
			{
				return true;
			}

			if (Database.ElementTypeMediator.IsArchitectParentElement(elementType))
			{
				return true;
			}

			if (elementType.IsArchitectObject())
			{
				return false;
			}

			// For all remaining types, the result depends on whether the Count column holds a
			// value.
			return !CDbTools.IsNull(row["Count"]);
		}

		/// <summary>
		/// Reads the index of the element at.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="objectID">The Object ID.</param>
		/// <param name="name">The name.</param>
		/// <param name="iconName">The icon ID.</param>
		/// <param name="childsCount">The childs count.</param>
		/// <param name="drawingNr">The drawing nr.</param>
		/// <param name="elementType">Type of the element.</param>
		/// <param name="includeElement">if set to <c>true</c> [include element].</param>
		/// <returns>True if the element can be expanded.</returns>
		public bool ReadElementAt(
			int index, 
			out Guid objectID, out string name, out string iconName, out int childsCount, out object drawingNr, out Guid elementType, bool includeElement)
		{
			// Performs the same checks in the same order as the overload above and fills the same
			// outputs for a given index.
			if (DataSet.Tables == null || DataSet.Tables[TableName] == null)
			{
				throw new InvalidOperationException("Not initialized!");
			}

			var table = DataSet.Tables[TableName];
			if (index < 0 || index >= table.Rows.Count)
			{
				throw new IndexOutOfRangeException();
			}

			var row = table.Rows[index];

			objectID = CDbTools.GetSafeGuid(row["ObjectID"]);
			name = CDbTools.GetSafeStringEmpty(row["Name"]);
			iconName = CDbTools.GetSafeStringEmpty(row["IconID"]);
			childsCount = CDbTools.GetSafeInt(row["Count"]);
			drawingNr = row["DrawingNr"];

			elementType = CDbTools.GetSafeGuid(row["ElementTyp"]);
			if (elementType == ElementTypes.Topology || elementType == ElementTypes.Teilbild)
			{
				return true;
			}

			if (Database.ElementTypeMediator.IsArchitectParentElement(elementType))
			{
				return true;
			}

			if (elementType.IsArchitectObject())
			{
				return false;
			}

			return !CDbTools.IsNull(row["Count"]);
		}


		#endregion


		#region overrides

		/// <summary>
		/// Populates this instance.
		/// </summary>
		internal override void Populate()
		{
			// Loading goes through ReadData inside Initialize; the base population path throws
			// here.
			throw new NotSupportedException();
		}


		#endregion


		private void ReadData()
		{
			// Without a Session nothing is read, and the DataSet keeps whatever tables it already
			// had.
			if (Session != null)
			{
				// Clearing old tables first makes a repeated Initialize replace the previous
				// result; otherwise a second table would be added and Tables[0] below would name
				// the wrong one.
				if (DataSet.Tables.Count > 0)
				{
					DataSet.Tables.Clear();
				}

				try
				{
					Database.Connect();

					sqlDataAdapter.SelectCommand = GetSelectCommand();
					TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
					sqlDataAdapter.Fill(DataSet);

					// The first filled table is renamed to TableName so that ReadElementAt finds
					// it under that name.
					DataSet.Tables[0].TableName = TableName;
				}
				catch (Exception err)
				{
					CDbTools.DelegateException(err, "CDbSet.Populate() method failed");
				}
				finally
				{
					// Errors from Disconnect are swallowed, so cleanup never throws from here.
					try 
					{ 
						Database.Disconnect(); 
					}
					catch 
					{ }
				}

			}
		}
	}
}
