/*
 * Holds the communication connections of one state in a dictionary keyed by communication app ID
 * and writes them back in SaveObjects. Each entry's ConnectionValid flag is derived from Import or
 * Export, both on load and again before saving, so those two flags decide whether an entry is
 * persisted or deleted. New entries live only in memory until SaveObjects runs.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CommConnectionMediator
    {
        /// <summary>
        /// Keyed by CommunicationAppID, not ObjectID, so at most one connection per communication
        /// app is held.
        /// </summary>
        private Dictionary<Guid, CViewCommConnection> m_Dictionary;
        private CDatabase m_Database;

        public Dictionary<Guid, CViewCommConnection> Dictionary
        {
            get { return m_Dictionary; }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the loaded set repeats a CommunicationAppID.
        /// </summary>
        public CommConnectionMediator(CDatabase Database, Guid StateID)
        {
            m_Database = Database;

            CViewCommConnectionSet tableSet = Database.GetViewCommConnectionSet(StateID);
            m_Dictionary = new Dictionary<Guid, CViewCommConnection>(tableSet.Count);

            for (int ii = 0; ii < tableSet.Count; ii++)
            {
                CViewCommConnection newTable = tableSet[ii];
                newTable.ConnectionValid = newTable.Import || newTable.Export;

                m_Dictionary.Add(newTable.CommunicationAppID, newTable);
            }
        }

        /// <summary>
        /// Creates an unsaved entry with a fresh ObjectID and with Import and Export both false, so
        /// SaveObjects treats it as invalid unless one of them is enabled first. A CommAppID that
        /// is already present throws ArgumentException.
        /// </summary>
        public CDbTable AddNewValue(Guid StateID, Guid CommAppID)
        {
            CViewCommConnection newTable = new CViewCommConnection(m_Database, Guid.NewGuid(), StateID, CommAppID, 0, 0, 0, false, false);
            newTable.b_IsNewObject = true;
            m_Dictionary.Add(newTable.CommunicationAppID, newTable);

            return newTable;
        }

        /// <summary>
        /// objectID is looked up as a communication app ID, since that is the dictionary key; an
        /// unknown ID yields null.
        /// </summary>
        public CAttribCommConnection GetAttribCommConnection(Guid objectID)
        {
            CViewCommConnection tableEx = null;
            if (m_Dictionary.TryGetValue(objectID, out tableEx))
            {
                return tableEx.AttribCommConnection;
            }

            return null;
        }

        /// <summary>
        /// Unknown IDs are silently ignored.
        /// </summary>
        public void SetAttribCommConnection(Guid objectID, CAttribCommConnection connection)
        {
            CViewCommConnection tableEx = null;
            if (m_Dictionary.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribCommConnection = connection;
            }
        }

        /// <summary>
        /// A new valid entry first gets a CObject and its Object-CommConnection and Mandant-Object
        /// relations. Every valid entry then updates its attribute row. Every invalid entry, new or
        /// not, has its first relation of each kind and its CObject deleted.
        /// </summary>
        public void SaveObjects()
        {
            CObject obj;
            CRelation relation, relation2;
            CRelationSet rset, rset2;

            foreach (CViewCommConnection newTable in m_Dictionary.Values)
            {
                newTable.ConnectionValid = newTable.Import || newTable.Export;
                if (newTable.b_IsNewObject && newTable.ConnectionValid)
                {
                    obj = new CObject(m_Database, newTable.ObjectID);
                    obj.ObjectName = "CommConnection";
                    obj.Update();
                    // Cleared so that a later SaveObjects call does not create the object and
                    // relations again.
                    newTable.b_IsNewObject = false;
                    relation = new CRelation(m_Database, newTable.CommObjectID, obj.ObjectID, "Object-CommConnection");
                    relation.Update();
                    // The mandant side comes from the database's current mandant, not from the
                    // entry.
                    relation2 = new CRelation(m_Database, m_Database.CurrentTIMMandant, obj.ObjectID, "Mandant-Object");
                    relation2.Update();
                }
                if (newTable.ConnectionValid)
                {
                    newTable.AttribCommConnection.Update();
                }
                else
                {
                    // delete object
                    rset = m_Database.GetOppositeRelationSet(newTable.ObjectID, "Object-CommConnection");
                    // Only the first opposite relation is removed; an empty set skips the delete.
                    if (rset.Count > 0)
                    {
                        rset[0].Delete();
                    }

                    rset2 = m_Database.GetOppositeRelationSet(newTable.ObjectID, "Mandant-Object");
                    if (rset2.Count > 0)
                    {
                        rset2[0].Delete();
                    }

                    obj = new CObject(m_Database, newTable.ObjectID);
                    obj.ObjectName = "CommConnection";
                    obj.Delete();
                }
            }
        }

        /// <summary>
        /// Returns a fresh copy of the keys on each call, so changing the list leaves the
        /// dictionary untouched.
        /// </summary>
        public List<Guid> CommunicationAppIDs
        {
            get
            {
                List<Guid> ids = new List<Guid>(m_Dictionary.Count);
                foreach (Guid objectID in m_Dictionary.Keys)
                {
                    ids.Add(objectID);
                }

                return ids;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException when no attribute is found, whether the ID is missing or
        /// its AttribCommConnection is null; GetStatusExport behaves the same way.
        /// </summary>
        public bool GetExport(Guid communicationAppID)
        {
            var connection = GetAttribCommConnection(communicationAppID);
            if (connection != null)
                return connection.Export;
            throw new ArgumentNullException();
        }

        public int GetStatusExport(Guid communicationAppID)
        {
            var connection = GetAttribCommConnection(communicationAppID);
            if (connection != null)
                return connection.StatusExport;
            throw new ArgumentNullException();
        }
    }
}
