/*
 * Base class for catalog records keyed by ObjectID, with a name, a description and four Guid links
 * (Typ, ParentID, UserID, AppID). Most properties read and write a named attribute that Init
 * registers. AttribGeneral, AttribDoubleAttrib and AttribIntAttrib each fetch a companion record
 * for this ObjectID through Database, reuse the first match or create a new one, and copy values
 * from this record onto it. The long run of virtual Attrib properties returns null and ignores
 * writes unless a subclass overrides one, as CViewHumanResource does for AttribHumanResource.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Summary description for tabCDbTableEx.
	/// </summary>
	public class CDbTableEx : CDbTable, ICatalogItem
	{
		/// <summary>
		/// This is a plain field, not a registered attribute, so it is not among the columns Init
		/// lists. It starts false and changes only through IsNewTable.
		/// </summary>
		private bool m_isNewTable = false;



		/// <summary>
		/// Init registers this with CDbAttrib.PKEY. AttribGeneral and both value helpers look up
		/// their companion records by it.
		/// </summary>
		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public string Name
		{
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}

		public string Description
		{
			get { return GetAttrib("Description").String; }
			set { GetAttrib("Description").String = value; }
		}

		public System.Guid	Typ
		{
			get	{ return GetAttrib("Typ").Guid; }
			set { GetAttrib("Typ").Guid = value; }
		}

		public System.Guid ParentID
		{
			get	{ return GetAttrib("ParentID").Guid; }
			set	{ GetAttrib("ParentID").Guid = value; }
		}

		public System.Guid UserID
		{
			get	{ return GetAttrib("UserID").Guid; }
			set { GetAttrib("UserID").Guid = value; }
		}

		public System.Guid AppID
		{
			get	{ return GetAttrib("AppID").Guid; }
			set { GetAttrib("AppID").Guid = value; }
		}

		public bool IsNewTable
		{
			get { return this.m_isNewTable; }
			set { this.m_isNewTable = value; }
		}



		/// <summary>
		/// Builds the record from an existing DataRow and passes bPopulate through unchanged.
		/// Unlike the other two database constructors, it resets no attribute.
		/// </summary>
		public CDbTableEx(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Sets ObjectID and sets the four Guid links to Guid.Empty, so a new record starts with
		/// defined empty links.
		/// </summary>
		public CDbTableEx(CDatabase Database, System.Guid ObjectID) : base(Database)
		{
			GetAttrib("ObjectID").Guid = ObjectID;
			GetAttrib("ParentID").Guid = System.Guid.Empty;
			GetAttrib("Typ").Guid = System.Guid.Empty;
			GetAttrib("UserID").Guid = System.Guid.Empty;
			GetAttrib("AppID").Guid = System.Guid.Empty;
		}

		/// <summary>
		/// Does the same as the ObjectID constructor but leaves ObjectID unassigned. The caller
		/// must set ObjectID before using AttribGeneral or the value helpers, because they look
		/// records up by it.
		/// </summary>
		public CDbTableEx(CDatabase Database) : base(Database)
		{
			GetAttrib("ParentID").Guid = System.Guid.Empty;
			GetAttrib("Typ").Guid = System.Guid.Empty;
			GetAttrib("UserID").Guid = System.Guid.Empty;
			GetAttrib("AppID").Guid = System.Guid.Empty;
		}

		/// <summary>
		/// Runs only the implicit parameterless base constructor; no attribute is set here.
		/// </summary>
		public CDbTableEx()
		{
		}


		/// <summary>
		/// Every name passed to GetAttrib in this class must be registered here. Subclasses call
		/// base.Init() first and then add their own columns, as CDbTableExMandant does with
		/// MandantID.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			AddAttrib(new CDbAttrib("ObjectID",			SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("Name",				SqlDbType.NVarChar,			CDbAttrib.ATTRIB));			
			AddAttrib(new CDbAttrib("Description",		SqlDbType.NVarChar,			CDbAttrib.ATTRIB));			
			AddAttrib(new CDbAttrib("Typ",				SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("ParentID",			SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("UserID",			SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("AppID",			SqlDbType.UniqueIdentifier,	CDbAttrib.ATTRIB));
		}

		/// <summary>
		/// The getter loads the general set for ObjectID. If the set has entries, it reuses the
		/// first one and overwrites its Name and Description with this record's values; otherwise
		/// it builds a new CAttribGeneral from ObjectID, Name and Description. In both cases it
		/// then copies UserID and AppID onto the result. When several entries exist, only index 0
		/// is used.
		/// </summary>
		public CAttribGeneral AttribGeneral
		{
			get
			{
				CAttribGeneral attribGeneral = null;

				CAttribGeneralSet attrGenralSet = Database.GetAttribGeneralSet(ObjectID);

				if (attrGenralSet.Count > 0)
				{
					attribGeneral = attrGenralSet[0];
					attribGeneral.Name = this.Name;
					attribGeneral.Description = this.Description;
				}
				else
				{
					attribGeneral = new CAttribGeneral(Database, ObjectID, this.Name, this.Description);
				}

				attribGeneral.UserID = this.UserID;
				attribGeneral.AppID = this.AppID;
				return attribGeneral;
			}
			set
			{
				// A null value is ignored. Otherwise Name, Description, UserID and AppID are
				// copied back onto this record, the reverse of the getter; no other field of the
				// value is read.
				if (value != null)
				{
					this.Name = value.Name;
					this.Description = value.Description;
					this.UserID = value.UserID;
					this.AppID = value.AppID;
				}
			}
		}

		/// <summary>
		/// This property and every virtual Attrib property after it return null and discard writes
		/// at this level. A subclass overrides only the ones it owns, so callers must handle null
		/// from the rest.
		/// </summary>
		public virtual CAttribPicture AttribPicture
		{
			get { return null; }
			set { }
		}

		public virtual CAttribImage AttribImage
		{
			get { return null; }
			set { }
		}
	
		public virtual CAttribMatrixElement AttribMatrixElement
		{
			get { return null; }
			set { }
		}

		public virtual CAttribBedPlateCat AttribBedPlateCat
		{
			get { return null; }
			set { }
		}

		public virtual CAttribProductionFacility AttribProductionFacility
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFreeAttrib AttribFreeAttrib
		{
			get { return null; }
			set { }
		}

		public virtual CAttribRestriction AttribRestriction
		{
			get { return null; }
			set { }
		}

		public virtual CAttribRestrictionElement AttribRestrictionElement
		{
			get { return null; }
			set { }
		}

		public virtual CAttribCondition AttribCondition
		{
			get { return null; }
			set { }
		}

		public virtual CAttribProgressState AttribProgressState
		{
			get { return null; }
			set { }
		}

		public virtual CAttribResource AttribResource
		{
			get { return null; }
			set { }
		}

		public virtual CAttribHumanResource AttribHumanResource
		{
			get { return null; }
			set { }
		}

		public virtual CAttribState AttribState
		{
			get { return null; }
			set { }
		}

		public virtual CAttribDataExport AttribDataExport
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExport AttribFileExport
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportGeometryMirroringSet AttribFileExportGeometryMirroringSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportSortingSet AttribFileExportSortingSet_GirdMain
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportSortingSet AttribFileExportSortingSet_ReinfMain
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportSortingSet AttribFileExportSortingSet_GirdType
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportSortingSet AttribFileExportSortingSet_ReinfType
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportSortingAdditionalParametersSet AttribFileExportSortingAdditionalParametersSet_Reinf
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportSortingAdditionalParametersSet AttribFileExportSortingAdditionalParametersSet_Gird
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportReinforcementBundlingSet AttribFileExportReinforcementBundlingSet
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportReinforcementPlacementSet AttribFileExportReinforcementPlacementSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportReinforcementFilterSet AttribFileExportReinforcementFilterSet
		{
			get { return null; }
			set { }
		}
		
		public virtual CAttribFileExportReinforcementSpacerSet AttribFileExportReinforcementSpacerSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportReinforcementSystemSet AttribFileExportReinforcementSystemSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportElementGeometrySet AttribFileExportElementGeometrySet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportLineAttributesSet AttribFileExportLineAttributesSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportWallPanelSet AttribFileExportWallPanelSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportFixturesSet AttribFileExportFixturesSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportElementDataGeneralSet AttribFileExportElementDataGeneralSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportProductCodesSet AttribFileExportProductCodesSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportReinforcementSet AttribFileExportReinforcementSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribFileExportLatticeGirdersSet AttribFileExportLatticeGirdersSet
		{
			get { return null; }
			set { }
		}

		public virtual CAttribCommunicationApp AttribCommunicationApp
		{
			get { return null; }
			set { }
		}

		public virtual CAttribMaterialElement AttribMaterialElement
		{
			get { return null; }
			set { }
		}

		public virtual CAttribShift AttribShift
		{
			get { return null; }
			set { }
		}

		public virtual CAttribUserRight AttribUserRight
		{
			get { return null; }
			set { }
		}

		public virtual CAttribRoleUserRights AttribRoleUserRights
		{
			get { return null; }
			set { }
		}

		public virtual CAttribUser AttribUser
		{
			get { return null; }
			set { }
		}

		public virtual CAttribRole AttribRole
		{
			get { return null; }
			set { }
		}

		public virtual CAttribProductType AttribProductType
		{
			get { return null; }
			set { }
		}

		public virtual CAttribCalendar AttribCalendar
		{
			get { return null; }
			set { }
		}

		public virtual CAttribAction AttribAction
		{
			get	{ return null; }
			set	{ }
		}

		public virtual CAttribComplexity AttribComplexity
		{
			get	{ return null; }
			set { }
		}

		public virtual CAttribProjectStatus AttribProjectStatus
		{
			get { return null; }
			set { }
		}

		public virtual CAttribMandant AttribMandant
		{
			get { return null; }
			set { }
		}


		/// <summary>
		/// Loads the double attributes matching ObjectID and typeID. If any exist, the first one
		/// gets the new value; otherwise a new CAttribDoubleAttrib is built from ObjectID, value
		/// and typeID. For example, value 2.5 with one existing match returns that match with Value
		/// 2.5. The method only returns the object and calls no Update itself.
		/// </summary>
		public CAttribDoubleAttrib AttribDoubleAttrib(double value, Guid typeID)
		{
			CAttribDoubleAttrib attrib = null;

			CAttribDoubleAttribSet attribDoubleAttribSet = Database.GetAttribDoubleAttribSet(ObjectID, typeID);

			if (attribDoubleAttribSet.Count > 0)
			{
				attrib = attribDoubleAttribSet[0];
				attrib.Value = value;
			}
			else
			{
				attrib = new CAttribDoubleAttrib(Database, ObjectID, value, typeID);
			}
			return attrib;
		}

		/// <summary>
		/// Uses the same reuse-first-or-create pattern as AttribDoubleAttrib, for int values
		/// through GetAttribIntAttribSet and CAttribIntAttrib.
		/// </summary>
		public CAttribIntAttrib AttribIntAttrib(int value, Guid typeID)
		{
			CAttribIntAttrib attrib = null;

			CAttribIntAttribSet attribIntAttribSet = Database.GetAttribIntAttribSet(ObjectID, typeID);

			if (attribIntAttribSet.Count > 0)
			{
				attrib = attribIntAttribSet[0];
				attrib.Value = value;
			}
			else
			{
				attrib = new CAttribIntAttrib(Database, ObjectID, value, typeID);
			}
			return attrib;
		}
	}
}
