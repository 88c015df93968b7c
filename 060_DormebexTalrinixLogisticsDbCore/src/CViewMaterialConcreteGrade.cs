/*
 * Read-only access to the concrete grade material view, whose rows carry Weight and E_Modul as
 * doubles, plus a set that loads them. Init registers both columns as SqlDbType.Float, and the
 * properties read them by the same names. The material-element attribute is resolved lazily: first
 * from the database by ObjectID, otherwise from the family ID that the database returns for
 * MaterialFamily.ConcreteGrades. The set turns each loaded row into a new
 * CViewMaterialConcreteGrade.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CViewMaterialConcreteGrade:CDbTableEx
	{
		#region CAttribMaterialElement attribMaterialElement
		/// <summary>
		/// Holds the resolved material element after the first read of AttribMaterialElement.
		/// </summary>
		private CAttribMaterialElement attribMaterialElement;

		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// A non-null result from the database is cached and the fallback below is
					// skipped.
					attribMaterialElement = Database.GetAttribMaterialElement(this.ObjectID);
					if (attribMaterialElement == null)
					{
						// The family ID is looked up through the database on the fallback path
						// instead of being a fixed value, and the object is then cached like the
						// one from the database.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, 
							Database.GetMaterialFamilyIDByMandantID(MaterialFamily.ConcreteGrades));
					}
				}
				return attribMaterialElement ;
			}
		}
		#endregion CAttribMaterialElement attribMaterialElement

		#region public double Weight
		public double Weight
		{
			get
			{
				// "Weight" must match the name added in Init; SqlDbType.Float holds a double.
				return GetAttrib("Weight").Double;
			}
			set
			{
				GetAttrib("Weight").Double = value;				
			}
		}
		#endregion public double Weight

		#region public double E_Modul
		public double E_Modul
		{
			get
			{
				return GetAttrib("E_Modul").Double;
			}
			set
			{
				GetAttrib("E_Modul").Double = value;				
			}
		}
		#endregion public double E_Modul

		internal CViewMaterialConcreteGrade(CDatabase Database, DataRow row, bool bPopulate):
			base(Database, row, bPopulate)
		{
		}

		#region internal CViewMaterialConcreteGrade(CDatabase Database, Guid ObjectID) --> select
		/// <summary>
		/// Fills ObjectID, Weight and E_Modul directly; it does not load anything, and Update
		/// cannot store the values.
		/// </summary>
		internal CViewMaterialConcreteGrade(CDatabase Database, Guid ObjectID, double weight, double e_modul):
			base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("Weight").Double = weight;
			GetAttrib("E_Modul").Double = e_modul;
		}
		#endregion

		#region public override void Update()
		public override void Update()
		{
			// Update and Delete always throw NotSupportedException for this view.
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
			TableName = "viewMaterialConcreteGrade";

			// The two columns are added after base.Init, in addition to whatever the base
			// registers.
			AddAttrib(new CDbAttrib("Weight",SqlDbType.Float, CDbAttrib.ATTRIB,false));
			AddAttrib(new CDbAttrib("E_Modul",SqlDbType.Float, CDbAttrib.ATTRIB,false));
		}
		#endregion protected override void Init()
	}

	public class CViewMaterialConcreteGradeSet:CDbSet
	{
		#region public CViewMaterialConcreteGrade this[int nIndex]
		public CViewMaterialConcreteGrade this[int nIndex]
		{
			get
			{
				return (CViewMaterialConcreteGrade)GetObject(nIndex);
			}
		}
		#endregion public CViewMaterialConcreteGrade this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Each call wraps the nIndex-th row of the loaded table with bPopulate true; a bad
			// index throws IndexOutOfRangeException.
			CViewMaterialConcreteGrade element = new CViewMaterialConcreteGrade(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true);

			return element;
		}
		#endregion public CViewMaterialConcreteGrade GetObject(int nIndex)

		#region internal CViewMaterialConcreteGradeSet(CDatabase Database, string csSqlCommand):
		internal CViewMaterialConcreteGradeSet(CDatabase Database, string csSqlCommand):
			base(Database)
		{
			CommandText = csSqlCommand;
		}
		#endregion internal CViewMaterialConcreteGradeSet(CDatabase Database, string csSqlCommand):

		#region internal CViewMaterialConcreteGradeSet(CDatabase Database):
		internal CViewMaterialConcreteGradeSet(CDatabase Database):
			base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		#endregion internal CViewMaterialConcreteGradeSet(CDatabase Database):

		#region internal CViewMaterialConcreteGradeSet(CDatabase Database, int nCount):
		/// <summary>
		/// nCount is buffer size...
		/// </summary>
		internal CViewMaterialConcreteGradeSet(CDatabase Database, int nCount):
			base(Database)
		{
			// With nCount 5 the query reads "SELECT TOP 5 * FROM viewMaterialConcreteGrade".
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		#endregion internal CViewMaterialConcreteGradeSet(CDatabase Database, int nCount):

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
			TableName = "viewMaterialConcreteGrade";
		}
		#endregion protected override void Init()
	}

}
