/*
 * Keeps every address record of the database in an in-memory DataSet and serves it field by field
 * to callers that identify an address by its object id and a field name. The constructor loads
 * three result sets in one batched SELECT: the address objects, their attribute rows, and the ids
 * referenced by any project, which makes those addresses read-only. A placeholder id can be
 * reserved so that a not-yet-created address shows up in the list, and SetAddressActive turns it
 * into real rows and draws a fresh placeholder. Each field write goes through UpdateAll, which
 * saves all pending changes in one transaction and raises DataSourceChanged when rows were
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    #region Documentation
    /// <summary>
    /// This class wraps up the access to the address data source.
    /// </summary>
    #endregion
    public class AddressMediator : CDbSet, IAttributesDataSource, IAttribAddressDataSource
    {
        #region "private"

        /// <summary>
        /// Indicates whether a new, not yet created address is reserved. This address
        /// appears in the address-list but it is not mentioned in the DB yet!
        /// </summary>
        private bool reserveNewAddress;

        /// <summary>
        /// Loaded once per instance; it is both the Name shown for the reserved address and the
        /// text that GetAddressID maps back to the reserved id.
        /// </summary>
        private string NEW_ADDRESS_PROMPT = ResourceManagerForms.GetText("New.Address");

        /// <summary>
        /// It tells the guid of the new, not yet created address. This address
        /// appears in the address-list but it is not mentioned in the DB yet!
        /// </summary>
        private Guid reservedAddress = Guid.Empty;
        /// <summary>
        /// Single-entry cache for GetAddressDataRow, holding the object id of the last row found.
        /// It starts at Guid.Empty while lastAddressRow is null, so a lookup of Guid.Empty before
        /// any other lookup returns null instead of searching.
        /// </summary>
        private Guid lastAddressID = Guid.Empty;
        /// <summary>
        /// The row cached for lastAddressID; it is replaced only by another successful lookup, not
        /// by Clear or by the in-memory rollback in UpdateAll.
        /// </summary>
        private DataRow lastAddressRow = null;

        /// <summary>
        /// Träger aller registrierten Event-Handler für die Änderung eines Attributes.
        /// </summary>
        private Dormebex.Talrinix.Logistics.DbCore.DataSets.AttributeChangedEventHandler m_DataSourceChanged = null;

        /// <summary>
        /// Name given to the third result set, the ids of addresses referenced by projects;
        /// GetVisualStyle_Address looks ids up in this table.
        /// </summary>
        private const string READONLY_ADDRESSES = "ReadOnlyAdresses";
        #endregion

        #region public

        #region Properties
        #endregion
        /// <summary>
        /// Controls whether the placeholder address exists: while true, AddressList ends with its
        /// id, ExistAddress accepts it, and the getters answer for it with the prompt text and
        /// empty fields.
        /// </summary>
        public bool ReserveNewAddress
        {
            get { return reserveNewAddress; }
            set
            {
                reserveNewAddress = value;
                // Assigning true draws a new id each time, even when the flag is already true, so
                // an id handed out before stops counting as reserved; assigning false sets
                // Guid.Empty.
                reservedAddress = reserveNewAddress ? Guid.NewGuid() : Guid.Empty;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// All data is loaded here, at construction; with no Session nothing is loaded.
        /// </summary>
        public AddressMediator(CDatabase database)
            : base(database)
        {
            // Populate base-class-member "DataSet" with the extracted DB-content.
            FillData();
        }
        #endregion

        #region Overridables
        /// <summary>
        /// Loading is done only by FillData from the constructor, so the base class's populate hook
        /// is refused.
        /// </summary>
        internal override void Populate()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Populating
        /// <summary>
        /// Runs one command holding three SELECT statements; the data adapter maps the unnamed
        /// result sets in order to tabObject, tabAttribAddress and the read-only id table. Failures
        /// are handed to CDbTools.DelegateException, and the connection is closed in every case.
        /// </summary>
        private void FillData()
        {
            // Without a session no connection is attempted and no tables are loaded.
            if (Session == null)
                return;

            // Drops earlier tables so the fill below creates them again from the mapped result
            // sets instead of merging into old ones.
            if (DataSet.Tables.Count > 0)
                DataSet.Tables.Clear();

            try
            {
                Database.Connect();

                this.sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);

                // "New" adresses will only be created if the user adds entries.
                this.sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommand();

                // The tables will be enumerated from 0. Names will get to "Table", "Table1", "Table2"
                this.sqlDataAdapter.TableMappings.Add("Table", "tabObject");
                // The second result set comes from the right outer join, so it holds one row per
                // address object, with every selected column null where no tabAttribAddress row
                // exists.
                this.sqlDataAdapter.TableMappings.Add("Table1", "tabAttribAddress");
                // The third result set keeps the column name AddressID from the first SELECT of
                // the union.
                this.sqlDataAdapter.TableMappings.Add("Table2", READONLY_ADDRESSES);

                // Logs the full batched SQL text before it runs.
                TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);

                // Fill runs all three statements in one round trip and creates a table for each
                // result set under its mapped name.
                this.sqlDataAdapter.Fill(DataSet);
                this.TableName = "tabAttribElementState";
            }
            catch (Exception e)
            {
                // The exception is passed on for central handling; what happens next depends on
                // DelegateException.
                CDbTools.DelegateException(e, "AddressMediator initialization failed!");
            }
            finally
            {
                try
                {
                    // Errors while disconnecting are swallowed so that they cannot hide the
                    // outcome of the fill.
                    Database.Disconnect();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Joins the three SELECT statements with spaces into one batch; their order fixes which
        /// table mapping in FillData each result set receives.
        /// </summary>
        private string CreateSelectCommand()
        {
            return SelectCommand_TabObject()
                + " "
                + this.SelectCommand_AttribAddress()
                + " "
                + SelectCommand_ReadOnlyAddresses();
        }

        private string SelectCommand_TabObject()
        {
            // Loads the address objects themselves; ExistAddress checks ids against this table and
            // AddAddress appends to it.
            return "SELECT ObjectID, ObjectName "
                + "FROM tabObject "
                + "WHERE ObjectName = 'Address'";
        }

        private string SelectCommand_AttribAddress()
        {
            // The right outer join keeps address objects that have no attribute row yet; the N
            // prefix marks the literal as Unicode.
            return "SELECT tabAttribAddress.AttribAddressID, tabAttribAddress.ObjectID, tabAttribAddress.Name, tabAttribAddress.Address, tabAttribAddress.Street, "
                + "tabAttribAddress.Country, tabAttribAddress.Phone1, tabAttribAddress.Phone2, tabAttribAddress.Phone3, tabAttribAddress.Email, tabAttribAddress.Fax, "
                + "tabAttribAddress.Zip, tabAttribAddress.Web, tabAttribAddress.City "
                + "FROM tabAttribAddress RIGHT OUTER JOIN "
                + "tabObject ON tabAttribAddress.ObjectID = tabObject.ObjectID "
                + "WHERE (tabObject.ObjectName = N'Address')";
        }

        private string SelectCommand_ReadOnlyAddresses()
        {
            // Collects every address id used in any of the project's address columns; UNION
            // removes duplicates, so each id appears at most once.
            return "SELECT Client AS AddressID FROM tabAttribProject "
                    + "UNION SELECT Occupants FROM tabAttribProject "
                    + "UNION SELECT ProjectManager FROM tabAttribProject "
                    + "UNION SELECT Architect FROM tabAttribProject "
                    + "UNION SELECT CheckingEngineer FROM tabAttribProject "
                    + "UNION SELECT Customer FROM tabAttribProject "
                    + "UNION SELECT ConstructionProject FROM tabAttribProject "
                    + "UNION SELECT Delivery FROM tabAttribProject "
                    + "UNION SELECT Invoice FROM tabAttribProject "
                    + "UNION SELECT ConstructionFirm FROM tabAttribProject "
                    + "UNION SELECT Orderer FROM tabAttribProject "
                    + "UNION SELECT CheckingStructuralEngineer FROM tabAttribProject "
                    + "UNION SELECT SalesOrganization FROM tabAttribProject "
                    + "UNION SELECT StructuralEngineer FROM tabAttribProject "
                    + "UNION SELECT BuildingSite FROM tabAttribProject";
        }

        /// <summary>
        /// Removes all rows from every loaded table but keeps the tables and the lookup cache
        /// fields.
        /// </summary>
        public void Clear()
        {
            DataSet.Clear();
        }
        #endregion

        #region Enumerating
        /// <summary>
        /// True for the placeholder while reservation is on, otherwise only when exactly one
        /// tabObject row carries the id; the id's string form is quoted into a DataTable filter
        /// expression.
        /// </summary>
        public bool ExistAddress(Guid objectID)
        {
            if (this.ReserveNewAddress && this.reservedAddress == objectID)
                return true;
            return DataSet != null
                && DataSet.Tables != null
                && DataSet.Tables["tabObject"] != null
                && DataSet.Tables["tabObject"].Select("(ObjectID = '" + objectID.ToString() + "')").Length == 1;
        }

        /// <summary>
        /// Returns the single tabAttribAddress row of an address, reusing the last result when the
        /// same id is asked for again. Zero or several matching rows raise
        /// InvalidOperationException, so the placeholder, which has no row until SetAddressActive
        /// adds one, cannot be looked up here.
        /// </summary>
        private DataRow GetAddressDataRow(Guid objectID)
        {
            if (lastAddressID == objectID)
                return lastAddressRow;

            DataRow[] rows = DataSet.Tables["tabAttribAddress"].Select("ObjectID='" + objectID.ToString() + "'");
            if (rows.Length != 1)
                throw new InvalidOperationException("IAttribAddress is missing!");

            // The cache is only updated after a unique match, so a failed lookup leaves the
            // previous entry in place.
            lastAddressID = objectID;
            lastAddressRow = rows[0];

            return lastAddressRow;
        }
        #endregion

        #region Abfrage von IAttribAddress
        /// <summary>
        /// Only the twelve known field names are accepted; any other name throws
        /// NotImplementedException before a row is looked up.
        /// </summary>
        public EAttribVisualStyle GetVisualStyle_Address(Guid objectID, string name)
        {

            switch (name)
            {
                case "Name":
                case "Address":
                case "Street":
                case "Country":
                case "Phone1":
                case "Phone2":
                case "Phone3":
                case "Email":
                case "Fax":
                case "Zip":
                case "Web":
                case "City":
                    // The placeholder has no row yet, so it is answered here as editable before
                    // GetAddressDataRow could throw for it.
                    if (this.ReserveNewAddress && objectID == reservedAddress)
                        return EAttribVisualStyle.Visible;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // An address found among the project-referenced ids is read-only; otherwise it is only
            // visible. The row lookup runs first, so an unknown id throws instead of being
            // reported read-only.
            if (GetAddressDataRow(objectID) != null && DataSet.Tables[READONLY_ADDRESSES].Select("AddressID='" + objectID.ToString() + "'").Length != 1)
                return EAttribVisualStyle.Visible;
            else
                return EAttribVisualStyle.ReadOnly | EAttribVisualStyle.Visible;
        }

        /// <summary>
        /// For the placeholder the answers are fixed, the prompt text as its name and empty strings
        /// for the other fields; real addresses read the column of the same name from their cached
        /// row.
        /// </summary>
        public string GetString_Address(Guid objectID, string name)
        {
            DataRow tabAttribAddressRow;
            if (this.ReserveNewAddress && objectID == reservedAddress)
            {
                switch (name)
                {
                    case "Name":
                        return NEW_ADDRESS_PROMPT;
                    case "Address":
                    case "Street":
                    case "Country":
                    case "Phone1":
                    case "Phone2":
                    case "Phone3":
                    case "Email":
                    case "Fax":
                    case "Zip":
                    case "Web":
                    case "City":
                        return String.Empty;
                    default:
                        throw new NotImplementedException();
                }
            }

            // An unknown id throws here before the field name is checked, so an unknown name
            // combined with an unknown id reports the missing row.
            tabAttribAddressRow = GetAddressDataRow(objectID);
            switch (name)
            {
                case "Name":
                    // Each column goes through GetSafeStringEmpty because attribute columns can
                    // hold database nulls, for example in rows from the outer join or rows just
                    // added by AddAddress.
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Name"]);
                case "Address":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Address"]);
                case "Street":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Street"]);
                case "Country":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Country"]);
                case "Phone1":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Phone1"]);
                case "Phone2":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Phone2"]);
                case "Phone3":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Phone3"]);
                case "Email":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Email"]);
                case "Fax":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Fax"]);
                case "Zip":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Zip"]);
                case "Web":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["Web"]);
                case "City":
                    return CDbTools.GetSafeStringEmpty(tabAttribAddressRow["City"]);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes one field into the row and then saves every pending change of the DataSet, not
        /// only this field. The placeholder must first be made real by SetAddressActive, because
        /// the row lookup throws for an id without a row.
        /// </summary>
        public void SetString_Address(object sender, Guid objectID, string name, string value)
        {
            // Get the address-row in the data-set with the given id.
            DataRow tabAttribAddressRow = GetAddressDataRow(objectID);


            // Set the given value according the name into the row of "tabAttribAddress".
            switch (name)
            {
                case "Name":
                    // Assigning marks the row Modified, or leaves it Added if it was just
                    // inserted, which is the state UpdateAll picks up.
                    tabAttribAddressRow["Name"] = value;
                    break;
                case "Address":
                    tabAttribAddressRow["Address"] = value;
                    break;
                case "Street":
                    tabAttribAddressRow["Street"] = value;
                    break;
                case "Country":
                    tabAttribAddressRow["Country"] = value;
                    break;
                case "Phone1":
                    tabAttribAddressRow["Phone1"] = value;
                    break;
                case "Phone2":
                    tabAttribAddressRow["Phone2"] = value;
                    break;
                case "Phone3":
                    tabAttribAddressRow["Phone3"] = value;
                    break;
                case "Email":
                    tabAttribAddressRow["Email"] = value;
                    break;
                case "Fax":
                    tabAttribAddressRow["Fax"] = value;
                    break;
                case "Zip":
                    tabAttribAddressRow["Zip"] = value;
                    break;
                case "Web":
                    tabAttribAddressRow["Web"] = value;
                    break;
                case "City":
                    tabAttribAddressRow["City"] = value;
                    break;
                default:
                    throw new NotImplementedException();
            }
            
            // UpdateAll returns 0 when nothing changed, the number of rows written on success, and
            // -1 after a failed save whose changes were rolled back.
            int num = UpdateAll();

            // Listeners are only told about a change that was saved; a failed save (-1) or an
            // unchanged set (0) raises nothing.
            if(num>0)
                RaiseDataSourceChangedEvent(sender, objectID, "tabAttribAddress", name);
        }

        #endregion
        #region Event "SetString" Communication

        /// <summary>
        /// Handlers are kept in one multicast delegate; Delegate.Combine and Delegate.Remove return
        /// new delegates, so the field is reassigned on every subscribe and unsubscribe.
        /// </summary>
        public event AttributeChangedEventHandler DataSourceChanged
        {
            add { this.m_DataSourceChanged = (AttributeChangedEventHandler)Delegate.Combine(this.m_DataSourceChanged, value); }
            remove { this.m_DataSourceChanged = (AttributeChangedEventHandler)Delegate.Remove(this.m_DataSourceChanged, value); }
        }

        /// <summary>
        /// Public so that callers can announce a change themselves; the sender is passed through
        /// unchanged, and the table and field names go into the event arguments. Nothing happens
        /// without subscribers.
        /// </summary>
        public void RaiseDataSourceChangedEvent(object sender, Guid objectID, string tableName, string changedValueName)
        {
            if (m_DataSourceChanged != null)
            {
                AttributeChangedEventArgs e = new AttributeChangedEventArgs(objectID, tableName, changedValueName);
                this.m_DataSourceChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Builds a new list on every read: the object ids of all attribute rows sorted by the Name
        /// column, with the placeholder appended last while reservation is on, so it ends the list
        /// whatever its prompt text is.
        /// </summary>
        public List<Guid> AddressList
        {
            get
            {
                // Field<Guid> reads ObjectID as a non-nullable Guid, so each row is expected to
                // carry an object id.
                List<Guid> list = (from address in DataSet.Tables["tabAttribAddress"].AsEnumerable()
                                   orderby address["Name"]
                                   select address.Field<Guid>("ObjectID")).ToList<Guid>();

                if (this.ReserveNewAddress)
                    list.Add(reservedAddress);

                return list;
            }
        }

        /// <summary>
        /// Maps a displayed name back to an id: the first row whose name matches exactly, or
        /// Guid.Empty when none does. With two addresses of the same name only the first in table
        /// order is found.
        /// </summary>
        public Guid GetAddressID(string name)
        {
            // Checked before the table, so a stored address whose name equals the prompt text
            // cannot be found by name; with no reservation active this returns Guid.Empty.
            if (name == NEW_ADDRESS_PROMPT)
                return reservedAddress;

            var list = from address in DataSet.Tables["tabAttribAddress"].AsEnumerable()
                       where name == CDbTools.GetSafeStringEmpty(address["Name"])
                       select address.Field<Guid>("ObjectID");

            // Count and First each run the query over the table.
            if (list.Count<Guid>() > 0)
                return list.First<Guid>();
            else
                return Guid.Empty;
        }

        /// <summary>
        /// Turns the placeholder into a stored address: the name is chosen, the rows are added in
        /// memory, and setting the name saves both rows through UpdateAll and raises
        /// DataSourceChanged. For any other id only the row lookup runs, which fills the cache or
        /// throws when the id has no single row.
        /// </summary>
        public void SetAddressActive(Guid id, string newNameRoot)
        {
            if (id == reservedAddress)
            {   
                // Picked while the new row is not yet in the table, so the search only sees
                // existing names.
                string firstname = this.ChooseNewName(newNameRoot);

                this.AddAddress(id);

                SetString_Address(this, id, "Name", firstname);

                // A fresh placeholder is drawn even when the save returned -1, so the old id no
                // longer counts as reserved.
                reservedAddress = Guid.NewGuid();
            }

            // Leaves this address as the cached row for the field reads that follow.
            GetAddressDataRow(id);
        }

        /// <summary>
        /// Both rows take positional values: tabObject gets the id and the object name,
        /// tabAttribAddress gets a new AttribAddressID and the object id, and its remaining columns
        /// are left at their column defaults until written.
        /// </summary>
        private void AddAddress(Guid addressID)
        {
            this.DataSet.Tables["tabObject"].Rows.Add(new Object[] { addressID, "Address" });
            this.DataSet.Tables["tabAttribAddress"].Rows.Add(new Object[] { Guid.NewGuid(), addressID });
        }

        /// <summary>
        /// Numbers the root from 1 upward and returns the first name not yet used in
        /// tabAttribAddress; the bare root is never returned. Example: root " Depot " is trimmed to
        /// "Depot"; if "Depot 1" exists and "Depot 2" does not, the loop tests 1, then 2, and
        /// returns "Depot 2".
        /// </summary>
        private string ChooseNewName(string nameRoot)
        {
            // A null or empty root falls back to a localized default text. A root of only spaces
            // passes this check and trims to nothing, giving names such as " 1".
            if (string.IsNullOrEmpty(nameRoot))
                nameRoot = ResourceManagerAttributes.GetText("Address.Address");

            nameRoot = nameRoot.Trim();

            int idx = 1;
            string name = nameRoot;

            // Single quotes in the name are doubled in the filter because the name is embedded in
            // a quoted DataTable expression literal.
            do
            {
                name = nameRoot + " " + idx.ToString();
                idx++;
            } while (DataSet.Tables["tabAttribAddress"].Select("(Name='" + name.Replace("'", "''") + "')").Length > 0);

            return name;

        }

        #region UpdateAll - Update DB by using the own build data-adapters
        /// <summary>
        /// Creates a new adapter on every access. Only an InsertCommand is set, matching the fact
        /// that this class only adds rows to tabObject.
        /// </summary>
        private SqlDataAdapter InsertObjectDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) "
                                                        + "VALUES (@ObjectID, @ObjectName)";
                // Arguments in order: name, type, size 0, input direction, precision and scale 0,
                // source column, row version read, no null mapping, no fixed value.
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "ObjectName", DataRowVersion.Current, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        /// <summary>
        /// Creates a new adapter on every access with insert and update commands for
        /// tabAttribAddress; no delete command is set.
        /// </summary>
        private SqlDataAdapter UpdateAttribAddressDataAdapter
        {
            get
            {
                SqlDataAdapter dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribAddress" 
                                                        + "] ([AttribAddressID], [ObjectID], [Name], [Address], [Street], [Country], [Phone1], [Phone2], [Phone3], [Email], [Fax], [Zip], [Web], [City]) "
                                                        + "VALUES (@AttribAddressID, @ObjectID, @Name, @Address, @Street, @Country, @Phone1, @Phone2, @Phone3, @Email, @Fax, @Zip, @Web, @City)";
                // Insert parameters read each row's current values by source column, in the same
                // order as the column list.
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribAddressID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribAddressID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Address", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Street", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Street", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Country", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Country", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Phone1", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone1", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Phone2", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone2", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Phone3", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone3", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Email", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Email", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Fax", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Fax", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Zip", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Zip", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Web", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Web", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "City", DataRowVersion.Current, false, null, "", "", ""));

                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribAddress" + "] "
                                                        + "SET [ObjectID] = @ObjectID, [Name] = @Name, [Address] = @Address, [Street] = @Street, [Country] = @Country, [Phone1] = @Phone1, "
                                                        + "[Phone2] = @Phone2, [Phone3] = @Phone3, [Email] = @Email, [Fax] = @Fax, [Zip] = @Zip, [Web] = @Web, [City] = @City "
                                                        + "WHERE ([AttribAddressID] = @Original_AttribAddressID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Address", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Street", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Street", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Country", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Country", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Phone1", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone1", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Phone2", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone2", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Phone3", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Phone3", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Email", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Email", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Fax", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Fax", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Zip", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Zip", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Web", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Web", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@City", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "City", DataRowVersion.Current, false, null, "", "", ""));
                // The WHERE clause binds the original version of AttribAddressID, so the row is
                // found by the key it was loaded with even if the current value differs.
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribAddressID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribAddressID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        /// <summary>
        /// Saves every pending change of the DataSet in one transaction and returns the number of
        /// rows written, 0 when nothing is pending, or -1 on failure.
        /// </summary>
        private int UpdateAll()
        {
            // Either missing dependency is reported as the same ArgumentNullException.
            if (Database == null || DataSet == null)
                throw new ArgumentNullException("dataSet");

            // With nothing pending, no connection is opened at all.
            if (!DataSet.HasChanges())
                return 0;

            // GetChanges returns a separate DataSet holding only the changed rows; the adapters
            // write from this copy.
            DataSet setChanges = this.DataSet.GetChanges();
            int rowsZaehler = 0;

            if (setChanges != null)
            {   // Es gibt Daten zum speichern
                try
                {
                    Database.Connect();
                    Database.BeginTransaction();

                    // tabObject rows are written before tabAttribAddress rows so that a new
                    // address object exists when its attribute row is inserted in the same
                    // transaction.
                    rowsZaehler += InsertObjectDataAdapter.Update(setChanges.Tables["tabObject"]);
                    // Insert handles rows added by AddAddress, and update handles rows changed by
                    // SetString_Address.
                    rowsZaehler += UpdateAttribAddressDataAdapter.Update(setChanges.Tables["tabAttribAddress"]);

                    Database.Commit();
                    Database.Disconnect();

                    // The adapters accepted changes only in the copy, so the original DataSet is
                    // accepted here; otherwise its rows would stay Added or Modified and be
                    // written again by the next call.
                    DataSet.AcceptChanges();
                }
                catch (Exception e)
                {
                    Database.Abort();
                    Database.Disconnect();

                    // Discards every pending edit in memory as well, including rows added by
                    // AddAddress and the field just set, returning the DataSet to its last
                    // accepted state.
                    DataSet.RejectChanges();

                    CDbTools.DelegateException(e, "AddressMediator.UpdateAll(): Update Database failed");
                    // The -1 tells SetString_Address not to raise the change event.
                    rowsZaehler = -1;
                }
            }

            return rowsZaehler;
        }
        #endregion
    }
}
