/*
 * Mediator for objects tied to a mandant: it stores the mandant ID and looks up its name once, at
 * construction, through the database's mandant mediator. SaveMandantRelations then brings each
 * object's "Mandant-Object" relation in line with its MandantID by keeping, retargeting, creating
 * or deleting it.
 */
using System;
using System.Xml.Serialization;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  public class BaseObjectMediatorForMandant : BaseObjectMediator, IMandantCatalog, ICatalog
  {
	#region Private Fields
    private Guid    mandantID = Guid.Empty;
    private String  mandantName = String.Empty;
	#endregion

	/// <summary>
	/// IMandantCatalog implementation
	/// </summary>
	String IMandantCatalog.MandantName
	{
	  // The name is reachable only through the IMandantCatalog interface, not on the class itself.
	  get { return this.mandantName; }
	}

    //PR ctor
    public BaseObjectMediatorForMandant(CDatabase Database, Guid mandantID)
	  : base(Database)
    {
      //auslesen des Mandanten zu uebergebenen ID
      this.mandantID = mandantID;
      this.mandantName = Database.TIMMandantMediator.GetMandantName(mandantID);
    }

    //PR ctor
    public BaseObjectMediatorForMandant(CDatabase Database, Guid type, Guid mandantID)
	  :
	base(Database, type)
    {
      //Auslesen des Mandanten zu uebergebenen ID
      this.mandantID = mandantID;
      this.mandantName = Database.TIMMandantMediator.GetMandantName(mandantID);
    }

    public Guid MandantID
    {
      get{return mandantID;}
    }

    //Saves the Names and Mandants
    public override void SaveMandantRelations(String objectName)
    {
      // The foreach casts every TablesEx value to CDbTableExMandant, so any other entry type
      // throws InvalidCastException here.
      foreach(CDbTableExMandant tmp_de in TablesEx.Values)
      {
        CRelationSet rs = m_Database.GetOppositeRelationSet(tmp_de.ObjectID, "Mandant-Object");
		
        //write relation
        if(tmp_de.MandantID != Guid.Empty)
        {
          // Only the first relation in the set is checked; if it already points at this mandant,
          // nothing is written.
          if((rs.Count > 0) && (rs[0].ObjectID == tmp_de.MandantID))                
            continue;
          
          if((rs.Count > 0) && (rs[0].ObjectID != tmp_de.MandantID))
          {
            CRelation rel = rs[0];
            // Modify this relation
            rel.ObjectID = tmp_de.MandantID;
            rel.Update();
            continue;
          }
          
          CRelation relationship = new CRelation(m_Database, tmp_de.MandantID, tmp_de.ObjectID, "Mandant-Object");
          relationship.Update();
        }
        else
        {
          // An empty MandantID removes the existing relation, if there is one.
          if(rs.Count > 0)
            rs[0].Delete();
        }
      }
    }
  }
}
