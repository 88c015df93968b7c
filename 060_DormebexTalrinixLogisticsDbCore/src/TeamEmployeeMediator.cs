/*
 * Keeps an in-memory catalog of human-resource entries of one element type for one mandant, using
 * the type to choose between team and employee icons. The constructor loads the entries and tags
 * each with that type. Additions and copies stay in TablesEx until SaveObjects writes CObject and
 * attribute rows and soft-deletes queued IDs. SaveRelations then brings each entry's single
 * "HumanResource-HumanResource" parent relation into line with its ParentID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class TeamEmployeeMediator : BaseObjectMediatorForMandant
	{
		#region constructor

		public TeamEmployeeMediator(CDatabase Database, System.Guid elementType, System.Guid mandantID)
			: base(Database, elementType, mandantID)
		{
            // The set is filtered by both element type and mandant, and each loaded entry's Typ is
            // set to that element type.
            CViewHumanResourceSet tableSet = m_Database.GetViewHumanResourceSet(elementType, mandantID);
 
            InitDictionaries(tableSet.Count);

			// add values to dictionary
			for (int count = 0; count < tableSet.Count; count++)
			{
				CViewHumanResource tableEx = tableSet[count];

				tableEx.Typ = elementType;

				AddValue(tableEx);
			}
		}

		#endregion

		#region public methods

		// new table
        public override ICatalogItem AddNewValue(String name, Int32 type)
		{
            CViewHumanResource tableEx = new CViewHumanResource(m_Database, System.Guid.NewGuid());

            // For example a name of "Team" with FindNewNameNr returning 2 becomes "Team 2".
            tableEx.Name = name + " " + this.FindNewNameNr(String.Empty).ToString();
            tableEx.Description = "";
            tableEx.IsNewTable = true;
            tableEx.MandantID = this.MandantID;
            tableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            tableEx.AppID = m_Database.Session.CurrentAppID;

            // add default values in attribs
            tableEx.AttribHumanResource.ResourceType = this.Type;

            tableEx.Typ = this.Type;

            AddValue(tableEx);

			return tableEx;
		}

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
		{
		    // Any item that is not a CViewHumanResource throws ArgumentOutOfRangeException.
		    if (!(tableEx is CViewHumanResource))
		        throw new ArgumentOutOfRangeException();
		    
            CViewHumanResource sourceTableEx = (CViewHumanResource) tableEx;

            CViewHumanResource newTableEx = new CViewHumanResource(m_Database, System.Guid.NewGuid());

            newTableEx.Name = this.SetNextNameNr(sourceTableEx.Name);
            newTableEx.Description = sourceTableEx.Description;
            newTableEx.IsNewTable = true;
            newTableEx.MandantID = this.MandantID;
            newTableEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            newTableEx.AppID = m_Database.Session.CurrentAppID;



            // The human-resource attribute values are copied field by field, and Typ is taken from
            // the source's ResourceType.
            newTableEx.AttribHumanResource.PLUType = sourceTableEx.AttribHumanResource.PLUType;
            newTableEx.AttribHumanResource.Capacity = sourceTableEx.AttribHumanResource.Capacity;
            newTableEx.AttribHumanResource.Cost = sourceTableEx.AttribHumanResource.Cost;
            newTableEx.AttribHumanResource.Efficiency = sourceTableEx.AttribHumanResource.Efficiency;
            newTableEx.AttribHumanResource.ResourceType = sourceTableEx.AttribHumanResource.ResourceType;
			newTableEx.AttribHumanResource.Number = sourceTableEx.AttribHumanResource.Number;
            newTableEx.AttribHumanResource.BirthDate = sourceTableEx.AttribHumanResource.BirthDate;
            newTableEx.Typ = sourceTableEx.AttribHumanResource.ResourceType;

			AddValue(newTableEx);

			return newTableEx;
		}

        // remove existing table
        /// <summary>
        ///  Remove does not the delete in database, Save does
        /// </summary>
        /// <param name="objectID"></param>
        public override void RemoveValue(System.Guid objectID)
        {
            // Only removes the entry from TablesEx; DeleteObjects is not touched here.
            TablesEx.Remove(objectID);
        }

        private void AddValue(CViewHumanResource tableEx)
        {
            // Dictionary.Add throws ArgumentException on a duplicate ObjectID.
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }

        public override CAttribHumanResource GetAttribHumanResource(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx) == true)
            {
                return tableEx.AttribHumanResource;
            }
            return null;
        }

		public override void SetAttribHumanResource(Guid objectID, CAttribHumanResource humanResource)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx) == true)
            {
				// Replaces the whole attribute object for a known ID; unknown IDs are ignored.
				tableEx.AttribHumanResource = humanResource;
            }
        }

		public override String GetIconID(System.Guid TypeID)
		{
            // ResourcePlanning.Team gets the team icon, and every other type gets the employee
            // icon.
            if (TypeID == ResourcePlanning.Team)
            {
                return "IconTeam";
            }
            else
            {
                return "IconEmployee";
            }
		}

		// Save all objects
		public override void SaveObjects(string objectName)
		{
            foreach (CViewHumanResource tableEx in TablesEx.Values)
			{
				// A new entry gets its CObject row first, then its flags are reset so that later
				// saves only update its attributes.
				if (tableEx.IsNewTable == true)
				{
					// create object dimension entry
					CObject _object = new CObject(m_Database, tableEx.ObjectID);
					_object.ObjectName = objectName;
					_object.Update();
					tableEx.IsNewTable = false;
					tableEx.UserID = System.Guid.Empty;
					tableEx.AppID = System.Guid.Empty;
				}

				tableEx.AttribGeneral.Update();
                tableEx.AttribHumanResource.Update();
			}

			CAttribGeneral attribGeneral;
			// Queued IDs are soft-deleted by setting IsObjectValid to false, and the queue is
			// cleared afterwards.
			foreach (Guid objectID in DeleteObjects)
			{
				attribGeneral = m_Database.GetAttribGeneral(objectID);
				if (attribGeneral != null)
				{
                        attribGeneral.IsObjectValid = false;
                        attribGeneral.Update();
                }
			}
			DeleteObjects.Clear();
		}

		public override void SaveRelations(string objectName)
        {
            CRelationSet objectSet;
            CRelation relation;
            CRelation newRelation;

            foreach (CViewHumanResource tableEx in TablesEx.Values)
            {
                // Only the first relation of type "HumanResource-HumanResource" is examined. With
                // a ParentID it is either left as is when it already points there, repointed and
                // updated, or created as (parent, entry). Without a ParentID, an existing first
                // relation is deleted.
                objectSet = m_Database.GetOppositeRelationSet(tableEx.ObjectID, "HumanResource-HumanResource");
                if (tableEx.ParentID != System.Guid.Empty)
                {
                    //if relation exists
                    if (objectSet.Count > 0)
                        //if relation did not change
                        if (objectSet[0].ObjectID == tableEx.ParentID)
                            continue;

                    //if relation exists
                    if (objectSet.Count > 0)
                    {
                       //make updated relation
                        relation = objectSet[0] as CRelation;
                        relation.ObjectID = tableEx.ParentID;
                        relation.Update();
                    }
                    //if relation does not exist
                    else
                    {
                     //make new relation
                        newRelation = new CRelation(m_Database, tableEx.ParentID, tableEx.ObjectID, "HumanResource-HumanResource");
                        newRelation.Update();
                    }
                }
                else
                {
                    if (objectSet.Count > 0)
                        objectSet[0].Delete();
                }
            }
        }

        public override List<ICatalogItem> GetSortedItems()
        {
            return TablesEx.Values
                .Cast<CViewHumanResource>()
                .OrderBy(de=>de.Name)
                .Select(de=>(ICatalogItem)de).ToList();
        }

        public override Boolean UIAllowDeleteCommand(System.Guid objectID)
        {
            Boolean showDelete = false;
            // The object ID is not used; delete is offered exactly when Locked() is false.
            showDelete = !Locked();
            if (showDelete == true)
                return true;
            else
                return false;
        }

		#endregion
	}


}
