/*
 * Loads one project's object graph from SQL Server into in-memory tables and serves typed
 * attribute reads and writes for objects, general attributes, phases and phase elements. FillData
 * sends a temp table of object IDs with one batched query, maps its six result sets to named
 * tables, then links them with DataRelations. Each attribute group finds its row through a
 * one-entry cache that also records whether that row is editable, and every Get, Set and
 * VisualStyle call goes through that lookup first. Setters change the cached row, call the
 * matching Update method, and raise change events only when that call returns a positive count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
	public partial class AssemblerDataSet :
        CDbSet,
        IAttributesDataSource,
        IAttribObjectDataSource,
        IAttribGeneralDataSource,
        IAttribPhaseDataSource,
        IAttribPhaseElementDataSource
	{
	#region AttributeChangedEvent
	/// <summary>
	/// Backing delegate for DataSourceChanged; the explicit add and remove accessors combine
	/// handlers into this one field.
	/// </summary>
	private AttributeChangedEventHandler dataSourceChanged;

	public event AttributeChangedEventHandler DataSourceChanged
	{
		add { dataSourceChanged += value; }
		remove { dataSourceChanged -= value; }
	}

    /// <summary>
    /// The event args are built only when at least one handler is attached; with no subscribers the
    /// call does nothing.
    /// </summary>
    public void RaiseDataSourceChangedEvent(object sender, Guid objectID, string tableName, string changedValueName)
	{
		if (dataSourceChanged != null)
		{
			AttributeChangedEventArgs e = new AttributeChangedEventArgs(
				objectID, tableName, changedValueName);
			dataSourceChanged(sender, e);
		}
	}
	#endregion
	#region IAttribObjectDataSource
    /// <summary>
    /// One-entry cache: repeated calls for the same object reuse lastObjectRow, and any other ID
    /// runs a new Select and replaces both the ID and the row.
    /// </summary>
    private Guid lastObjectID = Guid.Empty;
    private DataRow GetObjectDataRow(Guid objectID)
    {
        // The key starts as Guid.Empty, so a call with Guid.Empty before any other lookup skips
        // the Select and returns lastObjectRow as it stands.
        if (lastObjectID == objectID) return lastObjectRow;
        //
        DataRow[] rows = DataSet.Tables["tabObject"].Select("ObjectID='" + objectID.ToString() + "'");
        // The filter compares the ObjectID column to the Guid's default "D" text form, e.g.
        // ObjectID='0f8fad5b-d9cb-469f-a165-70867728950e'. Both zero matches and duplicate matches
        // throw, so callers may rely on exactly one row.
        if (rows.Length != 1) throw new InvalidOperationException("IAttribObject is missing!");
        //
        lastObjectID = objectID;
        lastObjectRow = rows[0];
        return lastObjectRow;
    }
	/// <summary>
	/// Only "ObjectName" is supported; any other attribute name throws NotImplementedException, as
	/// in every switch below.
	/// </summary>
	public string GetString_Object(Guid objectID, string name)
	{ // -> see interface comment
		DataRow objectRow = GetObjectDataRow(objectID);
		//
		switch (name)
		{
			case "ObjectName":
				return CDbTools.GetSafeStringEmpty(objectRow["ObjectName"]);
			default:
				throw new NotImplementedException();
		}
	}
    #endregion
    #region IAttribGeneralDataSource
  
    /// <summary>
    /// Besides the row, the lookup sets lastGeneralReadOnly, which GetVisualStyle_General and
    /// GetGuid_General read right after calling it.
    /// </summary>
    private Guid lastGeneralID = Guid.Empty;
    private DataRow GetGeneralDataRow(Guid objectID)
    {
        if (lastGeneralID == objectID) return lastGeneralRow;
        //
        DataRow[] rows = DataSet.Tables["tabAttribGeneral"].Select("ObjectID='" + objectID.ToString() + "'");
        if (rows.Length != 1) throw new InvalidOperationException("IAttribGeneral is missing!");
        //
        lastGeneralID = objectID;
        lastGeneralRow = rows[0];
        // A general row is read-only by default. It becomes editable only when IsPhaseElement
        // returns true for the ID and lockedPhases contains that same ID.
        lastGeneralReadOnly = true;
        if( IsPhaseElement(lastGeneralID)) 
            lastGeneralReadOnly = lockedPhases == null || !lockedPhases.Contains(lastGeneralID);
        //
        return lastGeneralRow;
    }
    /// <summary>
    /// The flags combine: the data-set-wide ReadOnly or the per-row flag is enough to make Name and
    /// Description read-only.
    /// </summary>
    public EAttribVisualStyle GetVisualStyle_General(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow generalRow = GetGeneralDataRow(objectID);
        //
        switch (name)
        {
            case "Name":
            case "Description":
                if (ReadOnly || lastGeneralReadOnly) return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
                else return EAttribVisualStyle.Visible;
            case "UserID":
            case "UserRoleID":
            case "AppID":
                // The owner and application fields are shown but are never editable, whatever the
                // row flag says.
                return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
            default:
                throw new NotImplementedException();
        }
    }
    public string GetString_General(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow generalRow = GetGeneralDataRow(objectID);
        //
        switch (name)
        {
            case "Name":
                return CDbTools.GetSafeStringEmpty(generalRow["Name"]);
            case "Description":
                return CDbTools.GetSafeStringEmpty(generalRow["Description"]);
            default:
                throw new NotImplementedException();
        }
    }
    /// <summary>
    /// The DataRow is changed before UpdateGeneral runs; if the update returns zero, the new value
    /// stays in the row but no event fires.
    /// </summary>
    public void SetString_General(object sender, Guid objectID, string name, string value)
    { // -> see interface comment
        DataRow generalRow = GetGeneralDataRow(objectID);
        //
        switch (name)
        {
            case "Name":
                generalRow["Name"] = value;
                break;
            case "Description":
                generalRow["Description"] = value;
                break;
            default:
                throw new NotImplementedException();
        }
        // For a Name change, ClearItemListData runs before listeners are told about it.
        if (UpdateGeneral() > 0) 
        {
            if (name == "Name") ClearItemListData();
            RaiseDataSourceChangedEvent(sender, objectID, "tabAttribGeneral", name);
        }
    }
    /// <summary>
    /// This depends on the flag set by the GetGeneralDataRow call just above, so that call must
    /// come first.
    /// </summary>
    public Guid GetGuid_General(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow generalRow = GetGeneralDataRow(objectID);
        //
        switch (name)
        {
            case "UserID":
                // For an editable row the current session user is returned in place of the stored
                // UserID; AppID below follows the same rule with the session's application ID.
                if(lastGeneralReadOnly) return CDbTools.GetSafeGuid(generalRow["UserID"]);
                else return this.Session.CurrentUser.ObjectID;
            case "UserRoleID":
                return CDbTools.GetSafeGuid(generalRow["UserRoleID"]);
            case "AppID":
                if(lastGeneralReadOnly) return CDbTools.GetSafeGuid(generalRow["AppID"]);
                else return this.Session.CurrentAppID;
            default:
                throw new NotImplementedException();
        }
    }
    #endregion

    #region IAttribPhaseDataSource
    private Guid lastPhaseID = Guid.Empty;
    /// <summary>
    /// IDs in this list mark the phases (and the phase-element rows checked in GetGeneralDataRow)
    /// that may be edited; IDs not in it are read-only.
    /// </summary>
    private List<Guid> lockedPhases = new List<Guid>(10);
    private DataRow GetPhaseDataRow(Guid objectID)
    {
        if (lastPhaseID == objectID) return lastPhaseRow;
        //
        DataRow[] rows = DataSet.Tables["tabAttribPhase"].Select("ObjectID='" + objectID.ToString() + "'");
        if (rows.Length != 1) throw new InvalidOperationException("IAttribPhase is missing!");
        //
        lastPhaseID = objectID;
        lastPhaseRow = rows[0];
        // Example: if lockedPhases holds only phase A, a lookup of A sets lastPhaseReadOnly to
        // false, while any other phase gets true.
        lastPhaseReadOnly = lockedPhases == null || !lockedPhases.Contains(objectID);
        //
        return lastPhaseRow;
    }
    /// <summary>
    /// Denotes the readability of a PhaseItem
    /// </summary>
    /// <param name="objectID"> of the PhaseItem</param>
    /// <param name="name">of the attribute</param>
    /// <returns> Attribute Visibility</returns>
    public EAttribVisualStyle GetVisualStyle_Phase(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "PhaseTypeID":
                return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
            case "Nr":
            case "StartDate":
            case "EndDate":
            case "ProductionDate":
            case "Color":
                // PhaseTypeID above is always read-only; these five fields follow the combined
                // data-set and per-phase flag.
                if (ReadOnly || lastPhaseReadOnly) return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
                else return EAttribVisualStyle.Visible;
            default:
                throw new NotImplementedException();
        }
    }
     
    public int GetInt32_Phase(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "Nr":
                return CDbTools.GetSafeInt(phaseRow["Nr"]);
            default:
                throw new NotImplementedException();
        }
    }
    public void SetInt32_Phase(object sender, Guid objectID, string name, int value)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "Nr":
                phaseRow["Nr"] = value;
                break;
            default:
                throw new NotImplementedException();
        }
        //
        if (UpdatePhase() > 0) RaiseDataSourceChangedEvent(sender, objectID, "tabAttribPhase", name);
    }
    public DateTime GetDateTime_Phase(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "StartDate":
                return CDbTools.GetSafeDateTime(phaseRow["StartDate"]);
            case "EndDate":
                return CDbTools.GetSafeDateTime(phaseRow["EndDate"]);
            case "ProductionDate":
                return CDbTools.GetSafeDateTime(phaseRow["ProductionDate"]);
            default:
                throw new NotImplementedException();
        }
    }
    public void SetDateTime_Phase(object sender, Guid objectID, string name, DateTime value)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        // Set only for ProductionDate, so only that field also raises ElementProgressChanged after
        // a successful update.
        bool flag = false;
        //
        switch (name)
        {
            case "StartDate":
                phaseRow["StartDate"] = value;
                break;
            case "EndDate":
                phaseRow["EndDate"] = value;
                break;
            case "ProductionDate":
                phaseRow["ProductionDate"] = value;
                flag = true;
                break;
            default:
                throw new NotImplementedException();
        }
        //
        if (UpdatePhase() > 0) 
        {
            // ClearItemListData runs before both events, so handlers are called after it has
            // finished.
            if (name == "ProductionDate") ClearItemListData();
            RaiseDataSourceChangedEvent(sender, objectID, "tabAttribPhase", name);
            if (flag) RaiseElementProgressChangedEvent();
        }
    }
    public Color GetColor_Phase(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "Color":
                // The color is stored as a signed 32-bit ARGB integer; e.g. opaque red 0xFFFF0000
                // is stored as -65536. Color.FromArgb returns an unnamed color, so a read-back
                // value does not compare equal to Color.Red with ==, even though its ARGB matches.
                if (!CDbTools.IsNull(phaseRow["Color"])) return Color.FromArgb(CDbTools.GetSafeInt(phaseRow["Color"]));
                return Color.Empty;
            default:
                throw new NotImplementedException();
        };
    }
    public void SetColor_Phase(object sender, Guid objectID, string name, Color value)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "Color":
                // Color.Empty maps to DBNull, which GetColor_Phase turns back into Color.Empty. A
                // stored 0 instead reads back as transparent black, not Empty.
                if (value == Color.Empty) phaseRow["Color"] = DBNull.Value;
                else phaseRow["Color"] = value.ToArgb();
                break;
            default:
                throw new NotImplementedException();
        }
        //
        if (UpdatePhase() > 0) RaiseDataSourceChangedEvent(sender, objectID, "tabAttribPhase", name);
    }
    public Guid GetGuid_Phase(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseRow = GetPhaseDataRow(objectID);
        //
        switch (name)
        {
            case "PhaseTypeID":
                return CDbTools.GetSafeGuid(phaseRow["PhaseTypeID"]);
            default:
                throw new NotImplementedException();
        };
    }
    #endregion

    #region IAttribPhaseElementDataSource
    private Guid lastPhaseElementID = Guid.Empty;
    private DataRow GetPhaseElementDataRow(Guid objectID)
    {
        // Same one-entry cache pattern; Guid.Equals here behaves the same as == in the other
        // lookups.
        if (lastPhaseElementID.Equals(objectID)) return lastPhaseElementRow;
        //
        DataRow[] rows = DataSet.Tables["tabAttribPhaseElement"].Select("ObjectID='" + objectID.ToString() + "'");
        if (rows.Length != 1) throw new InvalidOperationException("AttribPhaseElement is missing!");
        //
        lastPhaseElementID = objectID;
        lastPhaseElementRow = rows[0];
        // Editability comes from the element's owning phase: the phase ID returned by
        // GetPhaseElementPhaseID must be in lockedPhases.
        lastPhaseElementReadOnly = lockedPhases == null || !lockedPhases.Contains(GetPhaseElementPhaseID(objectID));
        //
        return lastPhaseElementRow;
    }
    public EAttribVisualStyle GetVisualStyle_PhaseElement(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseElementRow = GetPhaseElementDataRow(objectID);
        //
        switch (name)
        {
            case "Progress":
            case "Date":
                // Both Progress and Date follow the combined data-set and per-element read-only
                // flag.
                if (ReadOnly || lastPhaseElementReadOnly) return EAttribVisualStyle.Visible | EAttribVisualStyle.ReadOnly;
                else return EAttribVisualStyle.Visible;
            default:
                throw new NotImplementedException();
        }
    }
    public int GetInt32_PhaseElement(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseElementRow = GetPhaseElementDataRow(objectID);
        //
        switch (name)
        {
            case "Progress":
                return CDbTools.GetSafeInt(phaseElementRow["Progress"]);
            default:
                throw new NotImplementedException();
        }
    }
    public void SetInt32_PhaseElement(object sender, Guid objectID, string name, int value)
    { // -> see interface comment
        //
        DataRow phaseElementRow = GetPhaseElementDataRow(objectID);
        //
        switch (name)
        {
            case "Progress":
                phaseElementRow["Progress"] = value;
                break;
            default:
                throw new NotImplementedException();
        }
        //
        if (UpdatePhaseElement() > 0) 
        { 
            // A Progress change clears item list data and raises both the attribute event and
            // ElementProgressChanged; a Date change below raises only the attribute event.
            ClearItemListData(); 
            RaiseDataSourceChangedEvent(sender, objectID, "tabAttribPhaseElement", name);
            RaiseElementProgressChangedEvent();
        }
    }
    public DateTime GetDateTime_PhaseElement(Guid objectID, string name)
    { // -> see interface comment
        //
        DataRow phaseElementRow = GetPhaseElementDataRow(objectID);
        //
        switch (name)
        {
            case "Date":
                return CDbTools.GetSafeDateTime(phaseElementRow["Date"]);
            default:
                throw new NotImplementedException();
        }
    }
    public void SetDateTime_PhaseElement(object sender, Guid objectID, string name, DateTime value)
    { // -> see interface comment
        //
        DataRow phaseElementRow = GetPhaseElementDataRow(objectID);
        //
        switch (name)
        {
            case "Date":
                phaseElementRow["Date"] = value;
                break;
            default:
                throw new NotImplementedException();
        }
        //
        if (UpdatePhaseElement() > 0) RaiseDataSourceChangedEvent(sender, objectID, "tabAttribPhaseElement", name);
    }
    #endregion
    
    #region Colors

    /// <summary>
    /// Setting this property clears the old collection in place before replacing it, so any code
    /// still holding the old instance sees it emptied.
    /// </summary>
    AssemblerDataSet.ElementColorCollection ColorCollection
    {
        get
        {
            return elementColorCollection;
        }
        set
        {
            if (elementColorCollection != null) elementColorCollection.Clear();
            elementColorCollection = value;
        }
    }
    #endregion
    #region Changed Elements
    //
    public bool LogChangedElements
    {
        get { return bLogChangedElements; }
        set
        {
            bLogChangedElements = value;
            // Turning logging off drops the list, so LastChangedElements returns null until
            // changedElements is assigned again.
            if (!bLogChangedElements) changedElements = null;
        }
    }
    public List<Guid> LastChangedElements
    {
        // Returns the live list rather than a copy, and it may be null.
        get { return changedElements; }
    }
    #endregion
    #region SomeDataSetEvents
    private EventHandler elementProgressChanged;
    public event EventHandler ElementProgressChanged
    {
        add { elementProgressChanged += value; }
        remove { elementProgressChanged -= value; }
    }
    public void RaiseElementProgressChangedEvent()
    {
        // Always raised with this instance as sender and EventArgs.Empty; no details of the change
        // are passed.
        if (elementProgressChanged != null) elementProgressChanged(this, EventArgs.Empty);
    }
    #endregion
        public AssemblerDataSet(CDatabase database, Guid projectID) : base(database) 
	{
        // With Guid.Empty no query runs and DataSet keeps no loaded tables.
        if (projectID != Guid.Empty) FillData(projectID);
	}
	//
	
	#region Fill
	private void FillData(Guid projectID)
	{
		// Without a session the method returns silently and leaves any existing tables untouched.
		if (Session == null) return;
		//
		if (DataSet.Tables.Count > 0) 
		{
			// On a reload the old tables and colors are dropped first, so the new mappings and
			// relations are added to an empty DataSet.
			DataSet.Tables.Clear();
            ColorCollection = null;
		}
		//
		try
		{
			Database.Connect();
			//
			// initialize stored procedure
			int uid = CStoredProcedures.InitializePPAssembler(Database, projectID, Database.TempAssemblerTable);
			//
			sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
			sqlDataAdapter.SelectCommand.CommandText = CreateSelectCommand();
			// The temp table is sent as a table-valued parameter, and its TypeName must name the
			// user-defined table type on the server.
			sqlDataAdapter.SelectCommand.Parameters.Add(
				CDbConnection.NewSqlParameter("@tempAssemblerTable", SqlDbType.Structured, Database.TempAssemblerTable));
			((SqlParameter)(sqlDataAdapter.SelectCommand.Parameters["@tempAssemblerTable"])).TypeName = "dbo.tempObjectNameTable";
			//
			sqlDataAdapter.TableMappings.Add("Table", "tabObject");
			// SqlDataAdapter names result sets Table, Table1, Table2 and so on in the order they
			// are returned, so these mappings must follow the statement order in
			// CreateSelectCommand exactly.
			sqlDataAdapter.TableMappings.Add("Table1", "tabRelation");
			sqlDataAdapter.TableMappings.Add("Table2", "tabAttribGeneral");
            sqlDataAdapter.TableMappings.Add("Table3", "tabAttribPhase");
            sqlDataAdapter.TableMappings.Add("Table4", "tabAttribPhaseElement");
            sqlDataAdapter.TableMappings.Add("Table5", TABLE_ELEMENT_DESCRIPTION);
            //
            TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
            // One round trip fills all six tables.
            sqlDataAdapter.Fill(DataSet);
            // Relations are added only after Fill, because they need the mapped tables and their
            // columns to exist. When uid is 0, the temp table is cleared afterwards.
            FillDataRelations();
            //
            if (uid == 0) Database.TempAssemblerTable.Clear();
        }

		catch (Exception exc)
		{
			// Errors from connecting, querying or building relations all go to DelegateException
			// with the same message.
			CDbTools.DelegateException(exc, "AssemblerDataSet initialization failed");
		}
		finally
		{
			// Disconnect always runs, and any error it raises is swallowed so it cannot replace
			// the original exception.
			try { Database.Disconnect(); }
			catch (Exception) { }
		}
	}

    /// <summary>
    /// Joins the loaded relations with Database.TempTORFlagTable in memory and returns each
    /// matching element ID once. Field&lt;Guid&gt; throws if either ID column holds DBNull.
    /// </summary>
    private List<Guid> ElementFilter
    {
        get
        {
            // SELECT DISTINCT tabRelation.RelationObjectID AS ElementID  
            // FROM tabRelation INNER JOIN tabToR_Flag ON tabRelation.RelationObjectID = tabToR_Flag.ObjectID  
            // WHERE (tabRelation.RelationName = N'PhaseElement-Element')
            return (from row in DataSet.Tables["tabRelation"].Rows.Cast<DataRow>() join rowTORF in Database.TempTORFlagTable.Rows.Cast<DataRow>() 
            on row.Field<Guid>(VDatabase.FN_TABRELATION.RELATION_OBJECT_ID) equals rowTORF.Field<Guid>("ObjectID") 
            where (row.Field<string>(VDatabase.FN_TABRELATION.RELATION_NAME) == "PhaseElement-Element")
            select row.Field<Guid>(VDatabase.FN_TABRELATION.RELATION_OBJECT_ID)).Distinct().ToList();
        }
    }
    /// <summary>
    /// createConstraints true adds a unique constraint on tabObject.ObjectID and a foreign key on
    /// the child column, so adding a relation throws if the data holds a child ObjectID that is not
    /// in tabObject.
    /// </summary>
    private void FillDataRelations()
    {
        // first relation
		DataRelation relation = new DataRelation(
			"FK_tabRelation_tabObject", 
			new DataColumn[] { DataSet.Tables["tabObject"].Columns["ObjectID"] }, 
			new DataColumn[] { DataSet.Tables["tabRelation"].Columns["ObjectID"]}, 
			/* createConstraints: */ true);

		DataSet.Relations.Add(relation);

		// Built without constraints, so RelationObjectID values that do not appear in tabObject
		// are allowed; the relation only provides navigation from an object to the relations that
		// point at it.
		relation = new DataRelation(
			"FK_tabRelation_tabObject-Opposite",
			new DataColumn[] { DataSet.Tables["tabObject"].Columns["ObjectID"] },
			new DataColumn[] { DataSet.Tables["tabRelation"].Columns["RelationObjectID"]},
			/* createConstraints: */ false);

		DataSet.Relations.Add(relation);

		// third relation
		relation = new DataRelation(
			"FK_tabAttribGeneral_tabObject", 
			new DataColumn[] { DataSet.Tables["tabObject"].Columns["ObjectID"] }, 
			new DataColumn[] { DataSet.Tables["tabAttribGeneral"].Columns["ObjectID"]}, 
			/* createConstraints: */ true);

		// Every general-attribute row must belong to a loaded object, or this Add throws.
		DataSet.Relations.Add(relation);
        #region IAttributeDatasource Members
        // Relation von AttribTable zu Object
        DataRelation relation2 = new DataRelation(
        "FK_tabAttribPhase_tabObject",
        new DataColumn[] { DataSet.Tables["tabObject"].Columns["ObjectID"] },
        new DataColumn[] { DataSet.Tables["tabAttribPhase"].Columns["ObjectID"] },
        /* createConstraints: */ true);

        // Same rule for phase rows; tabObject already has its unique constraint from the first
        // relation.
        DataSet.Relations.Add(relation2);

        DataRelation relation3 = new DataRelation(
        "FK_tabAttribPhaseElement_tabObject",
        new DataColumn[] { DataSet.Tables["tabObject"].Columns["ObjectID"] },
        new DataColumn[] { DataSet.Tables["tabAttribPhaseElement"].Columns["ObjectID"] },
        /* createConstraints: */ true);

        DataSet.Relations.Add(relation3);
        #endregion
    }
	#endregion

	#region SelectCommand
	private string CreateSelectCommand()
	{
		
		// Five statements are joined by spaces into one batch. The semicolon before the last one
		// is required because T-SQL needs the statement before a WITH common table expression to
		// be terminated.
		return 
			SelectCommand_Object() + " " +
			SelectCommand_Relation() + " " +
			SelectCommand_AttribGeneral() + " " +
            SelectCommand_AttribPhase() + " " +
            SelectCommand_AttribPhaseElement() + "; " +
            SelectCommand_ElementDescription();
	}
    //
    private string SelectCommand_Object()
    {
        return
            "Select " + VDatabase.FN_TABOBJECT.TABLENAME + "." + VDatabase.FN_TABOBJECT.THIS + ", " +
                VDatabase.FN_TABOBJECT.TABLENAME + "." + VDatabase.FN_TABOBJECT.OBJECT_NAME + " " +
            "FROM @tempAssemblerTable tAT INNER JOIN " +
                VDatabase.FN_TABOBJECT.TABLENAME + " ON " +
                VDatabase.FN_TABOBJECT.TABLENAME + "." + VDatabase.FN_TABOBJECT.THIS + " = " + "tAT" + "." + VDatabase.FN_TABOBJECT.THIS;
    }
	//
	private string SelectCommand_Relation()
	{
		// Loads only relations whose source object is in the temp table and whose name is one of
		// the four listed kinds, sorted by source ID and relation name.
		return
			"Select " + 
				VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.THIS + ", " +
				VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.OBJECTID + ", " +
				VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.RELATION_OBJECT_ID + ", " + 
				VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.RELATION_NAME + " " +
			"FROM  @tempAssemblerTable tAT INNER JOIN " +
				VDatabase.FN_TABRELATION.TABLENAME + " ON " +
				VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.OBJECTID + " = " +
                "tAT" + "." + VDatabase.FN_TABOBJECT.THIS + " " +
			"WHERE (" + VDatabase.FN_TABRELATION.TABLENAME + "." + VDatabase.FN_TABRELATION.RELATION_NAME + " IN (N'" + 
				VDatabase.FN_TABRELATION.RELATION_NAME_PROJECT_PHASE + "', N'" +
				VDatabase.FN_TABRELATION.RELATION_NAME_PHASE_PHASE + "', N'" +
				VDatabase.FN_TABRELATION.RELATION_NAME_PHASE_ELEMENT + "', N'" +
				VDatabase.FN_TABRELATION.RELATION_NAME_PHASE_ELEMENT_ELEMENT + "'" + ")) " + 
			"ORDER BY " + VDatabase.FN_TABRELATION.OBJECTID + ", " + VDatabase.FN_TABRELATION.RELATION_NAME;
	}
	//
	private string SelectCommand_AttribGeneral()
	{
		return
			"SELECT " + 
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.THIS + ", " + 
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.OBJECTID + ", " + 
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.NAME + ", " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.DESCRIPTION + ", " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.USER_ROLE_ID + ", " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.USER_ID + ", " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.APP_ID + " " +
			"FROM @tempAssemblerTable tAT INNER JOIN " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + " ON " +
				VDatabase.FN_TABATTRIBGENERAL.TABLENAME + "." + VDatabase.FN_TABATTRIBGENERAL.OBJECTID + " = tAT." + VDatabase.FN_TABATTRIBGENERAL.OBJECTID;
	}
    
    //
    private string SelectCommand_AttribPhase()
    {
        // The phase rows come back sorted by phase type.
        return
            "SELECT " +
            //
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.THIS + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.OBJECTID + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.NR + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.START_DATE + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.END_DATE + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.PRODUCTION_DATE + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.PHASE_TYPE_ID + ", " +
            VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.COLOR + " " +
            //
            "FROM @tempAssemblerTable tAT INNER JOIN " +
                VDatabase.FN_TABATTRIBPHASE.TABLENAME + " ON " +
                VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.OBJECTID + " = tAT." + VDatabase.FN_TABATTRIBPHASE.OBJECTID + " " +
             "ORDER BY " + VDatabase.FN_TABATTRIBPHASE.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASE.PHASE_TYPE_ID;
            //
    }
    private string SelectCommand_AttribPhaseElement()
    {
        return
            "SELECT " +
            //
            VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASEELEMENT.THIS + ", " +
            VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASEELEMENT.OBJECTID + ", " +
            VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASEELEMENT.PROGRESS + ", " +
            VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASEELEMENT.DATE + " " +
            //
            "FROM @tempAssemblerTable tAT INNER JOIN " +
                VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + " ON " +
                VDatabase.FN_TABATTRIBPHASEELEMENT.TABLENAME + "." + VDatabase.FN_TABATTRIBPHASEELEMENT.OBJECTID + " = tAT." + VDatabase.FN_TABATTRIBPHASEELEMENT.OBJECTID;
                //
    }
    private string SelectCommand_ElementDescription()
    {
        // The CTE starts from each loaded object that is the target of a phase-element relation,
        // goes to that relation's source, and collects every target of a phase-element-element
        // relation from that same source. Inner joins then drop any element that lacks a general,
        // element or type row.
        return
            "WITH Elements(ElementID) AS " +
            "(" +
                "SELECT DISTINCT tabRelation_1.RelationObjectID AS ElementID " +
                "FROM @tempAssemblerTable tAT INNER JOIN " +
                "tabRelation ON tAT.ObjectID = tabRelation.RelationObjectID INNER JOIN " +
                "tabRelation AS tabRelation_1 ON tabRelation.ObjectID = tabRelation_1.ObjectID " +
                "WHERE (tabRelation.RelationName = N'" + VDatabase.FN_TABRELATION.RELATION_NAME_PHASE_ELEMENT + "') AND " +
                    "(tabRelation_1.RelationName = N'" + VDatabase.FN_TABRELATION.RELATION_NAME_PHASE_ELEMENT_ELEMENT + "')" +
            ") " +
            "SELECT tabAttribGeneral.ObjectID, tabAttribGeneral.Name, tabAttribType.IconID, tabAttribElement.ElementTyp " +
            "FROM Elements AS Elements_1 INNER JOIN " +
                "tabAttribGeneral ON Elements_1.ElementID = tabAttribGeneral.ObjectID INNER JOIN " +
                "tabAttribElement ON tabAttribGeneral.ObjectID = tabAttribElement.ObjectID INNER JOIN " +
                "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID";
    }
	#endregion

	#region Clear
	public void Clear()
	{
		if (DataSet != null)
		{
			DataSet.Clear();
			// DataSet is set to null, so the lookups and GetProject cannot run until a DataSet is
			// assigned again.
			DataSet = null;
            ColorCollection = null;
		}
	}
	#endregion

	#region GetProject

	/// <summary>
	/// Returns false with Guid.Empty and an empty name when no loaded object is named "Project",
	/// true with its ID and name when there is exactly one, and throws when there are more.
	/// </summary>
	public bool GetProject(out Guid projectID, out string projectName)
	{
		var data = from objects in DataSet.Tables["tabObject"].AsEnumerable()
								join generals in DataSet.Tables["tabAttribGeneral"].AsEnumerable()
								on objects.Field<Guid>("ObjectID") equals generals.Field<Guid>("ObjectID")
								where objects.Field<String>("ObjectName") == "Project"
								select new
								{
									ObjectID = objects.Field<Guid>("ObjectID"),
									Name = generals.Field<String>("Name")
								};

		var result = false;

		projectID = Guid.Empty;
		projectName = String.Empty;

		foreach (var row in data)
		{
			// The second matching row throws at once, so a true result means exactly one project
			// was found.
			if (result) // check, if there is already one project in ue result
			{
				throw new InvalidOperationException("More Projects available!");
			}
            //
            projectID = (Guid)row.ObjectID;
            projectName = (string)row.Name;
            //
            result = true;
		}

		return result;
	}
	#endregion
	}
}
