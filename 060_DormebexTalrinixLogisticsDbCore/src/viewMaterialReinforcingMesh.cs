/*
 * Wraps one row of viewMaterialReinforcingMesh as a read-only object exposing nine Float mesh
 * measurements. It lazily supplies its CAttribMaterialElement from Database or, when Database has
 * none, builds a new one with a fixed GUID. A second constructor sets ObjectID and all nine values
 * directly without a row. The set class can be constructed only inside this assembly; it builds a
 * SELECT on the same view and wraps each row as a new object on demand.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	//-------------------------------------------------------
	public class CViewMaterialReinforcingMesh : CDbTableEx
	{
		//---------------------------------------
		private CAttribMaterialElement attribMaterialElement;
		//---------------------------------------
		/// <summary>
		/// <para>Maschennetzproduktionslaenge</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MeshProductionLength
		{
			// Each property passes its own name to GetAttrib and uses the Double accessor,
			// matching the Float registration of that name in Init.
			get { return GetAttrib("MeshProductionLength").Double; }
			set { GetAttrib("MeshProductionLength").Double = value; }
		}
		/// <summary>
		/// <para>Maschennetzproduktionsbreite</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MeshProductionWidth
		{
			get { return GetAttrib("MeshProductionWidth").Double; }
			set { GetAttrib("MeshProductionWidth").Double = value; }
		}
		/// <summary>
		/// <para>Maschennetzgewicht</para>
		/// <para>Default:0</para>
		/// </summary>
		public double MeshWeight
		{
			get { return GetAttrib("MeshWeight").Double; }
			set { GetAttrib("MeshWeight").Double = value; }
		}
		/// <summary>
		/// <para>Uberlappung in Langsrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverlapLongitudinal
		{
			// Longitudinal and transverse overlaps are separate columns; neither is derived from
			// the other.
			get { return GetAttrib("OverlapLongitudinal").Double; }
			set { GetAttrib("OverlapLongitudinal").Double = value; }
		}
		/// <summary>
		/// <para>Uberlappung in Querrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double OverlapTransverse
		{
			get { return GetAttrib("OverlapTransverse").Double; }
			set { GetAttrib("OverlapTransverse").Double = value; }
		}
		/// <summary>
		/// <para>Durchmesser in Langsrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DiameterLongitudinal
		{
			// The diameters and the reinforcement areas below are stored independently, and no
			// area is computed from a diameter in this class.
			get { return GetAttrib("DiameterLongitudinal").Double; }
			set { GetAttrib("DiameterLongitudinal").Double = value; }
		}
		/// <summary>
		/// <para>Durchmesser in Querrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double DiameterTransverse
		{
			get { return GetAttrib("DiameterTransverse").Double; }
			set { GetAttrib("DiameterTransverse").Double = value; }
		}
		/// <summary>
		/// <para>Bewehrungsquerschnitt in Langsrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double ReinforcementAreaLongitudinal
		{
			get { return GetAttrib("ReinforcementAreaLongitudinal").Double; }
			set { GetAttrib("ReinforcementAreaLongitudinal").Double = value; }
		}
		/// <summary>
		/// <para>Bewehrungsquerschnitt in Querrichtung</para>
		/// <para>Default:0</para>
		/// </summary>
		public double ReinforcementAreaTransverse
		{
			get { return GetAttrib("ReinforcementAreaTransverse").Double; }
			set { GetAttrib("ReinforcementAreaTransverse").Double = value; }
		}
		//---------------------------------------
		internal CViewMaterialReinforcingMesh(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		/// <summary>
		/// Builds an object without a DataRow from explicit values. This Init does not register
		/// ObjectID, so setting it depends on the attribute coming from base setup.
		/// </summary>
		internal CViewMaterialReinforcingMesh(CDatabase Database, System.Guid ObjectID, double meshproductionlength, double meshproductionwidth, double meshweight, double overlaplongitudinal, double overlaptransverse, double diameterlongitudinal, double diametertransverse, double reinforcementarealongitudinal, double reinforcementareatransverse)
			: base(Database)
		{
			//---
			GetAttrib("ObjectID").Guid = ObjectID;
			//---
			GetAttrib("MeshProductionLength").Double = meshproductionlength;
			// The nine measurements are all positional doubles, so a call site must keep this
			// exact parameter order; a swapped pair would still compile and store the wrong
			// values.
			GetAttrib("MeshProductionWidth").Double = meshproductionwidth;
			GetAttrib("MeshWeight").Double = meshweight;
			GetAttrib("OverlapLongitudinal").Double = overlaplongitudinal;
			GetAttrib("OverlapTransverse").Double = overlaptransverse;
			GetAttrib("DiameterLongitudinal").Double = diameterlongitudinal;
			GetAttrib("DiameterTransverse").Double = diametertransverse;
			GetAttrib("ReinforcementAreaLongitudinal").Double = reinforcementarealongitudinal;
			GetAttrib("ReinforcementAreaTransverse").Double = reinforcementareatransverse;
		}

		/// <summary>
		/// Both write paths throw NotSupportedException, so objects built by either constructor
		/// cannot be saved or deleted through this class.
		/// </summary>
		public override void Update() { throw new System.NotSupportedException("This is read only object!"); }
		public override void Delete() { throw new System.NotSupportedException("This is read only object!"); }
		//---------------------------------------
		protected override void Init()
		{
			// After the base setup, this sets the view name and registers the nine Float columns
			// used by the properties above.
			base.Init();
			//---
			TableName = "viewMaterialReinforcingMesh";
			//---
			AddAttrib(new CDbAttrib("MeshProductionLength", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MeshProductionWidth", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("MeshWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverlapLongitudinal", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("OverlapTransverse", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DiameterLongitudinal", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("DiameterTransverse", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReinforcementAreaLongitudinal", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("ReinforcementAreaTransverse", SqlDbType.Float, CDbAttrib.ATTRIB, false));
		}

		/// <summary>
		/// This override has no setter, so the cache can only be filled by the getter.
		/// </summary>
		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// The first read asks Database by ObjectID, and the result is cached for later
					// reads.
					attribMaterialElement = Database.GetAttribMaterialElement(ObjectID);
					if (attribMaterialElement == null)
					{
						// When Database returns null, a new element is built for this ObjectID
						// with a fixed GUID literal as its third argument; CViewMaterialSteelGrade
						// asks Database for that value instead.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, new System.Guid("85254ABB-0DF5-42b6-B8D8-DEA61AFB7B28"));
					}
				}

				return attribMaterialElement;
			}
		}
	}

	/// <summary>
	/// Set over viewMaterialReinforcingMesh. Its constructors are internal, so it can only be built
	/// inside this assembly, and it has no FillData wrapper of its own.
	/// </summary>
	public class CViewMaterialReinforcingMeshSet : CDbSet
	{
		//--------------------------------------------------
		public CViewMaterialReinforcingMesh this[int nIndex]
		{
			// Each access builds a new CViewMaterialReinforcingMesh through GetObject.
			get { return (CViewMaterialReinforcingMesh)GetObject(nIndex); }
		}
		//--------------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps row nIndex of the table named TableName with bPopulate true; the index must be
			// inside the row range.
			CViewMaterialReinforcingMesh cTmp = new CViewMaterialReinforcingMesh(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return (CDbTable)cTmp;
		}
		//--------------------------------------------------
		internal CViewMaterialReinforcingMeshSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		//--------------------------------------------------
		internal CViewMaterialReinforcingMeshSet(CDatabase Database)
			: base(Database)
		{
			// Relies on TableName being set by Init before this body runs.
			CommandText = "SELECT * FROM " + TableName;
		}
		//--------------------------------------------------
		internal CViewMaterialReinforcingMeshSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// For nCount 20 the command becomes "SELECT TOP 20 * FROM
			// viewMaterialReinforcingMesh".
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		//--------------------------------------------------
		protected override void Init()
		{
			// Must match CViewMaterialReinforcingMesh.Init for GetObject's table lookup.
			base.Init();
			//---
			TableName = "viewMaterialReinforcingMesh";
		}
	}
}
