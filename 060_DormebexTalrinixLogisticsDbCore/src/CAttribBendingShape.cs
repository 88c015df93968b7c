#if !__MOBILE__
using System;
using System.Collections.Generic;
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// -----------------------------------------------------------------------------
	/// <summary>
	///   CAttribBendingShape
	/// </summary>
	/// <remarks>
	///   BendingShapes are used to build the berantungs inventory (crawler, iron or mesh piece). 
	/// </remarks>
	/// -----------------------------------------------------------------------------
	public class CAttribBendingShape : CDbTable
	{
		private List<double> m_lengths;
		private List<short> m_ivalues1;
		private List<short> m_ivalues2;
		private List<double> m_iangles;

		#region Properties

		public Guid AttribBendingShapeID
		{
			get
			{
				return GetAttrib("AttribBendingShapeID").Guid;
			}
			set
			{
				GetAttrib("AttribBendingShapeID").Guid = value;
			}
		}

		public Guid ObjectID
		{
			get
			{
				return GetAttrib("ObjectID").Guid;
			}
			set
			{
				GetAttrib("ObjectID").Guid = value;
			}
		}

		public short Layer
		{
			get
			{
				return GetAttrib("Layer").Short;
			}
			set
			{
				// Bending-Shape can only have layer top or bottom
				switch (value)
				{
					case (short)AttributBendingShapeLayer.BOTTOM_BENDING_SHAPE:
					case (short)AttributBendingShapeLayer.TOP_BENDING_SHAPE:
						GetAttrib("Layer").Short = value;
						break;
					default:
						throw new ArgumentOutOfRangeException("Unknown layer definition!");
				}
			}
		}

		public short Type
		{
			get
			{
				return GetAttrib("Type").Short;
			}
			set
			{
				GetAttrib("Type").Short = value;
			}
		}

		public bool BendingUpwards
		{
			get
			{
				return GetAttrib("BendingUpwards").Bit;
			}
			set
			{
				GetAttrib("BendingUpwards").Bit = value;
			}
		}

		public bool Hook
		{
			get
			{
				return GetAttrib("Hook").Bit;
			}
			set
			{
				GetAttrib("Hook").Bit = value;
			}
		}

		public double HookAngle
		{
			get
			{
				return GetAttrib("HookAngle").Double;
			}
			set
			{
				GetAttrib("HookAngle").Double = value;
			}
		}

		public double HookLength
		{
			get
			{
				return GetAttrib("HookLength").Double;
			}
			set
			{
				GetAttrib("HookLength").Double = value;
			}
		}

		public short CountOfLengths
		{
			get
			{
				return GetAttrib("CountOfLengths").Short;
			}
			set
			{
				GetAttrib("CountOfLengths").Short = value;
			}
		}

		public List<double> Lengths
		{
			get
			{
				int nCount = this.CountOfLengths;
				byte[] bLengths = GetAttrib("Lengths").Binary;

				if (m_lengths == null)
				{
					m_lengths = new List<double>();
				}
				else if (m_lengths.Count != nCount)
				{
					m_lengths.Clear();
				}

				if (bLengths != null && nCount != 0)
				{
					double dValue = 0;   // local double

					CDbSerialize ds = new CDbSerialize(bLengths, false);

					if (m_lengths.Count == 0)
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_lengths.Add(dValue);
						}
					}
					else
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_lengths[i] = dValue;
						}
					}
				}

				return m_lengths;
			}
			set
			{
				if (value == null || value.Count == 0)
				{
					this.CountOfLengths = 0;
					GetAttrib("Lengths").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						this.CountOfLengths = (short)value.Count;
						CDbSerialize ds = new CDbSerialize();
						for (int i = 0; i < value.Count; i++)
						{
							ds.Write(value[i]);
						}
						GetAttrib("Lengths").Binary = ds.GetBuffer();
					}
				}
			}
		}

		public short CountOfiValues1
		{
			get
			{
				return GetAttrib("CountOfiValues1").Short;
			}
			set
			{
				GetAttrib("CountOfiValues1").Short = value;
			}
		}

		public List<short> iValues1
		{
			get
			{
				int nCount = this.CountOfiValues1;
				byte[] bValues = GetAttrib("iValues1").Binary;

				if (m_ivalues1 == null)
				{
					m_ivalues1 = new List<short>();
				}
				else if (m_ivalues1.Count != nCount)
				{
					m_ivalues1.Clear();
				}

				if (bValues != null && nCount != 0)
				{
					short dValue = 0;   // local short

					CDbSerialize ds = new CDbSerialize(bValues, false);

					if (m_ivalues1.Count == 0)
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_ivalues1.Add(dValue);
						}
					}
					else
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_ivalues1[i] = dValue;
						}
					}
				}

				return m_ivalues1;
			}
			set
			{
				if (value == null || value.Count == 0)
				{
					this.CountOfiValues1 = 0;
					GetAttrib("iValues1").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						this.CountOfiValues1 = (short)value.Count;
						CDbSerialize ds = new CDbSerialize();
						for (int i = 0; i < value.Count; i++)
						{
							ds.Write(value[i]);
						}
						GetAttrib("iValues1").Binary = ds.GetBuffer();
					}
				}
			}
		}

		public short CountOfiValues2
		{
			get
			{
				return GetAttrib("CountOfiValues2").Short;
			}
			set
			{
				GetAttrib("CountOfiValues2").Short = value;
			}
		}

		public List<short> iValues2
		{
			get
			{
				int nCount = this.CountOfiValues2;
				byte[] bValues = GetAttrib("iValues2").Binary;

				if (m_ivalues2 == null)
				{
					m_ivalues2 = new List<short>();
				}
				else if (m_ivalues2.Count != nCount)
				{
					m_ivalues2.Clear();
				}

				if (bValues != null && nCount != 0)
				{
					short dValue = 0;   // local short

					CDbSerialize ds = new CDbSerialize(bValues, false);

					if (m_ivalues2.Count == 0)
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_ivalues2.Add(dValue);
						}
					}
					else
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_ivalues2[i] = dValue;
						}
					}
				}

				return m_ivalues2;
			}
			set
			{
				if (value == null || value.Count == 0)
				{
					this.CountOfiValues2 = 0;
					GetAttrib("iValues2").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						this.CountOfiValues2 = (short)value.Count;
						CDbSerialize ds = new CDbSerialize();
						for (int i = 0; i < value.Count; i++)
						{
							ds.Write(value[i]);
						}
						GetAttrib("iValues2").Binary = ds.GetBuffer();
					}
				}
			}
		}

		public short CountOfAngles
		{
			get
			{
				return GetAttrib("CountOfAngles").Short;
			}
			set
			{
				GetAttrib("CountOfAngles").Short = value;
			}
		}

		public List<double> Angles
		{
			get
			{
				int nCount = this.CountOfAngles;
				byte[] bAngles = GetAttrib("Angles").Binary;

				if (m_iangles == null)
				{
					m_iangles = new List<double>();
				}
				else if (m_iangles.Count != nCount)
				{
					m_iangles.Clear();
				}

				if (bAngles != null && nCount != 0)
				{
					double dValue = 0;   // local double

					CDbSerialize ds = new CDbSerialize(bAngles, false);

					if (m_iangles.Count == 0)
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_iangles.Add(dValue);
						}
					}
					else
					{
						for (int i = 0; i < nCount; i++)
						{
							ds.Read(ref dValue);
							m_iangles[i] = dValue;
						}
					}
				}

				return m_iangles;
			}
			set
			{
				if (value == null || value.Count == 0)
				{
					this.CountOfAngles = 0;
					GetAttrib("Angles").Binary = null;
				}
				else
				{
					if (value != null && value.Count > 0)
					{
						this.CountOfAngles = (short)value.Count;
						CDbSerialize ds = new CDbSerialize();
						for (int i = 0; i < value.Count; i++)
						{
							ds.Write(value[i]);
						}
						GetAttrib("Angles").Binary = ds.GetBuffer();
					}
				}
			}
		}

		public int Revision
		{
			get
			{
				return GetAttrib("Revision").Int;
			}
			set
			{
				GetAttrib("Revision").Int = value;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		///   Instantiates an empty object.
		/// </summary>
		public CAttribBendingShape()
			: base()
		{
		}

		/// <summary>
		///   Instantiates a CAttribBendingShape object and loades a data row from the database.
		/// </summary>
		public CAttribBendingShape(CDatabase Database, System.Data.DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		public CAttribBendingShape(CDatabase Database, System.Guid attribBendingShapeID)
			: base(Database)
		{
			GetAttrib("AttribBendingShapeID").Guid = attribBendingShapeID;
		}

		/// <summary>
		///   Instantiates a CAttribBendingShape by attributes from a source object and generates a new data row in the database.
		/// </summary>
		public CAttribBendingShape(CDatabase Database,
					   System.Guid objectID,
					   short layer,
					   short type,
					   bool bendingupwards,
					   bool hook,
					   double hookangle,
					   double hooklength,
					   short countoflengths,
					   List<double> lengths,
					   short countofivalues1,
					   List<short> ivalues1,
					   short countofivalues2,
					   List<short> ivalues2,
					   short countofangles,
					   List<double> angles)
			: base(Database)
		{
			GetAttrib("AttribBendingShapeID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = objectID;
			// Setting the Layer is handled over the Property "Layer"
			this.Layer = layer;
			GetAttrib("Type").Short = type;
			GetAttrib("BendingUpwards").Bit = bendingupwards;
			GetAttrib("Hook").Bit = hook;
			GetAttrib("HookAngle").Double = hookangle;
			GetAttrib("HookLength").Double = hooklength;
			GetAttrib("CountOfLengths").Short = countoflengths;

			if (lengths == null || lengths.Count == 0)
			{
				GetAttrib("Lengths").Binary = null;
			}
			else
			{
				CDbSerialize ds = new CDbSerialize();
				for (int i = 0; i < lengths.Count; i++)
				{
					ds.Write(lengths[i]);
				}
				GetAttrib("Lengths").Binary = ds.GetBuffer();
			}

			GetAttrib("CountOfiValues1").Short = countofivalues1;

			if (ivalues1 == null || ivalues1.Count == 0)
			{
				GetAttrib("iValues1").Binary = null;
			}
			else
			{
				CDbSerialize ds = new CDbSerialize();
				for (int i = 0; i < ivalues1.Count; i++)
				{
					ds.Write(ivalues1[i]);
				}
				GetAttrib("iValues1").Binary = ds.GetBuffer();
			}

			GetAttrib("CountOfiValues2").Short = countofivalues2;

			if (ivalues2 == null || ivalues2.Count == 0)
			{
				GetAttrib("iValues2").Binary = null;
			}
			else
			{
				CDbSerialize ds = new CDbSerialize();
				for (int i = 0; i < ivalues2.Count; i++)
				{
					ds.Write(ivalues2[i]);
				}
				GetAttrib("iValues2").Binary = ds.GetBuffer();
			}

			GetAttrib("CountOfAngles").Short = countofangles;

			if (angles == null || angles.Count == 0)
			{
				GetAttrib("Angles").Binary = null;
			}
			else
			{
				CDbSerialize ds = new CDbSerialize();
				for (int i = 0; i < angles.Count; i++)
				{
					ds.Write(angles[i]);
				}
				GetAttrib("Angles").Binary = ds.GetBuffer();
			}
		}

		#endregion

		#region Init
		protected override void Init()
		{
			base.Init();

			this.EndPopulate += new CDbConnection.DbOperation(OnEndPopulate);

			TableName = "tabAttribBendingShape";
			AddAttrib(new CDbAttrib("AttribBendingShapeID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Layer", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Type", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("BendingUpwards", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Hook", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("HookAngle", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("HookLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CountOfLengths", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Lengths", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CountOfiValues1", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("iValues1", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CountOfiValues2", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("iValues2", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CountOfAngles", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Angles", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
		}
		#endregion

		/// -----------------------------------------------------------------------------
		/// <summary>
		///   QueryLayer from the next higher level
		/// </summary>
		/// <remarks>
		///   The next higher level (in this case a structure) will be queried, where the
		///   current ObjectID is part of any subassembly as to whether where it is a top
		///   or a bottom layer. The return value is either BOTTOM_BENDING_SHAPE or TOP_BENDING_SHAPE.
		///   If the value could not be found, the value stays 0.
		/// </remarks>
		/// -----------------------------------------------------------------------------
		private short QueryLayer()
		{
			// Will be set to BOTTOM_BENDING_SHAPE or TOP_BENDING_SHAPE, if one of them is found.
			short nLayer = 0;

			try
			{
				Database.Connect();

				// create sql-command
				IDbCommand cmd = CDbConnection.NewSqlCommand(Database);
				cmd.CommandText =
					"SELECT BendingShapeBottom, BendingShapeTop " +
					"FROM tabAttribEdge " +
					"WHERE BendingShapeBottom = @ObjectID " +
					"UNION " +
					"SELECT BendingShapeBottom, BendingShapeTop " +
					"FROM tabAttribEdge " +
					"WHERE BendingShapeTop = @ObjectID ";
				IDbDataParameter param = cmd.CreateParameter();
				param.ParameterName = "@ObjectID";
				param.DbType = DbType.Guid;
				param.Value = ObjectID;
				cmd.Parameters.Add(param);

				// execute the statement
				IDataReader r = cmd.ExecuteReader(CommandBehavior.SingleRow);

				if (r.Read())
				{
					for (int i = 0; i < r.FieldCount; i++)
					{
						Guid gTemp = CDbTools.GetSafeGuid(r.GetValue(i));
						if (gTemp != Guid.Empty && gTemp.Equals(ObjectID))
						{
							string sName = r.GetName(i);
							if (sName == "BendingShapeBottom")
							{
								nLayer = (short)AttributBendingShapeLayer.BOTTOM_BENDING_SHAPE;
								break;
							}
							else if (sName == "BendingShapeTop")
							{
								nLayer = (short)AttributBendingShapeLayer.TOP_BENDING_SHAPE;
								break;
							}
						}
					}
					r.Close();
				}
				else
				{
					r.Close();
				}
			}
			catch (Exception e)
			{
				CDbTools.DelegateException(e);
			}
			finally
			{
				Database.Disconnect();
			}

			return nLayer;
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		///   Executes a command after loading an object from the database.
		/// </summary>
		/// <remarks>
		///   The procedure will be executed after loading an object from the data table.
		/// </remarks>
		/// -----------------------------------------------------------------------------
		private void OnEndPopulate()
		{
			if (Layer == 0)
			{
				short nTemp = QueryLayer();
				switch (nTemp)
				{
					case (short)AttributBendingShapeLayer.BOTTOM_BENDING_SHAPE:
					case (short)AttributBendingShapeLayer.TOP_BENDING_SHAPE:
						// no callback, because this update will be done unchanged by the structure...
						Layer = nTemp;
						break;
				}
			}
		}

	}
}
#endif
