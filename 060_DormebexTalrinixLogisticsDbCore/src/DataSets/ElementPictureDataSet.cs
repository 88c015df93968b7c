/*
 * Loads a transform matrix, picture id and optionally element type for each element in a list,
 * plus the pictures of type 3 or 7 they resolve to. It fetches these in one two-statement batch
 * and serves them from dictionaries. The ids reach the server as a table-valued parameter built in
 * the supplied tempTable. GetPictureID and the picture getters load on first use, while GetMatrix
 * and GetElementType throw until a load has succeeded. After loading, the DataSet rows are
 * cleared, so only the dictionaries hold the data.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public class ElementPictureDataSet : CDbSet, IPictureProvider
	{
		/// <summary>
		/// Read only when a load runs; entries added to this list before then are included.
		/// </summary>
		List<Guid> elements = null;
		DataTable tempTable = null;
		bool initialized = false;
		bool includesElementType = false;

		/// <summary>
		/// matrixes, pictureIDs and elementTypeIDs are keyed by element id; pictures is keyed by
		/// picture object id.
		/// </summary>
		Dictionary<Guid, byte[]> matrixes = null;
		Dictionary<Guid, Guid> pictureIDs = null;
		Dictionary<Guid, BytePoly> pictures = null;
		Dictionary<Guid, Guid> elementTypeIDs = null;

		public bool IsInitialized { get { return this.initialized; } }

		public ElementPictureDataSet(CDatabase database, DataTable tempTable, List<Guid> elements) : this(database, tempTable, elements, false) { }
		/// <summary>
		/// tempTable must take one value per row and match the server table type
		/// dbo.tempObjectNameTable.
		/// </summary>
		public ElementPictureDataSet(CDatabase database, DataTable tempTable, List<Guid> elements, bool withElementType) : base(database) 
		{
			this.elements = elements;
			this.tempTable = tempTable;
			this.includesElementType = withElementType;
		}

		public CMatrix GetMatrix(Guid elementID)
		{
			if (this.initialized == false) { throw new InvalidOperationException("Use GetElement from LogisticsDataBound!"); }
			if (matrixes != null && matrixes.Count > 0)
			{
				byte[] data = null;
				// Builds a new CMatrix from the stored bytes on each call; returns null for an
				// element that was not loaded.
				if (matrixes.TryGetValue(elementID, out data) == true) { return new CMatrix(data); }
			}
			return null;
		}

		public Guid GetElementType(Guid elementID)
		{
			// Also throws when the set was constructed without withElementType, because
			// elementTypeIDs is then never created.
			if (this.initialized == false || this.includesElementType == false) { throw new InvalidOperationException("Use GetElementType from LogisticsDataBound!"); }
			if (this.elementTypeIDs != null && elementTypeIDs.Count > 0)
			{
				Guid result = Guid.Empty;
				if (this.elementTypeIDs.TryGetValue(elementID, out result) == true) { return result; }
			}
			return Guid.Empty;
		}

		public Guid GetPictureID(Guid elementID)
		{
			// A failed load leaves initialized false, so each later call tries FillData again.
			if (!initialized) { this.FillData(); }
			if (pictureIDs != null && pictureIDs.Count > 0)
			{
				Guid pictureID = Guid.Empty;
				if (pictureIDs.TryGetValue(elementID, out pictureID) == true) { return pictureID; }
			}
			// Returning the element's own id matches the SQL fallback, which uses the element id
			// when ArticleID is null or empty.
			return elementID;
		}

		public BytePoly GetPictureData(Guid pictureID, PictureType pictureType)
		{
			// Unsupported types throw before any load is attempted.
			switch (pictureType)
			{
				case PictureType.Polyeder:
				case PictureType.CSGTreeGeometry:
					if (this.initialized == false) { this.FillData(); }
					if (pictures != null && pictures.Count > 0)
					{
						BytePoly result = null;
						if (pictures.TryGetValue(pictureID, out result) == true) { return result; }
					}
					break;
				default:
					throw new ArgumentException("Not supported pictureType!");
			}
			return null;
		}
		
		public List<BytePoly> GetDxPictureData(Guid pictureID, PictureType pictureType)
		{
			switch (pictureType)
			{
				case PictureType.Polyeder:
				case PictureType.CSGTreeGeometry:
					if (this.initialized == false) { this.FillData(); }
					if (pictures != null && pictures.Count > 0)
					{
						BytePoly poly = null;
						List<BytePoly> list = null;
						// Collects the pictures loaded through the second UNION branch with this
						// parent; the list follows dictionary enumeration order and is null when
						// there are none.
						List<Guid> pids = pictures.Where(cls=>cls.Value.ParentID == pictureID).Select(cls=>cls.Key).ToList();
						if (pids.Count > 0)
						{
							list = new List<BytePoly>(pids.Count);
							foreach (Guid ppid in pids)
							{
								if (pictures.TryGetValue(ppid, out poly) == true) { list.Add(poly); }
							}
							return list;
						}
					}
					break;
				default:
					throw new ArgumentException("Not supported pictureType!");
			}
			return null;
		}

		void FillData()
		{
			// With a null Session nothing loads and initialized stays false.
			if (this.Session != null)
			{
				bool clear = false;
				// Clearing first keeps ids from an earlier use out of this query.
				this.tempTable.Clear();
				try
				{
					this.Database.Connect();
					foreach(Guid ID in this.elements) 
					{ 
						tempTable.Rows.Add(new object[]{ID}); 
					}
					SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();
					// The batch returns two result sets, named Element and Picture here and read
					// as Tables[0] and Tables[1].
					dataAdapter.TableMappings.Add("Table", "Element");
					dataAdapter.TableMappings.Add("Table1", "Picture");
					dataAdapter.SelectCommand = (SqlCommand)CDbConnection.NewSqlCommand(this.Database);
					dataAdapter.SelectCommand.CommandText = this.CreateSelectCommand();
					dataAdapter.SelectCommand.Parameters.Add(CDbConnection.NewSqlParameter("@tempTable", SqlDbType.Structured, this.tempTable));
					// For a Structured parameter, TypeName must name the table type defined on the
					// server.
					dataAdapter.SelectCommand.Parameters["@tempTable"].TypeName = "dbo.tempObjectNameTable";

					TIMStackFrame.WriteLine(dataAdapter.SelectCommand.CommandText);
					dataAdapter.Fill(this.DataSet);
					{
						int capacity = DataSet.Tables[0].Rows.Count;
						this.matrixes = new Dictionary<Guid, byte[]>(capacity);
						this.pictureIDs = new Dictionary<Guid, Guid>(capacity);
						if (this.includesElementType) { this.elementTypeIDs = new Dictionary<Guid, Guid>(capacity); }
						Guid eID = Guid.Empty;
						foreach (DataRow row in DataSet.Tables[0].Rows)
						{
							eID = CDbTools.GetSafeGuid(row["ObjectID"]);
							// Dictionary.Add throws if an element id appears twice; the exception
							// is caught below and the load counts as failed.
							this.pictureIDs.Add(eID, CDbTools.GetSafeGuid(row["PictureID"]));
							if (this.includesElementType) { this.elementTypeIDs.Add(eID, CDbTools.GetSafeGuid(row["ElementTyp"])); }
							this.matrixes.Add(eID, CDbTools.GetSafeBinary(row["Matrix"]));
						}
						this.pictures = new Dictionary<Guid, BytePoly>(DataSet.Tables[1].Rows.Count);
						BytePoly picture = null;
						foreach (DataRow row in DataSet.Tables[1].Rows)
						{
							picture = new BytePoly();
							picture.Picture = CDbTools.GetSafeBinary(row["Picture"]);
							picture.Compress = CDbTools.GetSafeByte(row["Compress"]);
							// The short Type column is cast directly to PictureType.
							picture.GeomType = (PictureType)CDbTools.GetSafeShort(row["Type"]);
							picture.ParentID = CDbTools.GetSafeGuid(row["ParentID"]);
							// A picture object reached both as a top-level picture and as a child
							// appears twice, since the UNION keeps rows differing in ParentID; the
							// row with a parent is kept so it serves both lookups.
							Guid pID = CDbTools.GetSafeGuid(row["ObjectID"]);
							BytePoly existing = null;
							if (this.pictures.TryGetValue(pID, out existing) == false || existing.ParentID == Guid.Empty) { this.pictures[pID] = picture; }
						}
						// Clear empties the rows but keeps the tables.
						DataSet.Clear();
						this.initialized = true;
					}
				}
				catch (Exception exc) { CDbTools.DelegateException(exc, "ElementPictureDataSet.FillData() method failed"); }
				finally
				{
					try
					{ 
						// clear is never set to true, so the tempTable is emptied after every load
						// attempt.
						if (clear == false) { this.tempTable.Clear(); }
						this.Database.Disconnect(); 
					} 
					catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Two statements in one command text yield the two result sets that FillData maps.
		/// </summary>
		string CreateSelectCommand()
		{
			return this.SelectCommand_Element() + "; " + this.SelectCommand_Picture();
		}

		//Temp table values cannot be changed. They are read-only. 
		//Temp tables passed as parameters are always passed by reference. There's no way to pass them by value 

		string SelectCommand_Element()
		{
			if (this.includesElementType == true) 
			{ 
				// PictureID is ArticleID when set and non-empty, otherwise the element's own
				// ObjectID.
				return	"SELECT tT.ObjectID, " +
								"CASE ISNULL(tabAttribElement.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tT.ObjectID ELSE tabAttribElement.ArticleID END AS PictureID, " +
								"tabAttribElement.Matrix, tabAttribElement.ElementTyp " +
								"FROM @tempTable tT INNER JOIN " +
								"tabAttribElement ON tT.ObjectID = tabAttribElement.ObjectID"; 
			}
			return	"SELECT tT.ObjectID, " +
							"CASE ISNULL(tabAttribElement.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tT.ObjectID ELSE tabAttribElement.ArticleID END AS PictureID, " +
							"tabAttribElement.Matrix " +
							"FROM @tempTable tT INNER JOIN " +
							"tabAttribElement ON tT.ObjectID = tabAttribElement.ObjectID";
		}

		string SelectCommand_Picture()
		{
			// The CTE holds the distinct resolved picture ids. The first branch returns their own
			// pictures with a null ParentID. The second returns pictures of elements whose
			// LogParentID is one of those ids and whose type's Topology_Id lies under '/100/',
			// with ParentID set.
			return	"WITH Elements(ObjectID) AS " +
							"( " +
								"SELECT DISTINCT  CASE ISNULL(tabAttribElement.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tT.ObjectID ELSE tabAttribElement.ArticleID END AS ObjectID " +
								"FROM @tempTable tT INNER JOIN " +
								"tabAttribElement ON tT.ObjectID = tabAttribElement.ObjectID " +
							") "+
							"SELECT tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Compress, tabAttribPicture.Type, NULL AS ParentID " +
							"FROM Elements AS st LEFT OUTER JOIN " +
							"tabAttribPicture ON st.ObjectID = tabAttribPicture.ObjectID " +
							"WHERE ((tabAttribPicture.Type = 3) OR (tabAttribPicture.Type = 7)) " +
							"UNION " +
							"SELECT t.ObjectID, t.Picture, t.Compress, t.Type, st.ObjectID AS ParentID " +
							"FROM Elements AS st INNER JOIN " +
							"tabAttribElement r ON r.LogParentID = st.ObjectID INNER JOIN " +
							"tabAttribType h ON r.ElementTyp = h.ObjectID INNER JOIN " +
							"tabAttribPicture t ON t.ObjectID = r.ObjectID AND (t.Type = 3 or t.Type = 7) " +
							"WHERE  (h.Topology_Id.IsDescendantOf(hierarchyid::Parse('/100/')) = 1) ";
		}
	}
}
