/*
 * Wraps database lookups for one logistics planning model in mediator and buffer classes that
 * cache records and write them back. RelationTypeMediator maps relation names to relationship
 * codes. ResourceMediator keeps each resource of one mandant with a ProductionFacilityMediator,
 * through which attribute and connection lookups pass. It saves in a fixed order: facility data
 * first, then deletion cleanup, then product-type links. ProjectLevelBuffer and TIMResourceBuffer
 * are singleton caches that build planning-level and resource objects on first access by ID. The
 * objects check task dates against their parent and their dependency neighbours, and record
 * per-column messages in an error list that both buffers share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Caches the relation-type table as a name-to-relationship-code dictionary, filled once when
    /// the object is built.
    /// </summary>
    public class RelationTypeMediator
    {
        /// <summary>
        /// The constructor replaces this initial empty dictionary with one sized to the
        /// relation-type set.
        /// </summary>
        private Dictionary<string, byte> m_Dictionary = new Dictionary<string, byte>();

        public RelationTypeMediator(CDatabase Database)
        {
            CRelationTypeSet set = Database.GetRelationTypeSet();
            this.m_Dictionary = new Dictionary<string, byte>(set.Count);

            // Dictionary.Add throws ArgumentException if two relation types share a RelationName,
            // so names in the set must be unique.
            for (int i = 0; i < set.Count; i++)
            {
                CRelationType type = set[i];
                this.m_Dictionary.Add(type.RelationName, type.Relationship);
            }
        }

        public void Clear()
        {
            this.m_Dictionary.Clear();
        }

        /// <summary>
        /// After Dispose the dictionary is null, so calling Clear or GetRelationship afterwards
        /// throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
            this.m_Dictionary = null;
        }

        /// <summary>
        /// Returns 0 for an unknown name, so a caller cannot tell a missing name from a stored code
        /// of 0.
        /// </summary>
        public byte GetRelationship(string relationName)
        {
            byte relation = 0;
            if (this.m_Dictionary.TryGetValue(relationName, out relation))
            {
	            return relation;
            }
            return 0;
        }
    }

    /// <summary>
    /// Holds the resource attribute record of one production facility in memory until SaveObjects
    /// writes it, deletes it or leaves it alone.
    /// </summary>
    public class ResourceConnectionMediator
    {
	    private CDatabase m_Database;
        private Guid objectID = Guid.Empty;
        private CAttribResource attribResource;

        /// <summary>
        /// Takes the caller's attribute object when one is given; otherwise it loads the stored
        /// one, which may be null if the facility has none.
        /// </summary>
        public ResourceConnectionMediator(CDatabase Database, Guid ProductionFacilityID, CAttribResource _attribResource)
        {
            m_Database = Database;
            objectID = ProductionFacilityID;
            if (_attribResource != null)
            {
                attribResource = _attribResource;
            }
            else
            {
                attribResource = m_Database.GetAttribResource(objectID);
            }
        }

        public CAttribResource GetAttribResource()
        {
            return attribResource;
        }

        /// <summary>
        /// Passing null here makes the next SaveObjects delete any stored attribute record for the
        /// facility.
        /// </summary>
        public void SetAttribResource(CAttribResource _attribResource)
        {
            attribResource = _attribResource;
        }

        /// <summary>
        /// Copies only PLUType and Cost into the held record, and does nothing if either side is
        /// null.
        /// </summary>
        public void CopyAttribResourceData(CAttribResource _attribResource)
        {
            if (attribResource == null || _attribResource == null) return;

            attribResource.PLUType = _attribResource.PLUType;
            attribResource.Cost = _attribResource.Cost;
        }

        /// <summary>
        /// A held record is updated in place. With no held record, the stored one is read again and
        /// deleted, so a null state means "this facility has no resource attribute".
        /// </summary>
        public void SaveObjects()
        {
            if (attribResource != null)
            {
                attribResource.Update();
            }
            else
            {
                attribResource = m_Database.GetAttribResource(objectID);
                if (attribResource != null) 
                {
                    attribResource.Delete();
                    attribResource = null;
                }
            }
        }
    }

    /// <summary>
    /// Catalog mediator for one mandant's resources. Each resource ID is linked to a
    /// ProductionFacilityMediator, which answers attribute and connection lookups, and to a
    /// product-type connection mediator, which is saved separately.
    /// </summary>
    public class ResourceMediator : BaseObjectMediatorForMandant
    {
        #region public Properties

        public RoleMediator RoleMediator { get; set; }
        public Dictionary<Guid, Role_ProductTypeConnectionMediator> Resource_ProductTypes
        {
            get
            {
                return m_Resource_ProductTypes;
            }
        }
        #endregion

        #region private properties

        private Dictionary<Guid, ProductionFacilityMediator> pfMediators = new Dictionary<Guid, ProductionFacilityMediator>();
        private Dictionary<Guid, Role_ProductTypeConnectionMediator> m_Resource_ProductTypes = null;

        #endregion

        /// <summary>
        /// Loads every resource view of the mandant and registers each through AddValue. The
        /// product-type dictionary is sized from the product-type table only as a capacity hint.
        /// </summary>
        public ResourceMediator(CDatabase database, Guid mandantID)
            : base(database, mandantID)
        {
            CViewResourceSet set = database.GetViewResourceSet(mandantID);
            InitDictionaries(set.Count);
            pfMediators.Clear();
            m_Resource_ProductTypes = new Dictionary<Guid, Role_ProductTypeConnectionMediator>(m_Database.ProductTypeMediator.TablesEx.Count);

            for (int i = 0; i < set.Count; i++)
            {
                AddValue(set[i]);
            }
        }

        /// <summary>
        /// The production facility attribute must exist for the resource, because its type is read
        /// straight from it. An older facility mediator for the same ID is replaced, but an
        /// existing product-type mediator is kept, so pending product-type changes survive a
        /// re-add.
        /// </summary>
        public void AddValue(CViewResource tableEx)
        {
            this.TablesEx.Add(tableEx.ObjectID, tableEx);
            Guid productionFacilityType = m_Database.GetAttribProductionFacility(tableEx.ObjectID).ProductionFacilityTyp;

            ProductionFacilityMediator PFM = new ProductionFacilityMediator(m_Database, 
				productionFacilityType, MandantID, tableEx.ObjectID);
            if (pfMediators.ContainsKey(tableEx.ObjectID))
            {
                pfMediators.Remove(tableEx.ObjectID);
            }
            pfMediators.Add(tableEx.ObjectID, PFM);

            if (m_Resource_ProductTypes.ContainsKey(tableEx.ObjectID) == false)
            {
                // The new connection mediator gets Guid.Empty as its first ID and the resource ID
                // as its second.
                m_Resource_ProductTypes.Add(tableEx.ObjectID, new Role_ProductTypeConnectionMediator(m_Database, Guid.Empty, tableEx.ObjectID));
            }
        }

        /// <summary>
        /// Lets the user pick a resource in a dialog. Returns null if the dialog is cancelled,
        /// nothing is picked, or the resource is already in the catalog.
        /// </summary>
        public override Catalogs.ICatalogItem AddNewValue(string name, int type)
        {
            ResourcesForm resourcesF = new ResourcesForm(m_Database, MandantID);
            if (resourcesF.ShowDialog() == System.Windows.Forms.DialogResult.Cancel || resourcesF.selectedElement == null)
            {
                return null;
            }

            if (this.TablesEx.ContainsKey(resourcesF.selectedElement.ObjectID))
                return null;

            CViewResource resource = new CViewResource(m_Database, resourcesF.selectedElement.ObjectID);
            resource.Name = resourcesF.selectedElement.Name;
            resource.Description = resourcesF.selectedElement.Description;

            // Marks the view as a new table and stamps it with the mandant, the current user and
            // the current application before it is registered.
            resource.IsNewTable = true;
            resource.MandantID = (Guid)this.MandantID;
            resource.UserID = m_Database.Session.CurrentUser.ObjectID;
            resource.AppID = m_Database.Session.CurrentAppID;
            AddValue(resource);

            // The connection mediator that AddValue just created loaded the attribute from the
            // database; pointing it at the resource's own AttribResource makes a later save update
            // that object instead.
            ResourceConnectionMediator rm = GetResourceConnection(resource.ObjectID);
            if (rm != null)
            {
                rm.SetAttribResource(resource.AttribResource);
            }
            return resource;
        }

        /// <summary>
        /// No copy is created here; the method returns null whatever item is passed.
        /// </summary>
        public override Catalogs.ICatalogItem AddNewCopiedValue(Catalogs.ICatalogItem tableEx)
        {
            return null;
        }

        /// <summary>
        /// Returns null for IDs that were never added through AddValue; every public lookup below
        /// depends on this null.
        /// </summary>
        private ProductionFacilityMediator GetProductionFacilityMediator(Guid objectID)
        {
            if (this.pfMediators.ContainsKey(objectID))
            {
                ProductionFacilityMediator PFMediator = null;
                this.pfMediators.TryGetValue(objectID, out PFMediator);
                return PFMediator;
            }
            return null;
        }

        /// <summary>
        /// Saves in three passes. First each resource's general attributes go through its facility
        /// mediator. Then resources queued for deletion are cleaned up and the queue is cleared.
        /// Last, every product-type connection is saved.
        /// </summary>
        public override void SaveObjects(string objectName)
        {
            ProductionFacilityMediator pfMediator;
            foreach (CViewResource item in this.TablesEx.Values)
            {
                pfMediator = GetProductionFacilityMediator(item.ObjectID);
                if (pfMediator != null)
                {
                    pfMediator.SetAttribGeneral(item.ObjectID, item.AttribGeneral);
                    pfMediator.SaveObjects(objectName);
                }
            }

            // Deleted IDs are looked up through pfMediators. RemoveValue does not remove entries
            // from it, so the connections of a removed resource can still be reached here.
            foreach (Guid ID in this.DeleteObjects)
            {
                var rm = GetResourceConnection(ID);
                if (rm != null)
                {
                    CAttribResource attribResource = rm.GetAttribResource();
                    if (attribResource != null)
                    {
                        attribResource.Delete();
                    }
                    // Complexity instances and the capacity-percent instance are removed only when
                    // a resource connection exists for the ID.
                    DeleteComplexityInstances(ID);
                    m_Database.DeleteResourceCapacityPercentInstance(ID);
                }

                var rcm = GetRoleConnection(ID);
                if (rcm != null)
                {
                    // Only the first ProductionFacility-Role relation is deleted; any further
                    // relations of that name stay.
                    CRelationSet rs = m_Database.GetRelationSet(ID, "ProductionFacility-Role");
                    if (rs != null && rs.Count > 0)
                    {
                        rs[0].Delete();
                    }
                }
            }
            // Clearing the queue keeps a second save from repeating these deletions.
            this.DeleteObjects.Clear();

            Role_ProductTypeConnectionMediator rptcm;
            // The keys come from the dictionary itself, so the lookup always finds a mediator.
            // Resources already passed to RemoveValue are gone from this dictionary and are not
            // saved here.
            foreach (Guid GID in m_Resource_ProductTypes.Keys)
            {
                rptcm = GetResource_ProductTypeConnMediator(GID);
                rptcm.SaveObjects();
            }
        }

        /// <summary>
        /// Follows every Resource-ComplexityInstance relation of the resource and deletes the
        /// object each one points to. An empty or null relation set does nothing.
        /// </summary>
        private void DeleteComplexityInstances(Guid resourceID)
        {
            var rs = m_Database.GetRelationSet(resourceID, "Resource-ComplexityInstance");
            if ((rs == null) || (rs.Count == 0))
                return;
            for (var i = 0; i < rs.Count; i++)
            {
                var cid = rs[i].RelationObjectID;
                m_Database.DeleteComplexityInstance(cid);
            }
        }

        /// <summary>
        /// Relations are saved only through the facility mediators of resources still in TablesEx.
        /// </summary>
        public override void SaveRelations(string objectName)
        {
            ProductionFacilityMediator pfMediator;
            foreach (CViewResource item in this.TablesEx.Values)
            {
                pfMediator = GetProductionFacilityMediator(item.ObjectID);
                if (pfMediator != null)
                {
                    pfMediator.SaveRelations(objectName);
                }
            }

        }

        /// <summary>
        /// Drops the resource from the catalog and from the product-type map, but keeps its
        /// facility mediator so SaveObjects can still clean up its connections.
        /// </summary>
        public override void RemoveValue(Guid objectID)
        {
            this.TablesEx.Remove(objectID);
            (m_Resource_ProductTypes as Dictionary<Guid, Role_ProductTypeConnectionMediator>).Remove(objectID);
        }

        #region Methodes that getting attribute objcets by objct GUID
        /// <summary>
        /// Each attribute getter in this region passes the call to the resource's facility mediator
        /// and returns null for unknown resource IDs.
        /// </summary>
        public override CAttribProductionFacility GetAttribProductionFacility(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribProductionFacility(objectID);
            }
            return null;
        }

        public override CAttribBedPlateCat GetAttribBedPlateCat(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribBedPlateCat(objectID);
            }
            return null;
        }

        public override CAttribResource GetAttribResource(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribResource(objectID);
            }

            return null;
        }

        public override CAttribMatrixElement GetAttribMatrixElement(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribMatrixElement(objectID);
            }
            return null;
        }

        public override CAttribPicture GetAttribPicture(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribPicture(objectID);
            }

            return null;
        }

        public override CAttribImage GetAttribImage(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetAttribImage(objectID);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Every resource uses the same icon key, whatever type ID is passed.
        /// </summary>
        public override string GetIconID(Guid TypeID)
        {
            return "IconResource";
        }

        #region GetConnection for objectID
        /// <summary>
        /// The connection getters follow the same rule: they delegate to the facility mediator and
        /// return null when the resource is unknown.
        /// </summary>
        public ShiftConnectionMediator GetConnection(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator!=null)
            {
                return pfMediator.GetConnection(objectID);
            }
            return null;
        }

        public RoleConnectionMediator GetRoleConnection(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetRoleConnection(objectID);
            }
            return null;
        }        

        public CalendarConnectionMediator GetCalendarConnection(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetCalendarConnection(objectID);
            }
            return null;
        }

        public ResourceConnectionMediator GetResourceConnection(Guid objectID)
        {
            ProductionFacilityMediator pfMediator = GetProductionFacilityMediator(objectID);
            if (pfMediator != null)
            {
                return pfMediator.GetResourceConnection(objectID);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Deleting is allowed only while the base mediator reports it is not locked; copying is
        /// always allowed.
        /// </summary>
        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            return !this.Locked();
        }

        public override bool UIAllowCopyCommand(Guid objectID)
        {
            return true;
        }

        public AttributeCheckList GetAttributeFlag(Guid type)
        {
            return m_Database.ProductionFacilityTypeMediator.GetAttributeFlag(type);
        }

        public Role_ProductTypeConnectionMediator GetResource_ProductTypeConnMediator(Guid resourceID)
        {
            Role_ProductTypeConnectionMediator mediator;
            if (m_Resource_ProductTypes.TryGetValue(resourceID, out mediator))
            {
                return mediator;
            }
            return null;
        }

        /// <summary>
        /// Проверить соответствие ресурсов взаимосвязанным календарям с типом Percentage
        /// </summary>
        /// <returns>Да - соответствуют, Нет - не соответствуют</returns>
        public bool CheckResourcesCalendarByRelativePlanning()
        {
            // Resources without a role or calendar connection, without IDs set, or without stored
            // attributes are skipped and count as matching. The first mismatch ends the loop with
            // false.
            foreach (var item in TablesEx.Values)
            {
                var role = GetRoleConnection(item.ObjectID);
                var cal = GetCalendarConnection(item.ObjectID);
                if ((role == null) || (cal == null))
                    continue;
                var roleId = role.GetRoleId();
                var calId = cal.CalendarId;
                if ((roleId == Guid.Empty) || (calId == Guid.Empty))
                    continue;
                var attrRole = m_Database.RoleMediator.GetAttribRole(roleId);
                var attrCal = m_Database.GetAttribCalendar(calId);
                if ((attrRole == null) || (attrCal == null))
                    continue;
                // A relative role needs a percentage calendar and any other role needs a default
                // calendar. For example, a relative role paired with a default calendar returns
                // false.
                if (attrRole.Relative && attrCal.Type != CAttribCalendar.TYPE_PERCENTAGE)
                    return false;
                if (!attrRole.Relative && attrCal.Type != CAttribCalendar.TYPE_DEFAULT)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the resources assigned to the given role whose connected calendar is of the
        /// percentage type; resources missing a connection or calendar are left out.
        /// </summary>
        public List<Guid> GetRoleResourcesWithDayTypeCalendar(Guid roleID)
        {
            var result = new List<Guid>();
            foreach (var item in TablesEx.Values)
            {
                var role = GetRoleConnection(item.ObjectID);
                if ((role == null) || (role.GetRoleId() != roleID))
                    continue;
                var cal = GetCalendarConnection(item.ObjectID);
                if (cal == null)
                    continue;
                var calId = cal.CalendarId;
                if (calId == Guid.Empty)
                    continue;

                var attrCal = m_Database.GetAttribCalendar(calId);
                if ((attrCal != null) && (attrCal.Type == CAttribCalendar.TYPE_PERCENTAGE))
                    result.Add(item.ObjectID);
            }
            return result;
        }

        public bool HasResource(Guid objectID)
        {
            return this.TablesEx.ContainsKey(objectID);
        }

        public override System.Collections.Generic.List<Catalogs.ICatalogItem> GetSortedItems()
        {
            // Keeps only items of this mandant and sorts them by Name. The cast through object to
            // CDbTableExMandant throws InvalidCastException for any other table type.
            return this.TablesEx.Values.Cast<CDbTableEx>().Where(de => ((CDbTableExMandant)(object)de).MandantID == this.MandantID).OrderBy(de => de.Name).Select(de => de as Catalogs.ICatalogItem).ToList();
        }
    }

    /// <summary>
    /// One validation message, keyed by node ID and column field name, as stored in the shared
    /// error list.
    /// </summary>
    public class ColumnErr
    {
        public Guid nodeID;
        public string columnFieldName;
        public string errorText;
    }

    /// <summary>
    /// Base view of a planning element: general attributes plus virtual accessors that return null
    /// or Guid.Empty unless a subclass overrides them.
    /// </summary>
    public class ProjectLevelObjectBase
    {
        protected PLADbHelper plaDbHelper;
        protected CAttribGeneral _generalData;

        public CAttribGeneral GeneralData
        {
            get { return _generalData; } 
        }

        public virtual CAttribRelationTaskDependencySet TaskDependencies
        {
            get { return null; }
        }

        public virtual CAttribPlanningLevel PlanningLevelData
        {
            get { return null; } 
        }

        public virtual CAttribRelationPlanningLevelProductType PlanningLevelProductTypeData(Guid productTypeID)
        {
            return null;
        }

        public virtual List<CAttribRelationPlanningLevelProductType> PlanningLevelProductTypes
        {
            get { return null; }
        }

        public virtual CAttribResource ResourceData
        {
            get { return null;}
        }

        public virtual Guid PlanningLevelStatus
        {
            get { return Guid.Empty; }
        }

        protected ProjectLevelObjectBase(CAttribGeneral generalData, CDatabase db)
        {
            plaDbHelper = new PLADbHelper(db);
            _generalData = generalData;
        }
        /// <summary>
        /// Both messages are reset to empty first; an empty string means no error. If there is no
        /// planning level, both dates stay DateTime.MinValue and the element ID stays empty.
        /// </summary>
        public void IsValidStartEndDate(ref string errStartDate, ref string errEndDate)
        {
            errStartDate = "";
            errEndDate = "";
            DateTime sDate = new DateTime();
            DateTime eDate = new DateTime();
            Guid elID = Guid.Empty;
            if (null != PlanningLevelData)
            {
                sDate = PlanningLevelData.StartDate.Date;
                eDate = PlanningLevelData.EndDate.Date;
                elID = PlanningLevelData.ObjectID;
            }
            Guid elemObjecType = plaDbHelper.ElementObjectType(elID);
            // A milestone is treated as a single day, so its end date is set to its start date
            // before any check.
            if (elemObjecType == ResourcePlanning.Milestone)
            {
                eDate = sDate;
            }
            if (sDate > eDate)
            {
                errStartDate = Resources.ResourceManagerPPResourcePlanner.GetText("Err_Validate_Date");
            }

            // Проверка дат в границах родительского таска
            DateTime parentsSDate = new DateTime();
            DateTime parentsEDate = new DateTime();
            // Projects and templates are top-level and are not checked against a parent interval.
            // Any later failed check overwrites an earlier start-date message.
            if (elemObjecType != ElementTypes.Project && elemObjecType != ResourcePlanning.Template)
            {
                plaDbHelper.GetParentDateInterval(elID, ref parentsSDate, ref parentsEDate);
                if (elemObjecType == ResourcePlanning.Milestone)
                {
                    // A milestone only has to fall inside the parent's interval. Other elements
                    // must start no earlier than the parent and end no later than it.
                    if (sDate < parentsSDate || sDate > parentsEDate)
                    {
                        errStartDate = Resources.ResourceManagerPPResourcePlanner.GetText("Err_Validate_Date_Start");
                    }
                }
                else
                {
                    if (sDate < parentsSDate)
                    {
                        errStartDate = Resources.ResourceManagerPPResourcePlanner.GetText("Err_Validate_Date_Start");
                    }
                    if (eDate > parentsEDate)
                    {
                        errEndDate = Resources.ResourceManagerPPResourcePlanner.GetText("Err_Validate_Date_End");
                    }
                }
            }

            ValidateDependencies(ref errStartDate, ref errEndDate);
        }

        /// <summary>
        /// For each relation in this level's opposite dependency set, loads the neighbour through
        /// ProjectLevelBuffer and checks the dependency type against the dates. PlanningLevelData
        /// must not be null here. TaskDependencies is read at the same index as that set, which for
        /// objects built by ProjectLevelBuffer comes from the same database call.
        /// </summary>
        public void ValidateDependencies(ref string errStartDate, ref string errEndDate)
        {
            CAttribRelationTaskDependencySet opossDS = plaDbHelper.Database.GetAttribTaskLevelOpossiteDependencySet(PlanningLevelData.ObjectID);
            CAttribPlanningLevel neighbourAttributes = null;
            CAttribPlanningLevel attribPlanL = PlanningLevelData;
            for (int i = 0; i < opossDS.Count; ++i)
            {
                CRelation rel = plaDbHelper.Database.GetRelation(opossDS[i].RelationID);
                neighbourAttributes = ProjectLevelBuffer.Instance[plaDbHelper.Database, rel.ObjectID].PlanningLevelData;

                TimeSpan lag = TaskDependencies[i].Lag;
                bool err = false;

                switch (TaskDependencies[i].Type)
                {
                    case eDependencyType.EndToStart:
                        // End-to-start with a 2-day lag: if this task ends on day 10, the
                        // neighbour must start after day 12; a start on day 12 is an error because
                        // the comparison is <=.
                        if (neighbourAttributes.StartDate.Date <= attribPlanL.EndDate.Date + lag)
                        {
                            errEndDate = Resources.ResourceManagerPPResourcePlanner.GetText("ErrEndToStart");
                            err = true;     
                        }
                        break;
                    case eDependencyType.EndToEnd:
                        // End-to-end allows the neighbour to end exactly at this end plus lag;
                        // start-to-end uses <= and so needs a strictly later end.
                        if (neighbourAttributes.EndDate.Date < attribPlanL.EndDate.Date + lag)
                        {
                            errEndDate = Resources.ResourceManagerPPResourcePlanner.GetText("ErrEndToEnd");
                            err = true;
                        }
                        break;
                    case eDependencyType.StartToEnd:
                        if (neighbourAttributes.EndDate.Date <= attribPlanL.StartDate.Date + lag)
                        {
                            errStartDate = Resources.ResourceManagerPPResourcePlanner.GetText("ErrStartToEnd");
                            err = true;
                        }
                        break;
                    case eDependencyType.StartToStart:
                        if (neighbourAttributes.StartDate.Date < attribPlanL.StartDate.Date + lag)
                        {
                            errStartDate = Resources.ResourceManagerPPResourcePlanner.GetText("ErrStartToStart");
                            err = true;
                        }
                        break;
                }

                string errFirstTask = string.Format(Resources.ResourceManagerPPResourcePlanner.GetText("ErrFirstTask"), GeneralData.Name);
                string errSecondTask = string.Format(Resources.ResourceManagerPPResourcePlanner.GetText("ErrSecondTask"), ProjectLevelBuffer.Instance[plaDbHelper.Database, rel.ObjectID].GeneralData.Name);
                // Task names are added only when this iteration found an error. A message from an
                // earlier dependency can be overwritten by a later one.
                if (errStartDate != "")
                {
                    if (err)
                        errStartDate += "\n" + errFirstTask + "\n" + errSecondTask;
                }
                if (errEndDate != "")
                {
                    if (err)
                        errEndDate += "\n" + errFirstTask + "\n" + errSecondTask;
                }
            }
        }
    }

    /// <summary>
    /// Per-instance cache of planning objects by ID, plus a static error list shared by every
    /// buffer subclass.
    /// </summary>
    public class ProjectLevelBufferBase
    {
        protected Dictionary<Guid, ProjectLevelObjectBase> _elements = new Dictionary<Guid, ProjectLevelObjectBase>();
    
        protected ProjectLevelBufferBase() { }

        /// <summary>
        /// Static, so ProjectLevelBuffer and TIMResourceBuffer read and write one common list.
        /// </summary>
        static List<ColumnErr> _errors = new List<ColumnErr>();
        static public List<ColumnErr> Errors
        {
                get { return _errors; }
                set { _errors = value; }
        }

        /// <summary>
        /// Returns the first message matching both node and column, or an empty string if there is
        /// none.
        /// </summary>
        static public string GetError(Guid nodeID, string columnFieldName)
        {
            foreach (ColumnErr e in Errors)
            {
                if (e.columnFieldName == columnFieldName && e.nodeID == nodeID)
                {
                    return e.errorText;
                }
            }
            return "";
        }

        /// <summary>
        /// Replaces any message for the node and column. An empty or null text removes it instead;
        /// a non-empty text is added again at the end of the list.
        /// </summary>
        static public void SetError(string columnFieldName, Guid nodeID, string errorText)
        {
            ColumnErr columnError = null;
            foreach (ColumnErr e in Errors)
            {
                if (e.columnFieldName == columnFieldName && e.nodeID == nodeID)
                {
                    columnError = e;
                    break;
                }
            }
            if(columnError != null)
            {
                Errors.Remove(columnError);
            }
            
            if (!string.IsNullOrEmpty(errorText))
            {
                if (columnError == null)
                    columnError = new ColumnErr();
                columnError.nodeID = nodeID;
                columnError.columnFieldName = columnFieldName;
                columnError.errorText = errorText;

                Errors.Add(columnError);
            }
        }

        /// <summary>
        /// Returns early when the ID is missing or its cached value is null; otherwise removes the
        /// entry.
        /// </summary>
        public void RemoveFromBuffer(Guid elementID)
        {
            ProjectLevelObjectBase plo = null;
            _elements.TryGetValue(elementID, out plo);

            if (plo == null) return;

            _elements.Remove(elementID);
        }

        /// <summary>
        /// Also clears the shared static error list, so flushing either buffer discards validation
        /// messages from both.
        /// </summary>
        public void FlushBuffers()
        {
            _elements.Clear();
            _errors.Clear();
        }

        /// <summary>
        /// Works even for IDs not in the cache, since the indexer assignment adds the key before
        /// Remove drops it.
        /// </summary>
        public void Reset(Guid id)
        {
            _elements[id] = null;
            _elements.Remove(id);
        }

        /// <summary>
        /// The base buffer builds nothing; subclasses override this to load on a cache miss.
        /// </summary>
        public virtual ProjectLevelObjectBase this[CDatabase database, Guid id]
        {
            get
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Planning-level element holding its planning attributes, dependency set and a cache of its
    /// product-type relation attributes.
    /// </summary>
    public class ProjectLevelObject : ProjectLevelObjectBase
    {
        private CAttribPlanningLevel _planningLevelData;
        private CAttribRelationTaskDependencySet _taskDependencies;
        private List<CAttribRelationPlanningLevelProductType> _planningLevelProductTypes = new List<CAttribRelationPlanningLevelProductType>();

        public override CAttribPlanningLevel PlanningLevelData
        {
            get { return _planningLevelData; }
        }

        public override CAttribRelationTaskDependencySet TaskDependencies
        {
            get { return _taskDependencies; }
        }

        /// <summary>
        /// Linear search of the dependency set by attribute ID; returns null when none matches.
        /// </summary>
        public CAttribRelationTaskDependency TaskDependency(Guid attribDependencyID)
        {
            for (int i = 0; i < _taskDependencies.Count; ++i)
            {
                if (attribDependencyID == _taskDependencies[i].AttribRelationTaskDependencyID)
                {
                    return _taskDependencies[i];
                }
            }

            return null;
        }

        public override CAttribRelationPlanningLevelProductType PlanningLevelProductTypeData(Guid productTypeID)
        {
            //Отдельный случай когда родительскому таску входят измене-
            //ния (Например, при перемещении таска в High level)
            CRelationSet set = plaDbHelper.Database.GetRelationSet(_planningLevelData.ObjectID, productTypeID, "PlanningLevel-ProductType");
            // Only the first PlanningLevel-ProductType relation between the level and the product
            // type is used.
            if (set == null) return null;
            if (set.Count == 0)
            {
                return null;
            }
            // Reuses a cached attribute with the same relation ID; otherwise it loads one and adds
            // it to the cache, so repeated calls return the same object.
            for (int i = 0; i < _planningLevelProductTypes.Count; ++i)
            {
                if (_planningLevelProductTypes[i].RelationID == set[0].RelationID)
                {
                    return _planningLevelProductTypes[i];
                }
            }

            CAttribRelationPlanningLevelProductType attribRelationPlanningLevelProductType = 			    
                plaDbHelper.Database.GetAttribRelationPlanningLevelProductType(set[0].RelationID);
            if (null != attribRelationPlanningLevelProductType)
            {
                this._planningLevelProductTypes.Add(attribRelationPlanningLevelProductType);
                return attribRelationPlanningLevelProductType;
            }

            return null;
        }

        /// <summary>
        /// Each read rebuilds the cache from the database and returns the same internal list. A
        /// list a caller got earlier therefore changes on the next read, and cached objects from
        /// PlanningLevelProductTypeData are replaced.
        /// </summary>
        public override List<CAttribRelationPlanningLevelProductType> PlanningLevelProductTypes
        {
            get
            {
                //Отдельный случай когда родительскому таску входят измене-
                //ния (Например, при перемещении таска в High level)
                this._planningLevelProductTypes.Clear();
                CAttribRelationPlanningLevelProductTypeSet set = plaDbHelper.Database.GetAttribRelationPlanningLevelProductTypeSet(_planningLevelData.ObjectID);
                for (int j = 0; j < set.Count; ++j)
                {
                    CAttribRelationPlanningLevelProductType attribute1 = set[j];
                    this._planningLevelProductTypes.Add(attribute1);
                }
                return this._planningLevelProductTypes;
            }
        }

        public override Guid PlanningLevelStatus
        {
            get
            {
                // A status is reported only for elements of the PlanningLevel type that have
                // exactly one PlanningLevel-Status relation; all other cases return Guid.Empty.
                if (_planningLevelData.PlanningLevelType == ResourcePlanning.PlanningLevel)
                {
                    CRelationSet set = plaDbHelper.Database.GetRelationSet(_planningLevelData.ObjectID, "PlanningLevel-Status");
                    if (set != null && set.Count == 1)
                    {
                        return set[0].RelationObjectID;
                    }
                }
                return Guid.Empty;
            }
        }

        public ProjectLevelObject(CAttribPlanningLevel planningLevelData, 
            CAttribGeneral projectLevelGeneral, 
            CAttribRelationTaskDependencySet taskDependencies, CDatabase db)
            : base(projectLevelGeneral,db)
        {
            _planningLevelData = planningLevelData;
            _taskDependencies = taskDependencies;
            // Preloads the product-type relation attributes so PlanningLevelProductTypeData can
            // answer from memory when the relation IDs match.
            CAttribRelationPlanningLevelProductTypeSet rset = db.GetAttribRelationPlanningLevelProductTypeSet(planningLevelData.ObjectID);
            for (int j = 0; j < rset.Count; ++j)
            {
                CAttribRelationPlanningLevelProductType attribute1 = rset[j];
                this._planningLevelProductTypes.Add(attribute1);
            }
        }
    }

    /// <summary>
    /// Single shared cache of planning-level objects; Instance is typed as the base buffer, so
    /// callers reach it through the virtual indexer.
    /// </summary>
    public class ProjectLevelBuffer : ProjectLevelBufferBase
    {  
        protected ProjectLevelBuffer() { }
    
        public static ProjectLevelBufferBase Instance
        {
            get { return _instance; }
        }

        protected readonly static ProjectLevelBuffer _instance =
            new ProjectLevelBuffer();

        /// <summary>
        /// Returns the cached object or loads and caches a new one. A missing planning level
        /// returns null and caches nothing. A planning level without general attributes throws. An
        /// entry of another ProjectLevelObjectBase subtype would fail the cast.
        /// </summary>
        public override ProjectLevelObjectBase this[CDatabase database, Guid id]
        {
            get
            {
                ProjectLevelObjectBase plo = null;
                _elements.TryGetValue(id, out plo);
                if (plo != null)
                {
                    return (ProjectLevelObject)plo; 
                }

                CAttribPlanningLevel ppa = database.GetAttribPlanningLevel(id);
                if (null == ppa)
                {
                    return null;
                }
                CAttribRelationTaskDependencySet tds = database.GetAttribTaskLevelOpossiteDependencySet(id);
                CAttribGeneral ag = database.GetAttribGeneral(id);
                if (ag == null)
                {
                    throw new Exception("data error");
                }
                ProjectLevelObject bo = new ProjectLevelObject(ppa, ag, tds, database);   

                _elements[id] = bo;
                return bo;
            }
        }
    }

    /// <summary>
    /// Resource counterpart of ProjectLevelObject, exposing only the resource attribute record.
    /// </summary>
    public class ResourceObject: ProjectLevelObjectBase
    {
        private CAttribResource _resourceData;

        public override CAttribResource ResourceData
        {
            get { return _resourceData; }
        }

        public ResourceObject(CAttribResource resourceData, CAttribGeneral resourceGeneral, CDatabase db)
            : base(resourceGeneral, db)
        {
            _resourceData = resourceData;
        }
    }

    /// <summary>
    /// Single shared cache of resource objects by ID, following the same load-on-miss pattern as
    /// ProjectLevelBuffer.
    /// </summary>
    public class TIMResourceBuffer: ProjectLevelBufferBase
    {
        protected TIMResourceBuffer() { }

        public static TIMResourceBuffer Instance
        {
            get { return _instance; }
        }

        protected readonly static TIMResourceBuffer _instance =
            new TIMResourceBuffer();

        /// <summary>
        /// A resource without an attribute record returns null and is not cached; one with an
        /// attribute record but no general attributes throws "data error".
        /// </summary>
        public override ProjectLevelObjectBase this[CDatabase database, Guid id]
        {
            get
            {
                ProjectLevelObjectBase plo = null;
                _elements.TryGetValue(id, out plo);
                if (plo != null)
                {
                    return (ResourceObject)plo;
                }
                CAttribResource resourceData = database.GetAttribResource(id);
                if (resourceData == null)
                {
                    return null;
                }
                CAttribGeneral generalData = database.GetAttribGeneral(id);
                if (resourceData == null || generalData == null)
                {
                    throw new Exception("data error");
                }
                ResourceObject bo = new ResourceObject(resourceData, generalData, database);

                _elements[id] = bo;
                return bo;
            }
        }
    }
}
