namespace Dormebex.Talrinix.Logistics.DbCore {
	using System;

	/// <summary>
	/// Klasse zum Speichern/Bearbeiten der Beziehung zwischen einer Produktionsanlage (Adresse) und einem Kalender.
	/// </summary>
	public class CalendarConnectionMediator {
		//db instance
		private readonly CDatabase _database;

		//productionFacility id... ~adresse id
		public Guid ProductionFacilityId {
			get { return _productionFacilityId; }
		}

		//calendar id
		public Guid CalendarId {
			get { return _calendarId; }
			set { _calendarId = value; }
		}
		//will be set to the value from the database
		private Guid _productionFacilityId = Guid.Empty;

		//will be set to the value from the database
		private Guid _calendarId = Guid.Empty;

		//<summary>
		//create a new mediator object. reads the current calendar for the given productionFacility
		//</summary>
		//<param name="database">internal database object</param>
		//<param name="productionFacilityId">id of the productionFacility</param>
		public CalendarConnectionMediator(CDatabase database, Guid productionFacilityId) {
			_database = database; //store database instance (everything to the database will be made through this object)
	
			_productionFacilityId = productionFacilityId; //store productionFacility id

			//get relations from the database
			var relations = database.GetRelationSet(productionFacilityId, "ProductionFacility-Calendar");

			//if there are any relations
			if(relations != null && relations.Count > 0) {
					//store calendar id
					_calendarId = relations[0].RelationObjectID;
			}
		}

		//save everything
		public void SaveObjects() {
			//get current relations
			var currentRelation = _database.GetRelationSet(_productionFacilityId, "ProductionFacility-Calendar");

			//empty calendar gives an empty relation
			if(_calendarId == Guid.Empty) {
				//if there is no relation right now
				if(currentRelation == null || currentRelation.Count == 0)
					return; //just return

				// When the calendar is cleared, the facility's role relations are deleted first,
				// then the calendar relation.
				var currentRelationRoleSet = _database.GetRelationSet(_productionFacilityId, "ProductionFacility-Role");
				if(currentRelationRoleSet != null)
				{
					for (int i = 0; i < currentRelationRoleSet.Count; i++)
					{
						CRelation currentRelationRole = currentRelationRoleSet[i];
						currentRelationRole.Delete();
					}
				}

				//delete otherwise
				currentRelation[0].Delete(); //the first item
				currentRelation = null; //free
				return;
			}

			//relation
			CRelation relation; 

			//there is no current relation
			if(currentRelation == null || currentRelation.Count == 0) {
				//create new relation object
				relation = new CRelation(_database, _productionFacilityId, _calendarId, "ProductionFacility-Calendar");
			} else {
				//take the existing relation
				relation = currentRelation[0];

				//update the id
				relation.RelationObjectID = _calendarId;
			}
			//and update/insert the object
			relation.Update();
		}
	}
}
