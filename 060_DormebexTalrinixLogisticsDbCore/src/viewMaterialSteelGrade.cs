/*
 * Wraps one row of viewMaterialNSteelGrade as a read-only object. It adds no columns of its own
 * and lazily supplies a CAttribMaterialElement, taken from Database or built new with the family
 * ID that Database returns for MaterialFamily.SteelGrades. The set class builds a SELECT on the
 * same view and wraps each row as a new object on demand.
 */
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	//-------------------------------------------------------
	public class CViewMaterialSteelGrade : CDbTableEx
	{
		//---------------------------------------
		private CAttribMaterialElement attribMaterialElement;
		//---------------------------------------
		internal CViewMaterialSteelGrade(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}
		/// <summary>
		/// This Init registers no ObjectID, so setting it depends on the attribute coming from base
		/// setup.
		/// </summary>
		internal CViewMaterialSteelGrade(CDatabase Database, System.Guid ObjectID)
			: base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
		}

		/// <summary>
		/// Both write paths throw NotSupportedException.
		/// </summary>
		public override void Update() { throw new System.NotSupportedException("This is read only object!"); }
		public override void Delete() { throw new System.NotSupportedException("This is read only object!"); }
		//---------------------------------------
		protected override void Init()
		{
			// Only the view name is set after base.Init, and no AddAttrib calls follow, so only
			// base-registered attributes are available.
			base.Init();
			//---
			TableName = "viewMaterialNSteelGrade";
		}
		public override CAttribMaterialElement AttribMaterialElement
		{
			get
			{
				if (attribMaterialElement == null)
				{
					// The first read asks Database by ObjectID, and the result is cached.
					attribMaterialElement = Database.GetAttribMaterialElement(ObjectID);
					if (attribMaterialElement == null)
					{
						// The fallback's family ID comes from
						// Database.GetMaterialFamilyIDByMandantID for SteelGrades; because the
						// result is cached, this lookup runs at most once per object.
						attribMaterialElement = new CAttribMaterialElement(Database, ObjectID, Database.GetMaterialFamilyIDByMandantID(MaterialFamily.SteelGrades));
					}
				}

				return attribMaterialElement;
			}
		}
	}

	/// <summary>
	/// Set over viewMaterialNSteelGrade. Its constructors are internal, and it has no FillData
	/// wrapper of its own.
	/// </summary>
	public class CViewMaterialSteelGradeSet : CDbSet
	{
		//--------------------------------------------------
		public CViewMaterialSteelGrade this[int nIndex]
		{
			get { return (CViewMaterialSteelGrade)GetObject(nIndex); }
		}
		//--------------------------------------------------
		internal override CDbTable GetObject(int nIndex)
		{
			// Wraps row nIndex of the table named TableName as a new object on each call.
			CViewMaterialSteelGrade cTmp = new CViewMaterialSteelGrade(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return (CDbTable)cTmp;
		}
		//--------------------------------------------------
		internal CViewMaterialSteelGradeSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}
		//--------------------------------------------------
		internal CViewMaterialSteelGradeSet(CDatabase Database)
			: base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}
		//--------------------------------------------------
		internal CViewMaterialSteelGradeSet(CDatabase Database, int nCount)
			: base(Database)
		{
			// For nCount 10 the command becomes "SELECT TOP 10 * FROM viewMaterialNSteelGrade".
			CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}
		//--------------------------------------------------
		protected override void Init()
		{
			// Must match CViewMaterialSteelGrade.Init for GetObject's table lookup.
			base.Init();
			//---
			TableName = "viewMaterialNSteelGrade";
		}
	}
}
