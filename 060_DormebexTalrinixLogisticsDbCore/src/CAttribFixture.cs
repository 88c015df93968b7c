/*
 * Maps one row of the tabAttribFixture table to typed properties. Each property reads and writes a
 * column attribute that Init registers by name, so the string passed to GetAttrib in a property
 * must match a name added in Init. Setters normalise input before storing: empty strings, null or
 * empty lists, Guid.Empty, false and out-of-range codes all become a database null. List-valued
 * columns are decoded on first read into a cached list, and the setter discards that cache so the
 * next read decodes the newly stored value. CAttribFixtureSet selects rows from the same table and
 * wraps the row at an index in a new CAttribFixture each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Dormebex.Talrinix.Logistics.DbCore.Converters;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CAttribFixture : CDbTable
	{
		public Guid AttribFixtureID { get => GetAttrib("AttribFixtureID").Guid; set => GetAttrib("AttribFixtureID").Guid = value; }
		public Guid ObjectID { get => GetAttrib("ObjectID").Guid; set => GetAttrib("ObjectID").Guid = value; }

		/// <summary>
		/// Backed by the ProdDescription column, not a column named after the property. A null or
		/// empty value clears the column instead of storing an empty string.
		/// </summary>
		public string ProductionName
		{
			get => GetAttrib("ProdDescription").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("ProdDescription").Value = null;
				else
					GetAttrib("ProdDescription").String = value;
			}
		}

		/// <summary>
		/// Backed by ConstDescription, with the same empty-to-null rule as ProductionName.
		/// </summary>
		public string ConstructionName
		{
			get => GetAttrib("ConstDescription").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("ConstDescription").Value = null;
				else
					GetAttrib("ConstDescription").String = value;
			}
		}

		public string PlanText
		{
			get => GetAttrib("PlanText").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("PlanText").Value = null;
				else
					GetAttrib("PlanText").String = value;
			}
		}

		/// <summary>
		/// Only codes 0 to 3 are stored, and any other value, including -1, clears the column. The
		/// getter reports a null column as -1. For example, setting 7 stores null, and a later read
		/// returns -1.
		/// </summary>
		public short ShapeType
		{
			get => GetAttrib("ShapeType").IsNull ? (short)-1 : GetAttrib("ShapeType").Short;
			set
			{
				switch (value)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						GetAttrib("ShapeType").Short = value; break;
					default:
						GetAttrib("ShapeType").Value = null; break;
				}
			}
		}

		/// <summary>
		/// Accepts codes 0 to 7 and clears the column for anything else. Unlike ShapeType, the
		/// getter has no null check and reads the attribute's Short conversion as it is.
		/// </summary>
		public short FixtureType
		{
			get => GetAttrib("FixtureType").Short;
			set
			{
				switch (value)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
						GetAttrib("FixtureType").Short = value; break;
					default:
						GetAttrib("FixtureType").Value = null; break;
				}
			}
		}

		/// <summary>
		/// Accepts codes 0 to 13 and clears the column outside that range. Like FixtureType, the
		/// getter reads Short without a null check.
		/// </summary>
		public short FixtureSubtype
		{
			get => GetAttrib("FixtureSubtype").Short;
			set
			{
				switch (value)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
						GetAttrib("FixtureSubtype").Short = value; break;
					default:
						GetAttrib("FixtureSubtype").Value = null; break;
				}
			}
		}

		/// <summary>
		/// Accepts codes 0 to 2 and reads a null column as -1, mirroring ShapeType.
		/// </summary>
		public short GeoMode
		{
			get => GetAttrib("GeoMode").IsNull ? (short)-1 : GetAttrib("GeoMode").Short;
			set
			{
				switch (value)
				{
					case 0:
					case 1:
					case 2:
						GetAttrib("GeoMode").Short = value; break;
					default:
						GetAttrib("GeoMode").Value = null; break;
				}
			}
		}

		/// <summary>
		/// Cache of the decoded RefPoint. Null means it has not yet been decoded or was invalidated
		/// by the setter.
		/// </summary>
		List<double> refPoint = null;
		public List<double> RefPoint
		{
			get
			{
				if (refPoint == null)
				{
					// Decodes the fixed-length binary column expecting three doubles. Any other
					// count is cleared, so callers see either a full triple or an empty list.
					refPoint = Converter_DoubleList.BinaryConvertTo(GetAttrib("RefPoint").Binary, 3);
					if (refPoint.Count != 3)
						refPoint.Clear();
				}
				// The cached list itself is returned. Edits to it change what later reads return,
				// but they reach the column only when a list is assigned through the setter.
				return refPoint;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("RefPoint").Value = null;
				else
					GetAttrib("RefPoint").Binary = Converter_DoubleList.BinaryConvertFrom(value);
				// Dropping the cache forces the next read to decode what was just stored. After
				// assigning [1, 2, 3], the getter decodes the encoded bytes rather than returning
				// the caller's list.
				refPoint = null;
			}
		}

		List<double> points = null;
		public List<double> Points
		{
			get
			{
				// The variable-length column is decoded with no count check, unlike RefPoint, so
				// any number of doubles is accepted.
				if (points == null)
					points = Converter_DoubleList.VarBinaryConvertTo(GetAttrib("Points").Binary);
				return points;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Points").Value = null;
				else
					GetAttrib("Points").Binary = Converter_DoubleList.VarBinaryConvertFrom(value);
				points = null;
			}
		}

		/// <summary>
		/// Uses the same decode-once, invalidate-on-set caching as Points.
		/// </summary>
		List<double> contour = null;
		public List<double> Contour
		{
			get
			{
				if (contour == null)
					contour = Converter_DoubleList.VarBinaryConvertTo(GetAttrib("Contour").Binary);
				return contour;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Contour").Value = null;
				else
					GetAttrib("Contour").Binary = Converter_DoubleList.VarBinaryConvertFrom(value);
				contour = null;
			}
		}

		/// <summary>
		/// Only true is written as a bit; false clears the column to null. As a result, false and
		/// never-set are stored the same way.
		/// </summary>
		public bool CutsReinf
		{
			get => GetAttrib("CutsReinf").Bit;
			set
			{
				if (value)
					GetAttrib("CutsReinf").Bit = value;
				else
					GetAttrib("CutsReinf").Value = null;
			}
		}

		List<double> thicknessVector = null;
		public List<double> ThicknessVector
		{
			get
			{
				if (thicknessVector == null)
				{
					// Uses the same three-double check as RefPoint, so a vector of any other
					// length reads back as an empty list.
					thicknessVector = Converter_DoubleList.BinaryConvertTo(GetAttrib("ThicknessVector").Binary, 3);
					if (thicknessVector.Count != 3)
						thicknessVector.Clear();
				}
				return thicknessVector;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("ThicknessVector").Value = null;
				else
					GetAttrib("ThicknessVector").Binary = Converter_DoubleList.BinaryConvertFrom(value);
				thicknessVector = null;
			}
		}

		/// <summary>
		/// Guid.Empty clears the column instead of being stored.
		/// </summary>
		public Guid CatalogID
		{
			get => GetAttrib("CatalogID").Guid;
			set
			{
				if (value == Guid.Empty)
					GetAttrib("CatalogID").Value = null;
				else
					GetAttrib("CatalogID").Guid = value;
			}
		}

		List<string> questions = null;
		public List<string> Questions
		{
			get
			{
				// Decodes the stored string into a list through Converter_StringList and caches
				// it. Answers, Countries, ShortNames and Prices follow the same pattern on their
				// own columns.
				if (questions == null)
					questions = Converter_StringList.ConvertTo(GetAttrib("Questions").String);
				return questions;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Questions").Value = null;
				else
					GetAttrib("Questions").String = Converter_StringList.ConvertFrom(value);
				questions = null;
			}
		}

		List<string> answers = null;
		public List<string> Answers
		{
			get
			{
				if (answers == null)
					answers = Converter_StringList.ConvertTo(GetAttrib("Answers").String);
				return answers;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Answers").Value = null;
				else
					GetAttrib("Answers").String = Converter_StringList.ConvertFrom(value);
				answers = null;
			}
		}

		public string Producer
		{
			get => GetAttrib("Producer").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("Producer").Value = null;
				else
					GetAttrib("Producer").String = value;
			}
		}

		public string ClassName
		{
			get => GetAttrib("ClassName").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("ClassName").Value = null;
				else
					GetAttrib("ClassName").String = value;
			}
		}

		public string ClassCode
		{
			get => GetAttrib("ClassCode").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("ClassCode").Value = null;
				else
					GetAttrib("ClassCode").String = value;
			}
		}

		/// <summary>
		/// The column key is SubClassName with a capital C. The key string, not the property name,
		/// must match the name in Init.
		/// </summary>
		public string SubclassName
		{
			get => GetAttrib("SubClassName").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("SubClassName").Value = null;
				else
					GetAttrib("SubClassName").String = value;
			}
		}

		public string SubclassCode
		{
			get => GetAttrib("SubClassCode").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("SubClassCode").Value = null;
				else
					GetAttrib("SubClassCode").String = value;
			}
		}

		/// <summary>
		/// Stored in the ArtikelNr column. ArticleLongName and ArticleMatchCode below map to the
		/// LongName and MatchCode columns.
		/// </summary>
		public string ArticleCode
		{
			get => GetAttrib("ArtikelNr").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("ArtikelNr").Value = null;
				else
					GetAttrib("ArtikelNr").String = value;
			}
		}

		public string ArticleLongName
		{
			get => GetAttrib("LongName").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("LongName").Value = null;
				else
					GetAttrib("LongName").String = value;
			}
		}

		public string ArticleMatchCode
		{
			get => GetAttrib("MatchCode").String;
			set
			{
				if (string.IsNullOrEmpty(value))
					GetAttrib("MatchCode").Value = null;
				else
					GetAttrib("MatchCode").String = value;
			}
		}

		List<string> countries = null;
		public List<string> Countries
		{
			get
			{
				if (countries == null)
					countries = Converter_StringList.ConvertTo(GetAttrib("Countries").String);
				return countries;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Countries").Value = null;
				else
					GetAttrib("Countries").String = Converter_StringList.ConvertFrom(value);
				countries = null;
			}
		}

		List<string> shortNames = null;
		public List<string> ShortNames
		{
			get
			{
				if (shortNames == null)
					shortNames = Converter_StringList.ConvertTo(GetAttrib("ShortNames").String);
				return shortNames;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("ShortNames").Value = null;
				else
					GetAttrib("ShortNames").String = Converter_StringList.ConvertFrom(value);
				shortNames = null;
			}
		}

		List<string> prices = null;
		public List<string> Prices
		{
			get
			{
				if (prices == null)
					prices = Converter_StringList.ConvertTo(GetAttrib("Prices").String);
				return prices;
			}

			set
			{
				if ((value == null) || (value.Count == 0))
					GetAttrib("Prices").Value = null;
				else
					GetAttrib("Prices").String = Converter_StringList.ConvertFrom(value);
				prices = null;
			}
		}

		/// <summary>
		/// Written as given, with no range check or null mapping, unlike the other numeric codes.
		/// </summary>
		public int Revision { get => GetAttrib("Revision").Int; set => GetAttrib("Revision").Int = value; }

		/// <summary>
		/// Sets the table name and registers every column key the accessors use. These key strings
		/// must match the GetAttrib strings exactly, including SubClassName, ArtikelNr,
		/// ProdDescription and ConstDescription.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribFixture";
			AddAttrib(new CDbAttrib("AttribFixtureID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("ProdDescription", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ConstDescription", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("PlanText", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ShapeType", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("FixtureType", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("FixtureSubtype", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("GeoMode", SqlDbType.SmallInt));
			AddAttrib(new CDbAttrib("RefPoint", SqlDbType.Binary));
			AddAttrib(new CDbAttrib("Points", SqlDbType.VarBinary));
			AddAttrib(new CDbAttrib("Contour", SqlDbType.VarBinary));
			AddAttrib(new CDbAttrib("CutsReinf", SqlDbType.Bit));
			AddAttrib(new CDbAttrib("ThicknessVector", SqlDbType.Binary));
			AddAttrib(new CDbAttrib("CatalogID", SqlDbType.UniqueIdentifier));
			AddAttrib(new CDbAttrib("Questions", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("Answers", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("Producer", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ClassName", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ClassCode", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("SubClassName", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("SubClassCode", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ArtikelNr", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("LongName", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("MatchCode", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("Countries", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("ShortNames", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("Prices", SqlDbType.NVarChar));
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int));
		}

		public CAttribFixture() { }
		public CAttribFixture (CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate) { }
		/// <summary>
		/// Sets only AttribFixtureID. ObjectID and every other column stay as the base constructor
		/// leaves them.
		/// </summary>
		public CAttribFixture(CDatabase Database, Guid attribfixtureid) : base(Database)
		{
			GetAttrib("AttribFixtureID").Guid = attribfixtureid;
		}

		/// <summary>
		/// Builds a new record with a freshly generated AttribFixtureID and the catalogue text and
		/// list fields. Values pass through the property setters, so empty strings and lists become
		/// nulls. Geometry columns such as ShapeType, RefPoint and Points are not set here.
		/// </summary>
		public CAttribFixture(CDatabase Database,
				Guid objectid,
				string constdescription,
				string proddescription,
				string producer,
				string classname,
				string subclassname,
				string classcode,
				string subclasscode,
				string artikelnr,
				string longname,
				string matchcode,
				List<string> countries,
				List<string> shortnames,
				List<string> prices,
				List<string> questions,
				List<string> answers
			) : base(Database)
		{
			GetAttrib("AttribFixtureID").Guid = Guid.NewGuid();
			GetAttrib("ObjectID").Guid = objectid;
			// The parameter order puts constdescription before proddescription, and each is
			// assigned by name to its matching property.
			ProductionName = proddescription;
			ConstructionName = constdescription;
			Producer = producer;
			ClassName = classname;
			ClassCode = classcode;
			SubclassName = subclassname;
			SubclassCode = subclasscode;
			ArticleCode = artikelnr;
			ArticleLongName = longname;
			ArticleMatchCode = matchcode;
			Countries = countries;
			ShortNames = shortnames;
			Prices = prices;
			Questions = questions;
			Answers = answers;
		}

		/// <summary>
		/// Builds a complete new record including geometry, routing every value through the
		/// property setters so their range and empty-to-null rules apply.
		/// </summary>
		public CAttribFixture(CDatabase database,
			Guid objectId,
			string productionName,
			string constructionName,
			string planText,
			short shapeType,
			short fixtureType,
			short fixtureSubtype,
			short geoMode,
			List<double> refPoint,
			List<double> points,
			List<double> contour,
			bool cutsReinf,
			List<double> thicknessVector,
			Guid catalogID,
			List<string> questions,
			List<string> answers,
			string producer,
			string className,
			string classCode,
			string subclassName,
			string subclassCode,
			string articleCode,
			string articleLongName,
			string articleMatchCode,
			List<string> countries,
			List<string> shortNames,
			List<string> prices
			)
			: base(database)
		{
			AttribFixtureID = Guid.NewGuid();
			ObjectID = objectId;
			ProductionName = productionName;
			ConstructionName = constructionName;
			PlanText = planText;
			// ShapeType must be assigned before the two checks below, because they read it back
			// through the getter, which already reflects range clearing.
			ShapeType = shapeType;
			FixtureType = fixtureType;
			FixtureSubtype = fixtureSubtype;
			// GeoMode is stored only for shape type 3; for other shapes the geoMode argument is
			// ignored. For example, shapeType 5 is stored as null and reads back as -1, so GeoMode
			// is skipped.
			if (ShapeType == 3)
				GeoMode = geoMode;
			RefPoint = refPoint;
			Points = points;
			Contour = contour;
			CutsReinf = cutsReinf;
			// ThicknessVector is the opposite case. It is stored for every shape type except 3,
			// including an out-of-range one that reads back as -1.
			if (ShapeType != 3)
				ThicknessVector = thicknessVector;
			CatalogID = catalogID;
			Questions = questions;
			Answers = answers;
			Producer = producer;
			ClassName = className;
			ClassCode = classCode;
			SubclassName = subclassName;
			SubclassCode = subclassCode;
			ArticleCode = articleCode;
			ArticleLongName = articleLongName;
			ArticleMatchCode = articleMatchCode;
			Countries = countries;
			ShortNames = shortNames;
			Prices = prices;
		}
	}

	public class CAttribFixtureSet : CDbSet
	{
		/// <summary>
		/// Each indexed read builds a new CAttribFixture from the row at that index, so two reads
		/// of the same index give distinct objects.
		/// </summary>
		public CAttribFixture this[int nIndex] => GetObject(nIndex) as CAttribFixture;
		internal override CDbTable GetObject(int nIndex)
		{
			return new CAttribFixture(Database, DataSet.Tables[TableName].Rows[nIndex], true);
		}

		internal CAttribFixtureSet(CDatabase Database, string csSqlCommand) : base(Database)
		{
			// The SQL text is used as given.
			CommandText = csSqlCommand;
		}

		public CAttribFixtureSet(CDatabase Database) : base(Database) 
		{
			// TableName is interpolated here, so it must already hold the value Init assigns by
			// the time this body runs.
			CommandText = $"SELECT * FROM {TableName}";
		}

		internal CAttribFixtureSet(CDatabase Database, int nCount) : base(Database)
		{
			// For example, nCount 10 yields SELECT TOP 10 * FROM tabAttribFixture.
			CommandText = $"SELECT TOP {nCount} * FROM {TableName}";
		}
		
		internal CAttribFixtureSet(CDatabase Database, IDbCommand cmd) : base(Database)
		{
			// No CommandText is set on this path; the supplied command object is kept as the
			// select command.
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			// Uses the same table name as CAttribFixture.Init. Both the select commands and the
			// indexer's table lookup use this name.
			TableName = "tabAttribFixture";
		}
	}

}
