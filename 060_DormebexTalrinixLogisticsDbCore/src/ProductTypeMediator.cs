/*
 * Keeps the product types of one mandant in memory together with their links to element types, and
 * writes both back on SaveObjects. The constructor loads the product type view set and registers
 * each type through AddValue, which also opens an empty connection list. It then fills those lists
 * from the stored 'ProductType-ElementType' relations. Callers replace link lists with
 * AssignElementTypes, and ElementTypeAssignment checks an element type against every list.
 * SaveObjects creates object rows for new entries, rewrites every entry's links from memory, and
 * marks the IDs queued in DeleteObjects invalid while removing their complexity instances and
 * links.
 */
using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ProductTypeMediator : BaseObjectMediatorForMandant
    {
        /// <summary>
        /// Maps a product type ID to its element type connections; AddValue gives every entry a
        /// key, so each loaded or newly added product type has a list here.
        /// </summary>
        Dictionary<Guid, List<ElementTypeConnectionMediator>> m_ElementTypeConnections;
        /// <summary>
        /// Fixed set of known element type IDs, filled from the ElementTypes constants by
        /// InitializeElementTypesList.
        /// </summary>
        List<Guid> elementTypeList = new List<Guid>();

        #region Properties

        public Dictionary<Guid, List<ElementTypeConnectionMediator>> ElementTypeConnections
        {
            get { return m_ElementTypeConnections; }
        }

        public List<Guid> ElementTypeList
        {
            get { return elementTypeList; }
        }

        #endregion

        public void AssignElementTypes(Guid productTypeID, List<ElementTypeConnectionMediator> etConnList)
        {
            // The indexer adds the key or replaces the whole existing list, so earlier connections
            // for that product type are dropped rather than merged.
            m_ElementTypeConnections[productTypeID] = etConnList;
        }


        public List<ElementTypeConnectionMediator> GetElementTypes(Guid productTypeID)
        {
            List<ElementTypeConnectionMediator> elementTypes;
            // TryGetValue leaves elementTypes null when the ID has no entry, so callers get null
            // rather than an empty list.
            m_ElementTypeConnections.TryGetValue(productTypeID, out elementTypes);
            return elementTypes;
        }

        #region Helpers

        private void InitializeElementTypesList()
        {
            // Clearing first keeps a repeated call from listing each element type twice; the
            // entries follow in steel, slab, wall and concrete groups.
            elementTypeList.Clear();

            //Steel elements
            elementTypeList.Add(ElementTypes.Steel.SteelAssembly);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyBeam);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyColumn);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyPlate);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyTruss);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyPurlin);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyEavesBeam);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyRoofBeam);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyRoofGirder);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyRafter);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyJoist);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyCraneBeam);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyHandRail);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyStairTread);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyStairStringer);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyLadder);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyCagedLadder);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyGablePost);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyDoorPost);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyTrimmer);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyCladdingRail);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyCleat);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyWallPanel);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyRoofPanel);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyShimPlate);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyAnchorPlate);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyBracket);
            elementTypeList.Add(ElementTypes.Steel.SteelAssemblyWindbrace);

            //Slabs
            elementTypeList.Add(ElementTypes.Slabs.Slab);
            elementTypeList.Add(ElementTypes.Slabs.HalfFloor);
            elementTypeList.Add(ElementTypes.Slabs.HollowFloor);
            elementTypeList.Add(ElementTypes.Slabs.HollowFloorOfPrestrConcr);
            elementTypeList.Add(ElementTypes.Slabs.SolidFloor);
            elementTypeList.Add(ElementTypes.Slabs.AeratedConcrSlab);
            elementTypeList.Add(ElementTypes.Slabs.BrickFloor);
            elementTypeList.Add(ElementTypes.Slabs.RibbedSlab);
            elementTypeList.Add(ElementTypes.Slabs.AeratedConcrElement);
            elementTypeList.Add(ElementTypes.Slabs.BubbleFloor);
            elementTypeList.Add(ElementTypes.Slabs.BrickSolidFloor);
            elementTypeList.Add(ElementTypes.Slabs.SuspendedBrickFloor);
            elementTypeList.Add(ElementTypes.Slabs.CobiaxSolidFloor);
            elementTypeList.Add(ElementTypes.Slabs.WoodenFloor);

            //Walls
            elementTypeList.Add(ElementTypes.Walls.Wall);
            elementTypeList.Add(ElementTypes.Walls.DoubleWall);
            elementTypeList.Add(ElementTypes.Walls.SolidWall);
            elementTypeList.Add(ElementTypes.Walls.BrickWall);
            elementTypeList.Add(ElementTypes.Walls.AeratedConcrWall);
            elementTypeList.Add(ElementTypes.Walls.WallPanel);

            //Concrete
            elementTypeList.Add(ElementTypes.KoFe.RectangularColumn);
            elementTypeList.Add(ElementTypes.KoFe.RectangularFoundation);
            elementTypeList.Add(ElementTypes.KoFe.HexagonalFoundation);
            elementTypeList.Add(ElementTypes.KoFe.Binder);
            elementTypeList.Add(ElementTypes.KoFe.Beam);
            elementTypeList.Add(ElementTypes.KoFe.ColumnFree);
            elementTypeList.Add(ElementTypes.KoFe.FoundationFree);
            elementTypeList.Add(ElementTypes.KoFe.BeamFree);
            elementTypeList.Add(ElementTypes.KoFe.BinderFree);
            elementTypeList.Add(ElementTypes.KoFe.StairFree);
            elementTypeList.Add(ElementTypes.KoFe.WallFree);
            elementTypeList.Add(ElementTypes.KoFe.SlabFree);
            elementTypeList.Add(ElementTypes.KoFe.Stair);


        }

        public int ElementTypeAssignment(Guid productTypeID, Guid elementTypeID)
        {
            //-1: element assigned to other product type
            // 0: not assigned
            // 1: alredy assigned

            int result;

            // Scans every product type's list in dictionary order and stops at the first
            // connection with this element type, so only one product type can be reported for it.
            foreach (List<ElementTypeConnectionMediator> conn in ElementTypeConnections.Values)
            {
                foreach (ElementTypeConnectionMediator c in conn)
                {
                    if (c.ElementTypeId == elementTypeID)
                    {
                        // The answer comes from the connection's ProductTypeId, not the dictionary
                        // key. For example, element E stored with product type P1 gives 1 for (P1,
                        // E) and -1 for (P2, E), and an E found nowhere gives 0.
                        result = (c.ProductTypeId == productTypeID) ? 1 : -1;
                        return result;
                    }
                }
            }


            return 0;
        }
        #endregion


        public ProductTypeMediator(CDatabase Database, Guid mandantID) :
            base(Database, mandantID)
        {
            InitializeElementTypesList();
            CViewProductTypeSet productTypes = m_Database.GetViewProductTypeSet(mandantID);
            // Created before the loop because AddValue adds an empty list to it for each product
            // type.
            m_ElementTypeConnections = new Dictionary<Guid, List<ElementTypeConnectionMediator>>();
            // Called with the row count before the loop adds each product type to TablesEx.
            InitDictionaries(productTypes.Count);
            for (int i = 0; i < productTypes.Count; i++)
            {
                CViewProductType productType = productTypes[i];
                AddValue(productType);
                // Each relation links this product type (ObjectID) to an element type
                // (RelationObjectID).
                CRelationSet relations = m_Database.GetRelationSet(productType.ObjectID, "ProductType-ElementType");
                if (relations != null)
                {
                    for (int k = 0; k < relations.Count; k++)
                    {
                        // AddValue has usually created this key already, and Dictionary.Add would
                        // throw on a second one, hence the check.
                        if (!m_ElementTypeConnections.ContainsKey(relations[k].ObjectID))
                        {
                            m_ElementTypeConnections.Add(relations[k].ObjectID, new List<ElementTypeConnectionMediator>());
                        }

                        ElementTypeConnectionMediator elementTypeMediator =
                            new ElementTypeConnectionMediator(m_Database, relations[k].ObjectID);
                        elementTypeMediator.ElementTypeId = relations[k].RelationObjectID;
                        // Contains uses the mediator's equality, so a freshly built instance
                        // matches a listed one only if that equality compares values.
                        if (!m_ElementTypeConnections[relations[k].ObjectID].Contains(elementTypeMediator))
                        {
                            m_ElementTypeConnections[relations[k].ObjectID].Add(elementTypeMediator);
                        }
                    }
                }
            }
        }

        public override ICatalogItem AddNewValue(string name, int type)
        {
            CViewProductType tableEx = new CViewProductType(m_Database, Guid.NewGuid());
            // For example, name "Product type" with FindNewNameNr returning 3 gives "Product type
            // 3".
            tableEx.Name = name + " " + this.FindNewNameNr(string.Empty).ToString();
            tableEx.Description = "";
            // IsNewTable makes SaveObjects create the object row; until then the entry exists only
            // in memory.
            tableEx.IsNewTable = true;
            tableEx.MandantID = MandantID;
            // UserID and AppID record the creating session, and SaveObjects resets them to
            // Guid.Empty once the entry is written.
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;

            AddValue(tableEx);

            return tableEx;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            if (tableEx is CViewProductType)
            {
                CViewProductType productType = (CViewProductType)tableEx;

                CViewProductType newTableEx = new CViewProductType(m_Database, Guid.NewGuid());
                // The copy gets a fresh ID, a name numbered by SetNextNameNr, and the source's
                // description and PRUType. AddValue gives it an empty element type list, so links
                // are not copied.
                newTableEx.Name = SetNextNameNr(productType.Name);
                newTableEx.Description = productType.Description;
                newTableEx.IsNewTable = true;
                newTableEx.MandantID = MandantID;
                newTableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
                newTableEx.AppID = m_Database.Session.CurrentAppID;
                newTableEx.AttribProductType.PRUType = productType.AttribProductType.PRUType;

                AddValue(newTableEx);

                return newTableEx;
            }
            else
            {
                // Any item that is not a CViewProductType is rejected.
                throw new ArgumentOutOfRangeException();
            }
        }

        public override void RemoveValue(Guid objectID)
        {
            // The connection entry is removed under objectID, and also under the ObjectID of the
            // first opposite relation.
            CRelationSet conditionRelations = m_Database.GetOppositeRelationSet(objectID, "ProductType-ElementType");
            if (conditionRelations != null && conditionRelations.Count > 0)
            {
                m_ElementTypeConnections.Remove(conditionRelations[0].ObjectID);
            }
            m_ElementTypeConnections.Remove(objectID);

            // This method changes in-memory state only and calls no Update or Delete.
            TablesEx.Remove(objectID);
        }

        public override bool CanRemove(Guid objectID)
        {
            // A product type referenced by any 'PlanningLevel-ProductType' relation cannot be
            // removed.
            CRelationSet assigned = m_Database.GetOppositeRelationSet(objectID, "PlanningLevel-ProductType");
            if (assigned.Count > 0)
            {
                return false;
            }
            else return true;
        }

        private void AddValue(CViewProductType tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
            // An existing list is kept, so re-adding an ID does not drop its connections.
            if (!m_ElementTypeConnections.ContainsKey(tableEx.ObjectID))
            {
                m_ElementTypeConnections.Add(tableEx.ObjectID, new List<ElementTypeConnectionMediator>());
            }
        }

        public override CAttribProductType GetAttribProductType(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                // Unknown IDs give null here, and SetAttribProductType ignores them.
                return tableEx.AttribProductType;
            }
            else return null;
        }

        public override void SetAttribProductType(Guid objectID, CAttribProductType productType)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribProductType = productType;
            }
        }

        public override string GetIconID(Guid TypeID)
        {
            return "IconProductTypes";
        }

        public override void SaveObjects(string objectName)
        {
            CObject objectDB;

            // Every entry is cast to CViewProductType; AddValue accepts only that type, so the
            // cast holds for entries added by this class.
            foreach (CViewProductType tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    // The new object row reuses the entry's ID, so attributes and relations
                    // written under that ID stay attached to it.
                    objectDB = new CObject(m_Database, tableEx.ObjectID);
                    objectDB.ObjectName = objectName;
                    objectDB.Update();

                    tableEx.IsNewTable = false;
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;
                }
                // Attributes are written for every entry, new or not, so edits to loaded entries
                // are saved too.
                tableEx.AttribGeneral.Update();
                tableEx.AttribProductType.Update();
            }

            //save Element Types
            foreach (KeyValuePair<Guid, List<ElementTypeConnectionMediator>> entry in m_ElementTypeConnections)
            {
                List<ElementTypeConnectionMediator> list = entry.Value;
                // Stored links are deleted before the in-memory list is written, so saving the
                // same list twice does not duplicate rows, and an empty list clears them.
                DeleteElementTypeConnections(entry.Key);
                if (list != null && list.Count > 0)
                {
                    foreach (ElementTypeConnectionMediator conn in list)
                    {
                        conn.SaveObject();
                    }
                }
            }
            CAttribGeneral attrib;
            // Deletion is soft: the general attribute is flagged invalid instead of removed, while
            // the dependent complexity instances and element type links are deleted.
            foreach (Guid objectID in DeleteObjects)
            {
                attrib = m_Database.GetAttribGeneral(objectID);
                // An ID without a general attribute is skipped entirely, including its complexity
                // instances and links.
                if (attrib != null)
                {
                    attrib.IsObjectValid = false;
                    attrib.Update();
                    DeleteComplexityInstances(objectID);
                    DeleteElementTypeConnections(objectID);
                }
            }
            // Cleared so that a later SaveObjects does not process the same IDs again.
            DeleteObjects.Clear();

        }

        private void DeleteComplexityInstances(Guid productTypeID)
        {
            // Each relation's RelationObjectID is a complexity instance of this product type; a
            // null or empty set returns early.
            CRelationSet complextyInstances = m_Database.GetRelationSet(productTypeID, "ProductType-ComplexityInstance");
            if (complextyInstances == null || complextyInstances.Count == 0)
            {
                return;
            }

            for (int i = 0; i < complextyInstances.Count; i++)
            {
                Guid objectId = complextyInstances[i].RelationObjectID;
                m_Database.DeleteComplexityInstance(objectId);
            }
        }

        private void DeleteElementTypeConnections(Guid productTypeID)
        {
            // Deletes only the relation rows; the element types themselves are untouched.
            CRelationSet productTypeConn = m_Database.GetRelationSet(productTypeID, "ProductType-ElementType");
            if (productTypeConn == null || productTypeConn.Count == 0)
            {
                return;
            }

            for (int i = 0; i < productTypeConn.Count; i++)
            {
                productTypeConn[i].Delete();
            }
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Sorted by Name for display.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => de as ICatalogItem).ToList();
        }

        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            // Deletion is offered for any ID while the mediator is not locked.
            return !Locked();
        }
    }
}
