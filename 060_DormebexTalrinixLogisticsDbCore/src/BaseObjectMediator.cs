using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.Locking;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// Keeps the in-memory objects of one catalog keyed by object ID, with names, descriptions and
  /// general attributes, and raises change events for bound editors. The attribute getters and
  /// setters here are empty defaults that return null or do nothing, so each catalog overrides only
  /// the ones it supports.
  /// </summary>
  public class BaseObjectMediator: IDisposable, IAttributesDataSource, IAttribGeneralDataSource
  {
	#region Properties
    /// <summary>
    /// Specifies if the mediator is immutable or not(e.g. if the user can rename)
    /// Default is "true" and must be set to "false"
    /// </summary>
    public virtual bool IsImmutable
    {
      // The constructor sets this to true, so the general editor shows Name and Description
      // read-only until a subclass or caller sets it to false.
      get; set;
    }
    public Dictionary<Guid, CDbTableEx> TablesEx
	{
	  get { return m_TablesEx; }
	}
    /// <summary>
    /// Holds the IDs queued for deletion. The setter swaps in the caller's list, so later changes
    /// to that list show up here.
    /// </summary>
    public List<Guid> DeleteObjects
	{
	  get { return m_DeleteObjects; }
	  set { m_DeleteObjects = value; }
	}
	public List<CRelation> DeleteRelations
	{
	  get { return m_DeleteRelations; }
	  set { m_DeleteRelations = value; }
	}
    public Guid Type
	{
	  get { return m_Type; }
	  set { m_Type = value; }
	}
	#endregion

    #region Private fields
    /// <summary>
    /// Every lookup below (GetName, SetName, GetAttribGeneral, the numbering helpers) reads this
    /// dictionary. After Dispose it is null, and any call then throws.
    /// </summary>
    private Dictionary<Guid, CDbTableEx> m_TablesEx = new Dictionary<Guid, CDbTableEx>();
    private List<Guid> m_DeleteObjects = new List<Guid>();
	private List<CRelation> m_DeleteRelations = new List<CRelation>();
    private Guid m_Type = Guid.Empty;
    #endregion

    #region Protected members
	protected CDatabase m_Database;
	#endregion

	#region Logistics UI permissions
    /// <summary>
    /// The UI permission hooks below all default to true. Subclasses override them to hide or
    /// refuse commands for a whole catalog or for single objects.
    /// </summary>
    public virtual bool UIAllowMediatorAddCommand()
    {
      return true;
    }
    public virtual bool UIAllowMediatorCopyCommand()
    {
      return true;
    }
    public virtual bool UIAllowMediatorDeleteCommand()
    {
      return true;
    }
    public virtual bool UIAllowAddCommand(Guid objectID)
    {
      return true;
    }
    public virtual bool UIAllowCopyCommand(Guid objectID)
    {
      return true;
    }
    public virtual bool UIAllowDeleteCommand(Guid objectID)
    {
      return true;
    }
    public virtual bool UILoadFreeAttribs(Guid objectID)
    {
      return true;
    }
    public virtual bool ValidateHierarchyChange(Guid objectID, Guid parentID)
    {
      return true;
    }
	#endregion

    public BaseObjectMediator(CDatabase Database)
    {
      // Both constructors pass through here, so every mediator starts out immutable.
      IsImmutable = true;    //as default
      m_Database = Database;
    }

    public BaseObjectMediator(CDatabase Database, Guid type): this(Database)
    {
      m_Type = type;
    }
		
	/// <summary>
	/// Swaps in a new, empty dictionary sized for count entries. Items already held are dropped
	/// without being disposed, so call this before any AddBaseObject and not after.
	/// </summary>
	public void InitDictionaries(int count)
	{
	  m_TablesEx = new Dictionary<Guid, CDbTableEx>(count);
	}
	
	//gets called before the object gets deleted
    public virtual void Clear()
    {
      // Disposes each table before the dictionary is emptied. Items removed with RemoveBaseObject
      // are not disposed here.
      foreach(CDbTableEx tableEx in m_TablesEx.Values)
        tableEx.Dispose();

      m_TablesEx.Clear();
    }

    //returns the name of the actual object
    public string GetName(Guid objectID)
    {
      CDbTableEx de = null;

      // An unknown ID gives null instead of throwing.
      if(m_TablesEx.TryGetValue(objectID, out de))
        return de.Name;

      return null;
    }

    //sets a new name into the actual object
    public void SetName(Guid objectID, string new_name)
    {
      CDbTableEx de = null;
      // When the ID is unknown, nothing is renamed and no ObjectNameChanged is raised.
      if(m_TablesEx.TryGetValue(objectID, out de))
      {
        de.Name = new_name;
        this.ObjectNameChanged(objectID);
      }
    }

    //enter new Description to the actual object
    public void SetDescription(Guid objectID, string desc)
    {
      CDbTableEx de = null;
      if(m_TablesEx.TryGetValue(objectID, out de))
      {
        de.Description = desc;
      }
    }

    public CAttribGeneral GetAttribGeneral(Guid objectID)
    {
      CDbTableEx de = null;

      if(m_TablesEx.TryGetValue(objectID, out de))
        return de.AttribGeneral;

      return null;
    }

    //enter new attribance to the actual object for  "Anlagen - Barbeziehung"  from "TIM - Anlagen"	- Hier relevant Barbeziehung
    public virtual CAttribMatrixElement GetAttribMatrixElement(Guid objectID)
    {
      return null;
    }

    //enter new Change Material Element to the actual object
    public virtual CAttribBedPlateCat GetAttribBedPlateCat(Guid objectID)
    {
      return null;
    }

    //enter new GetAttribProductionFacility to the actual object
    public virtual CAttribProductionFacility GetAttribProductionFacility(Guid objectID)
    {
      return null;
    }

    public virtual CAttribFreeAttrib GetAttribFreeAttrib(Guid objectID)
    {
      return null;
    }

    public virtual List<CAttribDoubleAttrib> GetAttribDoubleAttribs(Guid objectID)
    {
      return null;
    }

    public virtual List<CAttribStringAttrib> GetAttribStringAttribs(Guid objectID)
    {
      return null;
    }

    public virtual List<CAttribGuidAttrib> GetAttribGuidAttribs(Guid objectID)
    {
      return null;
    }

    public virtual List<CAttribDatetimeAttrib> GetAttribDateTimeAttribs(Guid objectID)
    {
      return null;
    }

    public virtual List<CAttribIntAttrib> GetAttribIntAttribs(Guid objectID)
    {
      return null;
    }

    public virtual CAttribPicture GetAttribPicture(Guid objectID)
    {
      return null;
    }

    public virtual CAttribImage GetAttribImage(Guid objectID)
    {
      return null;
    }

    //enter new Restriction to the actual object
    public virtual CAttribRestrictionElement GetAttribRestrictionElement(Guid objectID)
    {
      return null;
    }

    //enter new Change Restriction to the actual object
    public virtual CAttribRestriction GetAttribRestriction(Guid objectID)
    {
      return null;
    }

    //enter new Change Resource to the actual object
    public virtual CAttribResource GetAttribResource(Guid objectID)
    {
      return null;
    }

    //enter new Change Resource to the actual object
    public virtual void SetAttribResource(Guid objectID, CAttribResource resource)
    {
    }

    public virtual CAttribHumanResource GetAttribHumanResource(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribHumanResource(Guid objectID, CAttribHumanResource humanResource)
    {
    }

    public virtual CAttribState GetAttribState(Guid objectID)
    {
      return null;
    }

    public virtual CAttribDataExport GetAttribDataExport(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribDataExport(Guid objectID, CAttribDataExport commApp)
    {
    }

    public virtual CAttribFileExport GetAttribFileExport(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExport(Guid objectID, CAttribFileExport fileExport)
    {
    }

    public virtual CAttribFileExportGeometryMirroringSet GetAttribFileExportGeometryMirroringSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportGeometryMirroringSet(Guid objectID, CAttribFileExportGeometryMirroringSet attribSet)
    {
    }

    public virtual CAttribFileExportSortingSet GetAttribFileExportSortingSet(Guid objectID,int isType,int isGird)
    {
      return null;
    }

    public virtual void SetAttribFileExportSortingSet(Guid objectID, CAttribFileExportSortingSet attribSet)
    {
    }

    public virtual CAttribFileExportSortingAdditionalParametersSet GetAttribFileExportSortingAdditionalParametersSet(Guid objectID, int gird)
    {
      return null;
    }

    public virtual void SetAttribFileExportSortingAdditionalParametersSet(Guid objectID, CAttribFileExportSortingAdditionalParametersSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementBundlingSet GetAttribFileExportReinforcementBundlingSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementBundlingSet(Guid objectID, CAttribFileExportReinforcementBundlingSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementPlacementSet GetAttribFileExportReinforcementPlacementSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementPlacementSet(Guid objectID, CAttribFileExportReinforcementPlacementSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementFilterSet GetAttribFileExportReinforcementFilterSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementFilterSet(Guid objectID, CAttribFileExportReinforcementFilterSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementSpacerSet GetAttribFileExportReinforcementSpacerSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementSpacerSet(Guid objectID, CAttribFileExportReinforcementSpacerSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementSystemSet GetAttribFileExportReinforcementSystemSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementSystemSet(Guid objectID, CAttribFileExportReinforcementSystemSet attribSet)
    {
    }

    public virtual CAttribFileExportElementGeometrySet GetAttribFileExportElementGeometrySet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportElementGeometrySet(Guid objectID, CAttribFileExportElementGeometrySet attribSet)
    {
    }

    public virtual CAttribFileExportLineAttributesSet GetAttribFileExportLineAttributesSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportLineAttributesSet(Guid objectID, CAttribFileExportLineAttributesSet attribSet)
    {
    }

    public virtual CAttribFileExportWallPanelSet GetAttribFileExportWallPanelSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportWallPanelSet(Guid objectID, CAttribFileExportWallPanelSet attribSet)
    {
    }

    public virtual CAttribFileExportFixturesSet GetAttribFileExportFixturesSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportFixturesSet(Guid objectID, CAttribFileExportFixturesSet attribSet)
    {
    }

    public virtual CAttribFileExportElementDataGeneralSet GetAttribFileExportElementDataGeneralSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportElementDataGeneralSet(Guid objectID, CAttribFileExportElementDataGeneralSet attribSet)
    {
    }

    public virtual CAttribFileExportProductCodesSet GetAttribFileExportProductCodesSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportProductCodesSet(Guid objectID, CAttribFileExportProductCodesSet attribSet)
    {
    }

    public virtual CAttribFileExportReinforcementSet GetAttribFileExportReinforcementSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportReinforcementSet(Guid objectID, CAttribFileExportReinforcementSet attribSet)
    {
    }

    public virtual CAttribFileExportLatticeGirdersSet GetAttribFileExportLatticeGirdersSet(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribFileExportLatticeGirdersSet(Guid objectID, CAttribFileExportLatticeGirdersSet attribSet)
    {
    }

    public virtual CAttribCommunicationApp GetAttribCommunicationApp(Guid objectID)
    {
      return null;
    }

    public virtual void SetAttribCommunicationApp(Guid objectID, CAttribCommunicationApp commApp)
    {
    }
    
    //enter new Shift to the actual object
    public virtual CAttribShift GetAttribShift(Guid objectID)
    {
      return null;
    }

    //enter new Shift to the actual object
    public virtual void SetAttribShift(Guid objectID, CAttribShift shift)
    {
    }

    //enter new UserRight to the actual object
    public virtual CAttribUserRight GetAttribUserRight(Guid objectID)
    {
      return null;
    }

    //enter new UserRight to the actual object
    public virtual void SetAttribUserRight(Guid objectID, CAttribUserRight userRight)
    {
    }

    //enter new RoleUserRigh tto the actual object
    public virtual CAttribRoleUserRights GetAttribRoleUserRights(Guid userRightID)
    {
      return null;
    }

    //enter new RoleUserRigh tto the actual object
    public virtual void SetAttribRoleUserRights(Guid userRightID, CAttribRoleUserRights roleUserRights)
    {
    }

    //enter new User to the actual object
    public virtual CAttribUser GetAttribUser(Guid objectID)
    {
      return null;
    }

    //enter new User to the actual object
    public virtual void SetAttribUser(Guid objectID, CAttribUser user)
    {
    }

    //enter new Role to the actual object
    public virtual CAttribRole GetAttribRole(Guid objectID)
    {
      return null;
    }

    //enter new Role to the actual object
    public virtual void SetAttribRole(Guid objectID, CAttribRole role)
    {
    }

    //enter new Action to the actual object
    public virtual CAttribAction GetAttribAction(Guid objectID)
    {
      return null;
    }

    //enter new Action to the actual object
    public virtual void SetAttribAction(Guid objectID, CAttribAction action)
    {
    }

    //enter new ComplexityItems to the actual object
    public virtual CAttribComplexity GetAttribComplexity(Guid objectID)
    {
      return null;
    }

    //enter new ComplexityItems to the actual object
    public virtual void SetAttribComplexity(Guid objectID, CAttribComplexity complexity)
    {
    }

    //enter new Projectstatis to the actual object
    public virtual CAttribProjectStatus GetAttribProjectStatus(Guid objectID)
    {
      return null;
    }

    public virtual CAttribProgressState GetAttribProgressState(Guid objectID)
    {
      return null;
    }

    //enter new Projectstatis to the actual object
    public virtual void SetAttribProjectStatus(Guid objectID, CAttribProjectStatus projectStatus)
    {
    }

    //enter new Changeable Calendar to the actual object
    public virtual CAttribCalendar GetAttribCalendar(Guid objectID)
    {
      return null;
    }

    //enter new Changeable Calendar to the actual object
    public virtual void SetAttribCalendar(Guid objectID, CAttribCalendar calendar)
    {
    }

    //enter new Changeable ProductType to the actual object
    public virtual CAttribProductType GetAttribProductType(Guid objectID)
    {
      return null;
    }

    //enter new Changeable ProductType to the actual object
    public virtual void SetAttribProductType(Guid objectID, CAttribProductType productType)
    {
    }

    //enter new Condition to the actual object
    public virtual CAttribCondition GetAttribCondition(Guid objectID)
    {
      return null;
    }

    //enter new Condition to the actual object
    public virtual void SetAttribCondition(Guid objectID, CAttribCondition shift)
    {
    }

    //enter new Change Material Element to the actual object
    public virtual CAttribMaterialElement GetAttribMaterialElement(Guid objectID)
    {
      return null;
    }

    //enter new Change Material Element to the actual object
    public virtual void SetAttribMaterialElement(Guid objectID, CAttribMaterialElement commApp)
    {
    }
    
    //adds general a DataExportItem to the DataSet
    public virtual ICatalogItem AddNewValue(string name, int type)
    {
      // Each call makes a fresh ID, so Add never collides. The name gets " ..." appended, for
      // example "Shift" becomes "Shift ...". The type argument is not used.
      Guid objectID = Guid.NewGuid();     
      CDbTableEx item = new CDbTableEx(m_Database, objectID);
      item.Name = name + " ...";
      item.Description = "";
      // Marks the row as not yet in the database, so a save can insert it instead of updating it.
      item.IsNewTable = true;
      TablesEx.Add(objectID, item);
      return item;
    }
    
    //adds general a DataExportItem to the DataSet  
    public virtual ICatalogItem Add_NewValue(string name)
    {
      return null;
    }
    
    //adds copied General a DataExport to the DataSet  
    public virtual ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
    {
      return null;
    }

    //adds copied General a DataExport to the DataSet  
    public virtual ICatalogItem AddNewCopiedValue(ICatalogItem tableEx, ICatalogItem root)
    {
      // By default the root is ignored and the one-argument overload is used. In this base class
      // that overload returns null.
      return AddNewCopiedValue(tableEx);
    }

    //removes general the selected DataExport from the DataSet
    public virtual void RemoveValue(Guid objectID)
    {
    }

    //checks if an DataExport can be removed or a Dialog to be shown"
    public virtual bool CanRemove(Guid objectID)
    {
      return true;
    }

    //check if an message sould with showed with which reason an not removeable object are connected
    public virtual bool CannotRemoveShowMessage
    {
      get { return true; }
    }

    //find out next higher number
    //the number is used for copying objects
    //which gets named "copy 1", "copy 2", "copy 3", ...
    public int FindNewNameNr(string name)
    {
      // Returns one more than the highest trailing number in the names, and 1 when none is found.
      // For example, with "copy 1" and "copy 3", name "copy" gives 4.
      int higest_nr = 0;
      
      //find out the   new number to inster to a new name
      foreach(CDbTableEx de in m_TablesEx.Values)
      {
        string tmp_name = de.Name;
        // Trailing blanks are trimmed so that "copy 2 " still splits at the blank before the 2.
        tmp_name = tmp_name.TrimEnd(' ');
        int new_end = tmp_name.LastIndexOf(" "); //search for " one"nr
        
        // A blank at index 0 or no blank at all means there is no "prefix number" form, so the
        // name is skipped.
        if(new_end > 0)
        {
          // With an empty name, every object's trailing number counts. Otherwise only names whose
          // prefix equals name exactly count.
          if(name.CompareTo(String.Empty) != 0)   //Is Copy
          {
            String tmp_new_name = tmp_name.Substring(0, new_end);
            
            if(tmp_new_name.CompareTo(name) != 0)  //If not this Item a copy -> skip
              continue;
          }
       
          //Name found, get the number between the ()
          string tmp_number_name = tmp_name.Substring(new_end + 1, 1);
          
          // Skips names whose last part starts with "(", the "(n)" form counted by SetNextNameNr.
          if(tmp_number_name.CompareTo("(") != 0)
          {
            // Remove keeps the leading blank, as in " 3". Convert.ToInt32 accepts the surrounding
            // whitespace.
            tmp_name = tmp_name.Remove(0, new_end);
            try
            {
              // A last word that is not a number throws here and is ignored by the empty catch, so
              // such names do not change the result.
              int nr = System.Convert.ToInt32(tmp_name); //converts the String to int
              
              if(nr > higest_nr)                         //is actual number higher ?
              {
                higest_nr = nr;
              }
            }
            catch(Exception)
            {
            }
          }
        }
      }
      return (higest_nr + 1);
    }

    /// <summary>
    /// Builds "old_name (n)" with n one above the highest existing "old_name (k)". For example,
    /// "Line" with "Line (1)" and "Line (4)" present gives "Line (5)", and "Line (1)" when none
    /// exist.
    /// </summary>
    public String SetNextNameNr(string old_name)
    {
      String NewName=old_name;
      int higest_nr = 0;
      string tmp_number_name=old_name+" (";
      int new_end=0;

      //find out the actual Number to inster to a new name
      foreach(CDbTableEx de in m_TablesEx.Values)
      {
        String Tmp_name= de.Name;
        tmp_number_name = old_name+" (";
        
        int searchlenght= tmp_number_name.Length;
 
        if(Tmp_name.StartsWith(tmp_number_name))   
        {
          new_end=searchlenght;
          string tmp_searchend=Tmp_name.Remove(0,searchlenght);
          // This is the absolute index of the first ")" after the prefix. A name with no ")"
          // after the prefix is skipped.
          if(tmp_searchend.IndexOf(")") < 0)
            continue;
          int numberlength=(new_end+tmp_searchend.IndexOf(")"));
       
          string tmp_new_number=de.Name.Substring(searchlenght,numberlength-searchlenght);
 
          // As in FindNewNameNr, a non-numeric value inside the parentheses is ignored.
          int nr;
          if(!int.TryParse(tmp_new_number, out nr))
            continue;
       
          if(nr>higest_nr)
          {
            higest_nr=nr;
          }  
        }

      }
      higest_nr +=1;
      NewName=tmp_number_name+higest_nr.ToString()+")";

      return NewName;
    }

    public void AddBaseObject(Guid guid, CDbTableEx tableEx)
    {
      // Dictionary.Add throws on a duplicate ID instead of replacing the entry.
      m_TablesEx.Add(guid, tableEx);
    }

    public void RemoveBaseObject(Guid guid)
    {
      // A missing ID is ignored.
      m_TablesEx.Remove(guid);
    }

    /// <summary>
    /// Despite the name, this returns only whether the ID is held, not a count.
    /// </summary>
    public virtual Boolean GetRecordsCount(Guid guid)
    {
      return TablesEx.ContainsKey(guid);
    }

    public virtual String GetIconID(Guid TypeID)
    {
      return String.Empty;
    }

    public virtual void SaveObjects(string objectName)
    {
    }
	
	public virtual void SaveRelations(string objectName)
	{
	}
	
    public virtual void SaveMandantRelations(string objectName)
    {
    }

    public virtual BaseObjectMediator GetFileExportMediator()
    {
      return null;
    }


    public virtual void ObjectNameChanged(Guid objectID)
    {
    }

    /// <summary>
    /// Sorted list where each vertice is pointed to by all its children and
    /// each vertice points to its direct parent
    /// </summary>
    /// <returns>The root node is the first one</returns>
    public virtual List<ICatalogItem> GetSortedItems()
    {
      // The base order is just the dictionary's enumeration order, with no parent-first ordering.
      // Subclasses with a hierarchy must override this to keep the root-first contract.
      return TablesEx.Values.Cast<CDbTableEx>().Select(de => de as ICatalogItem).ToList();
    }

    /// <summary>
    /// Checks the lock state of the current mediator's objects
    /// </summary>
    /// <returns>True if some object is locked, false otherwise</returns>
    public Boolean Locked()
    {
      // pass objects' ids in order to create a PPLockDataSet
      var objectsIDs = new List<Guid>();
      // Collects every held object, so the lock check covers the whole catalog, not one item.
      foreach(ICatalogItem item in this.GetSortedItems())
      {
        objectsIDs.Add(item.ObjectID);
      }

      // lock objects
      PPLockDataSet pplds = new PPLockDataSet(m_Database, objectsIDs, false);
      PPLockException pplde;
      // Asks whether the objects are free for the current app and user. A non-null exception is
      // taken to mean some object is locked.
      pplds.PPLockFree(m_Database.Session.CurrentAppID, m_Database.Session.CurrentUser.ObjectID, out pplde);

      // test if some object is locked
      if(pplde != null)
        return true;

      return false;
    }

    public virtual void Dispose()
    {
      Clear();
      // Clear disposes the tables first. The field is then nulled, so the mediator cannot be
      // reused.
      m_TablesEx = null;
    }
    
    //////////////////bound controles

    public event AttributeChangedEventHandler DataSourceChanged;
		
	public void RaiseDataSourceChangedEvent(
		object sender,
		Guid objectID,
		string tableName,
		string changedValueName)
	{
	  // With no subscribers the event is skipped and the args are never built.
	  if (this.DataSourceChanged != null)
	  {
        AttributeChangedEventArgs args = new AttributeChangedEventArgs(
		  objectID,
		  tableName,
		  changedValueName);
	    DataSourceChanged(sender, args);
	  }
    }
    
    /// <summary>
    /// Caches only the most recently used object's attributes, so repeated get and set calls on the
    /// same ID skip the lookup.
    /// </summary>
    private CAttribGeneral lastAttribGeneral = null;
	
	private CAttribGeneral SelectAttribGeneral(Guid objectID)
	{
      // A null result from GetAttribGeneral is cached as well, and is looked up again on every
      // call. Callers below then fail on the null.
      if ((lastAttribGeneral == null)
	    || (lastAttribGeneral.ObjectID != objectID))
      {
        lastAttribGeneral = this.GetAttribGeneral(objectID);
      }
      return lastAttribGeneral;
	}
	
	//PR accessing the general attributes
	public EAttribVisualStyle GetVisualStyle_General(Guid objectID, string name)
	{
	  // Only Name and Description become editable when not immutable. The user, role and app IDs
	  // stay read-only in both modes.
	  if (this.IsImmutable)
	  {
	    switch (name)
		{
		  case "Name"                : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "Description"         : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "UserID"              : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "UserRoleID"          : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "AppID"               : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		}
	  }
	  else
	  {
	    switch (name)
		{
		  case "Name"                : return EAttribVisualStyle.Visible;
		  case "Description"         : return EAttribVisualStyle.Visible;
		  case "UserID"              : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "UserRoleID"          : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		  case "AppID"               : return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
		}
	  }
	  // Any attribute name not listed above throws, so a bound editor must request only these five
	  // names.
	  throw new NotImplementedException();
    }
    
    //PR accessing the general string attributes
    public string GetString_General(Guid objectID, string name)
    {
      CAttribGeneral ag = this.SelectAttribGeneral(objectID);
	  switch (name)
	  {
	    case "Name" : return ag.Name;
		case "Description" : return ag.Description;
	  }
	  throw new NotImplementedException();
    }

    //PR accessing the general string attributes
    public void SetString_General(object sender, Guid objectID, string name, string value)
    {
      CAttribGeneral ag = this.SelectAttribGeneral(objectID);
	  switch (name)
	  {
	    case "Name" :
		  // Writes the cached attribute object and the table row, and SetName raises
		  // ObjectNameChanged. The change event fires only after both writes.
		  ag.Name = value;
		  this.SetName(objectID, value);
		  break;
		case "Description" :
		  ag.Description = value;
		  this.SetDescription(objectID, value);
		  break;
		default :
	      throw new NotImplementedException();
	  }
	  // Raised for every handled name. An unknown name has already thrown, so no event fires for
	  // it.
	  this.RaiseDataSourceChangedEvent(sender, objectID, "tabAttribGeneral", name);
    }
    
    //PR accessing the general guid attributes
    public Guid GetGuid_General(Guid objectID, string name)
    {
      CAttribGeneral ag = this.SelectAttribGeneral(objectID);
	  switch (name)
	  {
	    case "UserID"     : return ag.UserID;
		case "UserRoleID" : return ag.UserRoleID;
		case "AppID"      : return ag.AppID;
	  }
	  throw new NotImplementedException();
    }
  }
}
