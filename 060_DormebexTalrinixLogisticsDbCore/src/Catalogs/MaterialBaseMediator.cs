/*
 * Loads every stored element of one material element type into a single DataSet, optionally only
 * those tied to one mandant, and later writes the DataSet's changes back inside one transaction.
 * The constructor stores the type, the four attribute flags and the mandant, then calls FillData.
 * FillData sends one batch of SELECTs built by CreateSelectCommand and maps the result sets by
 * position to table names. Derived code adds rows through the AddRecord_* helpers or edits them
 * through ItemWrapper subclasses, and UpdateAll pushes the changed rows table by table. The
 * attribute flags are read in three places: the table mappings, the SELECT batch and UpdateAll.
 * These three places must keep the same table order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;

// Mediator_basismass

namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
	/// <summary>
	/// Holds one DataSet shared by all items of the type. Nested ItemWrapper objects keep
	/// references to rows inside it, so a refill or a RejectChanges affects rows that wrappers may
	/// have cached.
	/// </summary>
	public class MaterialBaseMediator : BaseObjectMediator
	{
        #region Properties

        // col_basismass(Cat_ID) = select primary key of material element types

        private System.Guid MaterialElementTypeID { get; set; }

        /// <summary>
        /// When true, tabAttribDoubleAttrib is selected, mapped and saved. When false that table
        /// never exists in the DataSet, so AddRecord_Double and InitDoubleAttributes must not be
        /// used, because the table lookup finds nothing.
        /// </summary>
        private bool HasDoubleAttributes { get; set; }

        /// <summary>
        /// Switches tabAttribIntAttrib on in the SELECT batch, the mappings and UpdateAll; the Int
        /// helpers need it set.
        /// </summary>
        private bool HasIntAttributes { get; set; }

        /// <summary>
        /// Switches tabAttribGuidAttrib on in the SELECT batch, the mappings and UpdateAll; the
        /// Guid helpers need it set.
        /// </summary>
        private bool HasGuidAttributes { get; set; }

        /// <summary>
        /// Switches tabAttribStringAttrib on in the SELECT batch, the mappings and UpdateAll; the
        /// String helpers need it set.
        /// </summary>
        private bool HasStringAttributes { get; set; }

        #endregion

        #region database communications properties

        /// <summary>
        /// Read through the base class's m_Database. FillData returns without loading anything
        /// while this is null.
        /// </summary>
        private CDbSession Session
        {
            get
            {
                return m_Database.Session;
            }
        }

        /// <summary>
        ///     Reference to database object, defined in parent class
        /// </summary>
        private CDatabase Database
        {
            get
            {
                return m_Database;
            }
        }

        /// <summary>
        ///     Alle Daten zum Arten
        /// </summary>
        protected DataSet DataSet { get; private set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Passes Guid.Empty as the mandant, which makes every SELECT skip the mandant filter and
        /// load the type's elements across all mandants.
        /// </summary>
        public MaterialBaseMediator(CDatabase database, Guid materialElementTypeID,
                                     bool hasDoubleAttributes, bool hasIntAttributes,
                                     bool hasGuidAttributes, bool hasStringAttributes)
            : this(database, materialElementTypeID, hasDoubleAttributes, hasIntAttributes, hasGuidAttributes, hasStringAttributes, Guid.Empty)
        {
        }

        /// <summary>
        /// Every field that CreateSelectCommand and the table mappings read is assigned before
        /// FillData runs. Moving the FillData call above these assignments would build the batch
        /// from default values.
        /// </summary>
        public MaterialBaseMediator(CDatabase database, Guid materialElementTypeID,
                                     bool hasDoubleAttributes, bool hasIntAttributes,
                                     bool hasGuidAttributes, bool hasStringAttributes,
                                    Guid timMandantID)
            : base(database)
        {
            MaterialElementTypeID = materialElementTypeID;

            HasDoubleAttributes = hasDoubleAttributes;
            HasIntAttributes = hasIntAttributes;
            HasGuidAttributes = hasGuidAttributes;
            HasStringAttributes = hasStringAttributes;

            // MandantID also decides which SELECT variant each SelectCommand_* method returns.
            MandantID = timMandantID;
            // The name is looked up only for a real mandant ID. Guid.Empty gives an empty name and
            // causes no database call.
            MandantName = MandantID != Guid.Empty ? Database.TIMMandantMediator.GetMandantName(timMandantID) : string.Empty;

            // Loads straight away, so a new mediator already holds its data, or holds no DataSet
            // at all when there is no session.
            FillData();
        }

        #endregion

        #region database communication

        /// <summary>
        /// Refills the shared DataSet from the database. Any error is passed to
        /// CDbTools.DelegateException instead of being thrown, so callers cannot tell from this
        /// method whether the load worked. Disconnect is attempted on every path.
        /// </summary>
        private void FillData()
        {
            // Without a session DataSet keeps its old value, which is null on the first call.
            // UpdateAll then throws and the AddRecord helpers have no tables to work with.
            if (Session == null)
            {
                return;
            }

            // init dataset
            if (DataSet == null)
            {
                DataSet = new DataSet();
            }
            else
            {
                // Removing the old tables, rather than merging into them, means Fill builds fresh
                // tables. Rows added earlier without an UpdateAll are dropped, and rows that
                // ItemWrapper objects cached no longer belong to the DataSet.
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
            }

            try
            {
                // Connects before the command is created, since the command is built from the same
                // Database object.
                Database.Connect();

                // create dataadapter
                var sda = CDbConnection.NewSqlDataAdapter();
                sda.SelectCommand = CDbConnection.NewSqlCommand(Database);
                sda.SelectCommand.CommandText = CreateSelectCommand();

                // In a batch, SqlDataAdapter names the result sets Table, Table1, Table2 and so
                // on, in the order of the SELECTs. These four mappings depend on
                // CreateSelectCommand emitting object, relation, general and material element in
                // exactly that order.
                sda.TableMappings.Add("Table", "tabObject");
                sda.TableMappings.Add("Table1", "tabRelation");
                sda.TableMappings.Add("Table2", "tabAttribGeneral");
                sda.TableMappings.Add("Table3", "tabAttribMaterialElement");

                // The optional tables take the next free index, so their numbers depend on which
                // flags are set. For example, with only Int and String on, tabAttribIntAttrib is
                // Table4 and tabAttribStringAttrib is Table5. The flag checks must run in the same
                // Double, Int, Guid, String order as in CreateSelectCommand.
                int table = 4;
                if (HasDoubleAttributes)
                {
                    sda.TableMappings.Add("Table" + table, "tabAttribDoubleAttrib");
                    table++;
                }
                if (HasIntAttributes)
                {
                    sda.TableMappings.Add("Table" + table, "tabAttribIntAttrib");
                    table++;
                }
                if (HasGuidAttributes)
                {
                    sda.TableMappings.Add("Table" + table, "tabAttribGuidAttrib");
                    table++;
                }
                if (HasStringAttributes)
                {
                    sda.TableMappings.Add("Table" + table, "tabAttribStringAttrib");
                    table++;
                }

                // read data
                TIMStackFrame.WriteLine(sda.SelectCommand.CommandText);
                // Creates one DataTable per result set under its mapped name, with columns taken
                // from the SELECT lists. The AddRecord helpers and the update adapters rely on
                // these column names.
                sda.Fill(DataSet);
            }
            catch (Exception ex)
            {
                // After a failure the DataSet can be empty or only partly filled, and later table
                // lookups may return null.
                CDbTools.DelegateException(ex, "MaterialBaseMediator.FillData() method failed");
            }
            finally
            {
                // Disconnect has its own try block, so a failure there is swallowed and never
                // reaches the caller, even after a successful load.
                try
                {
                    Database.Disconnect();
                }
                catch (Exception)
                {
                }
            }
        }

        // zusammenstellung der select sätze
        private string CreateSelectCommand()
        {
            // Joins the SELECTs with spaces into one batch in this order: object, relation,
            // general, material element, then Double, Int, Guid and String when their flags are
            // set. Every optional part except the last adds its own trailing space, so consecutive
            // statements never run together.
            return SelectCommand_Object() +
                ' ' + SelectCommand_Relation() +
                ' ' + SelectCommand_AttribGeneral() +
                ' ' + SelectCommand_AttribMaterialElement() +
                ' ' + (HasDoubleAttributes ? SelectCommand_Attrib("Double") + ' ' : "") +
                (HasIntAttributes ? SelectCommand_Attrib("Int") + ' ' : "") +
                (HasGuidAttributes ? SelectCommand_Attrib("Guid") + ' ' : "") +
                (HasStringAttributes ? SelectCommand_Attrib("String") : "");
        }

        /// <summary>
        /// Returns the element objects of this type. Without a mandant it is a plain inner join on
        /// ObjectID. The GUIDs are written into the text in Guid.ToString form, wrapped in single
        /// quotes.
        /// </summary>
        private string SelectCommand_Object()
        {
            if (this.MandantID == Guid.Empty)
            {
                return "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                    "FROM tabObject INNER JOIN " +
                    "tabAttribMaterialElement ON tabObject.ObjectID = tabAttribMaterialElement.ObjectID " +
                    "WHERE (tabObject.ObjectName = N'MaterialElement') " +
                    "AND (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                    "ORDER BY tabObject.ObjectID";
            }
            // The WHERE condition on tabRelation.ObjectID throws away rows where the LEFT OUTER
            // JOIN found no relation. In effect only objects with a relation row pointing at this
            // mandant are kept. The same filter appears in every mandant variant below, so all
            // tables contain the same set of objects.
            return "SELECT tabObject.ObjectID, tabObject.ObjectName " +
                "FROM tabObject INNER JOIN " +
                "tabAttribMaterialElement ON tabObject.ObjectID = tabAttribMaterialElement.ObjectID LEFT OUTER JOIN " +
                "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                "WHERE (tabObject.ObjectName = N'MaterialElement') " +
                "AND (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                "AND (tabRelation.ObjectID = '" + this.MandantID + "') " +
                "ORDER BY tabObject.ObjectID";
        }

        /// <summary>
        /// Returns only relations named 'Mandant-Object' whose RelationObjectID is an element of
        /// this type. These rows are what ItemWrapper.RowMandant later searches by
        /// RelationObjectID.
        /// </summary>
        private string SelectCommand_Relation()
        {
            if (this.MandantID == Guid.Empty)
            {
                return "SELECT tabRelation.RelationID, tabRelation.ObjectID, tabRelation.RelationObjectID, tabRelation.RelationName " +
                    "FROM tabAttribMaterialElement LEFT OUTER JOIN " +
                    "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                    "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                    "AND (tabRelation.RelationName = N'Mandant-Object') " +
                    "ORDER BY tabRelation.RelationObjectID";
            }
            // Adds the mandant filter to the same relation query, so tabRelation only holds this
            // mandant's links.
            return "SELECT tabRelation.RelationID, tabRelation.ObjectID, tabRelation.RelationObjectID, tabRelation.RelationName " +
                "FROM tabAttribMaterialElement LEFT OUTER JOIN " +
                "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                "AND (tabRelation.RelationName = N'Mandant-Object') " +
                "AND (tabRelation.ObjectID = '" + this.MandantID + "') " +
                "ORDER BY tabRelation.RelationObjectID";
        }

        /// <summary>
        /// Returns the general attribute rows (name, description, user and validity fields) of
        /// every element of this type, sorted by ObjectID.
        /// </summary>
        private string SelectCommand_AttribGeneral()
        {
            if (this.MandantID == Guid.Empty)
            {
                return "SELECT tabAttribGeneral.AttribGeneralID, tabAttribGeneral.ObjectID, tabAttribGeneral.Name, " +
                    "tabAttribGeneral.Description, tabAttribGeneral.UserRoleID, tabAttribGeneral.UserID, " +
                    "tabAttribGeneral.AppID, tabAttribGeneral.IsObjectValid " +
                    "FROM tabAttribMaterialElement INNER JOIN " +
                    "tabAttribGeneral ON tabAttribMaterialElement.ObjectID = tabAttribGeneral.ObjectID " +
                    "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                    "ORDER BY tabAttribGeneral.ObjectID";
            }
            // Same columns as the unfiltered form, with the tabRelation join added only to apply
            // the mandant filter.
            return "SELECT tabAttribGeneral.AttribGeneralID, tabAttribGeneral.ObjectID, tabAttribGeneral.Name, " +
                "tabAttribGeneral.Description, tabAttribGeneral.UserRoleID, tabAttribGeneral.UserID, " +
                "tabAttribGeneral.AppID, tabAttribGeneral.IsObjectValid " +
                "FROM tabAttribMaterialElement INNER JOIN " +
                "tabAttribGeneral ON tabAttribMaterialElement.ObjectID = tabAttribGeneral.ObjectID LEFT OUTER JOIN " +
                "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                "AND (tabRelation.ObjectID = '" + this.MandantID + "') " +
                "ORDER BY tabAttribGeneral.ObjectID";
        }

        /// <summary>
        /// Returns the material element rows, whose MaterialElementType column is the type this
        /// mediator was built for.
        /// </summary>
        private string SelectCommand_AttribMaterialElement()
        {
            if (this.MandantID == Guid.Empty)
            {
                return "SELECT AttribMaterialElementID, ObjectID, MaterialElementType, ReferenceID, SysDefined " +
                    "FROM tabAttribMaterialElement " +
                    "WHERE (MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                    "ORDER BY ObjectID";
            }
            // ObjectID has to be qualified here because tabRelation also has an ObjectID column
            // once it is joined, and SQL would reject the unqualified name as ambiguous.
            return "SELECT AttribMaterialElementID, tabAttribMaterialElement.ObjectID, MaterialElementType, ReferenceID, SysDefined " +
                "FROM tabAttribMaterialElement LEFT OUTER JOIN " +
                "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                "WHERE (MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                "AND (tabRelation.ObjectID = '" + this.MandantID + "') " +
                "ORDER BY tabAttribMaterialElement.ObjectID";
        }

        /// <summary>
        /// valueType is spliced into the table and key names. For example, "Double" produces
        /// tabAttribDoubleAttrib with key column AttribDoubleAttribID. These names must match the
        /// table mappings, the AddRecord helpers and the update adapters. Every variant returns the
        /// key, ObjectID, Value and FreeAttribID.
        /// </summary>
        private string SelectCommand_Attrib(string valueType)
        {
            if (this.MandantID == Guid.Empty)
            {
                return "SELECT  tabAttrib" + valueType + "Attrib.Attrib" + valueType + "AttribID, tabAttrib" + valueType + "Attrib.ObjectID, " +
                    "tabAttrib" + valueType + "Attrib.Value, tabAttrib" + valueType + "Attrib.FreeAttribID " +
                    "FROM tabAttribMaterialElement INNER JOIN " +
                    "tabAttrib" + valueType + "Attrib ON tabAttribMaterialElement.ObjectID = tabAttrib" + valueType + "Attrib.ObjectID " +
                    "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                    "ORDER BY tabAttrib" + valueType + "Attrib.ObjectID";
            }
            return "SELECT  tabAttrib" + valueType + "Attrib.Attrib" + valueType + "AttribID, tabAttrib" + valueType + "Attrib.ObjectID, " +
                "tabAttrib" + valueType + "Attrib.Value, tabAttrib" + valueType + "Attrib.FreeAttribID " +
                "FROM tabAttribMaterialElement INNER JOIN " +
                "tabAttrib" + valueType + "Attrib ON tabAttribMaterialElement.ObjectID = tabAttrib" + valueType + "Attrib.ObjectID LEFT OUTER JOIN " +
                "tabRelation ON tabAttribMaterialElement.ObjectID = tabRelation.RelationObjectID " +
                "WHERE (tabAttribMaterialElement.MaterialElementType = '" + this.MaterialElementTypeID + "') " +
                "AND (tabRelation.ObjectID = '" + this.MandantID + "') " +
                "ORDER BY tabAttrib" + valueType + "Attrib.ObjectID";
        }

        /// <summary>
        /// Adds two rows for a new element: the object row and its material element row, with a
        /// fresh key, this mediator's type, and NULL ReferenceID and SysDefined. The rows are only
        /// in the Added state until UpdateAll writes them. An ItemWrapper can only work with the
        /// element once AddRecord_General and AddRecord_CADMandant have also run for the same
        /// objectID.
        /// </summary>
        protected DataRow AddRecord_Object(Guid objectID)
        {
            var rowObject = DataSet.Tables["tabObject"].NewRow();
            rowObject["ObjectID"] = objectID;
            // Uses the same ObjectName value that SelectCommand_Object filters on, so the row is
            // found again after a reload.
            rowObject["ObjectName"] = "MaterialElement";
            DataSet.Tables["tabObject"].Rows.Add(rowObject);

            var rowMaterialElement = DataSet.Tables["tabAttribMaterialElement"].NewRow();
            rowMaterialElement["AttribMaterialElementID"] = Guid.NewGuid();
            rowMaterialElement["ObjectID"] = objectID;
            rowMaterialElement["MaterialElementType"] = MaterialElementTypeID;
            rowMaterialElement["ReferenceID"] = DBNull.Value;
            rowMaterialElement["SysDefined"] = DBNull.Value;
            DataSet.Tables["tabAttribMaterialElement"].Rows.Add(rowMaterialElement);

            return rowObject;
        }

        /// <summary>
        /// Adds the element's general row with a fresh key. Name and description are stored as
        /// given, and the user, role and app fields are NULL.
        /// </summary>
        protected DataRow AddRecord_General(Guid objectID, string name, string description)
        {
            var rowGeneral = DataSet.Tables["tabAttribGeneral"].NewRow();
            rowGeneral["AttribGeneralID"] = Guid.NewGuid();
            rowGeneral["ObjectID"] = objectID;
            rowGeneral["Name"] = name;
            rowGeneral["Description"] = description;
            rowGeneral["UserRoleID"] = DBNull.Value;
            rowGeneral["UserID"] = DBNull.Value;
            rowGeneral["AppID"] = DBNull.Value;
            // A new element starts valid. DeleteItem sets this flag to false for elements that are
            // already saved, instead of removing their rows.
            rowGeneral["IsObjectValid"] = 1;
            DataSet.Tables["tabAttribGeneral"].Rows.Add(rowGeneral);

            return rowGeneral;
        }

        /// <summary>
        /// Adds the element-to-mandant link. ObjectID holds the mandant and RelationObjectID holds
        /// the element, the same direction the SELECTs join on and ItemWrapper.RowMandant searches
        /// on. The name matches the relation SELECT filter.
        /// </summary>
        protected DataRow AddRecord_CADMandant(Guid objectID, Guid cadMandantID)
        {
            var rowRelation = DataSet.Tables["tabRelation"].NewRow();
            rowRelation["RelationID"] = Guid.NewGuid();
            rowRelation["ObjectID"] = cadMandantID;
            rowRelation["RelationObjectID"] = objectID;
            rowRelation["RelationName"] = "Mandant-Object";
            DataSet.Tables["tabRelation"].Rows.Add(rowRelation);

            return rowRelation;
        }

        /// <summary>
        /// Adds one double value for the attribute freeAttribID under a fresh key.
        /// HasDoubleAttributes must be true, because otherwise the table is missing.
        /// </summary>
        protected DataRow AddRecord_Double(Guid objectID, Guid freeAttribID, double value)
        {
            var rowAttrib = DataSet.Tables["tabAttribDoubleAttrib"].NewRow();
            rowAttrib["AttribDoubleAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            rowAttrib["Value"] = value;
            DataSet.Tables["tabAttribDoubleAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Like the overload above, but the Value column is left unset, so the row is inserted
        /// without a value.
        /// </summary>
        protected DataRow AddRecord_Double(Guid objectID, Guid freeAttribID)
        {
            var rowAttrib = DataSet.Tables["tabAttribDoubleAttrib"].NewRow();
            rowAttrib["AttribDoubleAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            DataSet.Tables["tabAttribDoubleAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Adds one int value for the attribute freeAttribID under a fresh key. HasIntAttributes
        /// must be true.
        /// </summary>
        protected DataRow AddRecord_Int(Guid objectID, Guid freeAttribID, int value)
        {
            var rowAttrib = DataSet.Tables["tabAttribIntAttrib"].NewRow();
            rowAttrib["AttribIntAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            rowAttrib["Value"] = value;
            DataSet.Tables["tabAttribIntAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Int row without a value; Value stays unset.
        /// </summary>
        protected DataRow AddRecord_Int(Guid objectID, Guid freeAttribID)
        {
            var rowAttrib = DataSet.Tables["tabAttribIntAttrib"].NewRow();
            rowAttrib["AttribIntAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            DataSet.Tables["tabAttribIntAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Adds one Guid value under a fresh key. HasGuidAttributes must be true.
        /// </summary>
        protected DataRow AddRecord_Guid(Guid objectID, Guid freeAttribID, Guid value)
        {
            var rowAttrib = DataSet.Tables["tabAttribGuidAttrib"].NewRow();
            rowAttrib["AttribGuidAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            // Guid.Empty is treated as having no value, so Value stays unset and the row is saved
            // without one. AddMissingGuidAttributes relies on this when its default is Guid.Empty.
            if (value != Guid.Empty)
            {
                rowAttrib["Value"] = value;
            }
            DataSet.Tables["tabAttribGuidAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Guid row without a value; Value stays unset.
        /// </summary>
        protected DataRow AddRecord_Guid(Guid objectID, Guid freeAttribID)
        {
            var rowAttrib = DataSet.Tables["tabAttribGuidAttrib"].NewRow();
            rowAttrib["AttribGuidAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            DataSet.Tables["tabAttribGuidAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// Adds one string value under a fresh key. HasStringAttributes must be true.
        /// </summary>
        protected DataRow AddRecord_String(Guid objectID, Guid freeAttribID, string value)
        {
            var rowAttrib = DataSet.Tables["tabAttribStringAttrib"].NewRow();
            rowAttrib["AttribStringAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            // Null and "" are both passed on as null, so an empty default never becomes an empty
            // string in the row.
            rowAttrib["Value"] = string.IsNullOrEmpty(value) ? null : value;
            DataSet.Tables["tabAttribStringAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        /// <summary>
        /// String row without a value; Value stays unset.
        /// </summary>
        protected DataRow AddRecord_String(Guid objectID, Guid freeAttribID)
        {
            var rowAttrib = DataSet.Tables["tabAttribStringAttrib"].NewRow();
            rowAttrib["AttribStringAttribID"] = Guid.NewGuid();
            rowAttrib["ObjectID"] = objectID;
            rowAttrib["FreeAttribID"] = freeAttribID;
            DataSet.Tables["tabAttribStringAttrib"].Rows.Add(rowAttrib);

            return rowAttrib;
        }

        #region update database

        private SqlDataAdapter InsertObjectDataAdapter
        {
            // Every read builds a new adapter that has only an InsertCommand. Only Added tabObject
            // rows can be written; DataAdapter.Update throws on a Modified or Deleted row because
            // no command exists for it. DeleteItemRows only deletes tabObject rows of items that
            // are still in the Added state, and deleting an Added row drops it from the table, so
            // no Deleted row reaches this adapter from that path.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabObject" + "] ([ObjectID], [ObjectName]) " +
                    "VALUES (@ObjectID, @ObjectName)";
                // Each parameter takes its value from the row column of the same name, in its
                // current version.
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "ObjectName", DataRowVersion.Current, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertRelationDataAdapter
        {
            // Inserts new links and updates existing ones. The UPDATE changes only ObjectID, the
            // mandant, which is the one column the ItemWrapper.MandantID setter writes.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabRelation" + "] ([RelationID], [ObjectID], [RelationObjectID], [RelationName]) " +
                    "VALUES (@RelationID, @ObjectID, @RelationObjectID, @RelationName)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "RelationID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "RelationObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RelationName", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "RelationName", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabRelation" + "] " +
                    "SET [ObjectID] = @ObjectID " +
                    "WHERE ([RelationID] = @Original_RelationID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                // The row is located by the RelationID it was loaded or inserted with (the
                // Original version), so the key is read as it was before any edit in memory.
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_RelationID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "RelationID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertAttribGeneralDataAdapter
        {
            // Inserts general rows and updates existing ones. The UPDATE writes name, description,
            // user, app and validity, but never ObjectID or UserRoleID, so changes to those two
            // columns on a saved row are not stored.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribGeneral" + "] ([AttribGeneralID], [ObjectID], [Name], [Description], [UserRoleID], [UserID], [AppID], [IsObjectValid]) " +
                    "VALUES (@AttribGeneralID, @ObjectID, @Name, @Description, @UserRoleID, @UserID, @AppID, @IsObjectValid)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@UserRoleID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserRoleID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));
                // IsObjectValid is sent as a bit; AddRecord_General stores 1 and DeleteItem stores
                // false in this column.
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsObjectValid", SqlDbType.Bit, 0, ParameterDirection.Input, 0, 0, "IsObjectValid", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribGeneral" + "] " +
                    "SET [Name] = @Name, [Description] = @Description, [UserID] = @UserID, [AppID] = @AppID, [IsObjectValid] = @IsObjectValid " +
                    "WHERE ([AttribGeneralID] = @Original_AttribGeneralID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Description", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "UserID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AppID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AppID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsObjectValid", SqlDbType.Bit, 0, ParameterDirection.Input, 0, 0, "IsObjectValid", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribGeneralID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGeneralID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        // object specific

        private SqlDataAdapter InsertAttribMaterialElementDataAdapter
        {
            // Insert only. Material element rows are written once and then only removed, and
            // removal happens through DeleteItemRows while the row is still in the Added state.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribMaterialElement" + "] ([AttribMaterialElementID], [ObjectID], [MaterialElementType], [ReferenceID], [SysDefined]) " +
                    "VALUES (@AttribMaterialElementID, @ObjectID, @MaterialElementType, @ReferenceID, @SysDefined)";

                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribMaterialElementID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribMaterialElementID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaterialElementType", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "MaterialElementType", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReferenceID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ReferenceID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SysDefined", SqlDbType.Bit, 0, ParameterDirection.Input, 0, 0, "SysDefined", DataRowVersion.Current, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertAttribDoubleAttribDataAdapter
        {
            // The only attribute adapters with a DeleteCommand are this one and the Guid one.
            // InitDoubleAttributes deletes duplicate rows and needs it.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribDoubleAttrib" + "] ([AttribDoubleAttribID], [ObjectID], [FreeAttribID], [Value]) " +
                    "VALUES (@AttribDoubleAttribID, @ObjectID, @FreeAttribID, @Value)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribDoubleAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribDoubleAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FreeAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "FreeAttribID", DataRowVersion.Current, false, null, "", "", ""));
                // Float is the SQL Server type matching a .NET double.
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.Float, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribDoubleAttrib" + "] " +
                    "SET [Value] = @Value " +
                    "WHERE ([AttribDoubleAttribID] = @Original_AttribDoubleAttribID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.Float, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribDoubleAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribDoubleAttribID", DataRowVersion.Original, false, null, "", "", ""));

                // Erzeugt den DeleteCommand
                dataAdapter.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.DeleteCommand.CommandType = CommandType.Text;
                dataAdapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + "tabAttribDoubleAttrib" + "] " +
                    "WHERE ([AttribDoubleAttribID] = @Original_AttribDoubleAttribID)";
                // A deleted row can only be read in its Original version, which is why the key
                // parameter uses DataRowVersion.Original.
                dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_AttribDoubleAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribDoubleAttribID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertAttribIntAttribDataAdapter
        {
            // Insert and update only, matching InitIntAttributes, which never deletes rows.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribIntAttrib" + "] ([AttribIntAttribID], [ObjectID], [FreeAttribID], [Value]) " +
                    "VALUES (@AttribIntAttribID, @ObjectID, @FreeAttribID, @Value)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribIntAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribIntAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FreeAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "FreeAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribIntAttrib" + "] " +
                    "SET [Value] = @Value " +
                    "WHERE ([AttribIntAttribID] = @Original_AttribIntAttribID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.Int, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribIntAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribIntAttribID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertAttribGuidAttribDataAdapter
        {
            // Insert, update and delete. InitGuidAttributes removes duplicate rows, which the
            // DELETE then writes.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribGuidAttrib" + "] ([AttribGuidAttribID], [ObjectID], [FreeAttribID], [Value]) " +
                    "VALUES (@AttribGuidAttribID, @ObjectID, @FreeAttribID, @Value)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribGuidAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGuidAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FreeAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "FreeAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribGuidAttrib" + "] " +
                    "SET [Value] = @Value " +
                    "WHERE ([AttribGuidAttribID] = @Original_AttribGuidAttribID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribGuidAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGuidAttribID", DataRowVersion.Original, false, null, "", "", ""));

                // Erzeugt den DeleteCommand
                dataAdapter.DeleteCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.DeleteCommand.CommandType = CommandType.Text;
                dataAdapter.DeleteCommand.CommandText = "DELETE FROM [dbo].[" + "tabAttribGuidAttrib" + "] " +
                    "WHERE ([AttribGuidAttribID] = @Original_AttribGuidAttribID)";
                dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Original_AttribGuidAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribGuidAttribID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        private SqlDataAdapter InsertAttribStringAttribDataAdapter
        {
            // Insert and update only, matching InitStringAttributes, which never deletes rows.
            get
            {
                var dataAdapter = (SqlDataAdapter)CDbConnection.NewSqlDataAdapter();

                // Erzeugt den InsertCommand
                dataAdapter.InsertCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.InsertCommand.CommandType = CommandType.Text;
                dataAdapter.InsertCommand.CommandText = "INSERT INTO [dbo].[" + "tabAttribStringAttrib" + "] ([AttribStringAttribID], [ObjectID], [FreeAttribID], [Value]) " +
                    "VALUES (@AttribStringAttribID, @ObjectID, @FreeAttribID, @Value)";
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AttribStringAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribStringAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ObjectID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "ObjectID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FreeAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "FreeAttribID", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));

                // Erzeugt den UpdateCommand
                dataAdapter.UpdateCommand = (SqlCommand)CDbConnection.NewSqlCommand(Database);
                dataAdapter.UpdateCommand.CommandType = CommandType.Text;
                dataAdapter.UpdateCommand.CommandText = "UPDATE [dbo].[" + "tabAttribStringAttrib" + "] " +
                    "SET [Value] = @Value " +
                    "WHERE ([AttribStringAttribID] = @Original_AttribStringAttribID)";
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Value", SqlDbType.NVarChar, 0, ParameterDirection.Input, 0, 0, "Value", DataRowVersion.Current, false, null, "", "", ""));
                dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AttribStringAttribID", SqlDbType.UniqueIdentifier, 0, ParameterDirection.Input, 0, 0, "AttribStringAttribID", DataRowVersion.Original, false, null, "", "", ""));

                return dataAdapter;
            }
        }

        /// <summary>
        /// Writes every pending change in one transaction and returns the total number of rows
        /// affected. It returns 0 when nothing changed and -1 when the write failed and was rolled
        /// back. For example, one new element with its object, relation, general and material
        /// element rows plus two int values returns 6.
        /// </summary>
        protected int UpdateAll()
        {
            // Check for an active database Connection
            if (Database == null || DataSet == null)
            {
                // A null Database is reported with the same exception and parameter name as a null
                // DataSet.
                throw new ArgumentNullException("dataSet");
            }

            if (!DataSet.HasChanges())
            {
                return 0;
            }

            // GetChanges copies the table structure with only the changed rows, so the adapters
            // work on a copy. The original DataSet is accepted or rejected afterwards, depending
            // on the outcome.
            var changedDataSet = DataSet.GetChanges();

            var resultCount = 0;
            if (null != changedDataSet)
            {
                try
                {
                    // Both Connect and BeginTransaction sit inside the try block, so a failure in
                    // either is handled by the same rollback path.
                    Database.Connect();
                    Database.BeginTransaction();

                    // tabObject is written first, before the tables whose rows refer to an object
                    // through ObjectID. Each adapter property builds a new adapter here.
                    resultCount += InsertObjectDataAdapter.Update(changedDataSet.Tables["tabObject"]);
                    resultCount += InsertRelationDataAdapter.Update(changedDataSet.Tables["tabRelation"]);
                    resultCount += InsertAttribGeneralDataAdapter.Update(changedDataSet.Tables["tabAttribGeneral"]);
                    resultCount += InsertAttribMaterialElementDataAdapter.Update(changedDataSet.Tables["tabAttribMaterialElement"]);

                    // The flags guard tables that FillData never created, since indexing a missing
                    // table name gives null.
                    if (HasDoubleAttributes)
                    {
                        resultCount += InsertAttribDoubleAttribDataAdapter.Update(changedDataSet.Tables["tabAttribDoubleAttrib"]);
                    }
                    if (HasIntAttributes)
                    {
                        resultCount += InsertAttribIntAttribDataAdapter.Update(changedDataSet.Tables["tabAttribIntAttrib"]);
                    }
                    if (HasGuidAttributes)
                    {
                        resultCount += InsertAttribGuidAttribDataAdapter.Update(changedDataSet.Tables["tabAttribGuidAttrib"]);
                    }
                    if (HasStringAttributes)
                    {
                        resultCount += InsertAttribStringAttribDataAdapter.Update(changedDataSet.Tables["tabAttribStringAttrib"]);
                    }

                    // Commit runs only after all table updates have succeeded. Any single failure
                    // jumps to the catch block, so the writes succeed or fail together.
                    Database.Commit();
                    Database.Disconnect();
                    // Accepting changes on the original clears every pending state: Added and
                    // Modified rows become Unchanged and Deleted rows are removed. The next
                    // UpdateAll then does not resend them.
                    DataSet.AcceptChanges();
                }
                catch (Exception ex)
                {
                    Database.Abort();
                    Database.Disconnect();
                    // Discards every unsaved edit in the DataSet, not only the failed one. Added
                    // rows are removed and edited or deleted rows go back to how they were loaded.
                    // Wrappers that cached an added row keep a row that is no longer in its table.
                    DataSet.RejectChanges();

                    CDbTools.DelegateException(ex, "MaterialBaseMediator.UpdateAll(): Update Database failed!");
                    // -1 marks the failure, since the exception itself was passed to
                    // DelegateException instead of being rethrown.
                    resultCount = -1;
                }
            }
            return resultCount;
        }

        #endregion

        #endregion

        #region properties

        /// <summary>
        ///     col_smmand(Mand_ID)
        /// </summary>
        public Guid MandantID { get; private set; }

        /// <summary>
        ///     col_smmand(Mandname)
        /// </summary>
        public string MandantName { get; private set; }

        #endregion

		/// <summary>
		/// Represents one element, found by ObjectID, inside the mediator's DataSet. The general
		/// and relation rows are looked up on first use and cached. The Init*Attributes methods
		/// fill a caller's row array slot for slot with the attribute values that belong to this
		/// object.
		/// </summary>
		protected class ItemWrapper
		{
			#region private field

			/// <summary>
			/// Filled lazily by RowGeneral and RowMandant. DeleteItem and DeleteItemRows check
			/// these fields directly, so those properties must have been read before an item is
			/// deleted.
			/// </summary>
			protected DataRow rowGeneral;
			protected DataRow rowMandant;

			#endregion

            /// <summary>
            /// Gives access to the shared DataSet and to the AddRecord helpers.
            /// </summary>
            protected MaterialBaseMediator Mediator { get; private set; }

			/// <summary>
			///     Reference to ObjectID, just for faster access
			/// </summary>
            public Guid ObjectID { get; protected set; }

			#region Constructor

			/// <summary>
			/// Does not touch the DataSet; row lookups wait until a property is first read.
			/// </summary>
			public ItemWrapper(MaterialBaseMediator mediator, Guid objectID)
			{
				Mediator = mediator;
				ObjectID = objectID;
			}

			#endregion

			#region methods

			/// <summary>
			/// valueIDs, valueDefaults and valueRows are parallel arrays of equal length. Each int
			/// row of this object whose FreeAttribID appears in valueIDs is placed in the matching
			/// slot. The first row found wins; later duplicates are left in the table untouched,
			/// and slots the caller filled beforehand are kept. Returns the number of rows added by
			/// AddMissingIntAttributes.
			/// </summary>
			protected int InitIntAttributes(Guid[] valueIDs, int[] valueDefaults, DataRow[] valueRows, bool addMissing)
			{
				var changedItemCount = 0;

				var rows_Attrib = Mediator.DataSet.Tables["tabAttribIntAttrib"].Select("ObjectID = '" + ObjectID + "'");
				foreach (var row_Attrib in rows_Attrib)
				{
					// Array.IndexOf returns -1 for an attribute that is not in valueIDs, so rows
					// for other attributes are ignored.
					var index = Array.IndexOf(valueIDs, CDbTools.GetSafeGuid(row_Attrib["FreeAttribID"]));
					if (index >= 0 && null == valueRows[index])
					{
						valueRows[index] = row_Attrib;
					}
				}

				if (addMissing)
				{
					// Example: valueIDs {A, B, C} with stored rows for A and C. Slot 1 is empty,
					// so one row with valueDefaults[1] is added and the method returns 1.
					changedItemCount += AddMissingIntAttributes(valueIDs, valueDefaults, valueRows);
				}

				return changedItemCount;
			}

			/// <summary>
			/// Adds a row with the default value for each empty slot and stores the new row in that
			/// slot. Filled slots are skipped, so calling this twice adds nothing the second time.
			/// </summary>
			protected int AddMissingIntAttributes(Guid[] valueIDs, int[] valueDefaults, DataRow[] valueRows)
			{
				var changedItemCount = 0;

				for (var i = 0; i < valueIDs.Length; i++)
				{
					if (null == valueRows[i])
					{
						valueRows[i] = Mediator.AddRecord_Int(ObjectID, valueIDs[i], valueDefaults[i]);
						changedItemCount++;
					}
				}

				return changedItemCount;
			}

			/// <summary>
			/// Matches double rows to slots like InitIntAttributes, but deletes a row whose slot is
			/// already taken and counts it as a change. Example: two stored rows for A and none for
			/// B, with addMissing set. The second A row is deleted and B gets a default row, so the
			/// method returns 2.
			/// </summary>
			protected int InitDoubleAttributes(Guid[] valueIDs, double[] valueDefaults, DataRow[] valueRows, bool addMissing)
			{
				var changedItemCount = 0;

				var rows_Attrib = Mediator.DataSet.Tables["tabAttribDoubleAttrib"].Select("ObjectID = '" + ObjectID + "'");
				foreach (var row_Attrib in rows_Attrib)
				{
					var index = Array.IndexOf(valueIDs, CDbTools.GetSafeGuid(row_Attrib["FreeAttribID"]));
					if (index >= 0)
					{
						if (null == valueRows[index])
						{
							valueRows[index] = row_Attrib;
						}
						else
						{
							// The deletion is only marked in the DataSet. UpdateAll sends it
							// through the DeleteCommand of the double adapter.
							row_Attrib.Delete();
							changedItemCount++;
						}
					}
				}

				if (addMissing)
				{
					changedItemCount += AddMissingDoubleAttributes(valueIDs, valueDefaults, valueRows);
				}

				return changedItemCount;
			}

			/// <summary>
			/// Adds a default row for each slot that is still empty and returns the number added.
			/// </summary>
			protected int AddMissingDoubleAttributes(Guid[] valueIDs, double[] valueDefaults, DataRow[] valueRows)
			{
				var changedItemCount = 0;

				for (var i = 0; i < valueIDs.Length; i++)
				{
					if (null == valueRows[i])
					{
						valueRows[i] = Mediator.AddRecord_Double(ObjectID, valueIDs[i], valueDefaults[i]);
						changedItemCount++;
					}
				}

				return changedItemCount;
			}

			/// <summary>
			/// Same slot matching and duplicate removal as InitDoubleAttributes, applied to the
			/// Guid table, whose adapter has the DeleteCommand these deletions need.
			/// </summary>
			protected int InitGuidAttributes(Guid[] valueIDs, Guid[] valueDefaults, DataRow[] valueRows, bool addMissing)
			{
				var changedItemCount = 0;
				var rows_Attrib = Mediator.DataSet.Tables["tabAttribGuidAttrib"].Select("ObjectID = '" + ObjectID + "'");
				foreach (var row_Attrib in rows_Attrib)
				{
					var index = Array.IndexOf(valueIDs, CDbTools.GetSafeGuid(row_Attrib["FreeAttribID"]));
					if (index >= 0)
					{
						if (null == valueRows[index])
						{
							valueRows[index] = row_Attrib;
						}
						else
						{
							row_Attrib.Delete();
							changedItemCount++;
						}
					}
				}

				if (addMissing)
				{
					changedItemCount += AddMissingGuidAttributes(valueIDs, valueDefaults, valueRows);
				}

				return changedItemCount;
			}

			/// <summary>
			/// A default of Guid.Empty creates a row with no Value, because AddRecord_Guid skips
			/// empty GUIDs.
			/// </summary>
			protected int AddMissingGuidAttributes(Guid[] valueIDs, Guid[] valueDefaults, DataRow[] valueRows)
			{
				var changedItemCount = 0;

				for (var i = 0; i < valueIDs.Length; i++)
				{
					if (null == valueRows[i])
					{
						valueRows[i] = Mediator.AddRecord_Guid(ObjectID, valueIDs[i], valueDefaults[i]);
						changedItemCount++;
					}
				}

				return changedItemCount;
			}

			/// <summary>
			/// Same matching as InitIntAttributes: duplicates are ignored, not deleted, which fits
			/// the string adapter having no DeleteCommand.
			/// </summary>
			protected int InitStringAttributes(Guid[] valueIDs, string[] valueDefaults, DataRow[] valueRows, bool addMissing)
			{
				var changedItemCount = 0;

				var rows_Attrib = Mediator.DataSet.Tables["tabAttribStringAttrib"].Select("ObjectID = '" + ObjectID + "'");
				foreach (var row_Attrib in rows_Attrib)
				{
					var index = Array.IndexOf(valueIDs, CDbTools.GetSafeGuid(row_Attrib["FreeAttribID"]));
					if (index >= 0 && null == valueRows[index])
					{
						valueRows[index] = row_Attrib;
					}
				}

				if (addMissing)
				{
					changedItemCount += AddMissingStringAttributes(valueIDs, valueDefaults, valueRows);
				}

				return changedItemCount;
			}

			/// <summary>
			/// A null or empty default produces a row whose Value is null.
			/// </summary>
			protected int AddMissingStringAttributes(Guid[] valueIDs, string[] valueDefaults, DataRow[] valueRows)
			{
				var changedItemCount = 0;

				for (var i = 0; i < valueIDs.Length; i++)
				{
					if (null == valueRows[i])
					{
						valueRows[i] = Mediator.AddRecord_String(ObjectID, valueIDs[i], valueDefaults[i]);
						changedItemCount++;
					}
				}

				return changedItemCount;
			}

			#endregion

			#region properties

			/// <summary>
			/// Finds this object's general row on first access and caches it. Anything other than
			/// exactly one matching row, including none, throws InvalidOperationException. Because
			/// of the cache, a row added to the table later is never looked up again.
			/// </summary>
			private DataRow RowGeneral
			{
				get
				{
					if (null == rowGeneral)
					{
						var rows_General = Mediator.DataSet.Tables["tabAttribGeneral"].Select("ObjectID = '" + ObjectID + "'");
						if (1 == rows_General.Length)
						{
							rowGeneral = rows_General[0];
						}
						else
						{
							throw new System.InvalidOperationException("Item Name exist yet!");
						}
					}
					return rowGeneral;
				}
			}

			/// <summary>
			/// Every property below reads and writes the cached general row, so the first use of
			/// any of them can throw if the row is missing or duplicated.
			/// </summary>
			public string Name
			{
				get
				{
					return CDbTools.GetSafeStringEmpty(RowGeneral["Name"]);
				}
                set
				{
					// Null and "" both clear the column to DBNull, and only when it held a value,
					// so clearing an empty name raises no event.
					if (string.IsNullOrEmpty(value))
					{
						if (!CDbTools.IsNull(RowGeneral["Name"]))
						{
							RowGeneral["Name"] = DBNull.Value;
							Mediator.RaiseDataSourceChangedEvent(Mediator, ObjectID, "tabAttribGeneral", "Name");
						}
					}
					else
					{
						// Comparing the new string with the stored object is false when the column
						// is DBNull, so a first name is always written. The change event is raised
						// only when the value actually changes.
						if (!value.Equals(RowGeneral["Name"]))
						{
							RowGeneral["Name"] = value;
							Mediator.RaiseDataSourceChangedEvent(Mediator, ObjectID, "tabAttribGeneral", "Name");
						}
					}
				}
			}

			/// <summary>
			/// Guid.Empty stands for NULL in both directions. Unlike Name and Description, this
			/// setter raises no change event.
			/// </summary>
			public Guid AppID
			{
				get
				{
					return CDbTools.GetSafeGuid(RowGeneral["AppID"]);
				}
                set
				{
					if (value == Guid.Empty)
					{
						if (!CDbTools.IsNull(RowGeneral["AppID"]))
						{
							RowGeneral["AppID"] = DBNull.Value;
						}
					}
					else
					{
						if (!value.Equals(RowGeneral["AppID"]))
						{
							RowGeneral["AppID"] = value;
						}
					}
				}
			}

			/// <summary>
			/// Same NULL-for-Guid.Empty handling as AppID, also without a change event.
			/// </summary>
			public Guid UserID
			{
				get
				{
					return CDbTools.GetSafeGuid(RowGeneral["UserID"]);
				}
                set
				{
					if (value == Guid.Empty)
					{
						if (!CDbTools.IsNull(RowGeneral["UserID"]))
						{
							RowGeneral["UserID"] = DBNull.Value;
						}
					}
					else
					{
						if (!value.Equals(RowGeneral["UserID"]))
						{
							RowGeneral["UserID"] = value;
						}
					}
				}
			}

			/// <summary>
			/// Same rules as Name: empty clears the column to DBNull, and only a real change raises
			/// the event.
			/// </summary>
			public string Description
			{
				get
				{
					return CDbTools.GetSafeStringEmpty(RowGeneral["Description"]);
				}
                set
				{
					if (string.IsNullOrEmpty(value))
					{
						if (!CDbTools.IsNull(RowGeneral["Description"]))
						{
							RowGeneral["Description"] = DBNull.Value;
							Mediator.RaiseDataSourceChangedEvent(Mediator, ObjectID, "tabAttribGeneral", "Description");
						}
					}
					else
					{
						if (!value.Equals(RowGeneral["Description"]))
						{
							RowGeneral["Description"] = value;
							Mediator.RaiseDataSourceChangedEvent(Mediator, ObjectID, "tabAttribGeneral", "Description");
						}
					}
				}
			}

            /// <summary>
            /// Goes false once DeleteItem has soft-deleted an already saved item. Only UpdateAll
            /// writes that to the database.
            /// </summary>
            internal bool IsObjectValid
            {
				get
                {
                    return CDbTools.GetSafeBoolean(RowGeneral["IsObjectValid"]);
                }
            }

            /// <summary>
            /// True only while the general row is marked Deleted in the DataSet, which the
            /// DeleteItemRows path does to the row.
            /// </summary>
            internal bool IsObjectDeleted
			{
				get
				{
				    return RowGeneral.RowState == DataRowState.Deleted;
				}
			}

			#region Mandant

			/// <summary>
			/// Finds the relation whose RelationObjectID is this object, without checking
			/// RelationName, and caches it. It needs exactly one such row, which holds when
			/// tabRelation was loaded with the 'Mandant-Object' filter or filled by
			/// AddRecord_CADMandant.
			/// </summary>
			private DataRow RowMandant
			{
				get
				{
					if (null == rowMandant)
					{
						var rows_Relation = Mediator.DataSet.Tables["tabRelation"].Select("RelationObjectID = '" + ObjectID + "'");
						if (1 == rows_Relation.Length)
						{
							rowMandant = rows_Relation[0];
						}
						else
						{
							throw new System.InvalidOperationException("Item Mandant exist yet!");
						}
					}
					return rowMandant;
				}
			}

			/// <summary>
			/// Reads and moves the mandant by changing the relation's ObjectID. The relation
			/// adapter's UpdateCommand saves the change for rows that are already stored.
			/// </summary>
			public Guid MandantID
			{
				get
				{
					return CDbTools.GetSafeGuid(RowMandant["ObjectID"]);
				}
                set
				{
					// An item must always belong to a mandant, so Guid.Empty is rejected instead
					// of being stored as NULL.
					if (value.Equals(Guid.Empty))
					{
						throw new ArgumentNullException();
					}
				    if (!value.Equals(RowMandant["ObjectID"]))
				    {
				        RowMandant["ObjectID"] = value;
				    }
				}
			}

			#endregion

            #endregion

			/// <summary>
			///     delete item mit general und mandant
			/// </summary>
			/// <returns>true: when the rows can be removed, otherwise the item is marked as deleted</returns>
			public bool DeleteItem()
			{
				// The check uses the field, not the property, so RowGeneral must already have been
				// read on this wrapper, or the call throws.
				if (null == rowGeneral)
				{
					throw new System.InvalidOperationException();
				}

				// A row that is already stored is only marked invalid and kept, and UpdateAll
				// writes the flag through the general UPDATE. A row that was never saved goes to
				// DeleteItemRows and is removed from the DataSet completely.
				if ((null != rowGeneral) && (RowGeneral.RowState != DataRowState.Added))
				{
					RowGeneral["IsObjectValid"] = false;
					return false;
				}
				else
				{
					DeleteItemRows();
					return true;
				}
			}

			/// <summary>
			/// Deletes this object's rows in tabObject, tabAttribMaterialElement, tabAttribGeneral
			/// and tabRelation. It does not touch attribute rows; the method is virtual, so a
			/// subclass can override it. Both cached rows must already be loaded. Called from
			/// DeleteItem only for Added rows, where Delete drops them instead of marking them, so
			/// UpdateAll has nothing to send for them.
			/// </summary>
			protected virtual void DeleteItemRows()
			{
				// source
				if ((null == rowGeneral) || (null == rowMandant))
				{
					throw new System.InvalidOperationException();
				}

                var rowsObject = Mediator.DataSet.Tables["tabObject"].Select("ObjectID = '" + ObjectID + "'");

				// Exactly one object row must match; otherwise the method throws before anything
				// has been deleted.
				if (1 == rowsObject.Length)
				{
					rowsObject[0].Delete();
				}
				else
				{
					throw new System.InvalidOperationException("object exist yet!");
				}

                var rowsMaterialElement = Mediator.DataSet.Tables["tabAttribMaterialElement"].Select("ObjectID = '" + ObjectID + "'");

                // This check runs after the object row has already been deleted, so a throw here
                // leaves that deletion in place.
                if (1 == rowsMaterialElement.Length)
                {
                    rowsMaterialElement[0].Delete();
                }
                else
                {
                    throw new System.InvalidOperationException("MaterialElement exist yet!");
                }

				// The cached rows are deleted last, after both lookups have succeeded.
				rowGeneral.Delete();
				rowMandant.Delete();
			}
		}
	}
}
