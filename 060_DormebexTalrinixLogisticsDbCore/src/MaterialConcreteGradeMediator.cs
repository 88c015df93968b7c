/*
 * Keeps an in-memory catalog of concrete grade materials, each carrying a weight and an E_Modul
 * value, loaded from a database view set at construction and keyed by ObjectID in TablesEx. Added
 * or copied grades are only staged with IsNewTable set. SaveObjects writes a CObject row and the
 * attribute rows for each staged grade, then flags the IDs in DeleteObjects as invalid.
 * GetMaterialConcreteGrade finds a grade by name, description and both numbers within a tolerance,
 * or creates and saves a new one.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using Dormebex.Talrinix.Logistics.DbCore.Views;
    using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

    public class MaterialConcreteGradeMediator : BaseObjectMediator
    {
        public MaterialConcreteGradeMediator(CDatabase Database) : base(Database)
        {
            CViewMaterialConcreteGradeSet set = m_Database.GetViewMaterialConcreteGradeSet();

            // Runs before the loop because AddValue writes into TablesEx.
            InitDictionaries(set.Count);

            for (int i = 0; i < set.Count; i++)
            {
                CViewMaterialConcreteGrade concreteTableEx = set[i];
                AddValue(concreteTableEx);
            }
        }

        public CDbTableEx AddNewValue(String name, String description, double weight, double e_modul)
        {
            // Weight and E_Modul go into the constructor; name, description and the session IDs
            // are set afterwards, and nothing is stored until SaveObjects runs.
            CViewMaterialConcreteGrade concreteGrade = new CViewMaterialConcreteGrade(m_Database, Guid.NewGuid(), weight, e_modul);
            concreteGrade.Name = name;
            concreteGrade.Description = description;
            concreteGrade.IsNewTable = true;
            concreteGrade.UserID = m_Database.Session.CurrentUser.ObjectID;
            concreteGrade.AppID = m_Database.Session.CurrentAppID;

            AddValue(concreteGrade);
            return concreteGrade;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // Name and description are copied unchanged, so the copy shares its source's name;
            // only the ObjectID is new.
            CViewMaterialConcreteGrade tabEx = new CViewMaterialConcreteGrade(m_Database, Guid.NewGuid(), (tableEx as CViewMaterialConcreteGrade).Weight, (tableEx as CViewMaterialConcreteGrade).E_Modul);

            tabEx.Name = (tableEx as CViewMaterialConcreteGrade).Name;
            tabEx.Description = (tableEx as CViewMaterialConcreteGrade).Description;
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
            foreach (CViewMaterialConcreteGrade tableEx in TablesEx.Values)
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


                    // The attribute rows follow the CObject row; weight and E_Modul are each
                    // stored under their own fixed GUID literal.
                    tableEx.AttribGeneral.Update();
                    tableEx.AttribMaterialElement.Update();
                    tableEx.AttribDoubleAttrib(tableEx.Weight, new Guid("4A9D6C23-9604-433d-9B54-31620CA9432A")).Update();
                    tableEx.AttribDoubleAttrib(tableEx.E_Modul, new Guid("DD9D8587-CC6C-4c17-840A-BE8FA99B1B69")).Update();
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

        public Guid GetMaterialConcreteGrade(String name, String decsription, double spec_weight, double e_modul)
        {
            Guid guid = Guid.Empty;

            foreach (CViewMaterialConcreteGrade concreteTableEx in TablesEx.Values)
            {
                // Name and description must compare equal and both numbers must lie within an
                // absolute 0.001: a stored weight of 24.0 matches a request of 24.0005 but not one
                // of 24.002, which would create a new grade.
                if (String.Compare(concreteTableEx.Name, name) == 0 && String.Compare(concreteTableEx.Description, decsription) == 0
                    && Math.Abs(concreteTableEx.Weight - spec_weight) < 0.001
                    && Math.Abs(concreteTableEx.E_Modul - e_modul) < 0.001)
                {
                    return concreteTableEx.ObjectID;
                }
            }

            // Without a match, a new grade is staged and SaveObjects writes it at once, along with
            // any other pending changes of this mediator.
            CDbTableEx tableEx = AddNewValue(name, decsription, spec_weight, e_modul);
            if (tableEx != null)
            {
                SaveObjects("MaterialElement");
                return tableEx.ObjectID;
            }

            return guid;
        }
    }
}
