/*
 * Keeps an in-memory catalog of mandant records of one MandantType, loaded from a database view
 * set at construction and held in the base class's TablesEx keyed by ObjectID. New or copied
 * mandants are only staged in TablesEx with IsNewTable set. SaveObjects later writes their CObject
 * rows, copies system materials to them, updates the attribute rows of every mandant and flags the
 * IDs in DeleteObjects as invalid. GetCADMandant looks up a mandant and, when none matches,
 * creates and saves one at once. Name lookups fall back from the live items to a cache of names
 * read for IDs that are no longer in the catalog.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
    using Dormebex.Talrinix.Logistics.DbCore.Views;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MandantMediator : BaseObjectMediator, ICatalog
    {
        /// <summary>
        /// Fixed for the mediator's lifetime; it picks which view set is loaded, the type of every
        /// new item and the icon returned by GetIconID.
        /// </summary>
        private MandantType mandantType;

        public MandantMediator(CDatabase Database, MandantType mandantType) : this(Database, mandantType, false)
        {
        }

        /// <summary>
        /// Cache of names for IDs that GetMandantName did not find in TablesEx but did find through
        /// GetAttribGeneral; Clear empties it.
        /// </summary>
        private Dictionary<Guid, string> m_TableDeletedMadiators = new Dictionary<Guid, string>();

        public MandantMediator(CDatabase Database, MandantType mandantType, bool defaultLess) : base(Database)
        {
            this.mandantType = mandantType;
            // defaultLess is only passed through to the view query.
            CViewMandantSet set = m_Database.GetViewMandantSet(this.mandantType, defaultLess);

            // Runs before the loop because AddValue writes into TablesEx.
            InitDictionaries(set.Count);

            for (int i = 0; i < set.Count; i++)
            {
                CViewMandant mandant = set[i];

                AddValue(mandant);
            }
        }

        /// <summary>
        /// Fügt einen neuen Mandanten hinzu.
        /// </summary>
        /// <param name="name">Name des Mandanten.</param>
        /// <param name="type">Typ des Mandanten.</param>
        /// <returns>ICatalogItem</returns>
        public override ICatalogItem AddNewValue(String name, int type)
        {
            // The type argument is not used; the new item always gets this mediator's mandantType.
            // The name gets a space and the result of FindNewNameNr appended, and nothing reaches
            // the database until SaveObjects runs.
            CViewMandant mandant = new CViewMandant(m_Database, Guid.NewGuid(), mandantType);

            mandant.Name = name + " " + FindNewNameNr(string.Empty);
            mandant.Description = String.Empty;
            mandant.IsNewTable = true;
            // UserID and AppID hold the current session's values only while the item is new;
            // SaveObjects resets both to Guid.Empty.
            mandant.UserID = m_Database.Session.CurrentUser.ObjectID;
            mandant.AppID = m_Database.Session.CurrentAppID;

            AddValue(mandant);
            return mandant;
        }

        private CDbTableEx AddNewValue(String name, String description)
        {
            // Unlike the public overload, this keeps the name exactly as given, so GetCADMandant
            // can find the item again by the same name and description.
            CViewMandant mandant = new CViewMandant(m_Database, Guid.NewGuid(), mandantType);
            mandant.Name = name;
            mandant.Description = description;
            mandant.IsNewTable = true;
            mandant.UserID = m_Database.Session.CurrentUser.ObjectID;
            mandant.AppID = m_Database.Session.CurrentAppID;

            AddValue(mandant);
            return mandant;
        }

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            // Only mandant items can be copied; any other catalog item, and null, throws here.
            if (!(tableEx is CViewMandant))
            {
                throw new NotSupportedException("Not supported object!");
            }

            CViewMandant mandant = new CViewMandant(m_Database, Guid.NewGuid(), mandantType);

            // The copy's name is derived from the source name by SetNextNameNr, while the
            // description is taken unchanged.
            mandant.Name = SetNextNameNr(tableEx.Name);
            mandant.Description = tableEx.Description;
            mandant.IsNewTable = true;
            mandant.UserID = m_Database.Session.CurrentUser.ObjectID;
            mandant.AppID = m_Database.Session.CurrentAppID;

            AddValue(mandant);
            return mandant;
        }

        /// <summary>
        /// Entfernt den Mandanten mit der angegebenen ID.
        /// </summary>
        /// <param name="objectID">GUID des zu entfernenden Mandanten.</param>
        public override void RemoveValue(Guid objectID)
        {
            // Only the in-memory entry is dropped; SaveObjects invalidates in the database just
            // the IDs held in DeleteObjects.
            TablesEx.Remove(objectID);
        }

        private void AddValue(CViewMandant tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        /// <summary>
        /// Gibt die IconID für den angegebenen TypeID zurück.
        /// </summary>
        /// <param name="TypeID">Type des Mandanten.</param>
        /// <returns>IconID</returns>
        public override string GetIconID(Guid TypeID)
        {
            // TypeID is ignored; the icon depends only on mandantType, and any type other than CAD
            // or TIM gets IconUnknown.
            switch (mandantType)
            {
                case MandantType.CAD:
                    return "IconCADMandant";

                case MandantType.TIM:
                    return "IconTIMMandant";

                default:
                    return "IconUnknown";
            }
        }

        public override void SaveObjects(string objectName)
        {
            foreach (CViewMandant mandant in TablesEx.Values)
            {
                // Only staged mandants get a CObject row, named by objectName and written before
                // their attribute rows in the same pass.
                if (mandant.IsNewTable)
                {
                    CObject _object = new CObject(m_Database, mandant.ObjectID);
                    _object.ObjectName = objectName;
                    _object.Update();

                    // We don't need this anymore
                    mandant.IsNewTable = false;

                    // the user and app ID are constant
                    mandant.UserID = Guid.Empty;
                    mandant.AppID = Guid.Empty;

                    // Runs once per new mandant, since IsNewTable is already false on later saves.
                    m_Database.CopySystemMaterials(mandant.ObjectID);
                }
                // These two updates run for every mandant, new or already stored, so edits to
                // existing mandants are written too.
                mandant.AttribGeneral.Update();
                mandant.AttribMandant.Update();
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
            // Emptied so a later save does not flag the same IDs again.
            DeleteObjects.Clear();
        }

        public Guid GetCADMandant(string name, string decsription)
        {
            if (mandantType != MandantType.CAD)
            {
                throw new InvalidOperationException("only for CAD mandant supported!");
            }

            Guid guid = Guid.Empty;

            // The first mandant whose name and description both compare equal wins; String.Compare
            // here is case-sensitive.
            foreach (CViewMandant mandant in TablesEx.Values)
            {
                if (String.Compare(mandant.Name, name) == 0 && String.Compare(mandant.Description, decsription) == 0)
                {
                    return mandant.ObjectID;
                }
            }

            // With no match, a new mandant is staged and SaveObjects writes it immediately,
            // together with any other pending changes of this mediator. Calling twice with the
            // same pair therefore creates one record and then returns its ID.
            CDbTableEx tableEx = AddNewValue(name, decsription);
            if (tableEx != null)
            {
                SaveObjects("Mandant");
                return tableEx.ObjectID;
            }

            return guid;
        }

        public Boolean Contains(Guid ID)
        {
            // True only when exactly one item has this ID.
            return TablesEx.Values.Cast<CViewMandant>().Where(mandant => mandant.ObjectID == ID).Select(mandant => mandant.ObjectID).Count() == 1;
        }

        public Guid Default
        {
            get
            {
                // An empty catalog yields Guid.Empty.
                if (this.TablesEx.Count == 0)
                {
                    return Guid.Empty;
                }

                var list = TablesEx.Values.Cast<CViewMandant>().Where(mandant => mandant.Name == "<PP>MandantDefault").Select(mandant => mandant.ObjectID);
                // If exactly one mandant is named <PP>MandantDefault its ID is returned; with
                // none, or with two such mandants, the first item in TablesEx enumeration order is
                // returned instead.
                if (list.Count() == 1)
                {
                    return list.First();
                }

                return TablesEx.Values.First().ObjectID;
            }
        }

        public String GetMandantName(Guid ID)
        {
            // Lookup order is the live items, then the name cache, then the database; a database
            // hit is cached so the next call for that ID skips the query.
            var list = TablesEx.Values.Cast<CViewMandant>().Where(mandant => mandant.ObjectID == ID).Select(mandant => mandant.Name);
            if (list.Count() == 1)
            {
                return list.First();
            }
            if (m_TableDeletedMadiators.ContainsKey(ID))
            {
                return m_TableDeletedMadiators[ID];
            }

            CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(ID);
            if (attribGeneral != null)
            {
                m_TableDeletedMadiators.Add(ID, attribGeneral.Name);
                return m_TableDeletedMadiators[ID];
            }
            // An ID unknown to all three sources throws.
            throw new ArgumentOutOfRangeException("The wrong id!");
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Sorted by Name with the default string comparer into a new list, so callers can
            // change the list without touching TablesEx.
            return TablesEx.Values.Cast<CDbTableEx>()
                .OrderBy(de => de.Name)
                .Select(de => de as ICatalogItem)
                .ToList();
        }

        public override void Clear()
        {
            // The name cache is cleared as well, so names of removed IDs are read from the
            // database again afterwards.
            base.Clear();
            m_TableDeletedMadiators.Clear();
        }
    }
}
