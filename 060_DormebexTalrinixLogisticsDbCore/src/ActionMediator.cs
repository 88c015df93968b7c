/*
 * Keeps an editable in-memory catalog of actions for one mandant, together with each action's
 * S-function link and its communication connections. The constructor loads the mandant's action
 * view rows and registers each through AddValue, which also creates the matching S-function link
 * mediator; AddNewValue and AddNewCopiedValue build rows flagged IsNewTable and register them the
 * same way. RemoveValue drops an action from the catalog at once but only stages its database
 * deletion in DeleteRelations and DeleteObjects. SaveObjects then writes new objects, attributes,
 * staged relation deletions, S-function links, invalidated objects and finally communication
 * connections, in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;



namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ActionMediator : BaseObjectMediatorForMandant
    {
        #region Properties
        /// <summary>
        /// Keyed by action ObjectID; AddValue puts an entry here for every action it registers.
        /// </summary>
        private Dictionary<Guid, SFunctionConnectionMediator> m_SFunctionConnections;
        public Dictionary<Guid, SFunctionConnectionMediator> SFunctionConnections
        {
            get
            {
                return m_SFunctionConnections;
            }
        }

        /// <summary>
        /// Filled lazily by GetCommConnection and keyed by action ObjectID; every mediator left in
        /// it is saved by SaveObjects.
        /// </summary>
        private Dictionary<Guid, CommConnectionMediator> CommConnections { get; set; }

        /// <summary>
        /// Guid.Empty never counts as assigned, so unassigned links cannot make an empty ID look
        /// used.
        /// </summary>
        public bool SFunctionIsAssigned(Guid sfunctionID)
        {
            foreach (SFunctionConnectionMediator link in SFunctionConnections.Values)
            {
                if (link.SFunctionID == sfunctionID && Guid.Empty != sfunctionID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Duplicates are kept when two actions share an S-function. Example: A→S1, B→Empty, C→S2
        /// with A excluded gives [S2].
        /// </summary>
        public List<Guid> UsedSFunctions(Guid exceptOfActionID)
        {
            List<Guid> usedSFunctionIDs = new List<Guid>(SFunctionConnections.Count);

            foreach (KeyValuePair<Guid, SFunctionConnectionMediator> entry in SFunctionConnections)
            {
                if (!(entry.Key == exceptOfActionID) && entry.Value.SFunctionID != Guid.Empty)
                    usedSFunctionIDs.Add(entry.Value.SFunctionID);
            }

            return usedSFunctionIDs;
        }


        #endregion

        #region Construction & Destruction

        public ActionMediator(CDatabase database, Guid mandantID)
			: base(database, mandantID)
		{
            CViewActionSet ViewActionSet = m_Database.GetViewActionSet(mandantID);
            // Both dictionaries are pre-sized to the number of loaded action rows.
            m_SFunctionConnections = new Dictionary<Guid, SFunctionConnectionMediator>(ViewActionSet.Count);
            CommConnections = new Dictionary<Guid, CommConnectionMediator>(ViewActionSet.Count);

			InitDictionaries(ViewActionSet.Count);

			for (int i = 0; i < ViewActionSet.Count; i++)
			{
				CViewAction cViewSFunction = ViewActionSet[i];
				// Each row is tagged with the action type before it is registered.
				cViewSFunction.Typ = AttribGeneralMediator.TypeAction;
				AddValue(cViewSFunction);
			}
		}


        #endregion



        #region Privat & Internal Methodes

        /// <summary>
        /// Gibt die Zuweisung der Aktion zur S-Funktion zurück
        /// </summary>
        /// <returns>Die der Aktion zugewiesene S-Funktion; null wenn die Aktion keine S-Funktion zugewiesen hat </returns>
        public SFunctionConnectionMediator GetSFunctionConnection(Guid objectID)
        {
            SFunctionConnectionMediator sfc = null;

            // Returns null for IDs never registered through AddValue.
            if (m_SFunctionConnections.TryGetValue(objectID, out sfc))
                return sfc;
            else
                return null;
        }

        /// <summary>
        /// Never returns null: an unknown ID gets a new mediator that is cached and later saved by
        /// SaveObjects.
        /// </summary>
        public CommConnectionMediator GetCommConnection(Guid objectID)
        {
            CommConnectionMediator comm = null;
            if (CommConnections.TryGetValue(objectID, out comm))
                return comm;
            else
            {
                comm = new CommConnectionMediator(m_Database, objectID);
                CommConnections.Add(objectID, comm);
                return comm;
            }
        }

		/// <summary>
        /// Fügt neues Objekt vom Typ CViewAction ein
		/// </summary>
		/// <param name="tableEx">Aktion</param>
		public void AddValue(CDbTableEx tableEx)
		{
			TablesEx.Add(tableEx.ObjectID, tableEx);

            // An existing link for the same ID is kept rather than replaced.
            if (!m_SFunctionConnections.ContainsKey(tableEx.ObjectID))
                m_SFunctionConnections.Add(tableEx.ObjectID, new SFunctionConnectionMediator(m_Database, tableEx.ObjectID));
		}

        /// <summary>
        /// Fügt neues Objekt Vom Typ CViewAction hinzu
        /// </summary>
        /// <param name="name">Name der Aktion</param>
        /// <param name="type">Typ absolute Angabe einer Aktion ohne Relevanz</param>
        public override Catalogs.ICatalogItem AddNewValue(string name, int type)
        {
            CViewAction viewAction = new CViewAction(m_Database, Guid.NewGuid());

            // The generated number from FindNewNameNr is appended after a space to the given name.
            viewAction.Name = name+" "+FindNewNameNr(string.Empty).ToString();
            viewAction.Description = "";
            viewAction.IsNewTable = true;
            viewAction.MandantID = MandantID;
            // The session's user and app IDs mark the unsaved row; SaveObjects resets both to
            // Guid.Empty once the object is written.
            viewAction.UserID = m_Database.Session.CurrentUser.ObjectID;
            viewAction.AppID = m_Database.Session.CurrentAppID;
            AddValue(viewAction);
            return viewAction;
        }

        public override Catalogs.ICatalogItem AddNewCopiedValue(Catalogs.ICatalogItem tableEx)
		{
			// Only CViewAction items can be copied; anything else throws
			// ArgumentOutOfRangeException.
			if (tableEx is CViewAction == false)
				throw new ArgumentOutOfRangeException();

			CViewAction cViewActionCopy = (CViewAction)tableEx;

			CViewAction cViewAction = new CViewAction(m_Database, Guid.NewGuid());
			cViewAction.Name = SetNextNameNr(cViewActionCopy.Name);
			cViewAction.Description = cViewActionCopy.Description;
			cViewAction.IsNewTable = true;
			cViewAction.MandantID = MandantID;
            cViewAction.UserID = m_Database.Session.CurrentUser.ObjectID;
            cViewAction.AppID = m_Database.Session.CurrentAppID;

            // From the action attributes only Sequence is always copied; execution mode and
            // connections are copied only for external actions.
            cViewAction.AttribAction.Sequence = cViewActionCopy.AttribAction.Sequence;
            if (cViewActionCopy.AttribAction.ExecutionMode == ActionExecutionMode.external)
            {
                cViewAction.AttribAction.ExecutionMode = ActionExecutionMode.external;
                // Both mediators come from GetCommConnection, so the copy's mediator is cached and
                // written by the next SaveObjects.
                var currentComm = GetCommConnection(cViewActionCopy.ObjectID);
                var copyComm = GetCommConnection(cViewAction.ObjectID);
                foreach(var item in currentComm.Dictionary.Values)
                {
                    copyComm.AddNewValue(cViewAction.ObjectID, item.CommunicationAppID);
                    // Each connection is first added for the copy, then given the source's
                    // attribute for the same communication app.
                    copyComm.SetAttribCommConnection(item.CommunicationAppID,currentComm.GetAttribCommConnection(item.CommunicationAppID));
                }
            }

			AddValue(cViewAction);
			return cViewAction;
		}

        /// <summary>
        /// Returns null for IDs not in the catalog.
        /// </summary>
        public override CAttribAction GetAttribAction(Guid objectID)
        {
            CDbTableEx tableEx = null;

            if (TablesEx.TryGetValue(objectID, out tableEx))
                return tableEx.AttribAction;

            return null;
        }

        public override void SetAttribAction(Guid objectID, CAttribAction action)
        {
            CDbTableEx tableEx = null;

            // Unknown IDs are ignored without error.
            if (TablesEx.TryGetValue(objectID, out tableEx))
                tableEx.AttribAction = action;
        }

        public override CAttribImage GetAttribImage(Guid objectID)
        {
            CDbTableEx tableEx = null;

            if (TablesEx.TryGetValue(objectID, out tableEx))
                return tableEx.AttribImage;

            return null;
        }

        /// <summary>
        /// Steuert die Ausgabe der Nachfrage, ob die Definition zu einer "Aktion" gelöscht werden soll
        /// </summary>
        private bool askForDelete = true;
        public bool AskForDelete
        {
            get 
            {
                return askForDelete; 
            }
            set 
            {
                askForDelete = value; 
            }
        }

        /// <summary>
        /// Entfernt die Aktion samt Verknüpfung zur S-Funktion und Kommunikationsverbindungen
        /// </summary>
        public override void RemoveValue(Guid objectID)
        {
            // The S-function link is found through the opposite side of the "SFunction-Action"
            // relation.
            CRelationSet cRelationSetSFunction = m_Database.GetOppositeRelationSet(objectID, "SFunction-Action");
            if (cRelationSetSFunction != null && cRelationSetSFunction.Count > 0)
            {
                // Answering No returns before anything has been staged or removed.
                if (AskForDelete)                
                    if (DialogResult.No == MessageBox.Show(Resources.ResourceManagerForms.GetText("Action_SFunction.Delete"), "TIM", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                        return;                

                // Only the first relation of the set is staged for deletion.
                DeleteRelations.Add(cRelationSetSFunction[0]);
                m_SFunctionConnections.Remove(cRelationSetSFunction[0].ObjectID);
            }

            // Linked conditions only trigger a confirmation; they are not staged for deletion
            // here.
            CAttribActionConditionsSet cAttribAC = m_Database.GetAttribActionsConditions(objectID);
            if (cAttribAC.Count > 0)
            {
                if (AskForDelete)                
                    if (DialogResult.No == MessageBox.Show(Resources.ResourceManagerForms.GetText("Action_Condition_Link.Delete"), "TIM", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                        return;                
            }


            // The action leaves the catalog immediately; its database record is only invalidated
            // in SaveObjects.
            TablesEx.Remove(objectID);
            DeleteObjects.Add(objectID);


            // The cached communication mediator is discarded, so SaveObjects no longer writes it.
            if (CommConnections.ContainsKey(objectID))
                CommConnections.Remove(objectID);
        }


		/// <summary>
		/// Speichert sämtliche Objekte in der Datenbank ab
		/// </summary>
		public override void SaveObjects(string objectName)
		{
			// Every catalog entry is cast to CViewAction, so the loop relies on only actions being
			// registered.
			foreach (CViewAction cViewAction in TablesEx.Values)
			{
				if (cViewAction.IsNewTable)
				{
					// New actions first get an object row under the given name and a
					// "Mandant-Object" relation to the mandant.
					CObject cObject = new CObject(m_Database, cViewAction.ObjectID);
					cObject.ObjectName = objectName;
					cObject.Update();

					// Clearing IsNewTable keeps a later save from creating the object row and
					// mandant relation again.
					cViewAction.IsNewTable = false;
					cViewAction.UserID = Guid.Empty;
					cViewAction.AppID = Guid.Empty;
					CRelation cRelation = new CRelation(m_Database, MandantID, cObject.ObjectID, "Mandant-Object");
					cRelation.Update();
				}

				cViewAction.AttribGeneral.Update();
                cViewAction.AttribAction.Update();
                // An image record whose image was cleared is deleted if populated; a record with
                // an image is updated.
                if (cViewAction.AttribImage != null)
                {
                    if (cViewAction.AttribImage.Image == null)
                    {
                        if (cViewAction.AttribImage.IsPopulated)
                            cViewAction.AttribImage.Delete();
                    }
                    else
                        cViewAction.AttribImage.Update();
                }
			}

			foreach (CRelation cRelation in DeleteRelations)
				cRelation.Delete();

            foreach (SFunctionConnectionMediator sfc in m_SFunctionConnections.Values)
            {
                if (sfc != null)
                    sfc.SaveObjects();
            }

            // Removed actions are not physically deleted: IsObjectValid is set to false and their
            // remaining S-function relations are deleted. IDs without a general attribute are
            // skipped.
            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral cAttribGeneral = m_Database.GetAttribGeneral(objectID);
                if (cAttribGeneral != null)
                {
                    cAttribGeneral.IsObjectValid = false;
                    cAttribGeneral.Update();
                    CRelationSet cRelationSetSFunction = m_Database.GetOppositeRelationSet(objectID, "SFunction-Action");
                    for (int i = 0; i < cRelationSetSFunction.Count; i++)
                        cRelationSetSFunction[i].Delete();
                }
            }
            // Cleared so a later save does not repeat the invalidation.
            DeleteObjects.Clear();

            foreach (CommConnectionMediator connectionMediator in CommConnections.Values)
            {
                connectionMediator.SaveObjects();
            }
		}

        #endregion

        public override List<Catalogs.ICatalogItem> GetSortedItems(){
            // Items are ordered by AttribAction.Sequence ascending; OrderBy is stable, so equal
            // sequences keep dictionary enumeration order.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(action => action.AttribAction.Sequence).Select(action => action as Catalogs.ICatalogItem).ToList();
            
        }

        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            // Deleting is offered only while Locked() returns false; adding and copying are always
            // allowed.
            return !Locked();
        }

        public override bool UIAllowAddCommand(Guid objectID)
        {
            return true;
        }

        public override bool UIAllowCopyCommand(Guid objectID)
        {
            return true;
        }
    }
}
