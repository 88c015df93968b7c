/*
 * Caches the production facilities of one type for a mandant. Alongside them it keeps connection
 * mediators keyed by facility ID for shifts, role, calendar, resource data and product types. Both
 * constructors load facilities and pass each through AddValue, which registers the facility and
 * builds its connection mediators; AddNewValue and AddNewCopiedValue create unsaved facilities the
 * same way. SaveObjects writes facility rows and attributes, soft-deletes the IDs queued in
 * DeleteObjects, and then lets each connection mediator save itself. SaveRelations keeps each
 * facility's link to its parent facility in step with ParentID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Simple Class which works with List-Controls
    /// </summary>
    public class ProductionFacilityMediator : BaseObjectMediatorForMandant
    {
        /// <summary>
        /// These type IDs are compared against ProductionFacilityTyp. TypeBed, TypeTable and
        /// TypeSteelProductionFacilty decide whether a facility gets a ShiftConnectionMediator.
        /// </summary>
        public static Guid TypeCompany = new Guid("815ED528-9678-4513-8D26-9BB8568189EC");
        public static Guid TypeFactory = new Guid("8F2CECA6-6339-4bca-B2EB-12FB5A3EAABA");
        public static Guid TypeHall = new Guid("F18DE608-0F7F-40e3-A0F7-8088778D18CB");
        public static Guid TypeStack = new Guid("0FC909B4-ECE4-433f-918D-A5B602F561FC");
        public static Guid TypeBed = new Guid("9548FC2A-2C09-4e84-8570-7F1721C89D83");
        public static Guid TypeTable = new Guid("27C8B6DD-09EB-4071-B5E3-FFA001EAE855");
        public static Guid TypeLorry = new Guid("9FE2283C-E54F-456a-9011-E80E19D5B05C");
        public static Guid TypeStackContainer = new Guid("8D75F0A9-FDBB-45a3-BAC9-795F02B5E0F4");
        public static Guid TypeStock = new Guid("74D92952-7D41-4902-86BC-551EB1DDF674");
        public static Guid TypeSpareStock = new Guid("71F37118-D70F-47BB-834E-FA53AE7EC0F2");
        public static Guid TypeSteelProductionFacilty = new Guid("3AA132A9-D94E-47DF-B490-6957511FE91C");

        /// <summary>
        /// Holds one entry per facility. The value is null for facilities whose type has no shifts,
        /// so users of GetConnection must expect null.
        /// </summary>
        private Dictionary<Guid, ShiftConnectionMediator> m_Connections;
        public Dictionary<Guid, ShiftConnectionMediator> Connections
        {
            get { return m_Connections; }
        }

        private Dictionary<Guid, RoleConnectionMediator> m_RoleConnections;
        public Dictionary<Guid, RoleConnectionMediator> RoleConnections
        {
            get { return m_RoleConnections; }
        }

        private Dictionary<Guid, CalendarConnectionMediator> m_CalendarConnections;
        public Dictionary<Guid, CalendarConnectionMediator> CalendarConnections
        {
            get { return m_CalendarConnections; }
        }

        private Dictionary<Guid, ResourceConnectionMediator> m_ResourceConnections;
        public Dictionary<Guid, ResourceConnectionMediator> ResourceConnections
        {
            get { return m_ResourceConnections; }
        }

        /// <summary>
        /// Keyed by facility ID; GetResource_ProductTypeConnMediator looks entries up by that key.
        /// </summary>
        private Dictionary<Guid, Role_ProductTypeConnectionMediator> m_Resource_ProductTypes;
        public Dictionary<Guid, Role_ProductTypeConnectionMediator> Resource_ProductTypes
        {
            get { return m_Resource_ProductTypes; }
        }

        /// <summary>
        /// With allMandants true, facilities of every mandant are loaded and saved, but
        /// GetSortedItems still lists only those of MandantID.
        /// </summary>
        public ProductionFacilityMediator(CDatabase Database, Guid type, Guid mandantID, Boolean allMandants) : base(Database, type, mandantID)
        {
            CProductionFacilitySet productionFacilities;
            if (allMandants)
                productionFacilities = m_Database.GetViewProductionFacilitySet(type);
            else
                productionFacilities = m_Database.GetViewProductionFacilitySet(type, mandantID);
            
            // The connection dictionaries are sized by the facility count, while the product-type
            // dictionary is sized by the number of product types.
            m_Connections = new Dictionary<Guid, ShiftConnectionMediator>(productionFacilities.Count);
            m_RoleConnections = new Dictionary<Guid, RoleConnectionMediator>(productionFacilities.Count);
            m_CalendarConnections = new Dictionary<Guid, CalendarConnectionMediator>(productionFacilities.Count);
            m_ResourceConnections = new Dictionary<Guid, ResourceConnectionMediator>(productionFacilities.Count);
            m_Resource_ProductTypes = new Dictionary<Guid, Role_ProductTypeConnectionMediator>(m_Database.ProductTypeMediator.TablesEx.Count);

            InitDictionaries(productionFacilities.Count);

            for (int i = 0; i < productionFacilities.Count; i++)
            {
                CProductionFacility facility = productionFacilities[i];
                // Stamps the requested type on each facility before AddValue, which reads that
                // type to decide whether to create a shift mediator.
                facility.AttribProductionFacility.ProductionFacilityTyp = type;

                AddValue(facility);
            }
        }

        /// <summary>
        /// Creates new Instance with one Value
        /// </summary>
        /// <param name="Database"></param>
        /// <param name="type"></param>
        /// <param name="mandantID"></param>
        /// <param name="objectID"></param>
        public ProductionFacilityMediator(CDatabase Database, Guid type, Guid mandantID, Guid objectID)
            : base(Database, type, mandantID)
        {
            // Loads a single facility by ID. Its stored type is kept rather than being overwritten
            // with the type argument.
            CProductionFacility productionFacility = m_Database.GetProductionFacility(objectID);

            m_Connections = new Dictionary<Guid, ShiftConnectionMediator>();
            m_RoleConnections = new Dictionary<Guid, RoleConnectionMediator>();
            m_CalendarConnections = new Dictionary<Guid, CalendarConnectionMediator>();
            m_ResourceConnections = new Dictionary<Guid, ResourceConnectionMediator>();
            m_Resource_ProductTypes = new Dictionary<Guid, Role_ProductTypeConnectionMediator>(m_Database.ProductTypeMediator.TablesEx.Count);

            InitDictionaries(1);

            AddValue(productionFacility);
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            // A fresh ID together with IsNewTable true means SaveObjects will create the object
            // row. UserID and AppID record the current session until that save clears them.
            CProductionFacility value = new CProductionFacility(m_Database, Guid.NewGuid());
            value.Typ = Type;
            // The given name gets a space and a number from FindNewNameNr appended.
            value.Name = name + " " + FindNewNameNr(string.Empty).ToString();
            value.Description = "";
            value.IsNewTable = true;
            value.AttribProductionFacility.ProductionFacilityTyp = Type;
            value.UserID = m_Database.Session.CurrentUser.ObjectID;
            value.AppID = m_Database.Session.CurrentAppID;
            value.MandantID = MandantID;
            AddValue(value);
            return value;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // Anything other than a CProductionFacility is rejected with
            // ArgumentOutOfRangeException.
            if (!(tableEx is CProductionFacility))
                throw (new ArgumentOutOfRangeException());

            CProductionFacility current = tableEx as CProductionFacility;

            // The clone becomes a new unsaved facility under this mediator's mandant, with the
            // next name number.
            CProductionFacility newValue = (CProductionFacility)current.Clone();
            newValue.Name = SetNextNameNr(current.Name);
            newValue.IsNewTable = true;
            newValue.MandantID = MandantID;
        
            // AddValue must run first, because it creates the copy's empty connection mediators
            // that the rest of this method fills.
            AddValue(newValue);

            if (current.AttribProductionFacility.ProductionFacilityTyp == TypeBed
                || current.AttribProductionFacility.ProductionFacilityTyp == TypeTable || current.AttribProductionFacility.ProductionFacilityTyp == TypeSteelProductionFacilty)
            {
                ShiftConnectionMediator currentConnections = GetConnection(current.ObjectID);
                ShiftConnectionMediator newValueConnections = GetConnection(newValue.AttribProductionFacility.ObjectID);

                // Each shift relation of the source is recreated on the copy and its shift
                // connection data is copied over. Only shift-type facilities reach this loop,
                // since all others have a null shift mediator.
                foreach (CRelation shift in currentConnections.Dictionary.Values)
                {                 
                    newValueConnections.AddNewValue(newValue.AttribProductionFacility.ObjectID, shift.RelationObjectID);
                    newValueConnections.SetShiftConnection(shift.RelationObjectID, currentConnections.GetShiftConnection(shift.RelationObjectID));               
                }
            }

            CalendarConnectionMediator currentCalendarConnections = GetCalendarConnection(current.ObjectID);
            CalendarConnectionMediator newValueCalendarConnections = GetCalendarConnection(newValue.AttribProductionFacility.ObjectID);
            ResourceConnectionMediator newValueResourceConnection = GetResourceConnection(newValue.AttribProductionFacility.ObjectID);
            // Calendar, resource attributes and role are copied for every facility type.
            newValueCalendarConnections.CalendarId = currentCalendarConnections.CalendarId;

            ResourceConnectionMediator currentResourceConn = GetResourceConnection(current.ObjectID);
            newValueResourceConnection.CopyAttribResourceData(currentResourceConn.GetAttribResource());
            
            RoleConnectionMediator currentRoleConn = GetRoleConnection(current.ObjectID);
            RoleConnectionMediator newValueRoleConn = GetRoleConnection(newValue.AttribProductionFacility.ObjectID);
            newValueRoleConn.SetRoleId(currentRoleConn.GetRoleId());

            return newValue;
        }

        public override void RemoveValue(Guid objectID)
        {
            // Drops the facility from the cache and from every connection dictionary.
            // Dictionary.Remove ignores unknown IDs, and nothing is written to the database here.
            TablesEx.Remove(objectID);
            m_Connections.Remove(objectID);
            m_RoleConnections.Remove(objectID); 
            m_CalendarConnections.Remove(objectID);
            m_ResourceConnections.Remove(objectID);
            m_Resource_ProductTypes.Remove(objectID);
        }

        public override bool CanRemove(Guid objectID)
        {
            // A facility that any ResourceInstance-Resource relation points to cannot be removed.
            CRelationSet set = m_Database.GetOppositeRelationSet(objectID, "ResourceInstance-Resource");
            if (set.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Registers a facility and builds its connection mediators. TablesEx and m_Connections use
        /// Add without a check, so adding an ID twice throws ArgumentException, while the other
        /// dictionaries keep an existing entry.
        /// </summary>
        public void AddValue(CProductionFacility tableEx)
        {
            this.TablesEx.Add(tableEx.ObjectID, (CDbTableEx)tableEx);

            if (tableEx.AttribProductionFacility.ProductionFacilityTyp == TypeBed
                || tableEx.AttribProductionFacility.ProductionFacilityTyp == TypeTable || tableEx.AttribProductionFacility.ProductionFacilityTyp == TypeSteelProductionFacilty)
            {
                m_Connections.Add(tableEx.ObjectID, new ShiftConnectionMediator(m_Database, tableEx.ObjectID));
            }
            else
            {
                m_Connections.Add(tableEx.ObjectID, null);
            }

            if (!m_RoleConnections.ContainsKey(tableEx.ObjectID))
            {
                m_RoleConnections.Add(tableEx.ObjectID, new RoleConnectionMediator(m_Database, tableEx.ObjectID));
            }

            if (!m_CalendarConnections.ContainsKey(tableEx.ObjectID))
            {
                m_CalendarConnections.Add(tableEx.ObjectID, new CalendarConnectionMediator(m_Database, tableEx.ObjectID));
            }

            if (!m_ResourceConnections.ContainsKey(tableEx.ObjectID))
            {
                m_ResourceConnections.Add(tableEx.ObjectID, new ResourceConnectionMediator(m_Database, tableEx.ObjectID, null));
            }

            if (!m_Resource_ProductTypes.ContainsKey(tableEx.ObjectID))
            {
                m_Resource_ProductTypes.Add(tableEx.ObjectID, new Role_ProductTypeConnectionMediator(m_Database, Guid.Empty, tableEx.ObjectID));
            }
        }

        /// <summary>
        /// Each of these attribute lookups returns the matching attribute of the cached facility,
        /// or null for an ID that is not in TablesEx.
        /// </summary>
        public override CAttribBedPlateCat GetAttribBedPlateCat(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribBedPlateCat;
            }

            return null;
        }

        public override CAttribProductionFacility GetAttribProductionFacility(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribProductionFacility;
            }

            return null;
        }

        /// <summary>
        /// Replaces the general attributes only for a cached facility; unknown IDs are ignored.
        /// </summary>
        public void SetAttribGeneral(Guid objectID, CAttribGeneral _attGen)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
               table.AttribGeneral = _attGen;
            }
        }

        public override CAttribResource GetAttribResource(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribResource;
            }

            return null;
        }

        public override CAttribMatrixElement GetAttribMatrixElement(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribMatrixElement;
            }

            return null;
        }

        public override CAttribPicture GetAttribPicture(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribPicture;
            }
            return null;
        }

        public override CAttribImage GetAttribImage(Guid objectID)
        {
            CDbTableEx table = null;
            if (TablesEx.TryGetValue(objectID, out table))
            {
                return table.AttribImage;
            }
            return null;
        }

        /// <summary>
        /// Delegates to the type cache, which returns an empty string for an unknown type.
        /// </summary>
        public override string GetIconID(Guid TypeID)
        {
            return m_Database.ProductionFacilityTypeMediator.GetProductionFacilityTypeIconID(TypeID);
        }

        /// <summary>
        /// Returns null either when the ID is unknown or when the facility's type gets no shift
        /// mediator.
        /// </summary>
        public ShiftConnectionMediator GetConnection(Guid objectID)
        {
            ShiftConnectionMediator table = null;
            if (m_Connections.TryGetValue(objectID, out table))
            {
                return table;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the facility is not cached, and the calendar, resource and
        /// product-type lookups below behave the same way.
        /// </summary>
        public RoleConnectionMediator GetRoleConnection(Guid objectID)
        {
            RoleConnectionMediator table = null;
            if (m_RoleConnections.TryGetValue(objectID, out table))
            {
                return table;
            }

            return null;
        }

        public CalendarConnectionMediator GetCalendarConnection(Guid objectID)
        {
            CalendarConnectionMediator table = null;
            if (m_CalendarConnections.TryGetValue(objectID, out table))
            {
                return table;
            }

            return null;
        }

        public ResourceConnectionMediator GetResourceConnection(Guid objectID)
        {
            ResourceConnectionMediator table = null;
            if (m_ResourceConnections.TryGetValue(objectID, out table))
            {
                return table;
            }

            return null;
        }

        public Role_ProductTypeConnectionMediator GetResource_ProductTypeConnMediator(Guid resourceID)
        {
            Role_ProductTypeConnectionMediator table;
            if (m_Resource_ProductTypes.TryGetValue(resourceID, out table))
            {
                return table;
            }

            return null;
        }

        /// <summary>
        /// Writes every cached facility first, then processes deletions. It then saves the
        /// connection mediators in this order: shift, role, calendar, resource, product type.
        /// </summary>
        public override void SaveObjects(string objectName)
        {
            foreach (CProductionFacility table in this.TablesEx.Values)
            {
                // A new facility first gets its object row under objectName. IsNewTable is then
                // cleared so later saves skip this step, and UserID and AppID are reset to
                // Guid.Empty.
                if (table.IsNewTable)
                {
                    CObject ob = new CObject(m_Database, table.ObjectID);
                    ob.ObjectName = objectName;
                    ob.Update();
                    table.IsNewTable = false;
                    table.UserID = Guid.Empty;
                    table.AppID = Guid.Empty;
                }
                // General and production-facility attributes are always saved; the others are
                // saved only when present.
                table.AttribGeneral.Update();
                table.AttribProductionFacility.Update();
                if (table.AttribMatrixElement != null)
                {
                    table.AttribMatrixElement.Update();
                }
                if (table.AttribBedPlateCat != null)
                {
                    table.AttribBedPlateCat.Update();
                }
                if (table.AttribPicture != null)
                {
                    table.AttribPicture.Update();
                }
                if (table.AttribImage != null)
                {
                    // An image attribute without an image is deleted if it already has a stored
                    // record and is otherwise skipped. An attribute with an image set is saved.
                    if (table.AttribImage.Image == null)
                    {
                        if (table.AttribImage.IsPopulated)
                            table.AttribImage.Delete();
                    }
                    else
                    {
                        table.AttribImage.Update();
                    }
                }

                if (table.AttribResource != null)
                {
                    table.AttribResource.Update();
                }
            }

            // Deletion is soft: the object is marked invalid through its general attributes, and
            // its complexity instances and resource capacity percent instance are removed. IDs
            // that have no general attributes are skipped.
            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                    DeleteComplexityInstances(objectID);
                    m_Database.DeleteResourceCapacityPercentInstance(objectID);
                }
            }
            // Cleared so the next save does not repeat these deletions.
            DeleteObjects.Clear();

            foreach (ShiftConnectionMediator shiftConnection in m_Connections.Values)
            {
                // Null entries belong to facilities without shifts.
                if (shiftConnection != null)
                    shiftConnection.SaveObjects();
            }

            foreach (RoleConnectionMediator roleConnection in m_RoleConnections.Values)
            {
                if (roleConnection != null)
                    roleConnection.SaveObjects();
            }

            foreach (CalendarConnectionMediator calendarConnection in m_CalendarConnections.Values)
            {
                if (calendarConnection != null)
                    calendarConnection.SaveObjects();
            }

            foreach (ResourceConnectionMediator resourceConnection in m_ResourceConnections.Values)
            {
                if (resourceConnection != null)
                    resourceConnection.SaveObjects();
            }

            foreach (Guid resourceID in m_Resource_ProductTypes.Keys)
            {
                Role_ProductTypeConnectionMediator resourceProductTypeMediator = GetResource_ProductTypeConnMediator(resourceID);
                resourceProductTypeMediator.SaveObjects();
            }
        }

        /// <summary>
        /// Follows the facility's Resource-ComplexityInstance relations and deletes each linked
        /// complexity instance. When there are no relations, there is nothing to do.
        /// </summary>
        private void DeleteComplexityInstances(Guid resourceID)
        {
            CRelationSet complexityInstanceSet = m_Database.GetRelationSet(resourceID, "Resource-ComplexityInstance");
            if (complexityInstanceSet == null || complexityInstanceSet.Count == 0)
            {
                return;
            }

            for (int i = 0; i < complexityInstanceSet.Count; i++)
            {
                Guid instanceID = complexityInstanceSet[i].RelationObjectID;
                m_Database.DeleteComplexityInstance(instanceID);
            }
        }

        /// <summary>
        /// Only the first ProductionFacility-ProductionFacility relation pointing at the facility
        /// is considered to be its parent link.
        /// </summary>
        public override void SaveRelations(string objectName)
        {
            foreach (CProductionFacility facility in this.TablesEx.Values)
            {
                CRelationSet relationSet = m_Database.GetOppositeRelationSet(facility.ObjectID, "ProductionFacility-ProductionFacility");

                // Example: if ParentID is P and the first relation comes from Q, that relation is
                // repointed to P and saved. With no relation, one from P is created; with one
                // already from P, nothing changes.
                if (facility.ParentID != Guid.Empty)
                {
                    if (relationSet.Count > 0 && relationSet[0].ObjectID == facility.ParentID)
                        continue;

                    if (relationSet.Count > 0 && relationSet[0].ObjectID != facility.ParentID)
                    {
                        CRelation relation = relationSet[0];
                        relation.ObjectID = facility.ParentID;
                        relation.Update();
                    }
                    else
                    {
                        CRelation relation = new CRelation(m_Database, facility.ParentID, facility.ObjectID, "ProductionFacility-ProductionFacility");
                        relation.Update();
                    }
                }
                else
                {
                    // When there is no parent, an existing first parent relation is deleted.
                    if (relationSet.Count > 0)
                    {
                        relationSet[0].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Lists only valid facilities of this mediator's mandant, sorted by name, even when
        /// facilities of other mandants are cached.
        /// </summary>
        public override List<ICatalogItem> GetSortedItems()
        {
            return
                (from de in TablesEx.Values.Cast<CDbTableEx>()
                 where ((CDbTableExMandant)(object)de).MandantID == MandantID && ((CProductionFacility)(object)de).IsObjectValid
                 orderby de.Name
                 select (ICatalogItem)de).ToList<ICatalogItem>();
        }
    }
}
