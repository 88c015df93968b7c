/*
 * Part of CDatabase that reads attribute tables and views by building SELECT text, passing it with
 * this connection to a typed set class, calling Populate, and handing back the filled set or one
 * of its rows. Most readers embed a Guid, int or enum value quoted in the WHERE clause, and a few
 * let the set class or the caller supply the query instead. The single-row readers return the
 * first row or null, and some set readers also return null when nothing matched. Free attribute
 * values live in six typed tables. GetAttrib chooses the table from the attribute's Typ, and
 * DeleteAttrib reuses it inside one transaction to remove a value row and the object it belongs
 * to.
 */
#region Using directives
using System;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.DbCore.Views;
#endregion Using directives

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public partial class CDatabase : CDbConnection
	{

        /// <summary>
        /// Returns the stored value row of a free attribute as a CDbTable, or null. The row comes
        /// from the table that matches freeAttrib.Typ, and freeAttrib must not be null because Typ
        /// and ObjectID are read at once. Example: a Typ equal to FreeAttribMediator.TypeDouble
        /// queries tabAttribDoubleAttrib and yields a CAttribDoubleAttrib, if one exists.
        /// </summary>
        public CDbTable GetAttrib(CFreeAttrib freeAttrib)
        {
            // Set stays null when Typ equals none of the six type constants, so no query runs and
            // the method returns null.
            CDbSet Set = null;

            // Each branch filters its own value table on FreeAttribID equal to the attribute's
            // ObjectID. The set class chosen decides the concrete row type that DeleteAttrib casts
            // to later.
            if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeInt) == 0)
                Set = new CAttribIntAttribSet(this, "SELECT * FROM tabAttribIntAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");
            else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeDouble) == 0)
                Set = new CAttribDoubleAttribSet(this, "SELECT * FROM tabAttribDoubleAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");
            else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeString) == 0)
                Set = new CAttribStringAttribSet(this, "SELECT * FROM tabAttribStringAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");
            else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeGuid) == 0)
                Set = new CAttribGuidAttribSet(this, "SELECT * FROM tabAttribGuidAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");
            else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeDateTime) == 0)
                Set = new CAttribDatetimeAttribSet(this, "SELECT * FROM tabAttribDatetimeAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");
            else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeBinary) == 0)
                Set = new CAttribBinaryAttribSet(this, "SELECT * FROM tabAttribBinaryAttrib " + "WHERE FreeAttribID='" + freeAttrib.ObjectID + "'");

            // Null here means an unknown Typ, which gives the same null result as an attribute
            // with no stored value.
            if (Set != null)
            {
                Set.Populate();

                // Only the first row is returned. When several rows share the FreeAttribID, the
                // others are ignored.
                if (Set.Count > 0)
                    return Set[0] as CDbTable;
            }
            return null;
        }

        /// <summary>
        /// Deletes a free attribute's value row, then the object whose ID that row holds, in one
        /// transaction. A null freeAttrib does nothing. Any exception ends in Abort and is passed
        /// to CDbTools.DelegateException. This catch does not rethrow.
        /// </summary>
        public void DeleteAttrib(CFreeAttrib freeAttrib)
        {
            if (freeAttrib != null)
            {
                try
                {
                    // The transaction opens before GetAttrib, so the read and both deletes run
                    // within it.
                    BeginTransaction();

                    // attribGuid stays empty only when attrib is null. In that case nothing is
                    // deleted and the commit below finishes an empty transaction.
                    Guid attribGuid = Guid.Empty;

                    CDbTable attrib = GetAttrib(freeAttrib);

                    if (attrib != null)
                    {
                        // The branches test Typ in the same order as GetAttrib, so each `as` cast
                        // names the class that GetAttrib's set produced for that Typ.
                        if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeInt) == 0)
                            attribGuid = (attrib as CAttribIntAttrib).ObjectID;
                        else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeDouble) == 0)
                            attribGuid = (attrib as CAttribDoubleAttrib).ObjectID;
                        else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeString) == 0)
                            attribGuid = (attrib as CAttribStringAttrib).ObjectID;
                        else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeGuid) == 0)
                            attribGuid = (attrib as CAttribGuidAttrib).ObjectID;
                        else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeDateTime) == 0)
                            attribGuid = (attrib as CAttribDatetimeAttrib).ObjectID;
                        else if (freeAttrib.Typ.CompareTo(FreeAttribMediator.TypeBinary) == 0)
                            attribGuid = (attrib as CAttribBinaryAttrib).ObjectID;

                        // The value row is deleted first. Then the object with the row's ObjectID
                        // is looked up, and it is deleted only if GetObject finds it.
                        attrib.Delete();

                        CObject o = GetObject(attribGuid);

                        if (o != null)
                            o.Delete();
                    }

                    // Commit is reached only when every step above succeeded.
                    Commit();
                }
                catch (Exception ex)
                {
                    // Abort is called before the exception is passed on, so the transaction begun
                    // above is not left open.
                    Abort();
                    Dormebex.Talrinix.Logistics.DbTools.CDbTools.DelegateException(ex);
                }
            }
        }

        /// <summary>
        /// get elements freeAttrib around type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public CFreeAttribSet GetFreeAttribSet(Guid type)
        {
            // Returns every viewFreeAttrib row whose Typ equals the given type Guid, already
            // populated. An empty set means nothing matched.
            CFreeAttribSet set = new CFreeAttribSet(this,
                                                    "SELECT * FROM " +
                                                    "viewFreeAttrib "+
                                                    "WHERE Typ='" + type + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Same view as the overload above, with no filter, so every free attribute is returned.
        /// </summary>
        public CFreeAttribSet GetFreeAttribSet()
        {
            CFreeAttribSet set = new CFreeAttribSet(this,
                                                    "SELECT * FROM viewFreeAttrib" );
            set.Populate();
            return set;
        }

        /// <summary>
        /// Lists only attribute types whose object in tabObject is named 'FreeAttribType'. The
        /// inner join drops types without such an object row.
        /// </summary>
        public CAttribTypeSet GetFreeAttribTypeSet()
        {
            // The columns of `a` are named one by one instead of SELECT *, so no tabObject columns
            // from the join reach the set.
            CAttribTypeSet set = new CAttribTypeSet(this,
                                                    "SELECT a.AttribTypeID, a.ObjectID, " +
                                                        "a.IconID, a.ResourceNameID, a.PreviousType, " +
                                                        "a.PreviousSubType, a.AppFlag, a.VisibilityFlag, " +
                                                        "a.AttributeFlag, a.SortIndex, a.Type_Id, " +
                                                        "a.Topology_Id, a.IFCType " +
                                                    "FROM tabAttribType a INNER JOIN tabObject o " +
                                                        "ON a.ObjectID = o.ObjectID " +
                                                        "AND o.ObjectName = 'FreeAttribType'");

            set.Populate();
            return set;
        }

        /// <summary>
        /// Unfiltered read of all free attribute settings.
        /// </summary>
        public CAttribFreeAttribSet GetAttribFreeAttribSet()
        {
            CAttribFreeAttribSet set = new CAttribFreeAttribSet(this,
                                                                "SELECT * FROM tabAttribFreeAttrib");
            set.Populate();
            return set;
        }

        /// <summary>
        /// metoda za vzimane na vsichni nastroiki Free Attribi za tip,kolkto sa v systema
        /// zapisani (size,type,name)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public CAttribFreeAttribSet GetAttribFreeAttribSet(Guid type)
        {
            // Narrows the settings to one free attribute type through the FreeAttribTyp column.
            CAttribFreeAttribSet set = new CAttribFreeAttribSet(this,
                                                                "SELECT * FROM tabAttribFreeAttrib " +
                                                                "WHERE FreeAttribTyp='" + type + "'");
            set.Populate();
			return set;
		}

        /// <summary>
        /// Reads the proposed values stored for one free attribute.
        /// </summary>
        public CAttribProposalValueSet GetAttribProposalValueSet(Guid freeAttribID)
        {
            CAttribProposalValueSet set = new CAttribProposalValueSet(this,
                                                                      "SELECT * FROM tabAttribProposalValue " +
                                                                      "WHERE FreeAttribID='" + freeAttribID + "'");
            set.Populate();
            return set;
        }

        public CApplicationSet GetApplicationSet()
        {
            // No query text is passed, so CApplicationSet's own constructor decides what is read.
            CApplicationSet set = new CApplicationSet(this);
            set.Populate();
            return set;
        }

        public CViewCommunicationAppSet GetViewCommunicationAppSet(Guid mandantID)
        {
            // Communication applications of one mandant only.
            CViewCommunicationAppSet set = new CViewCommunicationAppSet(this,
                                                                        "SELECT * FROM viewCommunicationApp " +
                                                                        "WHERE MandantID='" + mandantID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// The query is built inside CViewCommConnectionSet from CommObjectID. The null assignment
        /// is replaced right away.
        /// </summary>
        public CViewCommConnectionSet GetViewCommConnectionSet(Guid CommObjectID)
        {
            CViewCommConnectionSet set = null;

            set = new CViewCommConnectionSet(this, CommObjectID);

            set.Populate();
            return set;
        }

        public CAttribMatrixElementSet GetAttribMatrixElementSet(Guid objectID)
        {
            CAttribMatrixElementSet set = new CAttribMatrixElementSet(this,
                                                                      "SELECT * FROM tabAttribMatrixElement " +
                                                                      "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Runs the caller's SQL text as given and returns the populated set.
        /// </summary>
        public CAttribMatrixElementSet GetAttribMatrixElementSet(string csSqlCommand)
        {
            CAttribMatrixElementSet set = new CAttribMatrixElementSet(this, csSqlCommand);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Facilities of one Typ across all mandants.
        /// </summary>
        public CProductionFacilitySet GetViewProductionFacilitySet(Guid facilityType)
        {
            CProductionFacilitySet set =
                new CProductionFacilitySet(this,
                                           "SELECT * FROM viewProductionFacility WHERE Typ='" + facilityType + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Runs the caller's SQL text over CProductionFacilitySet as given.
        /// </summary>
        public CProductionFacilitySet GetViewProductionFacilitySet(string sql)
        {
            CProductionFacilitySet set = new CProductionFacilitySet(this, sql);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Filters on both type and mandant. Because Typ is fixed by the filter, ordering by Typ
        /// then Name gives rows sorted by Name.
        /// </summary>
        public CProductionFacilitySet GetViewProductionFacilitySet(Guid type,Guid mandantID)
        {
            CProductionFacilitySet set = new CProductionFacilitySet(this,"SELECT * FROM viewProductionFacility WHERE Typ='" + 
                                                                    type + "' AND MandantID='" + mandantID + 
                                                                    "' order by [dbo].[viewProductionFacility].[Typ], [dbo].[viewProductionFacility].[Name]" );
            set.Populate();
            return set;
        }

        /// <summary>
        /// Every facility of one mandant, whatever its type.
        /// </summary>
        public CProductionFacilitySet GetViewProductionFacilitySetForMandant(Guid mandantID)
        {
            CProductionFacilitySet set = new CProductionFacilitySet(this,
                                                                    "SELECT * FROM viewProductionFacility WHERE MandantID='" +
                                                                    mandantID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// States assigned to the given mandant.
        /// </summary>
        public CStateSet GetViewStateSet(Guid mandantID)
        {
            CStateSet set = new CStateSet(this,
                                          "SELECT * FROM viewState WHERE MandantID='" + mandantID + "'");
            set.Populate();
            return set;
        }
        /// <summary>
        /// This overload returns only states whose MandantID is NULL, meaning rows that belong to
        /// no mandant.
        /// </summary>
        public CStateSet GetViewStateSet()
        {
            CStateSet set = new CStateSet(this,
                                          "SELECT * FROM viewState WHERE MandantID IS NULL");
            set.Populate();
            return set;
        }

        /// <summary>
        /// This uses a different set class, CViewStateSet, whose constructor supplies its own
        /// query.
        /// </summary>
        public CViewStateSet GetViewStateSet2()
        {
            CViewStateSet set = new CViewStateSet(this);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Progress states of one mandant.
        /// </summary>
        public CviewProgressStateSet GetViewProgressStateSet(Guid mandantID)
        {
            CviewProgressStateSet set = new CviewProgressStateSet(this,
                                          "SELECT * FROM viewProgressState WHERE MandantID='" + mandantID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Two query shapes are chosen by ex_type. When it equals DataExportMediator.Data_export,
        /// only top-level exports are read: those with a NULL ParentID, matching type and mandant.
        /// Any other ex_type reads those top-level exports together with their children. de_type is
        /// written into the query as its int value.
        /// </summary>
        public CDataExportSet GetViewDataExportSet(DataExport_Type de_type,
                                                   Guid mandantID,
                                                   Guid ex_type)
        {
            CDataExportSet set;
            if (ex_type == DataExportMediator.Data_export)
                set = new CDataExportSet(this,
                                          "SELECT * FROM viewDataExport " +
                                          "WHERE Type='" + (int)de_type + "' AND MandantID='" + mandantID + "' AND ParentID IS NULL");
            else
            {
                // viewDataExport_1 is the filtered top-level parent, and viewDataExport is its
                // child through ParentID. The RIGHT OUTER JOIN keeps a parent that has no children
                // as one row whose child columns are NULL. SELECT * returns the columns of both
                // aliases.
                set = new CDataExportSet(this,
                                                "SELECT * FROM viewDataExport RIGHT OUTER JOIN\r\n" +
                                                               "                      viewDataExport AS viewDataExport_1 ON (viewDataExport.ParentID = viewDataExport_1.ObjectID)\r\n" +
                                                               "                      WHERE     (viewDataExport_1.Type='" + (int)de_type + "') AND " +
                                               "(viewDataExport_1.MandantID ='" + mandantID + "') AND (viewDataExport_1.ParentID IS NULL)");
            }
            set.Populate();
            return set;
        }

        /// <summary>
        /// Restriction rows that belong to one object.
        /// </summary>
        public CAttribRestrictionSet GetAttribRestrictionSet(Guid objectID)
        {
            CAttribRestrictionSet set = new CAttribRestrictionSet(this,
                                                                  "SELECT * FROM tabAttribRestriction " +
                                                                  "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Restriction element rows that belong to one object.
        /// </summary>
        public CAttribRestrictionElementSet GetAttribRestrictionElementSet(Guid objectID)
        {
            CAttribRestrictionElementSet set = new CAttribRestrictionElementSet(this,
                                                                                "SELECT * FROM tabAttribRestrictionElement " +
                                                                                "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Facility restrictions of one facility type.
        /// </summary>
        public CFacilityRestrictionSet GetViewProductionFacilityRestrictions(Guid type)
        {
            CFacilityRestrictionSet set =
                new CFacilityRestrictionSet(this,
                                            "SELECT * FROM viewProductionFacilityRestrictions " +
                                            "WHERE Typ='" + type + "'");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Reads every restriction from viewRestrictions with no filter.
        /// </summary>
        public CRestrictionAttribSet GetRestrictionAttribSet()
        {
            CRestrictionAttribSet set =
            new CRestrictionAttribSet(this, "SELECT * FROM viewRestrictions");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Reads every restriction element with no filter.
        /// </summary>
        public CRestrictionElementAttribSet GetRestrictionElementAttribSet()
        {
            CRestrictionElementAttribSet set =
            new CRestrictionElementAttribSet(this, "SELECT * FROM viewRestrictionElement");
            set.Populate();
            return set;
        }
        /// <summary>
        /// The material readers from here on each read one whole view with no filter.
        /// </summary>
        public CViewMaterialSteelGradeSet GetViewMaterialSteelGradeSet()
        {
            CViewMaterialSteelGradeSet set = new CViewMaterialSteelGradeSet(this, "SELECT * FROM " + "viewMaterialNSteelGrade" );
            set.Populate();
            return set;
        }
        public ViewMaterialInsulationMaterialSet GetViewMaterialInsulationMaterialSet()
        {
            ViewMaterialInsulationMaterialSet set = new ViewMaterialInsulationMaterialSet(this, "SELECT * FROM " + "viewMaterialNInsulationMaterials" );
            set.Populate();
            return set;
        }
        public CViewMaterialLatticeGirderSet GetViewMaterialLatticeGirderSet()
        {
            CViewMaterialLatticeGirderSet set =
                new CViewMaterialLatticeGirderSet(this, "SELECT * FROM viewMaterialLatticeGirder");
            set.Populate();
            return set;
        }

        public CViewMaterialReinforcementBarSet GetViewMaterialReinforcementBarSet()
        {
            CViewMaterialReinforcementBarSet set =
                new CViewMaterialReinforcementBarSet(this, "SELECT * FROM viewMaterialReinforcementBar");
            set.Populate();
            return set;
        }

        public CViewMaterialConcreteGradeSet GetViewMaterialConcreteGradeSet()
        {
            CViewMaterialConcreteGradeSet set =
                new CViewMaterialConcreteGradeSet(this, "SELECT * FROM viewMaterialConcreteGrade");
            set.Populate();
            return set;
        }

        public CViewMaterialReinforcingMeshSet GetViewMaterialReinforcingMeshSet()
        {
            CViewMaterialReinforcingMeshSet set =
                new CViewMaterialReinforcingMeshSet(this, "SELECT * FROM viewMaterialReinforcingMesh");
            set.Populate();
            return set;
        }

		/// <summary>
		/// CAD mandants, read with defaultLess set to false.
		/// </summary>
		public CViewMandantSet GetViewCADMandantSet()
		{
			return GetViewMandantSet(MandantType.CAD, false);
		}
		/// <summary>
		/// TIM mandants, read with defaultLess set to false.
		/// </summary>
		public CViewMandantSet GetViewTIMMandantSet()
		{
			return GetViewMandantSet(MandantType.TIM, false);
		}

		/// <summary>
		/// The query comes from CViewMandantSet, built from mandantType and defaultLess. This
		/// method only populates it.
		/// </summary>
		internal CViewMandantSet GetViewMandantSet(MandantType mandantType, bool defaultLess)
        {
			CViewMandantSet set = new CViewMandantSet(this, mandantType, defaultLess);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Reads all CAD factory material rows.
        /// </summary>
        public CViewMaterialCADFactorySet GetViewMaterialCADFactorySet()
        {
            CViewMaterialCADFactorySet set =
                new CViewMaterialCADFactorySet(this, "SELECT * FROM "+ "viewMaterialCADFactory");
            set.Populate();
            return set;
        }

        /// <summary>
        /// Reads the whole shift view into CShiftAttribSet. The filtered readers below read the
        /// same view into CAttribShiftSet instead.
        /// </summary>
        public CShiftAttribSet GetShiftAttribSet()
        {
            CShiftAttribSet set = new CShiftAttribSet(this, "SELECT * FROM viewShiftBedFullDescription");
            set.Populate();
            return set;

		}
		
		/// <summary>
		/// Shifts of one bed, matched on BedObjectID.
		/// </summary>
		public CAttribShiftSet GetShiftAttribSetByBedID(Guid bedID)
		{
			CAttribShiftSet set = new CAttribShiftSet(this, "SELECT * FROM viewShiftBedFullDescription " +
																					"WHERE BedObjectID ='" + bedID + "'");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Shifts of one hall, matched on HallObjectID.
		/// </summary>
		public CAttribShiftSet GetShiftAttribSetByHallID(Guid hallID)
		{
			CAttribShiftSet set = new CAttribShiftSet(this, "SELECT * FROM viewShiftBedFullDescription " +
																					"WHERE HallObjectID ='" + hallID + "'");
			set.Populate();
			return set;
		}

        /// <summary>
        /// Reads tabAttribShift directly, not the descriptive view, for one object.
        /// </summary>
        public CAttribShiftSet GetAttribShiftSet(Guid objectID)
        {
            CAttribShiftSet set = new CAttribShiftSet(this, "SELECT * FROM tabAttribShift " +
                                                      "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            return set;

        }

        /// <summary>
        /// Returns the first attribute row of the object, or null when it has none.
        /// </summary>
        public CAttribAttrib GetAttribAttrib(Guid objectID)
        {
            CAttribAttribSet set = new CAttribAttribSet(this, "SELECT * FROM tabAttribAttrib " +
                                                        "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }

        /// <summary>
        /// Returns null instead of an empty set when the object has no rows, so callers must test
        /// for null.
        /// </summary>
        public CAttribAttribSet GetAttribAttribSet(Guid objectID)
        {
            CAttribAttribSet set = new CAttribAttribSet(this, "SELECT * FROM tabAttribAttrib " +
                                                        "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set;

        }

        /// <summary>
        /// A null name is treated as empty. Each single quote is doubled, so the name x'y becomes
        /// 'x''y' in the query and matches the literal text x'y.
        /// </summary>
        public CAttribAttrib GetAttribAttrib(Guid objectID, string name)
        {
            CAttribAttribSet set = new CAttribAttribSet(this, "SELECT * FROM tabAttribAttrib " +
                                                         "WHERE ObjectID='" + objectID + "' AND Name ='" + (name ?? string.Empty).Replace("'", "''") + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }


		/// <summary>
		/// The single-row readers from here on follow one pattern. They query by key, return null
		/// when nothing matches, and otherwise return the first row, ignoring any further rows.
		/// </summary>
		public CAttribShift GetAttribShift(Guid objectID)
		{
			CAttribShiftSet set = new CAttribShiftSet(this, "SELECT * FROM tabAttribShift " +
														"WHERE ObjectID='" + objectID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];

		}
       
		public CAttribUserRight GetAttribUserRight(Guid objectID)
		{
			CAttribUserRightSet set = new CAttribUserRightSet(this, "SELECT * FROM tabAttribUserRight " +
														"WHERE ObjectID='" + objectID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];

		}
 
		/// <summary>
		/// The row is matched on both the role object and the user right.
		/// </summary>
		public CAttribRoleUserRights GetAttribRoleUserRights(Guid objectID, Guid userRightID)
		{
			CAttribRoleUserRightsSet set = new CAttribRoleUserRightsSet(this, "SELECT * FROM tabAttribRoleUserRights " +
														"WHERE ObjectID ='" + objectID + "' AND UserRightID='" + userRightID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];

		}


        public CAttribUser GetAttribUser(Guid objectID)
        {
            CAttribUserSet set = new CAttribUserSet(this, "SELECT * FROM tabAttribUser " +
                                                        "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }
        /// <summary>
        /// Reads one planning unit bed attribute row by object.
        /// </summary>
        public CAttribPlanningUnitBed GetAttribPlanningUnitBed(Guid objectID)
        {
            CAttribPlanningUnitBedSet set = new CAttribPlanningUnitBedSet(this, "SELECT * FROM tabAttribPlanningUnitBed " +
                                                        "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }

        /// <summary>
        /// nr is formatted unquoted as an integer. All beds with that Nr come back as a set, or
        /// null when there are none.
        /// </summary>
        public CAttribPlanningUnitBedSet GetAttribPlanningUnitBedByPlanningUnitBedNr(int nr)
        {
            CAttribPlanningUnitBedSet set = new CAttribPlanningUnitBedSet(this,
                string.Format("SELECT * FROM tabAttribPlanningUnitBed " +
                                                        "WHERE Nr = {0}", nr));
            set.Populate();
            if (set.Count == 0)
                return null;
            return set;

        }
        /// <summary>
        /// Shift definitions of one mandant, in ascending Number order.
        /// </summary>
        public CShiftDefSet GetShiftDefSet(Guid mandantID)
        {
            CShiftDefSet set = new CShiftDefSet(this,
                                                string.Format("SELECT * FROM viewShiftDef WHERE MandantID='{0}' ORDER BY Number ASC", mandantID));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Looks up through the view by planningUnitBedID, not by ObjectID.
        /// </summary>
        public CPlanningUnitBedBed GetPlanningUnitBedBed(Guid planningUnitBedID)
        {
            CPlanningUnitBedBedSet set = new CPlanningUnitBedBedSet(this,
                                                                  "SELECT * FROM viewPlanningUnitBedBed " +
                                                                  "WHERE planningUnitBedID='" + planningUnitBedID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }

        /// <summary>
        /// Looks up one planning unit bed element by its own ID.
        /// </summary>
        public CPlanningUnitBedElement GetPlanningUnitBedElement(Guid planningUnitBedElementID)
        {
            CPlanningUnitBedElementSet set = new CPlanningUnitBedElementSet(this,
                                                                  "SELECT * FROM viewPlanningUnitBedElementPlanningUnitBedObject " +
                                                                  "WHERE planningUnitBedElementID='" + planningUnitBedElementID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }

        /// <summary>
        /// Reads one planning unit element attribute row by object.
        /// </summary>
        public CAttribPlanningUnitElement GetAttribPlanningUnitElement(Guid objectID)
        {
            CAttribPlanningUnitElementSet set = new CAttribPlanningUnitElementSet(this, "SELECT * FROM tabAttribPlanningUnitElement " +
                                                        "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];

        }

		/// <summary>
		/// Reads one bed attribute row by object.
		/// </summary>
		public CAttribBed GetAttribBed(Guid objectID)
		{
			CAttribBedSet set = new CAttribBedSet(this, "SELECT * FROM tabAttribBed " +
														"WHERE ObjectID='" + objectID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];
		}


        /// <summary>
        /// CViewStackInfo is both the query and the result, built from objectID. Any exception
        /// thrown by Populate is swallowed and returns null. An exception from the constructor is
        /// not caught.
        /// </summary>
        public CViewStackInfo GetViewStackInfo(Guid objectID)
        {
            CViewStackInfo set = new CViewStackInfo(this, objectID);
            try
            {
                set.Populate();
            }
            catch (Exception)
            {
                set = null;
            }
            return set;
        }

		/// <summary>
		/// Material elements of one MaterialElementType. Returns null rather than an empty set when
		/// none exist.
		/// </summary>
		public CViewMaterialElementSet GetSteelMaterials(Guid typeID)
		{
			CViewMaterialElementSet set = new CViewMaterialElementSet(this, "SELECT * FROM viewMaterialElement " +
											"WHERE MaterialElementType='" + typeID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set;
		}

        /// <summary>
        /// One material element from viewMaterialElement by ObjectID, or null.
        /// </summary>
        public CViewMaterialElement GetMaterial(Guid objectID)
        {
            CViewMaterialElementSet set = new CViewMaterialElementSet(this, "SELECT * FROM viewMaterialElement " +
                                            "WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 0)
                return null;
            return set[0];
        }


        /// <summary>
        /// Finds a MaterialElement object whose int attribute Value equals type and which has a
        /// 'Mandant-Object' relation to CurrentTIMMandant. The result depends on that
        /// connection-wide value, and the relation's ObjectID is added as MandantID. The WHERE
        /// clause tests mandantRel columns, so rows without a relation are dropped even though the
        /// join is LEFT. Only the first match is returned.
        /// </summary>
        public CAttribIntAttrib GetMaterialElementByType( int type )
        {
            CAttribIntAttribSet set = new CAttribIntAttribSet( this,
               "SELECT tabAttribIntAttrib.*, mandantRel.ObjectID AS MandantID " +
               "FROM tabAttribIntAttrib " +
               "inner join tabObject on tabObject.ObjectID = tabAttribIntAttrib.ObjectID " +
               "LEFT JOIN tabrelation mandantRel " +
                "ON mandantRel.RelationObjectID = tabObject.ObjectID " +
               "WHERE tabObject.ObjectName='MaterialElement' " +
               "AND tabAttribIntAttrib.Value="+ type.ToString()+
                "AND mandantRel.RelationName = 'Mandant-Object' " +
               "AND mandantRel.ObjectID ='"+ CurrentTIMMandant.ToString() + "'");
            set.Populate();
            if ( set.Count == 0 )
                return null;
            return set[0];
        }

		/// <summary>
		/// Looks up a Tortetra attribute row by its object.
		/// </summary>
		public CAttribTortetra GetAttribTortetra(Guid objectID)
		{
			CAttribTortetraSet set = new CAttribTortetraSet(this, "SELECT * FROM tabAttribTortetra " +
														"WHERE ObjectID='" + objectID + "'");
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];
		}

		/// <summary>
		/// This overload matches MatPropRef instead, written unquoted as a number.
		/// </summary>
		public CAttribTortetra GetAttribTortetra(Int16 matPropRef)
		{
			CAttribTortetraSet set = new CAttribTortetraSet(this, "SELECT * FROM tabAttribTortetra " +
														"WHERE MatPropRef=" + matPropRef);
			set.Populate();
			if (set.Count == 0)
				return null;
			return set[0];
		}


        /// <summary>
        /// returns string attribute sets
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public CAttribStringAttribSet GetAttribStringAttribSet(Guid objectID, Guid typeID)
        {
            string sProposalStringValues = "SELECT * FROM dbo.tabAttribStringAttrib  " +
                                          "WHERE dbo.tabAttribStringAttrib.ObjectID = '" + objectID + "' " +
                                          "AND dbo.tabAttribStringAttrib.FreeAttribID = '" + typeID + "'";

            CAttribStringAttribSet set = new CAttribStringAttribSet(this, sProposalStringValues);
            set.Populate();
            return set;
        }

        /// <summary>
        /// returns string attribute
        /// </summary>
        /// <param name="objectID"></param>
        /// <param name="freeAttribID"></param>
        /// <returns></returns>
        public CAttribStringAttrib GetAttribStringAttrib(Guid objectID,Guid freeAttribID)
        {
            CAttribStringAttribSet set = new CAttribStringAttribSet(this, 
                string.Format("SELECT * FROM tabAttribStringAttrib WHERE ObjectID='{0}' AND FreeAttribID='{1}'" ,objectID,freeAttribID ) );
            set.Populate();
            if (set.Count > 1)
                throw new Exception("Database error. Multiple FreeAttrib-Element bindings");
            if (set.Count == 0)
                return null;
            return set[0];
        }

		/// <summary>
		/// Reads the file export settings linked to dataExportID through 'DataExport-DataExport'
		/// relations, adding Name from tabAttribGeneral. The WHERE test on IsObjectValid = 1 drops
		/// rows without a valid tabAttribGeneral row, despite the outer join.
		/// </summary>
		public CAttribFileExportSet GetAttribFileExportSet(Guid dataExportID)
		{
			CAttribFileExportSet set = new CAttribFileExportSet(this,
						"SELECT tabAttribFileExport.*, tabAttribGeneral.Name " +      
						"FROM tabAttribFileExport INNER JOIN " +
						"tabRelation ON tabAttribFileExport.ObjectID = tabRelation.RelationObjectID LEFT OUTER JOIN " +
						"tabAttribGeneral ON tabAttribFileExport.ObjectID = tabAttribGeneral.ObjectID " +
						"WHERE (tabRelation.RelationName = N'DataExport-DataExport') " +
						"AND (tabRelation.ObjectID = '" + dataExportID.ToString() + "') " +
						"AND (tabAttribGeneral.IsObjectValid = 1)");
			set.Populate();
			return set;
		}

		/// <summary>
		/// fromDB chooses between two row groups. False reads only the rows with ElementTypeNr -1.
		/// True reads all other rows, sorted by ElementTypeNr, e.g. 2 before 5. In the false case
		/// every row has the same ElementTypeNr, so the ORDER BY fixes no order among them.
		/// </summary>
		public CAttribFileExportGeometryMirroringSet GetAttribFileExportGeometryMirroringSet(Guid objectID, bool fromDB)
		{
			string cmd =string.Empty;
            if (!fromDB)
                cmd = "SELECT  [AttribFileExportGeometryMirroringID], [ObjectID], [ElementTypeNr], [DataStructures], [ValidForLeafOrShift], [MirroringX1], [MirroringX2], [MirroringY1], [MirroringY2], [PalletWidthForOffset] " +
                    "FROM    dbo.tabAttribFileExportGeometryMirroring " +
                                                        "WHERE ObjectID='" + objectID + "' AND ElementTypeNr = -1 " +
                                                        "ORDER BY ElementTypeNr";
            else
                cmd = "SELECT  [AttribFileExportGeometryMirroringID], [ObjectID], [ElementTypeNr], [DataStructures], [ValidForLeafOrShift], [MirroringX1], [MirroringX2], [MirroringY1], [MirroringY2], [PalletWidthForOffset] " +
                    "FROM    dbo.tabAttribFileExportGeometryMirroring " +
                                                        "WHERE ObjectID='" + objectID + "' AND ElementTypeNr != -1 " +
                                                        "ORDER BY ElementTypeNr";

            CAttribFileExportGeometryMirroringSet set = new CAttribFileExportGeometryMirroringSet(this, cmd);
			set.Populate();
			return set;
		}

		/// <summary>
		/// The file export readers from here on each return all rows of one setting table for one
		/// object, or an empty set.
		/// </summary>
		public CAttribFileExportReinforcementBundlingSet GetAttribFileExportReinforcementBundlingSet(Guid objectID)
		{
			CAttribFileExportReinforcementBundlingSet set = new CAttribFileExportReinforcementBundlingSet(this,
														"SELECT * FROM tabAttribFileExportReinforcementBundling " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		public CAttribFileExportReinforcementPlacementSet GetAttribFileExportReinforcementPlacementSet(Guid objectID)
		{
			CAttribFileExportReinforcementPlacementSet set = new CAttribFileExportReinforcementPlacementSet(this,
														"SELECT * FROM tabAttribFileExportReinforcementPlacement " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Sorting rows are filtered on three values. mainORtype and reinfORgird are written as
		/// quoted text.
		/// </summary>
		public CAttribFileExportSortingSet GetAttribFileExportSortingSet(Guid objectID, int mainORtype, int reinfORgird)
		{
			CAttribFileExportSortingSet set = new CAttribFileExportSortingSet(this,
														"SELECT * FROM tabAttribFileExportSorting " +
														"WHERE ObjectID='" + objectID + "' AND MainOrType='" + mainORtype + "' " +
                                                        "AND ReinfOrGird='" + reinfORgird + "' ");
			set.Populate();
			return set;
		}

        /// <summary>
        /// Same filter as the sorting reader above, without MainOrType.
        /// </summary>
        public CAttribFileExportSortingAdditionalParametersSet GetAttribFileExportSortingAdditionalParametersSet(Guid objectID, int reinfORgird)
        {
            CAttribFileExportSortingAdditionalParametersSet set = new CAttribFileExportSortingAdditionalParametersSet(this,
                                                        "SELECT * FROM tabAttribFileExportSortingAdditionalParameters " +
                                                        "WHERE ObjectID='" + objectID + "' " +
                                                        "AND ReinfOrGird='" + reinfORgird + "' ");
            set.Populate();
            return set;
        }

		/// <summary>
		/// Reinforcement filter rows of one export object.
		/// </summary>
		public CAttribFileExportReinforcementFilterSet GetAttribFileExportReinforcementFilterSet(Guid objectID)
		{
			CAttribFileExportReinforcementFilterSet set = new CAttribFileExportReinforcementFilterSet(this,
														"SELECT * FROM tabAttribFileExportReinforcementFilter " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Spacer rows of one export object.
		/// </summary>
		public CAttribFileExportReinforcementSpacerSet GetAttribFileExportReinforcementSpacerSet(Guid objectID)
		{
			CAttribFileExportReinforcementSpacerSet set = new CAttribFileExportReinforcementSpacerSet(this,
														"SELECT * FROM tabAttribFileExportReinforcementSpacer " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}
		/// <summary>
		/// Reinforcement system rows of one export object.
		/// </summary>
		public CAttribFileExportReinforcementSystemSet GetAttribFileExportReinforcementSystemSet(Guid objectID)
		{
			CAttribFileExportReinforcementSystemSet set = new CAttribFileExportReinforcementSystemSet(this,
														"SELECT * FROM tabAttribFileExportReinforcementSystem " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Element geometry rows of one export object.
		/// </summary>
		public CAttribFileExportElementGeometrySet GetAttribFileExportElementGeometrySet(Guid objectID)
		{
			CAttribFileExportElementGeometrySet set = new CAttribFileExportElementGeometrySet(this,
														"SELECT * FROM tabAttribFileExportElementGeometry " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Line attribute rows of one export object.
		/// </summary>
		public CAttribFileExportLineAttributesSet GetAttribFileExportLineAttributesSet(Guid objectID)
		{
			CAttribFileExportLineAttributesSet set = new CAttribFileExportLineAttributesSet(this,
														"SELECT * FROM tabAttribFileExportLineAttributes " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

		/// <summary>
		/// Wall panel rows of one export object.
		/// </summary>
		public CAttribFileExportWallPanelSet GetAttribFileExportWallPanelSet(Guid objectID)
		{
			CAttribFileExportWallPanelSet set = new CAttribFileExportWallPanelSet(this,
														"SELECT * FROM tabAttribFileExportWallPanel " +
														"WHERE ObjectID='" + objectID + "' ");
			set.Populate();
			return set;
		}

    }
}
