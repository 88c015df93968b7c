/*
 * Batches communication records by target database and writes them in one pass. Each Add call
 * resolves the server, database and table named in a communication app attribute to a
 * CommunicationDataSet, opening a session only the first time a target is seen. It then records
 * either an element change or a status change, depending on the mode fixed in the constructor.
 * Update pushes every batched set and closes its database. Records for targets that cannot be
 * reached are dropped without error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CommunicationRecordsCollector
    {
        private List<CommunicationDataSet> comunicationsList;
        /// <summary>
        /// The constructor either overwrites this initial value or throws, so the initializer never
        /// survives construction.
        /// </summary>
        private CommunicationDataSet.CommandMode commandMode = CommunicationDataSet.CommandMode.CommandID_160;

        /// <summary>
        /// Only modes 112 and 160 are accepted; any other value throws
        /// InvalidEnumArgumentException.
        /// </summary>
        public CommunicationRecordsCollector(CommunicationDataSet.CommandMode commandmode)
        {
            switch(commandmode)
            {
                case CommunicationDataSet.CommandMode.CommandID_112:
                case CommunicationDataSet.CommandMode.CommandID_160:
                    commandMode = commandmode;
                    break;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        private void AddNewCommunicationWithChange(CAttribCommunicationApp attrib, int senderID, int receiverID, int status, 
                                            Guid elementID, DateTime changeTime, string CommisNr, int ElementNr, int SubDirId)
        {
            if (attrib == null)
                throw new ArgumentNullException();

            // Created lazily, so Update does nothing when no record was ever added.
            if (comunicationsList == null)
            {
                comunicationsList = new List<CommunicationDataSet>();
            }

            CommunicationDataSet communicationDataSet = null;
            if (comunicationsList.Count > 0)
            {
                foreach (CommunicationDataSet set in comunicationsList)
                {
                    // string.Compare is case-sensitive here, so targets that differ only in case
                    // get separate data sets; two null values compare equal.
                    if (string.Compare(set.ServerName, attrib.CommunicationServer) == 0 &&
                        string.Compare(set.DatabaseName, attrib.CommunicationDatabase) == 0 &&
                        string.Compare(set.TableName, attrib.CommunicationTable) == 0)
                    {
                        communicationDataSet = set;
                        break;
                    }
                }
            }

            if (communicationDataSet == null)
            {
                CDatabase database = null;
                // No session is attempted without both a server and a database. Any exception
                // while opening, or ExistsCommunication returning false, leaves database null.
                // Nothing is cached in that case, so the next call for the same target tries to
                // connect again.
                if (!string.IsNullOrEmpty(attrib.CommunicationServer) && !string.IsNullOrEmpty(attrib.CommunicationDatabase))
                {
                    try
                    {
                        CDbSession sessionCom = new CDbSession(attrib.CommunicationServer, attrib.CommunicationDatabase, attrib.CommunicationTrusted);
                        sessionCom.Init(attrib.CommunicationAccount, attrib.CommunicationPasswordEncoded, StartedAppType.FromPPAdmin_OtherServer);
                        database = sessionCom.Database.ExistsCommunication() ? sessionCom.Database : null;
                    }
                    catch (Exception)
                    {
                        database = null; 
                    }
                }
                if (database != null)
                {
                    communicationDataSet = new CommunicationDataSet(database, attrib.CommunicationTable, commandMode);
                    comunicationsList.Add(communicationDataSet);
                }
            }

            if (communicationDataSet != null)
            {
                // The constructor's mode, not the wrapper called, selects the record kind: status
                // is unused in mode 112 and SubDirId is unused in mode 160. Calling the status
                // wrapper in mode 112 therefore records an element change with SubDirId -1.
                switch (commandMode)
                {
                    case CommunicationDataSet.CommandMode.CommandID_112:
                        communicationDataSet.RecordElementChange(senderID, receiverID, elementID, changeTime, CommisNr, ElementNr, SubDirId);
                        break;
                    case CommunicationDataSet.CommandMode.CommandID_160:
                        communicationDataSet.RecordStatusChange(senderID, receiverID, status, elementID, changeTime, CommisNr, ElementNr);
                        break;
                    default:
                        throw new InvalidEnumArgumentException();
                }
            }
        }

        public void AddNewCommunicationWithStatusChange(CAttribCommunicationApp attrib, int senderID, int receiverID, int status,
                                                Guid elementID, DateTime changeTime, string CommisNr, int ElementNr)
        {
            AddNewCommunicationWithChange(attrib, senderID, receiverID, status, elementID, changeTime, CommisNr, ElementNr, -1);
        }

        public void AddNewCommunicationWithElementChange(CAttribCommunicationApp attrib, int senderID, int receiverID,
                                                Guid elementID, DateTime changeTime, String CommisNr, int ElementNr, int SubDirId)
        {
            AddNewCommunicationWithChange(attrib, senderID, receiverID, -1, elementID, changeTime, CommisNr, ElementNr, SubDirId);
        }

        /// <summary>
        /// Each set's UpdateAll is followed by closing its database. The finally block closes every
        /// set's database again, so connections are closed even when an UpdateAll throws. That
        /// exception still reaches the caller, and sets after the failing one are not updated.
        /// </summary>
        public void Update()
        {
            if (comunicationsList != null
                && comunicationsList.Count > 0)
            {
                try
                {
                    foreach (CommunicationDataSet dataSet in comunicationsList)
                    {
                        dataSet.UpdateAll();
                        dataSet.Database.Close();
                    }
                }
                finally
                {
                    foreach (CommunicationDataSet dataSet in comunicationsList)
                    {
                        if (dataSet.Database != null)
                            dataSet.Database.Close();
                    }
                }
            }
        }
    }
}
