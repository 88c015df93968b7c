/*
 * Keeps an in-memory catalog of reinforcing mesh materials, each described by nine numeric values
 * (production length and width, weight, longitudinal and transverse overlap, diameter and
 * reinforcement area), loaded from a database view set at construction and keyed by ObjectID in
 * TablesEx. Added or copied meshes are only staged with IsNewTable set. SaveObjects writes a
 * CObject row, the general and material element attributes and one double attribute per value for
 * each staged mesh, then flags the IDs in DeleteObjects as invalid. GetMaterialReinforcingMesh
 * reuses a mesh whose name, description and all nine values match, or creates and saves one.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using Dormebex.Talrinix.Logistics.DbCore.Views;
    using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

    public class MaterialReinforcingMeshMediator : BaseObjectMediator
    {
        public MaterialReinforcingMeshMediator(CDatabase Database) : base(Database)
        {
            CViewMaterialReinforcingMeshSet set = m_Database.GetViewMaterialReinforcingMeshSet();

            // Runs before the loop because AddValue writes into TablesEx.
            InitDictionaries(set.Count);

            for (int i = 0; i < set.Count; i++)
            {
                CViewMaterialReinforcingMesh tableEx = set[i];
                AddValue(tableEx);
            }
        }

        public CDbTableEx AddNewValue(String name, String description, double meshproductionlength, double meshproductionwidth, double meshweight, double overlaplongitudinal, double overlaptransverse, double diameterlongitudinal, double diametertransverse, double reinforcementarealongitudinal, double reinforcementareatransverse)
        {
            // The nine values go into the constructor in this exact order, which
            // GetMaterialReinforcingMesh and AddNewCopiedValue follow as well; nothing is stored
            // until SaveObjects runs.
            CViewMaterialReinforcingMesh tabEx = new CViewMaterialReinforcingMesh(m_Database, Guid.NewGuid(), meshproductionlength, meshproductionwidth, meshweight, overlaplongitudinal, overlaptransverse, diameterlongitudinal, diametertransverse, reinforcementarealongitudinal, reinforcementareatransverse);
            tabEx.Name = name;
            tabEx.Description = description;
            tabEx.IsNewTable = true;
            tabEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tabEx.AppID = m_Database.Session.CurrentAppID;

            AddValue(tabEx);
            return tabEx;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // All nine values are read from the source in constructor order, and name and
            // description are copied unchanged, so only the ObjectID tells the copy from its
            // source.
            CViewMaterialReinforcingMesh tabEx = new CViewMaterialReinforcingMesh(m_Database, Guid.NewGuid(), (tableEx as CViewMaterialReinforcingMesh).MeshProductionLength, (tableEx as CViewMaterialReinforcingMesh).MeshProductionWidth, (tableEx as CViewMaterialReinforcingMesh).MeshWeight, (tableEx as CViewMaterialReinforcingMesh).OverlapLongitudinal, (tableEx as CViewMaterialReinforcingMesh).OverlapTransverse, (tableEx as CViewMaterialReinforcingMesh).DiameterLongitudinal, (tableEx as CViewMaterialReinforcingMesh).DiameterTransverse, (tableEx as CViewMaterialReinforcingMesh).ReinforcementAreaLongitudinal, (tableEx as CViewMaterialReinforcingMesh).ReinforcementAreaTransverse);

            tabEx.Name = (tableEx as CViewMaterialReinforcingMesh).Name;
            tabEx.Description = (tableEx as CViewMaterialReinforcingMesh).Description;
            tabEx.IsNewTable = true;
            tabEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tabEx.AppID = m_Database.Session.CurrentAppID;

            AddValue(tabEx);
            return tabEx;
        }

        /// <summary>
        /// Entfernt das Element anhand die angegebene ID.
        /// </summary>
        /// <param name="objectID">Die ID für die Ausgabe des Elements.</param>
        public override void RemoveValue(Guid objectID)
        {
            // Only the in-memory entry is dropped; SaveObjects invalidates in the database just
            // the IDs held in DeleteObjects.
            TablesEx.Remove(objectID);
        }

        public void AddValue(CDbTableEx tableEx)
        {
            // Public, so callers can add items directly; SaveObjects writes such an item only if
            // its IsNewTable is set.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        /// <summary>
        /// Gibt den Icon-Identifikator anhand die angegebene ID zurück.
        /// </summary>
        /// <param name="TypeID">ID</param>
        /// <returns>Icon-Identifikator.</returns>
        public override string GetIconID(Guid TypeID)
        {
            // TypeID is ignored; every mesh gets the same icon ID.
            return "IconCompany";
        }

        /// <summary>
        /// Speicheret die Objekte.
        /// </summary>
        /// <param name="objectName">Name</param>
        public override void SaveObjects(string objectName)
        {
            foreach (CViewMaterialReinforcingMesh tableEx in TablesEx.Values)
            {
                // Meshes that are already stored are skipped entirely, so this method writes no
                // edits to them.
                if (tableEx.IsNewTable)
                {
                    CObject _object = new CObject(m_Database, tableEx.ObjectID);
                    _object.ObjectName = objectName;
                    _object.Update();

                    // Cleared before the attribute writes below, so the mesh counts as stored even
                    // if one of those updates fails.
                    tableEx.IsNewTable = false;

                    // the user and app ID are constant
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;

                    // The attribute rows follow the CObject row of the same mesh.
                    tableEx.AttribGeneral.Update();
                    tableEx.AttribMaterialElement.Update();
                    // Each of the nine values is written as a separate double attribute under its
                    // own fixed GUID literal; adding a value to the mesh means adding one such
                    // line here.
                    tableEx.AttribDoubleAttrib(tableEx.MeshProductionLength, new Guid("2137D2CD-433A-4fc5-8493-1FA05D0DBDA5")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.MeshProductionWidth, new Guid("2D6932E4-DC36-4853-8870-A985C8767D41")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.MeshWeight, new Guid("403F31F5-B53F-4ef7-A50D-7572CB30A713")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.OverlapLongitudinal, new Guid("2BABC70E-B2FD-458f-A861-5461331B7D75")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.OverlapTransverse, new Guid("C8D5A59B-3A6F-469a-A2F3-B02AB7F8454E")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.DiameterLongitudinal, new Guid("C15BE236-989B-4787-82AC-DAF3C014E7F3")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.DiameterTransverse, new Guid("C18A0588-7204-432f-BE9F-5BB0F7DA4FBE")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.ReinforcementAreaLongitudinal, new Guid("9FDD36EA-1C1D-4547-AB9F-5331EA0916F2")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.ReinforcementAreaTransverse, new Guid("B0B74985-7FB4-44ec-8CC3-5563EC3080E3")).Update();
                }
            }

            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            // Emptied so the next save does not flag the same IDs again.
            DeleteObjects.Clear();
        }

        public Guid GetMaterialReinforcingMesh(String name, String description, double meshproductionlength, double meshproductionwidth, double meshweight, double overlaplongitudinal, double overlaptransverse, double diameterlongitudinal, double diametertransverse, double reinforcementarealongitudinal, double reinforcementareatransverse)
        {
            Guid guid = Guid.Empty;

            foreach (CViewMaterialReinforcingMesh tableEx in TablesEx.Values)
            {
                // Every one of the nine values must lie within an absolute 0.001 of the request,
                // besides equal name and description: a stored mesh weight of 3.0 matches 3.0009,
                // but 3.002 in that single field is enough to create a new mesh.
                if (String.Compare(tableEx.Name, name) == 0 && String.Compare(tableEx.Description, description) == 0
                    && Math.Abs(tableEx.MeshProductionLength - meshproductionlength) < 0.001
                    && Math.Abs(tableEx.MeshProductionWidth - meshproductionwidth) < 0.001
                    && Math.Abs(tableEx.MeshWeight - meshweight) < 0.001
                    && Math.Abs(tableEx.OverlapLongitudinal - overlaplongitudinal) < 0.001
                    && Math.Abs(tableEx.OverlapTransverse - overlaptransverse) < 0.001
                    && Math.Abs(tableEx.DiameterLongitudinal - diameterlongitudinal) < 0.001
                    && Math.Abs(tableEx.DiameterTransverse - diametertransverse) < 0.001
                    && Math.Abs(tableEx.ReinforcementAreaLongitudinal - reinforcementarealongitudinal) < 0.001
                    && Math.Abs(tableEx.ReinforcementAreaTransverse - reinforcementareatransverse) < 0.001)
                {
                    return tableEx.ObjectID;
                }
            }

            // Without a match, a new mesh is staged and SaveObjects writes it at once, along with
            // any other pending changes of this mediator.
            CDbTableEx tempTableEx = AddNewValue(name, description, meshproductionlength, meshproductionwidth, meshweight, overlaplongitudinal, overlaptransverse, diameterlongitudinal, diametertransverse, reinforcementarealongitudinal, reinforcementareatransverse);
            if (tempTableEx != null)
            {
                SaveObjects("MaterialElement");
                return tempTableEx.ObjectID;
            }

            return guid;
        }
    }
}
