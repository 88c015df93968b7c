/*
 * Keeps the in-memory catalog of export definitions for one mandant and writes it back to the
 * database. A mediator built with Data_export loads the top-level records, those with an empty
 * ParentID, and gives each one a CommConnectionMediator. It then builds a second
 * DataExportMediator with File_export that holds the child records, those with a ParentID. Records
 * are created or duplicated through AddNewValue and AddNewCopiedValue, and edited through the
 * per-object Get/Set accessors. SaveObjects, SaveRelations and SaveMandantRelations persist them
 * and reach the child through GetFileExportMediator, so they need the Data_export instance, since
 * a File_export one has no child mediator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Both mediator kinds use TablesEx, keyed by ObjectID, and DeleteObjects from the base class.
    /// Only the Data_export kind also fills m_Connections and owns a child mediator.
    /// </summary>
    public class DataExportMediator : BaseObjectMediatorForMandant
    { 
        /// <summary>
        /// One CommConnectionMediator per record, keyed by the record's ObjectID. It is created
        /// only when ex_type is Data_export, and AddValue and RemoveValue keep it in step with
        /// TablesEx.
        /// </summary>
        private Dictionary<System.Guid, CommConnectionMediator> m_Connections;
        private DataExport_Type deType;
        /// <summary>
        /// Data_export or File_export. It selects the loading, copying, connection, saving and
        /// sorting branches throughout the class.
        /// </summary>
        private System.Guid exType;
        /// <summary>
        /// Child mediator holding the File_export records. It is set only on a Data_export instance
        /// and stays null on the child itself.
        /// </summary>
        private DataExportMediator m_FileExportMediator;

        /// <summary>
        /// Selects the parent kind of mediator. It is passed as ex_type and written into each
        /// loaded record's Typ.
        /// </summary>
        public static Guid Data_export = new Guid("B52F203D-CA70-4389-87EF-F59DFAB7001D");
        /// <summary>
        /// Selects the child kind. Given this value, the constructor keeps only records that have a
        /// ParentID.
        /// </summary>
        public static Guid File_export = new Guid("BAD4916B-924D-4bfc-959B-4E77476573E2");

        /// <summary>
        /// Setting the flag on the parent also sets it on the child mediator first, so both
        /// catalogs change together. The getter reports only this instance's base value.
        /// </summary>
        public override bool IsImmutable
        {
            get { return base.IsImmutable; }
            set
            {
                if (m_FileExportMediator != null)
                {
                    m_FileExportMediator.IsImmutable = value;
                }
                base.IsImmutable = value;
            }
        }

        /// <summary>
        /// Returns the ex_type chosen at construction, which the Data_export and File_export
        /// branches below test.
        /// </summary>
        public Guid GetExportType()
        {
            return exType;
        }
        public DataExport_Type GetDataExportType()
        {
            return deType;
        }
        /// <summary>
        /// Loads every record of the given type and mandant from the view, then keeps the subset
        /// that fits ex_type. Example: a view holding A (no parent) and B (parent A) gives the
        /// Data_export mediator only A and its File_export child only B. Construction nests exactly
        /// one level: the parent builds a File_export child, and the child fails the Data_export
        /// test and builds none.
        /// </summary>
        public DataExportMediator(CDatabase Database, DataExport_Type de_type, Guid mandantID, Guid ex_type)
            : base(Database, ex_type, mandantID)
        {
            CDataExportSet set = m_Database.GetViewDataExportSet(de_type, mandantID, ex_type);

            // The connection dictionary must exist before the loop below, because AddValue adds to
            // it whenever the mediator is Data_export.
            if (ex_type == Data_export)
                m_Connections = new Dictionary<Guid, CommConnectionMediator>(set.Count);

            // Sized from the full view count, an upper bound, since the filter below can drop
            // records.
            InitDictionaries(set.Count);
            deType = de_type;
            exType = ex_type;
            for (int i = 0; i < set.Count; i++)
            {
                CDataExport _dataExport = set[i];
                // && binds tighter than ||, so this reads as (no parent and Data_export) or (has
                // parent and File_export).
                if ((_dataExport.ParentID == System.Guid.Empty) && (ex_type == Data_export) ||
                    (_dataExport.ParentID != System.Guid.Empty) && (ex_type == File_export))
                {
                    // Stamps each kept record with the kind of mediator it was loaded into.
                    _dataExport.Typ = ex_type;
                    AddValue(_dataExport);
                }
            }

            // Created after this instance's own records are loaded. The child reads the same view
            // again and keeps the parented records.
            if (ex_type == Data_export)
                m_FileExportMediator = new DataExportMediator(Database, de_type, mandantID, File_export);
        }

        /// <summary>
        /// Creates a blank record with a fresh Guid and a numbered name. For example, name Export
        /// with FindNewNameNr returning 3 yields Export 3. IsNewTable makes the next SaveObjects
        /// write the record's CObject row. User and app come from the current session, and the
        /// mandant comes from this mediator.
        /// </summary>
        public override ICatalogItem AddNewValue(string name, int type)
        {
            CDataExport dataExport = new CDataExport(m_Database, Guid.NewGuid());
            dataExport.Name = name + " " + FindNewNameNr(name).ToString();
            dataExport.Description = "";
            dataExport.IsNewTable = true;
            // Type holds the caller's type value, while Typ takes the mediator's own Type. These
            // are two separate fields.
            dataExport.Type = type;
            dataExport.Typ = Type;
            dataExport.UserID = m_Database.Session.CurrentUser.ObjectID;
            dataExport.AppID = m_Database.Session.CurrentAppID;
            dataExport.MandantID = MandantID;
            // Adds the record to TablesEx. On a Data_export mediator, it also creates the record's
            // empty connection mediator.
            AddValue(dataExport);
            return dataExport;
        }


        /// <summary>
        /// Duplicates an existing record under a new Guid and a name from SetNextNameNr. It copies
        /// scalar settings according to the mediator kind, then the attribute row tables for
        /// recalculated NC file exports, and finally the communication connections for data
        /// exports. Anything other than a CDataExport is rejected with NotSupportedException before
        /// any change is made.
        /// </summary>
        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            if (!(tableEx is CDataExport))
                throw new System.NotSupportedException("Not supported object!");

            CDataExport orig_TableEx = (CDataExport)tableEx;
            CDataExport dataExport = new CDataExport(m_Database, System.Guid.NewGuid());
            dataExport.Name = SetNextNameNr(orig_TableEx.Name);
            dataExport.Description = orig_TableEx.Description;
            dataExport.IsNewTable = true;
            // A data export copies only its type and encoding. A file export instead copies its
            // file settings from the original's AttribFileExport.
            if (GetExportType() == Data_export)
            {
                dataExport.Type = orig_TableEx.Type;
                dataExport.Encoding = orig_TableEx.Encoding;
            }
            else
            {
                dataExport.FileType = orig_TableEx.AttribFileExport.FileType;
                dataExport.Path = orig_TableEx.AttribFileExport.Path;
                dataExport.Subfolder = orig_TableEx.AttribFileExport.Subfolder;
                dataExport.Pattern = orig_TableEx.AttribFileExport.Pattern;
                dataExport.FileDelete = orig_TableEx.AttribFileExport.FileDelete;
                // Each file type copies only its extra fields. NC copies DriverType and NCOrigin
                // only when NCNewCalculation is set, and NCContractTitle only when NCOrigin is
                // also 1. UNI copies PageNumber. An unlisted type throws before AddValue, so no
                // half-built record enters the catalog.
                switch ((FileExport_Type)dataExport.FileType)
                {
                    case FileExport_Type.Plan:
                    case FileExport_Type.Mecoon:
                    case FileExport_Type.BVBS:
                        break;
                    case FileExport_Type.NC:
                        dataExport.NCNewCalculation = orig_TableEx.AttribFileExport.NCNewCalculation;
                        if (dataExport.NCNewCalculation)
                        {
                            dataExport.DriverType = orig_TableEx.AttribFileExport.DriverType;
                            dataExport.NCOrigin = orig_TableEx.AttribFileExport.NCOrigin;
                            if (dataExport.NCOrigin == 1)
                                dataExport.NCContractTitle = orig_TableEx.AttribFileExport.NCContractTitle;
                        }
                        break;
                    case FileExport_Type.UNI:
                        dataExport.PageNumber = orig_TableEx.AttribFileExport.PageNumber;
                        break;
                    default:
                        throw new InvalidEnumArgumentException("New type of file export?");
                }
            }
            // Ownership fields come from the current session and this mediator's mandant, not from
            // the original record.
            dataExport.UserID = m_Database.Session.CurrentUser.ObjectID;
            dataExport.AppID = m_Database.Session.CurrentAppID;
            dataExport.MandantID = MandantID;

            // The row-table copies run only for File_export records with NCNewCalculation set. The
            // first four groups apply to every such record, and the rest only when NCOrigin is 1,
            // the same condition used for NCContractTitle above.
            if ((GetExportType() == File_export) && (dataExport.AttribFileExport.NCNewCalculation))
            {
                CopyGeometryMirroringAttributes(dataExport, orig_TableEx);
                CopyReinforcementSortingAttributes(dataExport, orig_TableEx);
                CopyReinforcementBundlingAttributes(dataExport, orig_TableEx);
                CopyGirderSortingAttributes(dataExport, orig_TableEx);
                if (dataExport.NCOrigin == 1)
                {
                    CopyElementGeometryAttributes(dataExport, orig_TableEx);
                    CopyLineAttributes(dataExport, orig_TableEx);
                    CopyWallPanelAttributes(dataExport, orig_TableEx);
                    CopyFixturesAttributes(dataExport, orig_TableEx);
                    CopyElementDataGeneralAttributes(dataExport, orig_TableEx);
                    CopyProductCodesAttributes(dataExport, orig_TableEx);
                    CopyReinforcementAttributes(dataExport, orig_TableEx);
                    CopyLatticeGirdersAttributes(dataExport, orig_TableEx);
                    CopyReinforcementFilterAttributes(dataExport, orig_TableEx);
                    CopyReinforcementSpacerAttributes(dataExport, orig_TableEx);
                    CopyReinforcementSystemAttributes(dataExport, orig_TableEx);
                }
            }

            // Must precede the connection copy below, because AddValue creates the new record's
            // CommConnectionMediator.
            AddValue(dataExport);

            if (GetExportType() == Data_export)
            {
                // For each connection of the original, registers the same CommunicationAppID on
                // the new record and copies that connection's attribute object across, pairing the
                // two by CommunicationAppID.
                var origConnect = GetConnection(tableEx.ObjectID);
                var newConnect = GetConnection(dataExport.AttribDataExport.ObjectID);
                foreach (var item in origConnect.Dictionary.Values)
                {
                    newConnect.AddNewValue(dataExport.AttribDataExport.ObjectID, item.CommunicationAppID);
                    newConnect.SetAttribCommConnection(item.CommunicationAppID,
                        origConnect.GetAttribCommConnection(item.CommunicationAppID));
                }
            }
            return dataExport;
        }
        /// <summary>
        /// Copies the listed columns row by row, by index, from the original's mirroring table into
        /// the new record's table. The new table must already hold at least as many rows as the
        /// original, in the same order; a shorter table makes Rows[i] throw
        /// IndexOutOfRangeException. Columns not named by GetCopyObjectsAttribute keep the values
        /// the new record already has.
        /// </summary>
        public void CopyGeometryMirroringAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportGeometryMirroringSet.DataSet.Tables[dataExport.AttribFileExportGeometryMirroringSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportGeometryMirroringSet.DataSet.Tables[tableEx.AttribFileExportGeometryMirroringSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportGeometryMirroring.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportGeometryMirroringSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];
            return;
        }
        /// <summary>
        /// Copies three tables with the same index-aligned scheme: the additional parameters, then
        /// the main sorting rows, then the type sorting rows. The main and type tables share the
        /// CAttribFileExportSorting column list, so AttribToCopy is deliberately not reloaded
        /// before the third loop.
        /// </summary>
        public void CopyReinforcementSortingAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportSortingAdditionalParametersSet_Reinf.DataSet.Tables[dataExport.AttribFileExportSortingAdditionalParametersSet_Reinf.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportSortingAdditionalParametersSet_Reinf.DataSet.Tables[tableEx.AttribFileExportSortingAdditionalParametersSet_Reinf.TableName];
            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportSortingAdditionalParameters.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportSortingAdditionalParametersSet_Reinf.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            thisSet = dataExport.AttribFileExportSortingSet_ReinfMain.DataSet.Tables[dataExport.AttribFileExportSortingSet_ReinfMain.TableName];
            origSet = tableEx.AttribFileExportSortingSet_ReinfMain.DataSet.Tables[tableEx.AttribFileExportSortingSet_ReinfMain.TableName];
            AttribToCopy = CAttribFileExportSorting.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportSortingSet_ReinfMain.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            thisSet = dataExport.AttribFileExportSortingSet_ReinfType.DataSet.Tables[dataExport.AttribFileExportSortingSet_ReinfType.TableName];
            origSet = tableEx.AttribFileExportSortingSet_ReinfType.DataSet.Tables[tableEx.AttribFileExportSortingSet_ReinfType.TableName];

            for (int i = 0; i < tableEx.AttribFileExportSortingSet_ReinfType.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Copies the bundling rows and then the placement rows, each with its own column list.
        /// Each loop needs the target table to have at least the original's row count.
        /// </summary>
        public void CopyReinforcementBundlingAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportReinforcementBundlingSet.DataSet.Tables[dataExport.AttribFileExportReinforcementBundlingSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportReinforcementBundlingSet.DataSet.Tables[tableEx.AttribFileExportReinforcementBundlingSet.TableName];
            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportReinforcementBundling.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementBundlingSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            thisSet = dataExport.AttribFileExportReinforcementPlacementSet.DataSet.Tables[dataExport.AttribFileExportReinforcementPlacementSet.TableName];
            origSet = tableEx.AttribFileExportReinforcementPlacementSet.DataSet.Tables[tableEx.AttribFileExportReinforcementPlacementSet.TableName];
            AttribToCopy = CAttribFileExportReinforcementPlacement.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementPlacementSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Girder counterpart of CopyReinforcementSortingAttributes: additional parameters, main
        /// sorting and type sorting, with the last two sharing one column list.
        /// </summary>
        public void CopyGirderSortingAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportSortingAdditionalParametersSet_Gird.DataSet.Tables[dataExport.AttribFileExportSortingAdditionalParametersSet_Gird.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportSortingAdditionalParametersSet_Gird.DataSet.Tables[tableEx.AttribFileExportSortingAdditionalParametersSet_Gird.TableName];
            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportSortingAdditionalParameters.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportSortingAdditionalParametersSet_Gird.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            thisSet = dataExport.AttribFileExportSortingSet_GirdMain.DataSet.Tables[dataExport.AttribFileExportSortingSet_GirdMain.TableName];
            origSet = tableEx.AttribFileExportSortingSet_GirdMain.DataSet.Tables[tableEx.AttribFileExportSortingSet_GirdMain.TableName];
            AttribToCopy = CAttribFileExportSorting.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportSortingSet_GirdMain.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            thisSet = dataExport.AttribFileExportSortingSet_GirdType.DataSet.Tables[dataExport.AttribFileExportSortingSet_GirdType.TableName];
            origSet = tableEx.AttribFileExportSortingSet_GirdType.DataSet.Tables[tableEx.AttribFileExportSortingSet_GirdType.TableName];

            for (int i = 0; i < tableEx.AttribFileExportSortingSet_GirdType.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Index-aligned copy of the element geometry rows. The loop is bounded by the original's
        /// count, so the new table needs at least that many rows.
        /// </summary>
        public void CopyElementGeometryAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportElementGeometrySet.DataSet.Tables[dataExport.AttribFileExportElementGeometrySet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportElementGeometrySet.DataSet.Tables[tableEx.AttribFileExportElementGeometrySet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportElementGeometry.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportElementGeometrySet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same row-by-row column copy for the line attribute table. Rows are matched only by
        /// position, not by any key.
        /// </summary>
        public void CopyLineAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportLineAttributesSet.DataSet.Tables[dataExport.AttribFileExportLineAttributesSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportLineAttributesSet.DataSet.Tables[tableEx.AttribFileExportLineAttributesSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportLineAttributes.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportLineAttributesSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];


            return;
        }
        /// <summary>
        /// Same index-aligned copy for the wall panel rows.
        /// </summary>
        public void CopyWallPanelAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportWallPanelSet.DataSet.Tables[dataExport.AttribFileExportWallPanelSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportWallPanelSet.DataSet.Tables[tableEx.AttribFileExportWallPanelSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportWallPanel.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportWallPanelSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the fixtures rows. SaveObjects later passes this set to
        /// SetFixtureAttributes before writing it.
        /// </summary>
        public void CopyFixturesAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportFixturesSet.DataSet.Tables[dataExport.AttribFileExportFixturesSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportFixturesSet.DataSet.Tables[tableEx.AttribFileExportFixturesSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportFixtures.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportFixturesSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the general element data rows.
        /// </summary>
        public void CopyElementDataGeneralAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportElementDataGeneralSet.DataSet.Tables[dataExport.AttribFileExportElementDataGeneralSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportElementDataGeneralSet.DataSet.Tables[tableEx.AttribFileExportElementDataGeneralSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportElementDataGeneral.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportElementDataGeneralSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Unlike the other copy methods, this one does not write into existing rows by index. For
        /// each original row it builds a new CAttribFileExportProductCodes bound to the new
        /// record's ObjectID, fills it, and passes it to InsertUpdateDataRow, so it does not depend
        /// on the new set's row count. Only ElementType, ProductCode and LeafLayer are carried
        /// over.
        /// </summary>
        public void CopyProductCodesAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            CAttribFileExportProductCodesSet originSet = tableEx.AttribFileExportProductCodesSet;

            for (int i = 0; i < originSet.Count; ++i)
            {
                CAttribFileExportProductCodes source = originSet[i];
                CAttribFileExportProductCodes element = new CAttribFileExportProductCodes(m_Database, dataExport.ObjectID);

                element.ElementType = source.ElementType;
                element.ProductCode = source.ProductCode;
                element.LeafLayer = source.LeafLayer;

                dataExport.AttribFileExportProductCodesSet.InsertUpdateDataRow(element);
                
            }

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the reinforcement rows.
        /// </summary>
        public void CopyReinforcementAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportReinforcementSet.DataSet.Tables[dataExport.AttribFileExportReinforcementSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportReinforcementSet.DataSet.Tables[tableEx.AttribFileExportReinforcementSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportReinforcement.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the lattice girder rows.
        /// </summary>
        public void CopyLatticeGirdersAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportLatticeGirdersSet.DataSet.Tables[dataExport.AttribFileExportLatticeGirdersSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportLatticeGirdersSet.DataSet.Tables[tableEx.AttribFileExportLatticeGirdersSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportLatticeGirders.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportLatticeGirdersSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the reinforcement filter rows.
        /// </summary>
        public void CopyReinforcementFilterAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportReinforcementFilterSet.DataSet.Tables[dataExport.AttribFileExportReinforcementFilterSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportReinforcementFilterSet.DataSet.Tables[tableEx.AttribFileExportReinforcementFilterSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportReinforcementFilter.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementFilterSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the reinforcement spacer rows.
        /// </summary>
        public void CopyReinforcementSpacerAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportReinforcementSpacerSet.DataSet.Tables[dataExport.AttribFileExportReinforcementSpacerSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportReinforcementSpacerSet.DataSet.Tables[tableEx.AttribFileExportReinforcementSpacerSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportReinforcementSpacer.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementSpacerSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }
        /// <summary>
        /// Same index-aligned copy for the reinforcement system rows, the last group
        /// AddNewCopiedValue copies when NCOrigin is 1.
        /// </summary>
        public void CopyReinforcementSystemAttributes(CDataExport dataExport, CDbTableEx tableEx)
        {
            System.Data.DataTable thisSet = dataExport.AttribFileExportReinforcementSystemSet.DataSet.Tables[dataExport.AttribFileExportReinforcementSystemSet.TableName];
            System.Data.DataTable origSet = tableEx.AttribFileExportReinforcementSystemSet.DataSet.Tables[tableEx.AttribFileExportReinforcementSystemSet.TableName];

            string[] AttribToCopy;
            AttribToCopy = CAttribFileExportReinforcementSystem.GetCopyObjectsAttribute();

            for (int i = 0; i < tableEx.AttribFileExportReinforcementSystemSet.Count; ++i)
                foreach (string attrib in AttribToCopy)
                    thisSet.Rows[i][attrib] = origSet.Rows[i][attrib];

            return;
        }

        /// <summary>
        /// Removes the record and, on a Data_export mediator, its connection mediator.
        /// Dictionary.Remove returns false for an unknown key, so removing a missing ID changes
        /// nothing in either dictionary.
        /// </summary>
        public override void RemoveValue(System.Guid objectID)
        {
            TablesEx.Remove(objectID);
            if (GetExportType() == Data_export)
                m_Connections.Remove(objectID);
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate ObjectID, so each record must
        /// arrive with a unique key. AddNewValue and AddNewCopiedValue ensure this with
        /// Guid.NewGuid.
        /// </summary>
        private void AddValue(CDataExport tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, (CDbTableEx)tableEx);
            if (GetExportType() == Data_export)
                m_Connections.Add(tableEx.ObjectID, new CommConnectionMediator(m_Database, tableEx.ObjectID));
        }
        /// <summary>
        /// Every export record gets the same icon, whatever TypeID is passed.
        /// </summary>
        public override string GetIconID(Guid TypeID)
        {
            return "IconDataExport";
        }

        /// <summary>
        /// Each Get accessor below looks the record up by ObjectID and returns the named attribute
        /// object, or null when this mediator does not hold the ID. Each Set accessor replaces that
        /// object on the record and does nothing for an unknown ID. A child record's ID asked of
        /// the parent mediator therefore returns null.
        /// </summary>
        public override CAttribDataExport GetAttribDataExport(Guid objectID)
        {
            CDbTableEx obj = null;
            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribDataExport;
            return null;
        }
        public override void SetAttribDataExport(Guid objectID, CAttribDataExport dataExport)
        {
            CDbTableEx obj = null;
            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribDataExport = dataExport;
        }

        /// <summary>
        /// Child records live in the File_export mediator, so only that instance finds their IDs in
        /// TablesEx.
        /// </summary>
        public override CAttribFileExport GetAttribFileExport(Guid objectID)
        {
            CDbTableEx obj = null;
            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExport;
            return null;
        }
        public override void SetAttribFileExport(Guid objectID, CAttribFileExport fileExport)
        {
            CDbTableEx obj = null;
            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExport = fileExport;
        }

        /// <summary>
        /// Returns the mirroring set that CopyGeometryMirroringAttributes fills and SaveObjects
        /// writes for NC exports.
        /// </summary>
        public override CAttribFileExportGeometryMirroringSet GetAttribFileExportGeometryMirroringSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportGeometryMirroringSet;
            return null;
        }
        public override void SetAttribFileExportGeometryMirroringSet(Guid objectID, CAttribFileExportGeometryMirroringSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportGeometryMirroringSet = attribSet;
        }

        /// <summary>
        /// Picks one of four sorting sets from two flags. isGird equal to Girder selects the girder
        /// sets, and any other value selects the reinforcement sets. isType equal to Type selects
        /// the type set, and any other value selects the main set. Example: isGird Girder and
        /// isType not Type returns AttribFileExportSortingSet_GirdMain.
        /// </summary>
        public override CAttribFileExportSortingSet GetAttribFileExportSortingSet(Guid objectID, int isType, int isGird)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                if (isGird == (int)FileExport_Sorting.Girder)
                {
                    if (isType == (int)FileExport_Sorting.Type)
                        return obj.AttribFileExportSortingSet_GirdType;
                    else
                        return obj.AttribFileExportSortingSet_GirdMain;
                }
                else
                {
                    if (isType == (int)FileExport_Sorting.Type)
                        return obj.AttribFileExportSortingSet_ReinfType;
                    else
                        return obj.AttribFileExportSortingSet_ReinfMain;
                }
            }
            return null;
        }

        /// <summary>
        /// Routes the set by the ReinfOrGird and MainOrType values of its first row, with the same
        /// fallbacks as the getter. It reads attribSet[0], so the set needs a first row; later rows
        /// are not checked.
        /// </summary>
        public override void SetAttribFileExportSortingSet(Guid objectID, CAttribFileExportSortingSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                if (attribSet[0].ReinfOrGird == (int)FileExport_Sorting.Girder)
                {
                    if (attribSet[0].MainOrType == (int)FileExport_Sorting.Type)
                        obj.AttribFileExportSortingSet_GirdType = attribSet;
                    else
                        obj.AttribFileExportSortingSet_GirdMain = attribSet;
                }
                else
                {
                    if (attribSet[0].MainOrType == (int)FileExport_Sorting.Type)
                        obj.AttribFileExportSortingSet_ReinfType = attribSet;
                    else
                        obj.AttribFileExportSortingSet_ReinfMain = attribSet;
                }
            }
        }

        /// <summary>
        /// The girder flag chooses between the two additional-parameter sets. Any other value
        /// returns the reinforcement set.
        /// </summary>
        public override CAttribFileExportSortingAdditionalParametersSet GetAttribFileExportSortingAdditionalParametersSet(Guid objectID, int isGird)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                if (isGird == (int)FileExport_Sorting.Girder)
                    return obj.AttribFileExportSortingAdditionalParametersSet_Gird;
                else
                    return obj.AttribFileExportSortingAdditionalParametersSet_Reinf;
            }
            return null;
        }

        /// <summary>
        /// Routed only by the first row's ReinfOrGird, so the set needs at least one row.
        /// </summary>
        public override void SetAttribFileExportSortingAdditionalParametersSet(Guid objectID, CAttribFileExportSortingAdditionalParametersSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                if (attribSet[0].ReinfOrGird == (int)FileExport_Sorting.Girder)
                    obj.AttribFileExportSortingAdditionalParametersSet_Gird = attribSet;
                else
                    obj.AttribFileExportSortingAdditionalParametersSet_Reinf = attribSet;
            }
        }
        /// <summary>
        /// Bundling and placement are kept as two separate sets, although
        /// CopyReinforcementBundlingAttributes copies both in one call.
        /// </summary>
        public override CAttribFileExportReinforcementBundlingSet GetAttribFileExportReinforcementBundlingSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportReinforcementBundlingSet;
            }
            return null;
        }
        public override void SetAttribFileExportReinforcementBundlingSet(Guid objectID, CAttribFileExportReinforcementBundlingSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportReinforcementBundlingSet = attribSet;
            }
        }

        public override CAttribFileExportReinforcementPlacementSet GetAttribFileExportReinforcementPlacementSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportReinforcementPlacementSet;
            }
            return null;
        }
        public override void SetAttribFileExportReinforcementPlacementSet(Guid objectID, CAttribFileExportReinforcementPlacementSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportReinforcementPlacementSet = attribSet;
            }
        }

        public override CAttribFileExportReinforcementFilterSet GetAttribFileExportReinforcementFilterSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportReinforcementFilterSet;
            }
            return null;
        }
        public override void SetAttribFileExportReinforcementFilterSet(Guid objectID, CAttribFileExportReinforcementFilterSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportReinforcementFilterSet = attribSet;
            }
        }
        public override CAttribFileExportReinforcementSpacerSet GetAttribFileExportReinforcementSpacerSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportReinforcementSpacerSet;
            }
            return null;
        }
        public override void SetAttribFileExportReinforcementSpacerSet(Guid objectID, CAttribFileExportReinforcementSpacerSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportReinforcementSpacerSet = attribSet;
            }
        }
        public override CAttribFileExportReinforcementSystemSet GetAttribFileExportReinforcementSystemSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportReinforcementSystemSet;
            }
            return null;
        }
        public override void SetAttribFileExportReinforcementSystemSet(Guid objectID, CAttribFileExportReinforcementSystemSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportReinforcementSystemSet = attribSet;
            }
        }

        public override CAttribFileExportElementGeometrySet GetAttribFileExportElementGeometrySet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                return obj.AttribFileExportElementGeometrySet;
            }
            return null;
        }
        public override void SetAttribFileExportElementGeometrySet(Guid objectID, CAttribFileExportElementGeometrySet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
            {
                obj.AttribFileExportElementGeometrySet = attribSet;
            }
        }

        public override CAttribFileExportLineAttributesSet GetAttribFileExportLineAttributesSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportLineAttributesSet;
            return null;
        }

        public override void SetAttribFileExportLineAttributesSet(Guid objectID, CAttribFileExportLineAttributesSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportLineAttributesSet = attribSet;
        }

        public override CAttribFileExportWallPanelSet GetAttribFileExportWallPanelSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportWallPanelSet;
            return null;
        }

        public override void SetAttribFileExportWallPanelSet(Guid objectID, CAttribFileExportWallPanelSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportWallPanelSet = attribSet;
        }

        public override CAttribFileExportFixturesSet GetAttribFileExportFixturesSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportFixturesSet;
            return null;
        }

        public override void SetAttribFileExportFixturesSet(Guid objectID, CAttribFileExportFixturesSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportFixturesSet = attribSet;
        }

        public override CAttribFileExportElementDataGeneralSet GetAttribFileExportElementDataGeneralSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportElementDataGeneralSet;
            return null;
        }

        public override void SetAttribFileExportElementDataGeneralSet(Guid objectID, CAttribFileExportElementDataGeneralSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportElementDataGeneralSet = attribSet;
        }

        public override CAttribFileExportProductCodesSet GetAttribFileExportProductCodesSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportProductCodesSet;
            return null;
        }

        public override void SetAttribFileExportProductCodesSet(Guid objectID, CAttribFileExportProductCodesSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportProductCodesSet = attribSet;
        }

        public override CAttribFileExportReinforcementSet GetAttribFileExportReinforcementSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportReinforcementSet;
            return null;
        }

        public override void SetAttribFileExportReinforcementSet(Guid objectID, CAttribFileExportReinforcementSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportReinforcementSet = attribSet;
        }

        public override CAttribFileExportLatticeGirdersSet GetAttribFileExportLatticeGirdersSet(Guid objectID)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                return obj.AttribFileExportLatticeGirdersSet;
            return null;
        }
        public override void SetAttribFileExportLatticeGirdersSet(Guid objectID, CAttribFileExportLatticeGirdersSet attribSet)
        {
            CDbTableEx obj = null;

            if (TablesEx.TryGetValue(objectID, out obj))
                obj.AttribFileExportLatticeGirdersSet = attribSet;
        }

        /// <summary>
        /// Returns null for an ID that has no connection mediator. The dictionary is created only
        /// on a Data_export mediator, so this lookup needs that instance.
        /// </summary>
        public CommConnectionMediator GetConnection(Guid objectID)
        {
            CommConnectionMediator conn = null;
            if (m_Connections.TryGetValue(objectID, out conn))
                return conn;
            return null;
        }
        /// <summary>
        /// Writes both catalogs in a fixed order: the parent's records, the child's records with
        /// their attribute sets, soft deletions for both mediators, and finally every connection.
        /// objectName becomes the ObjectName of each CObject row created for a new record.
        /// </summary>
        public override void SaveObjects(string objectName)
        {
            foreach (var fileExport in TablesEx.Values)
            {
                CDataExport item = (CDataExport)fileExport;
                // A new record first gets its CObject row. The flag is then cleared so the next
                // save does not create the row again, and UserID and AppID are reset to empty once
                // the object is stored.
                if (item.IsNewTable)
                {
                    CObject obj = new CObject(m_Database, item.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    item.IsNewTable = false;

                    item.UserID = System.Guid.Empty;
                    item.AppID = System.Guid.Empty;
                }
                // Parent records save only their general and data export attributes, whether new
                // or not.
                item.AttribGeneral.Update();
                item.AttribDataExport.Update();
            }
            foreach (var fileExport in GetFileExportMediator().TablesEx.Values)
            {
                CDataExport item = (CDataExport)fileExport;
                // Captured before the flag is cleared below, so the attribute sets' Update calls
                // still receive true for a record being saved for the first time.
                bool isNewTable = item.IsNewTable;
                if (item.IsNewTable)
                {
                    CObject obj = new CObject(m_Database, item.ObjectID);
                    obj.ObjectName = objectName;
                    obj.Update();
                    item.IsNewTable = false;

                    item.UserID = System.Guid.Empty;
                    item.AppID = System.Guid.Empty;
                }
                item.AttribGeneral.Update();
                item.AttribFileExport.Update();
                // Only NC file exports write the mirroring, bundling, placement and sorting sets.
                // Other file types save just their general and file attributes.
                if (item.FileType == (int)FileExport_Type.NC)
                {
                    item.AttribFileExportGeometryMirroringSet.Update(isNewTable);

                    item.AttribFileExportReinforcementBundlingSet.Update(isNewTable);
                    item.AttribFileExportReinforcementPlacementSet.Update(isNewTable);

                    item.AttribFileExportSortingSet_ReinfMain.Update(isNewTable);
                    item.AttribFileExportSortingSet_GirdMain.Update(isNewTable);
                    item.AttribFileExportSortingSet_ReinfType.Update(isNewTable);
                    item.AttribFileExportSortingSet_GirdType.Update(isNewTable);
                    item.AttribFileExportSortingAdditionalParametersSet_Reinf.Update(isNewTable);
                    item.AttribFileExportSortingAdditionalParametersSet_Gird.Update(isNewTable);

                    // Predefined NC exports also write the geometry, line, wall panel, fixtures,
                    // general element data, product code and reinforcement-related sets.
                    if (item.AttribFileExport.NCOrigin == (int)EPreparementNCMode.Predefined)
                    {
                        item.AttribFileExportElementGeometrySet.Update(isNewTable);
                        item.AttribFileExportLineAttributesSet.Update(isNewTable);
                        item.AttribFileExportWallPanelSet.Update(isNewTable);

                        // Runs before the fixtures set's Update, so whatever SetFixtureAttributes
                        // sets on it is included in that write.
                        m_Database.MaterialFixtureMediator.SetFixtureAttributes(item.AttribFileExportFixturesSet);

                        item.AttribFileExportFixturesSet.Update(isNewTable);
                        item.AttribFileExportElementDataGeneralSet.Update(isNewTable);
                        item.AttribFileExportProductCodesSet.Update(isNewTable);

                        item.AttribFileExportReinforcementSet.Update(isNewTable);
                        item.AttribFileExportLatticeGirdersSet.Update(isNewTable);
                        item.AttribFileExportReinforcementFilterSet.Update(isNewTable);
                        item.AttribFileExportReinforcementSpacerSet.Update(isNewTable);
                        item.AttribFileExportReinforcementSystemSet.Update(isNewTable);
                    }
                }
            }
            // Deletion is soft: the object's general attributes are marked invalid and updated,
            // and IDs with no general attributes are skipped. The list is cleared afterwards so
            // the same IDs are not processed on the next save.
            foreach (Guid objectID in DeleteObjects)
            {
                CAttribGeneral general = m_Database.GetAttribGeneral(objectID);
                if ((CDbTable)general != (CDbTable)null)
                {
                    general.IsObjectValid = false;
                    general.Update();
                }
            }

            DeleteObjects.Clear();

            // Same soft deletion for records removed from the child mediator, followed by clearing
            // its list.
            foreach (Guid objectID in GetFileExportMediator().DeleteObjects)
            {
                CAttribGeneral general = m_Database.GetAttribGeneral(objectID);
                if ((CDbTable)general != (CDbTable)null)
                {
                    general.IsObjectValid = false;
                    general.Update();
                }
            }
            GetFileExportMediator().DeleteObjects.Clear();

            // Connections are saved last, after the records they belong to have been written
            // above.
            foreach (var connection in m_Connections.Values)
                connection.SaveObjects();
        }
        /// <summary>
        /// Keeps each child record's DataExport-DataExport relation in line with its ParentID by
        /// looking at the first relation that points at the child. Same parent: nothing is done.
        /// Other parent: the relation is repointed and updated. No relation: one is created from
        /// parent to child. Empty ParentID: the existing relation, if any, is deleted. Only
        /// relSet[0] is examined, so further relations are left as they are.
        /// </summary>
        public override void SaveRelations(string objectName)
        {
            foreach (CDataExport dataExport in GetFileExportMediator().TablesEx.Values)
            {
                CRelationSet relSet = m_Database.GetOppositeRelationSet(dataExport.ObjectID, "DataExport-DataExport");
                if (dataExport.ParentID != System.Guid.Empty)
                {
                    if ((relSet.Count > 0) && (relSet[0].ObjectID == dataExport.ParentID))
                        continue;

                    if ((relSet.Count > 0) && (relSet[0].ObjectID != dataExport.ParentID))
                    {
                        CRelation rel = relSet[0];
                        rel.ObjectID = dataExport.ParentID;
                        rel.Update();
                        continue;
                    }

                    CRelation relation = new CRelation(m_Database, dataExport.ParentID, dataExport.ObjectID,
                        "DataExport-DataExport");
                    relation.Update();
                }
                else
                    if (relSet.Count > 0)
                        relSet[0].Delete();
            }
        }

        /// <summary>
        /// Applies the same keep, repoint, create or delete pattern to Mandant-Object relations,
        /// driven by MandantID, for the records of both mediators. Each foreach casts its records
        /// to CDbTableExMandant, so every entry must be of that type.
        /// </summary>
        public override void SaveMandantRelations(string objectName)
        {
            foreach (CDbTableExMandant tableEx in TablesEx.Values)
            {
                CRelationSet relSet = m_Database.GetOppositeRelationSet(tableEx.ObjectID, "Mandant-Object");
                if (tableEx.MandantID != System.Guid.Empty)
                {
                    if ((relSet.Count > 0) && (relSet[0].ObjectID == tableEx.MandantID))
                        continue;

                    if ((relSet.Count > 0) && (relSet[0].ObjectID != tableEx.MandantID))
                    {
                        CRelation rel = relSet[0];
                        rel.ObjectID = tableEx.MandantID;
                        rel.Update();
                        continue;
                    }

                    CRelation relation = new CRelation(m_Database, tableEx.MandantID, tableEx.ObjectID,
                        "Mandant-Object");
                    relation.Update();
                }
                else
                    if (relSet.Count > 0)
                        relSet[0].Delete();
            }
            // Second pass, identical to the first, over the child mediator's records.
            foreach (CDbTableExMandant tableEx in GetFileExportMediator().TablesEx.Values)
            {
                CRelationSet relSet = m_Database.GetOppositeRelationSet(tableEx.ObjectID, "Mandant-Object");
                if (tableEx.MandantID != System.Guid.Empty)
                {
                    if ((relSet.Count > 0) && (relSet[0].ObjectID == tableEx.MandantID))
                        continue;

                    if ((relSet.Count > 0) && (relSet[0].ObjectID != tableEx.MandantID))
                    {
                        CRelation rel = relSet[0];
                        rel.ObjectID = tableEx.MandantID;
                        rel.Update();
                        continue;
                    }

                    CRelation relation = new CRelation(m_Database, tableEx.MandantID, tableEx.ObjectID,
                        "Mandant-Object");
                    relation.Update();
                }
                else
                    if (relSet.Count > 0)
                        relSet[0].Delete();
            }
        }

        /// <summary>
        /// Returns null on a File_export instance, since only the Data_export constructor creates a
        /// child.
        /// </summary>
        public override BaseObjectMediator GetFileExportMediator()
        {
            return m_FileExportMediator;
        }

        /// <summary>
        /// Maps a FileType to its sort rank: 0 stays 0, then UNI, Plan, Mecoon, BVBS and NC get 1
        /// through 5. Any other value throws InvalidEnumArgumentException, which aborts
        /// GetSortedItems.
        /// </summary>
        private int TypeOrder(int type)
        {
        switch ((FileExport_Type)type)
        {
                case 0:
                    return 0;
                case FileExport_Type.UNI:
                    return 1;
                case FileExport_Type.Plan:
                    return 2;
                case FileExport_Type.Mecoon:
                    return 3;
                case FileExport_Type.BVBS:
                    return 4;
                case FileExport_Type.NC:
                    return 5;
                default:
                throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Data exports sort by Name alone. File exports sort by TypeOrder first, then by Name
        /// within a rank. For example, NC A, UNI Z and Plan B come out as UNI Z, Plan B, NC A,
        /// because ranks 1, 2 and 5 decide before the names do.
        /// </summary>
        public override List<ICatalogItem> GetSortedItems()
        {
            if (exType == Data_export)
                return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem)de).ToList();
            else
                if (exType == File_export)
                return TablesEx.Values.Cast<CDbTableEx>().Select(de => new { de, typeOrder = TypeOrder((de as CDataExport).FileType) })
                                                        .OrderBy(a => a.typeOrder)
                                                        .ThenBy(a => a.de.Name)
                                                        .Select(a => (ICatalogItem)a.de)
                                                        .ToList();
            // Reached only when exType is neither selector value.
            throw new InvalidOperationException("unknown type");
        }
    }
}
