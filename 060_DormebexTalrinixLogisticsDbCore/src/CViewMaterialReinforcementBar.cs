/*
 * Maps the reinforcement bar material view to read-only objects with four double columns:
 * Diameter, Tolerance, Area and Weight. Init registers each column as SqlDbType.Float, and the
 * properties read and write them under the same names. The material element is resolved lazily,
 * from the database by ObjectID first, otherwise by creating one with a fixed family GUID. The
 * companion set loads rows by SQL text, by all rows or by the first N rows, and builds a new
 * CViewMaterialReinforcementBar for each index that is read.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewMaterialReinforcementBar:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Holds the material element once AttribMaterialElement has been read.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// The database lookup by ObjectID happens only while the cache is empty.
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// With no stored element, a new one is created from this ObjectID and a
						// fixed family GUID.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, new Guid("40B11562-C327-449F-BAF5-ABDA72A2CD5A"));
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement

		#region public double Diameter
		public double Diameter
		{
			get
			{
				// The four double properties follow the same pattern: each reads and writes one
				// Float attribute by name.
				return GetAttrib("Diameter").Double;
			}
			set
			{
				GetAttrib("Diameter").Double = value;				
			}
		}
		#endregion public double Diameter

		#region public double Tolerance
		public double Tolerance
		{
			get
			{
				return GetAttrib("Tolerance").Double;
			}
			set
			{
				GetAttrib("Tolerance").Double = value;				
			}
		}
		#endregion public double Tolerance

		#region public double Area
		public double Area
		{
			get
			{
				return GetAttrib("Area").Double;
			}
			set
			{
				GetAttrib("Area").Double = value;				
			}
		}
		#endregion public double Area

		#region public double Weight
		public double Weight
		{
			get
			{
				return GetAttrib("Weight").Double;
			}
			set
			{
				GetAttrib("Weight").Double = value;				
			}
		}
		#endregion public double Weight

		internal CViewMaterialReinforcementBar(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{
		}

		#region internal CViewMaterialReinforcementBar(CDatabase Database, Guid ObjectID) --> select
		/// <summary>
		/// Fills ObjectID and all four measurements from the arguments, in the same order as the
		/// parameters.
		/// </summary>
		internal CViewMaterialReinforcementBar(CDatabase Database, Guid ObjectID, double diameter, double tolerance, double area, double weight):
			base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Diameter").Double = diameter;
			GetAttrib("Tolerance").Double = tolerance;
			GetAttrib("Area").Double = area;
			GetAttrib("Weight").Double = weight;
		}
		#endregion

		#region public override void Update()
		public override void Update()
		{
			// Update and Delete always throw NotSupportedException, so values set here are not
			// written back.
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Update()

		#region public override void Delete()
		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Delete()

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialReinforcementBar";

			// Adds the four Float columns after base.Init; renaming one here also requires
			// renaming it in its property.
			AddAttrib(new CDbAttrib("Diameter",SqlDbType.Float, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Tolerance",SqlDbType.Float, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Area",SqlDbType.Float, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("Weight",SqlDbType.Float, CDbAttrib.ATTRIB,false));
		}
		#endregion protected override void Init()
	}

	public class CViewMaterialReinforcementBarSet:CDbSet
	{
		#region public CViewMaterialReinforcementBar this[int nIndex]
		public CViewMaterialReinforcementBar this[int nIndex]
		{
			get
			{
				return (CViewMaterialReinforcementBar)GetObject(nIndex);
			}
		}
		#endregion public CViewMaterialReinforcementBar this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Each read wraps the nIndex-th loaded row in a new object with bPopulate true.
			CViewMaterialReinforcementBar element = new CViewMaterialReinforcementBar(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CViewMaterialReinforcementBar GetObject(int nIndex)

		#region internal CViewMaterialReinforcementBarSet(CDatabase Database, string csSqlCommand):
		internal CViewMaterialReinforcementBarSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal CViewMaterialReinforcementBarSet(CDatabase Database, string csSqlCommand):

		#region internal CViewMaterialReinforcementBarSet(CDatabase Database):
		internal CViewMaterialReinforcementBarSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CViewMaterialReinforcementBarSet(CDatabase Database):

		#region internal CViewMaterialReinforcementBarSet(CDatabase Database, int nCount):
		/// <summary>
		/// nCount is buffer size...
		/// </summary>
		internal CViewMaterialReinforcementBarSet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 20 the query reads "SELECT TOP 20 * FROM viewMaterialReinforcementBar".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CViewMaterialReinforcementBarSet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialReinforcementBar";
		}
		#endregion protected override void Init()
	}

}
