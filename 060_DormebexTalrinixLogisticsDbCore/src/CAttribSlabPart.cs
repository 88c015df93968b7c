/*
 * Stores one slab part row of tabAttribSlabPart, whose three coordinate lists are kept as binary
 * columns of packed doubles. The shared Count column says how many values each of RasterPointX,
 * RasterPointY and RasterPointZ holds. The setters write Count and a serialized buffer, and the
 * getters read Count values back from the buffer into a cached list. Because Count is shared, the
 * three lists have to be set with the same length, and the last setter called decides Count for
 * all three. CAttribSlabPartSet runs a SELECT and builds a new CAttribSlabPart for each indexed
 * row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Beschreibung der CAttribSlabPart
	/// </summary>
	public class CAttribSlabPart : CDbTable
	{
		/// <summary>
		/// Cache behind the RasterPointX getter: the same list instance is handed out and refilled
		/// on each get, so it reflects the stored buffer as of the last get.
		/// </summary>
		private List<double> m_RasterPointX;
		/// <summary>
		/// Same caching as m_RasterPointX, for the RasterPointY column.
		/// </summary>
		private List<double> m_RasterPointY;
		/// <summary>
		/// Same caching as m_RasterPointX, for the RasterPointZ column.
		/// </summary>
		private List<double> m_RasterPointZ;

		public Guid AttribSlabPartID
		{
			get { return GetAttrib("AttribSlabPartID").Guid; }
			set { GetAttrib("AttribSlabPartID").Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}
		public int PartIndex
		{
			get { return GetAttrib("PartIndex").Int; }
			set { GetAttrib("PartIndex").Int = value; }
		}
		public string Type
		{
			get { return GetAttrib("Type").String; }
			set { GetAttrib("Type").String = value; }
		}
		/// <summary>
		/// Element count used by all three raster getters; it is written by each raster setter and
		/// by the full constructor.
		/// </summary>
		public int Count
		{
			get { return GetAttrib("Count").Int; }
			set { GetAttrib("Count").Int = value; }
		}
		/// <summary>
		/// RasterPointX
		/// </summary>
		public List<double> RasterPointX
		{
			get
			{
				// Count, not the buffer size, decides how many doubles are read, so the buffer is
				// expected to hold at least Count values.
				int nCount = Count;
				byte[] buffer = GetAttrib("RasterPointX").Binary;

				// A cached list of the wrong size is emptied so the loop below appends fresh
				// values. One of the right size is overwritten in place, so references that
				// callers already hold stay current.
				if (m_RasterPointX == null)
				{
					m_RasterPointX = new List<double>();
				}
				else if (m_RasterPointX.Count != nCount)
				{
					m_RasterPointX.Clear();
				}

				// With no buffer or a Count of 0 nothing is read; with Count 0 the check above has
				// left the list empty, so an empty list is returned.
				if (buffer != null && nCount != 0)
				{
					double value = 0;
					CDbSerialize fs = new CDbSerialize(buffer, false);
					if (m_RasterPointX.Count == 0)
					{
						for (int i = 0; i < nCount; ++i)
						{
							// Values come back in the order the setter wrote them, one double per
							// Read.
							fs.Read(ref value);
							m_RasterPointX.Add(value);
						}
					}
					else
					{
						for (int i = 0; i < nCount; ++i)
						{
							fs.Read(ref value);
							m_RasterPointX[i] = value;
						}
					}
				}

				// Changes made to the returned list are not stored; to update the column, assign a
				// list back through the setter.
				return m_RasterPointX;
			}
			set
			{
				// A null or empty list clears the buffer and sets Count to 0, which also makes
				// RasterPointY and RasterPointZ read back as empty.
				if (value == null || value.Count == 0)
				{
					Count = 0;
					GetAttrib("RasterPointX").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						// This overwrites the shared Count, so Y and Z are read back with this
						// length too; all three lists are meant to have equal lengths.
						Count = value.Count;

						CDbSerialize fs = new CDbSerialize();

						for (int i = 0; i < value.Count; ++i)
						{
							// One double per element, in list order, which is the order the getter
							// reads them back.
							fs.Write(value[i]);
						}
						GetAttrib("RasterPointX").Binary = fs.GetBuffer();
					}
				}
			}
		}
		/// <summary>
		/// RasterPointY
		/// </summary>
		public List<double> RasterPointY
		{
			get
			{
				// Same read path as RasterPointX, using the shared Count and the RasterPointY
				// buffer.
				int nCount = Count;
				byte[] buffer = GetAttrib("RasterPointY").Binary;

				if (m_RasterPointY == null)
				{
					m_RasterPointY = new List<double>();
				}
				else if (m_RasterPointY.Count != nCount)
				{
					m_RasterPointY.Clear();
				}

				if (buffer != null && nCount != 0)
				{
					double value = 0;
					CDbSerialize fs = new CDbSerialize(buffer, false);
					if (m_RasterPointY.Count == 0)
					{
						for (int i = 0; i < nCount; ++i)
						{
							fs.Read(ref value);
							m_RasterPointY.Add(value);
						}
					}
					else
					{
						for (int i = 0; i < nCount; ++i)
						{
							fs.Read(ref value);
							m_RasterPointY[i] = value;
						}
					}
				}

				return m_RasterPointY;
			}
			set
			{
				// Clearing Y also sets Count to 0, so X and Z read back as empty too.
				if (value == null || value.Count == 0)
				{
					Count = 0;
					GetAttrib("RasterPointY").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						Count = value.Count;

						CDbSerialize fs = new CDbSerialize();

						for (int i = 0; i < value.Count; ++i)
						{
							fs.Write(value[i]);
						}
						GetAttrib("RasterPointY").Binary = fs.GetBuffer();
					}
				}
			}
		}
		/// <summary>
		/// RasterPointZ
		/// </summary>
		public List<double> RasterPointZ
		{
			get
			{
				// Same read path as RasterPointX, using the shared Count and the RasterPointZ
				// buffer.
				int nCount = Count;
				byte[] buffer = GetAttrib("RasterPointZ").Binary;

				if (m_RasterPointZ == null)
				{
					m_RasterPointZ = new List<double>();
				}
				else if (m_RasterPointZ.Count != nCount)
				{
					m_RasterPointZ.Clear();
				}

				if (buffer != null && nCount != 0)
				{
					double value = 0;
					CDbSerialize fs = new CDbSerialize(buffer, false);
					if (m_RasterPointZ.Count == 0)
					{
						for (int i = 0; i < nCount; ++i)
						{
							fs.Read(ref value);
							m_RasterPointZ.Add(value);
						}
					}
					else
					{
						for (int i = 0; i < nCount; ++i)
						{
							fs.Read(ref value);
							m_RasterPointZ[i] = value;
						}
					}
				}

				return m_RasterPointZ;
			}
			set
			{
				// Clearing Z also sets Count to 0, so X and Y read back as empty too.
				if (value == null || value.Count == 0)
				{
					Count = 0;
					GetAttrib("RasterPointZ").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						Count = value.Count;

						CDbSerialize fs = new CDbSerialize();

						for (int i = 0; i < value.Count; ++i)
						{
							fs.Write(value[i]);
						}
						GetAttrib("RasterPointZ").Binary = fs.GetBuffer();
					}
				}
			}
		}
		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}



		#region Konstruktoren

		public CAttribSlabPart()
		{ }

		/// <summary>
		/// The raster caches stay null here; the first get on each list builds it from the row's
		/// buffer.
		/// </summary>
		public CAttribSlabPart(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{ }

		/// <summary>
		/// Sets only AttribSlabPartID; no other column is assigned here.
		/// </summary>
		public CAttribSlabPart(CDatabase Database, Guid attribslabpartid)
			: base(Database)
		{
			GetAttrib("AttribSlabPartID").Guid = attribslabpartid;
		}

		/// <summary>
		/// count is stored as given and not derived from the lists; the getters read that many
		/// values from each buffer, so it needs to match the list lengths.
		/// </summary>
		public CAttribSlabPart(CDatabase Database, Guid objectid, int partindex, string type, int count, List<double> rasterpointx, List<double> rasterpointy, List<double> rasterpointz)
			: base(Database)
		{
			GetAttrib("AttribSlabPartID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = objectid;
			GetAttrib("PartIndex").Int = partindex;
			GetAttrib("Type").String = type;
			GetAttrib("Count").Int = count;
			{
				// Each bare block scopes its own fs, so the three serializers do not clash. A null
				// or empty list stores a null buffer here without touching Count.
				if (rasterpointx == null || rasterpointx.Count == 0)
                {
                    GetAttrib("RasterPointX").Binary = null;
                }
                else
                {
                    CDbSerialize fs = new CDbSerialize();

                    for (int i = 0; i < rasterpointx.Count; ++i)
                    {
                        fs.Write(rasterpointx[i]);
                    }
                    GetAttrib("RasterPointX").Binary = fs.GetBuffer();
                }
			}
			{
				if (rasterpointy == null || rasterpointy.Count == 0)
                {
                    GetAttrib("RasterPointY").Binary = null;
                }
                else
                {
                    CDbSerialize fs = new CDbSerialize();

                    for (int i = 0; i < rasterpointy.Count; ++i)
                    {
                        fs.Write(rasterpointy[i]);
                    }
                    GetAttrib("RasterPointY").Binary = fs.GetBuffer();
                }
			}
			{
				if (rasterpointz == null || rasterpointz.Count == 0)
                {
                    GetAttrib("RasterPointZ").Binary = null;
                }
                else
                {
                    CDbSerialize fs = new CDbSerialize();

                    for (int i = 0; i < rasterpointz.Count; ++i)
                    {
                        fs.Write(rasterpointz[i]);
                    }
                    GetAttrib("RasterPointZ").Binary = fs.GetBuffer();
                }
			}
		}
		#endregion

		#region Init
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribSlabPart";

			// Same key layout as tabAttribShift: AttribSlabPartID is registered as FKEY and
			// ObjectID as PKEY.
			AddAttrib(new CDbAttrib("AttribSlabPartID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("PartIndex", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Type", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Count", SqlDbType.Int, CDbAttrib.ATTRIB, false));
			// Binary columns that receive the serialized double buffers from the raster setters
			// and the full constructor.
			AddAttrib(new CDbAttrib("RasterPointX", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RasterPointY", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("RasterPointZ", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion
	}

	/// <summary>
	/// Beschreibung der CAttribSlabPartSet
	/// </summary>
	public class CAttribSlabPartSet : CDbSet
	{
		#region Indexer
		public CAttribSlabPart this[int nIndex]
		{
			get { return (CAttribSlabPart)GetObject(nIndex); }
		}
		#endregion

		#region GetObject
		internal override CDbTable GetObject(int nIndex)
		{
			// A new object is built on every call, so two accesses to the same index do not share
			// the raster caches.
			CAttribSlabPart obj = new CAttribSlabPart(Database, DataSet.Tables[this.TableName].Rows[nIndex], true);

			return obj;
		}
		#endregion

		internal CAttribSlabPartSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			this.CommandText = csSqlCommand;
		}
		public CAttribSlabPartSet(CDatabase Database)
			: base(Database)
		{
			this.CommandText = "SELECT * FROM " + this.TableName;
		}
		internal CAttribSlabPartSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// With nCount 3 this gives "SELECT TOP 3 * FROM tabAttribSlabPart".
			this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
		}
		internal CAttribSlabPartSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			objSelectCommand = cmd;
		}

		#region Init
		protected override void Init()
		{
			base.Init();
			this.TableName = "tabAttribSlabPart";
		}
		#endregion
	}
}
