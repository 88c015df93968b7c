/*
 * Represents one row of viewElement as a read-only object. Init registers the ten columns, with
 * ObjectID as primary key, and the typed properties read and write them through GetAttrib. Update
 * and Delete throw NotSupportedException, so this class cannot save or remove its row. Geometry
 * values are loaded from the database on first use and then cached per instance. GetArgumentValue
 * answers named placeholders; for some of them it queries project or element tables and opens the
 * connection only when it was closed.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CElement : CDbTable, IComparable, IArgumentsValueProvider
	{
		public CElement( CDatabase Database, DataRow row, bool bPopulate ) 
			: base( Database, row, bPopulate ) { }
		
		/// <summary>
		/// Creates an element known only by its key; no other column is filled by this constructor.
		/// </summary>
		public CElement( CDatabase Database, Guid ObjectID ) 
			: base( Database ) 
		{ 
			this.GetAttrib("ObjectID").Guid = ObjectID; 
		} 

		public Guid ObjectID
		{
			get { return (Guid)this.GetAttrib("ObjectID").Guid; }
			set { this.GetAttrib("ObjectID").Guid = value; }
		}
		public string Name
		{
			get { return (string)this.GetAttrib("Name").String; }
			set 
			{ 
				this.GetAttrib("Name").String = value; 
			}
		}
		public Guid ElementTyp
		{
			get { return (Guid)this.GetAttrib("ElementTyp").Guid; }
			set { this.GetAttrib("ElementTyp").Guid = value; }
		}
		public Guid State
		{
			get { return (Guid)this.GetAttrib("State").Guid; }
			set { this.GetAttrib("State").Guid = value; }
		}
		public Int64 Dormerio_ID
		{
			get { return (Int64)this.GetAttrib("Dormerio_ID").Long; }
			set { this.GetAttrib("Dormerio_ID").Long = value; }
		}
		public bool IsParent
		{
			get { return (bool)this.GetAttrib("IsParent").Bit; }
			set { this.GetAttrib("IsParent").Bit = value; }
		}
		public CMatrix Matrix
		{
			// Each read builds a new CMatrix from the stored bytes. Assigning null clears the
			// column; otherwise the matrix's BinData is stored.
			get { return new CMatrix(GetAttrib("Matrix").Binary); }
			set
			{
				this.GetAttrib("Matrix").Binary =
					value == null ? null : value.BinData;
			}
		}
		public CMatrix MatrixStack
		{
			get { return new CMatrix(GetAttrib("MatrixStack").Binary); }
			set
			{
				this.GetAttrib("MatrixStack").Binary =
					value == null ? null : value.BinData;
			}
		}
		public CMatrix MatrixCaster
		{
			get { return new CMatrix(GetAttrib("MatrixCaster").Binary); }
			set
			{
				this.GetAttrib("MatrixCaster").Binary =
					value == null ? null : value.BinData;
			}
		}

		public Guid ParentID
		{
			get { return (Guid)this.GetAttrib("ParentID").Guid; }
		}
		
		public override void Update()
		{
			throw new System.NotSupportedException("This is read only object!");
		}

		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}
		
		protected override void Init()
		{
		    base.Init();
			TableName     = "viewElement"; 
			// The names registered here are the same strings the property accessors pass to
			// GetAttrib, so a column renamed in one place must be renamed in the other.
			AddAttrib(new CDbAttrib("ObjectID",   SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("Name",       SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ElementTyp", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("State",      SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Dormerio_ID", SqlDbType.BigInt, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("IsParent",   SqlDbType.Bit,  CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Matrix",     SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MatrixStack", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MatrixCaster", SqlDbType.VarBinary, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ParentID",   SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
		}

		public int CompareTo(object obj)
		{
			// A null argument makes this element sort first (-1). Any non-null argument must be a
			// CElement or the cast throws InvalidCastException. Elements are ordered by Name using
			// string.CompareTo.
			if (obj == null)
				return -1;
			else
				return Name.CompareTo(((CElement)obj).Name);
		}

		private CAttribGeometry attribGeometry = null;
		private CAttribGeometry AttribGeometry
		{
			get
			{
				// The geometry is fetched once, on first access to any dimension below, and is
				// kept for the life of the object, even if ObjectID is changed later.
				if (attribGeometry == null)
				{
					attribGeometry = Database.GetAttribGeometry(ObjectID);
				}

				return attribGeometry;
			}
		}


		/// <summary>
		/// All seven dimensions share the cached geometry object, so reading several of them costs
		/// one GetAttribGeometry call.
		/// </summary>
		public double Length { get { return AttribGeometry.Length; } }
		public double Width { get { return AttribGeometry.Width; } }
		public double Height { get { return AttribGeometry.Height; } }
		public double Weight { get { return AttribGeometry.Weight; } }
		public double Area { get { return AttribGeometry.Area; } }
		public double Volume { get { return AttribGeometry.Volume; } }
		public double Thickness { get { return AttribGeometry.Thickness; } }


		#region IArgumentsValueProvider Members

		/// <summary>
		/// Maps a placeholder name to its value for this element; unknown names return null. The
		/// cases that query the database share one pattern: remember whether the connection was
		/// open, connect if it was not, run the query, and disconnect only if this method
		/// connected, also when an exception occurs. Exceptions are swallowed, so a failed query
		/// yields the case's starting value (an empty string, 0 or 1).
		/// </summary>
		public object GetArgumentValue(string argumentName)
		{
			switch (argumentName)
			{
				case "ProjectName":
					{
						string name = String.Empty;
						// Recording the state first keeps a caller's open connection open; only a
						// connection opened here is closed again.
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect(); 
							}

							// The name comes from tabAttribGeneral for the project that owns this
							// element, not for the element's own ID.
							Guid projectID = CStoredProcedures.GetProjectID(Database, ObjectID);

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							command.CommandText = "SELECT Name FROM tabAttribGeneral WHERE ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, projectID));
							TIMStackFrame.WriteLine(command.CommandText);
							name = CDbTools.GetSafeString(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						// The name passes through CFileExtend.FileNameFromText before it is
						// returned, also when it is still empty after a failure.
						return CFileExtend.FileNameFromText(name);
					}
				case "ProjectComponent":
					{
						string component = String.Empty;
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect(); 
							}

							// Component is read from the tabAttribProject row of the element's
							// owning project.
							Guid projectID = CStoredProcedures.GetProjectID(Database, ObjectID);

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							command.CommandText  = "SELECT Component FROM tabAttribProject where ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, projectID));
							component = CDbTools.GetSafeString(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						return component;
					}
				case "ElementNr":
					{
						int nr = 0;
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect(); 
							}

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							// Unlike the project cases, this lookup uses the element's own
							// ObjectID.
							command.CommandText = "SELECT Nr FROM tabAttribElement WHERE ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, ObjectID));
							TIMStackFrame.WriteLine(command.CommandText);
							nr = CDbTools.GetSafeInt(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						return nr;
					}
				case "ElementName": return Name;
				// Returns the current local date with a zero time part, not a stored value.
				case "ElementDate": return DateTime.Today;
				case "DrawingName":
					{
						string drawingName = CScalarFunctions.GetDormerioNameForElement(Database, ObjectID, CScalarFunctions.eDormerioNameForElement.eDrawingName);
						return CFileExtend.FileNameFromText(drawingName);
					}
				case "FilesetName":
					{
						string filesetName = CScalarFunctions.GetDormerioNameForElement(Database, ObjectID, CScalarFunctions.eDormerioNameForElement.eFilesetName);
						return CFileExtend.FileNameFromText(filesetName);
					}
				case "Lfd.Nr.":
					{
						// Returns the argument name itself, so "Lfd.Nr." passes through unchanged.
						return argumentName;
					}
				case "ComponentID":
					{
						// Answered from this row's Dormerio_ID column, without a query.
						return Dormerio_ID;
					}
				case "PieceIndex":
					{
						int factorIndex = 1;
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect(); 
							}

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							command.CommandText = "SELECT FactorIndex FROM tabAttribElementPrecast WHERE ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, this.ObjectID));
							factorIndex = CDbTools.GetSafeInt(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						// The result is never below 1. A stored FactorIndex of 3 gives 3, a stored
						// 0 gives 1, and if the query throws, the starting value 1 is returned.
						return Math.Max(1, factorIndex);
					}
				case "OrderNumber":
					{
						string orderNumber = String.Empty;
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect(); 
							}

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							// The value comes from the tabAttribProject row of the element's
							// own project.
							Guid projectID = CStoredProcedures.GetProjectID(Database, ObjectID);
							command.CommandText = "SELECT OrderNumber FROM tabAttribProject WHERE ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, projectID));
							orderNumber = CDbTools.GetSafeString(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						return orderNumber;
					}
				case "FloorLevel":
					{
						string level = String.Empty;
						bool wasConnected = Database.SqlConnection.State == ConnectionState.Open;

						try
						{
							if (!wasConnected) 
							{ 
								Database.Connect();
							}

							IDbCommand command = CDbConnection.NewSqlCommand(this.Database);
							command.CommandType = CommandType.Text;
							// Like OrderNumber, this reads the tabAttribProject row of the
							// element's own project.
							Guid projectID = CStoredProcedures.GetProjectID(Database, ObjectID);
							command.CommandText = "SELECT Story FROM tabAttribProject WHERE ObjectID = @ObjectID";
							command.Parameters.Add(CDbConnection.NewSqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, projectID));
							level = CDbTools.GetSafeString(command.ExecuteScalar());
				
							if (!wasConnected) { Database.Disconnect(); }
						}
						catch (Exception )
						{
							if (!wasConnected) { Database.Disconnect(); }
						}

						// The Story value is returned as read, without the FileNameFromText step
						// used for names.
						return level;
					}
				case "ObjectID": return ObjectID;
				default: break;
			}
			return null;
		}

		public Guid PictureID
		{
			// Falls back to ObjectID until a value other than Guid.Empty is assigned; assigning
			// Guid.Empty restores the fallback.
			get { return _mArticleId == Guid.Empty ? ObjectID : _mArticleId; }
			set { _mArticleId = value; }
		}

		private Guid _mArticleId = Guid.Empty;

		#endregion
	}
}
