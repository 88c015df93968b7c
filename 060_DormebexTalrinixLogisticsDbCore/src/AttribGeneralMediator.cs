using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Definition of the class AttribGeneralMediator
    /// </summary>
    public class AttribGeneralMediator : BaseObjectMediator
    {
        #region public variables
        /// <summary>
        /// Contains the identifier of the type status.
        /// </summary>
        public static Guid TypeStatus = new Guid("915B427E-081D-47C6-B314-9615D4B93B19");

        /// <summary>
        /// Contains the identifier of the type actions.
        /// </summary>
        public static Guid TypeAction = new Guid("B0B485DD-9769-4B27-B4FB-5E9400784097");

        /// <summary>
        /// Contains the identifier of the type condition.
        /// </summary>
        public static Guid TypeCondition = new Guid("FBD16BCE-B8B5-4CE9-9621-9686B0D28874");
        
        /// <summary>
        /// Contains the identifier of the type ReasonRework.
        /// </summary>
        public static Guid TypeReasonRework = new Guid("14F8CC68-1240-4038-82E6-2B188B41ABF8");

        /// <summary>
        /// Contains the identifier of the type TypeRepairReason
        /// </summary>
        public static Guid TypeRepairReason = new Guid("39944102-FCA0-4C61-9F29-66A208FB9A24");

        #endregion

        #region private variables
        private string _objectName = String.Empty;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes with the Database and the object name
        /// </summary>
        /// <param name="Database">Database instance</param>
        /// <param name="objectName">name of the object like 'Description' etc...</param>
        public AttribGeneralMediator(CDatabase Database, string objectName)
            : base(Database)
        {
            _objectName = objectName;
        }
        /// <summary>
        /// Konstruktor of the class AttribGeneralMediator.
        /// </summary>
        /// <param name="Database">This is the Database object for the connection.</param>
        /// <param name="objectName">This is the one of the predefined general object names like 'Description', 'Status'...</param>
        /// <param name="type">The type of the object</param>
        public AttribGeneralMediator(CDatabase Database, string objectName, Guid type, Guid mandantID)
            : base(Database)
        {
            // Catalog of general entries of one object name, such as statuses or reasons, filtered
            // by mandant.
            _objectName = objectName;
            
            // There is only one set of general tables to be read
            CAttribGeneralSet objects = m_Database.GetAttribGeneralSet(objectName, mandantID);

            InitDictionaries(objects.Count);

            for (int i = 0; i < objects.Count; i++)
            {
                CDbTableEx tableEx = new CDbTableEx(m_Database, objects[i].ObjectID);
                tableEx.Name = objects[i].Name;
                tableEx.Description = objects[i].Description;
                // Loaded entries also get user and application set, even though they are not new.
                tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
                tableEx.AppID = m_Database.Session.CurrentAppID;
                tableEx.Typ = type;
                AddValue(tableEx);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns the corresponding DBObject.
        /// </summary>
        /// <returns>The corresponding DBObject.</returns>
        public CDbTableEx GetDBObject(System.Guid objectID)
        {
            // A fresh object is built on each call and is not added to the catalog.
            CAttribGeneral attribGen = m_Database.GetAttribGeneral(objectID);
            if (attribGen == null)
                return null;
            return new CDbTableEx(m_Database, attribGen.ObjectID)
            {
                Name = attribGen.Name,
                Description = attribGen.Description,
                UserID = m_Database.Session.CurrentUser.ObjectID,
                AppID = m_Database.Session.CurrentAppID
            };
        }
        public void AddValue(CDbTableEx tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }
        public override Dormebex.Talrinix.Logistics.DbCore.Catalogs.ICatalogItem AddNewValue(string name, int type)
        {
            CDbTableEx tableEx = new CDbTableEx(m_Database, System.Guid.NewGuid());
            tableEx.Name = name + " " + FindNewNameNr(String.Empty).ToString();
            tableEx.Description = "";
            tableEx.IsNewTable = true;
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;
            AddValue(tableEx);
            return tableEx;
        }
        public override Dormebex.Talrinix.Logistics.DbCore.Catalogs.ICatalogItem AddNewCopiedValue(Dormebex.Talrinix.Logistics.DbCore.Catalogs.ICatalogItem tableEx)
        {
            CDbTableEx tableExNew = new CDbTableEx(m_Database, System.Guid.NewGuid());
            tableExNew.Name = SetNextNameNr(((CDbTableEx)(object)tableEx).Name);
            tableExNew.Description = ((CDbTableEx)(object)tableEx).Description;
            tableExNew.IsNewTable = true;
            tableExNew.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableExNew.AppID = m_Database.Session.CurrentAppID;
            AddValue(tableExNew);
            return tableExNew;
        }
        public override void SaveObjects(string objectName)
        {
            foreach (CDbTableEx tableEx in TablesEx.Values)
            {
                if (tableEx.IsNewTable)
                {
                    CObject obj = new CObject(m_Database, tableEx.ObjectID);
                    obj.ObjectName = _objectName;
                    obj.Update();
                    tableEx.IsNewTable = false;
                    tableEx.UserID = System.Guid.Empty;
                    tableEx.AppID = System.Guid.Empty;
                    // New general entries are linked to the current mandant so the
                    // mandant-filtered load finds them again.
                    CRelation rel = new CRelation(m_Database, m_Database.CurrentTIMMandant, obj.ObjectID, "Mandant-Object");
                    rel.Update();
                }
                // Every entry is rewritten on each save, changed or not.
                tableEx.AttribGeneral.Update();
            }
            foreach (System.Guid objectID in DeleteObjects)
            {
                // Deleted entries are only flagged invalid; their mandant link is kept.
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(objectID);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            DeleteObjects.Clear();
        }
        #endregion
    }
}
