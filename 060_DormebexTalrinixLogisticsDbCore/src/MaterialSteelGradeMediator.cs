/*
 * Keeps an in-memory catalog of steel grade materials, identified only by name and description,
 * loaded from a database view set at construction and keyed by ObjectID in TablesEx. Added or
 * copied grades are only staged with IsNewTable set. SaveObjects writes a CObject row plus the
 * general and material element attributes for each staged grade, then flags the IDs in
 * DeleteObjects as invalid. GetMaterialSteelGrade reuses a grade with the same name and
 * description, or creates and saves one.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using Dormebex.Talrinix.Logistics.DbCore.Views;
    using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

    public class MaterialSteelGradeMediator : BaseObjectMediator
    {
        public MaterialSteelGradeMediator(CDatabase Database) : base(Database)
        {
            CViewMaterialSteelGradeSet set = m_Database.GetViewMaterialSteelGradeSet();

            // Runs before the loop because AddValue writes into TablesEx.
            InitDictionaries(set.Count);

            for (int i = 0; i < set.Count; i++)
            {
                CViewMaterialSteelGrade steelTableEx = set[i];
                AddValue(steelTableEx);
            }
        }

        public CDbTableEx AddNewValue(String name, String description)
        {
            // Only name and description describe a steel grade here; nothing is stored until
            // SaveObjects runs.
            CViewMaterialSteelGrade tabEx = new CViewMaterialSteelGrade(m_Database, Guid.NewGuid());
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
            // Name and description are copied unchanged, so only the new ObjectID tells the copy
            // from its source.
            CViewMaterialSteelGrade tabEx = new CViewMaterialSteelGrade(m_Database, Guid.NewGuid());
            tabEx.Name = (tableEx as CViewMaterialSteelGrade).Name;
            tabEx.Description = (tableEx as CViewMaterialSteelGrade).Description;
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
            // TypeID is ignored; every grade gets the same icon ID.
            return "IconCompany";
        }

        /// <summary>
        /// Speicheret die Objekte.
        /// </summary>
        /// <param name="objectName">Name</param>
        public override void SaveObjects(string objectName)
        {
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                // Grades that are already stored are skipped entirely, so this method writes no
                // edits to them.
                if (tableEx.IsNewTable)
                {
                    CObject _object = new CObject(m_Database, tableEx.ObjectID);
                    _object.ObjectName = objectName;
                    _object.Update();

                    tableEx.IsNewTable = false;

                    // the user and app ID are constant
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;

                    // The attribute rows follow the CObject row of the same grade.
                    tableEx.AttribGeneral.Update();
                    tableEx.AttribMaterialElement.Update();
                }
            }

            foreach (Guid objectID in DeleteObjects)
            {
                // Deletion is soft: the general attribute row is flagged invalid, and IDs without
                // such a row are skipped.
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            DeleteObjects.Clear();
        }

        public Guid GetMaterialSteelGrade(String name, String decsription)
        {
            Guid guid = Guid.Empty;

            foreach (CViewMaterialSteelGrade steelTableEx in TablesEx.Values)
            {
                // The first grade whose name and description both compare equal, case-sensitively,
                // wins.
                if (String.Compare(steelTableEx.Name, name) == 0 && String.Compare(steelTableEx.Description, decsription) == 0)
                {
                    return steelTableEx.ObjectID;
                }
            }

            // Without a match, a new grade is staged and SaveObjects writes it at once, along with
            // any other pending changes of this mediator.
            CDbTableEx tableEx = AddNewValue(name, decsription);
            if (tableEx != null)
            {
                SaveObjects("MaterialElement");
                return tableEx.ObjectID;
            }

            return guid;
        }
    }
}
