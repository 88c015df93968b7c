/*
 * Manages one user's session on top of CDbConnection. Init builds the current user and a
 * CDatabase, checks the installed schema template versions, and finds or creates the matching user
 * record. After that, the properties read and write settings that are stored as free attributes on
 * a single "DbSetting" object. Every setting setter runs the same sequence inside one transaction:
 * begin, get or create DbSetting, delete the old attribute value, create a new one, then commit,
 * or abort and hand the exception to CDbTools.DelegateException. Communication switches are cached
 * in two bit masks, one recording which switches were already read and one recording which are on.
 * A temporary folder is created lazily and emptied by the finalizer. Database is null until Init
 * runs, so every database-backed property needs Init to have run first.
 */
namespace Dormebex.Talrinix.Logistics.DbCore;

using Dormebex.Talrinix.Logistics.DbCore;
using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.PPManager.Resource;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;


/// <summary>
/// Summary description for CDbSession.
/// </summary>
public class CDbSession : CDbConnection
{
    // Private Member ---------------------------------------------------------------------------
    public event EventHandler<MessageShowingEventArgs> ErrorMessageShowing;

    /// <summary>
    /// Raises ErrorMessageShowing before anything is shown, so a subscriber can display or log the
    /// text itself and set Cancel. The message box appears only when no handler is attached or the
    /// shared args end with Cancel still false.
    /// </summary>
    private void ShowErrorMessage(string text)
    {
        var isShowingAllowed = true;
        // Without subscribers the event field is null and invoking it would throw, so the box is
        // shown directly in that case.
        if (ErrorMessageShowing != null)
        {
            // All subscribers receive this one args instance, so Cancel holds whatever value the
            // handlers left after the whole invocation list ran.
            var messageArgs = new MessageShowingEventArgs(text);
            this.ErrorMessageShowing(this, messageArgs);
            // For example, a handler that sets Cancel to true makes isShowingAllowed false and the
            // message box is skipped.
            isShowingAllowed = !messageArgs.Cancel;
        }
        if (isShowingAllowed)
        {
            // The caption comes from the "Error" resource text. Only an OK button and the hand
            // icon are offered, so the call just informs and returns nothing the caller uses.
            MessageBox.Show(text, ResourceManagerAdmin.GetText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
        }
    }

    // Members ----------------------------------------------------------------------------------
    private CDatabase dbDatabase;
    /// <summary>
    /// Init first fills this with a provisional CUser built from the login arguments, then replaces
    /// it with the stored user or a newly created one.
    /// </summary>
    private CUser dbCurrentUser;
    /// <summary>
    /// Starts true and is reset to true at the top of each private Init call. The version check
    /// sets it to false when any template version differs.
    /// </summary>
    private bool _upToDate = true;
    /// <summary>
    /// Only stored and returned through CurrentAppID; nothing in this class reads it.
    /// </summary>
    private Guid dbCurrentApplID = Guid.Empty;
    private bool bBimPlusAuthorize;
    private UserAccountStatusBTW accountStatusBTW;
    /// <summary>
    /// An empty string means "not loaded yet". The getter keeps trying the database while the cache
    /// is empty, and the setter overwrites it directly.
    /// </summary>
    private string sPathForExtraFiles = string.Empty;
    /// <summary>
    /// Holds the last URL read or written. The getter re-reads the database on each call and falls
    /// back to this cache when no value is stored.
    /// </summary>
    private string sURLForReportServer = string.Empty;
    /// <summary>
    /// Stays empty until PathForTemporaryFiles is first read. The finalizer uses emptiness to
    /// decide whether any folder needs cleaning.
    /// </summary>
    private string sPathForTemporaryFiles = string.Empty;
    /// <summary>
    /// Guid.Empty means "not loaded", in the same way the empty string does for sPathForExtraFiles.
    /// </summary>
    private Guid dbDefaultCatalogueMandantID = Guid.Empty;

    // Properties -------------------------------------------------------------------------------
    public CDatabase Database
    {
        // Assigned by Init through new CDatabase(this). Every setting property dereferences it, so
        // using them before Init throws a NullReferenceException.
        get { return this.dbDatabase; }
        set { this.dbDatabase = value; }
    }

    public CUser CurrentUser
    {
        // Can be replaced from outside, but Init always overwrites it during login.
        get { return this.dbCurrentUser; }
        set { this.dbCurrentUser = value; }
    }

    public Guid CurrentAppID
    {
        get { return this.dbCurrentApplID; }
        set { this.dbCurrentApplID = value; }
    }

    public bool UpToDate
    {
        get { return this._upToDate; }
        set { this._upToDate = value; }
    }

    public bool BimPlusAuthorize
    {
        get { return this.bBimPlusAuthorize; }
        set { this.bBimPlusAuthorize = value; }
    }

    public UserAccountStatusBTW AccountStatusBTW
    {
        get { return this.accountStatusBTW; }
        set { this.accountStatusBTW = value; }
    }

    /// <summary>
    /// Returns the folder for extra files, loading it once from the "PathForExtraFiles" free
    /// attribute and keeping it in sPathForExtraFiles afterwards.
    /// </summary>
    public string PathForExtraFiles
    {
        get
        {
            // Only an empty cache triggers a lookup, so a stored empty string is looked up again
            // on every get.
            if (this.sPathForExtraFiles == string.Empty)
            {
                // The lookup is skipped, and the empty string returned, when TIMShortName equals
                // the one short name compared here or when the database reports SQL FILESTREAM
                // support.
                if (PPResource.TIMShortName != "bim+ Teamworks" && !this.Database.ExistsSQLFileStream)
                {
                    // GetFreeAttrib finds the attribute definition by name. A null result means
                    // the definition is absent from the schema, which is reported with the
                    // "updateTables" text from StringTableAdmin.
                    var freeAttrbutePathForExtraFiles = this.Database.GetFreeAttrib("PathForExtraFiles");
                    if (freeAttrbutePathForExtraFiles != null)
                    {
                        // The stored value is cast to CAttribStringAttrib, so a value of another
                        // attribute type makes this line throw InvalidCastException.
                        var attributePathForExtraFiles = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePathForExtraFiles);
                        if (attributePathForExtraFiles != null)
                        {
                            this.sPathForExtraFiles = (string)attributePathForExtraFiles.Value;
                        }
                        else
                        {
                            // The definition exists but no value has been stored yet; this case is
                            // reported with the "W53" text rather than the update-tables text.
                            var sTableAdmin = new PPStringTable("StringTableAdmin");
                            throw new InvalidOperationException(sTableAdmin.GetString("W53"));
                        }
                    }
                    else
                    {
                        var tableAdmin = new PPStringTable("StringTableAdmin");
                        throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
                    }
                }
            }
            return this.sPathForExtraFiles;
        }
        set
        {
            // The cache takes the new value before anything is written, so later gets return it
            // without reading the database.
            this.sPathForExtraFiles = value;
            // Looked up before any transaction starts, so a missing definition throws below
            // without a Begin/Abort pair.
            var freeAttrbutePathForExtraFiles = this.Database.GetFreeAttrib("PathForExtraFiles");
            if (freeAttrbutePathForExtraFiles != null)
            {
                try
                {
                    // Getting or creating DbSetting, removing the old value and inserting the new
                    // one all happen in this one transaction, so either all of them are kept or
                    // none are.
                    this.Database.BeginTransaction();
                    // One DbSetting object carries every setting in this class. It is created on
                    // first write, and Update stores it so its ObjectID can own the new attribute.
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attributePathForExtraFiles = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePathForExtraFiles);
                    // The old value is deleted and a new attribute created, instead of changing
                    // Value in place.
                    if (attributePathForExtraFiles != null)
                    {
                        attributePathForExtraFiles.Delete();
                    }

                    // now create a new one with the new value
                    attributePathForExtraFiles = new CAttribStringAttrib(this.Database,
                                                                    settingObject.ObjectID,
                                                                    this.sPathForExtraFiles,
                                                                    freeAttrbutePathForExtraFiles.ObjectID);
                    // Links the value to the DbSetting object and to the definition's ObjectID,
                    // which is how GetAttrib(definition) finds it on the next read.
                    attributePathForExtraFiles.Update();

                    // Commit runs only when every step succeeded. Any exception jumps to the catch
                    // before it.
                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    // Rolls back the whole transaction, including a DbSetting object created
                    // earlier in this same call.
                    this.Database.Abort();
                    // The exception is passed to CDbTools.DelegateException instead of being
                    // rethrown here, so what the caller sees depends on that method.
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                // Thrown outside the try block, so no transaction is open when this happens.
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    /// <summary>
    /// Creates, on first read, a new empty folder under the system temp path and returns it with a
    /// trailing backslash. Later reads return the same path.
    /// </summary>
    public string PathForTemporaryFiles
    {
        get
        {
            // The path is created only once per session object, because the cache is non-empty
            // after the first call.
            if (this.sPathForTemporaryFiles == string.Empty)
            {
                // set a random path until new path created does not exists
                do
                {
                    // Path.GetRandomFileName supplies a random name such as "abcd1234.xyz". The
                    // loop draws a new name while a directory of that name already exists.
                    this.sPathForTemporaryFiles = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                }
                while (Directory.Exists(this.sPathForTemporaryFiles));

                // Creates the folder that the loop found free. The finalizer later deletes the
                // files in it and, if possible, the folder itself.
                Directory.CreateDirectory(this.sPathForTemporaryFiles);
                // The backslash is appended so callers can concatenate a file name directly.
                // Directory.GetFiles in the finalizer accepts the path in this form.
                this.sPathForTemporaryFiles += "\\";
            }
            return this.sPathForTemporaryFiles;
        }
    }

    /// <summary>
    /// Unlike the other settings, the getter reads the "URLForReportServer" attribute on every call
    /// and does not cache a "loaded" state.
    /// </summary>
    public string URLForReportServer
    {
        get
        {
            var freeAttrbutePath = this.Database.GetFreeAttrib("URLForReportServer");
            if (freeAttrbutePath != null)
            {
                var attribUrlReportServer = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                // When the definition exists but no value is stored, the previous cache is
                // returned unchanged, which is empty until something sets it.
                if (attribUrlReportServer != null) this.sURLForReportServer = attribUrlReportServer.Value;
            }
            else
            {
                // A missing definition throws the update-tables message even on a read.
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
            return this.sURLForReportServer;
        }
        set
        {
            // The cache changes first, so the getter will return this value even if the write
            // below is aborted and no stored value exists.
            this.sURLForReportServer = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("URLForReportServer");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribUrlReportServer = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    // Deleting before creating keeps at most one value per definition on the
                    // DbSetting object.
                    if (attribUrlReportServer != null) attribUrlReportServer.Delete();

                    // now create a new one with the new value
                    attribUrlReportServer = new CAttribStringAttrib(this.Database,
                                                                     settingObject.ObjectID,
                                                                     this.sURLForReportServer,
                                                                     freeAttrbutePath.ObjectID);
                    attribUrlReportServer.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    /// <summary>
    /// Loads the default catalogue mandant ID once from a Guid free attribute, following the same
    /// pattern as PathForExtraFiles but without the short-name condition.
    /// </summary>
    public Guid DefaultCatalogueMandantID
    {
        get
        {
            if (this.dbDefaultCatalogueMandantID == Guid.Empty)
            {
                // When the database reports SQL FILESTREAM support, nothing is read and Guid.Empty
                // is returned, so the lookup is retried on every get.
                if (!this.Database.ExistsSQLFileStream)
                {
                    var freeAttrbutePath = this.Database.GetFreeAttrib("DefaultCatalogueMandantID");
                    if (freeAttrbutePath != null)
                    {
                        // The cast requires the stored value to be a CAttribGuidAttrib.
                        var attribGuid = (CAttribGuidAttrib)this.Database.GetAttrib(freeAttrbutePath);
                        if (attribGuid != null)
                        {
                            this.dbDefaultCatalogueMandantID = attribGuid.Value;
                        }
                        else
                        {
                            var sTableAdmin = new PPStringTable("StringTableAdmin");
                            // The definition exists but no value is stored; reported with "W53",
                            // as in PathForExtraFiles.
                            throw new InvalidOperationException(sTableAdmin.GetString("W53"));
                        }
                    }
                    else
                    {
                        var tableAdmin = new PPStringTable("StringTableAdmin");
                        throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
                    }
                }
                
            }
            return this.dbDefaultCatalogueMandantID;
        }
        set
        {
            // Setting Guid.Empty empties the cache, so the next get goes back to the database.
            this.dbDefaultCatalogueMandantID = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("DefaultCatalogueMandantID");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribGuid = (CAttribGuidAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribGuid != null) attribGuid.Delete();

                    // now create a new one with the new value
                    attribGuid = new CAttribGuidAttrib(this.Database,
                                                                    settingObject.ObjectID,
                                                                    this.dbDefaultCatalogueMandantID,
                                                                    freeAttrbutePath.ObjectID);
                    // Stores the Guid under the same DbSetting object that holds the string
                    // settings.
                    attribGuid.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    #region Communication

    // Members ----------------------------------------------------------------------------------
    private string sServerNameCommunication = string.Empty;
    /// <summary>
    /// Each communication string cache holds the last value read or set. The getters overwrite it
    /// from the database only when a stored value exists.
    /// </summary>
    private string sDatabaseNameCommunication = string.Empty;
    private string sTableNameCommunication = string.Empty;
    private string sAccountCommunication = string.Empty;
    private string sPasswordCommunication = string.Empty;
    /// <summary>
    /// Defaults to true. ResetCommunication restores this default, and the getter replaces it when
    /// a stored integer value exists.
    /// </summary>
    private bool bTrustedCommunication = true;

    /// <summary>
    /// Each of Status (1), Data (2) and File (4) is a single bit, so the two masks below can track
    /// each type separately. All is 7, i.e. 1|2|4.
    /// </summary>
    [Flags]
    private enum CommunicationType
    {
        Status = 1,
        Data = 2,
        File = 4,
        All = 7,
    }
    /// <summary>
    /// A bit set here means that type has already been read from the database or written, so
    /// IsCommunicationEnabled will not read it again.
    /// </summary>
    private CommunicationType communicationTypeInitialized = 0;
    /// <summary>
    /// Status starts switched on. If the "CommunicationStatus" definition or its value is missing,
    /// the first check keeps that default and reports status communication as enabled.
    /// </summary>
    private CommunicationType communicationTypeEnabled = CommunicationType.Status;

    // Methods ----------------------------------------------------------------------------------
    public void ResetCommunication()
    {
        // Restores every cache to its initial value. The initialized mask goes back to 0, so the
        // next check of each type reads the database again.
        this.sServerNameCommunication = string.Empty;
        this.sDatabaseNameCommunication = string.Empty;
        this.sTableNameCommunication = string.Empty;
        this.sAccountCommunication = string.Empty;
        this.sPasswordCommunication = string.Empty;
        this.bTrustedCommunication = true;
        this.communicationTypeInitialized = 0;
        this.communicationTypeEnabled = CommunicationType.Status;
    }

    /// <summary>
    /// File communication is left out of this combined flag, so enabling only File still makes
    /// CommunicationEnabled false.
    /// </summary>
    public bool CommunicationEnabled
    {
        // Because of the || short-circuit, Data is not read from the database when Status is
        // already enabled.
        get { return this.StatusCommunicationEnabled || this.DataCommunicationEnabled; }
    }
    public bool StatusCommunicationEnabled
    {
        get { return this.IsCommunicationEnabled(CommunicationType.Status); }
        // The setter writes to the database immediately through EnableComunication and then
        // updates the cached bits.
        set { this.EnableComunication(CommunicationType.Status, value); }
    }
    public bool DataCommunicationEnabled
    {
        get { return this.IsCommunicationEnabled(CommunicationType.Data); }
        set { this.EnableComunication(CommunicationType.Data, value); }
    }

    public bool FileCommunicationEnabled
    {
        get { return this.IsCommunicationEnabled(CommunicationType.File); }
        set { this.EnableComunication(CommunicationType.File, value); }
    }
    /// <summary>
    /// Maps an object name to its communication switch. Only "Element" has one (the data switch);
    /// any other name, including null, returns false.
    /// </summary>
    public bool DataCommunicationEnabledOf(string objectName)
    {
        switch (objectName)
        {
            case "Element":
                return this.DataCommunicationEnabled;
        }
        return false;
    }

    /// <summary>
    /// Reads the switch for one type from the database at most once, then answers from the enabled
    /// mask. Only single-bit values are accepted; All, 0 or combined values throw
    /// InvalidEnumArgumentException.
    /// </summary>
    private bool IsCommunicationEnabled(CommunicationType communicationType)
    {
        // For example, with the initialized mask at 1 (only Status read), checking Data gives 1 &
        // 2 = 0, so the database is read; checking Status gives 1 & 1 = 1, so the cache is used.
        if ((this.communicationTypeInitialized & communicationType) == 0)
        {
            var communicationAttributName = string.Empty;
            switch (communicationType)
            {
                case CommunicationType.Status:
                    communicationAttributName = "CommunicationStatus";
                    break;
                case CommunicationType.Data:
                    communicationAttributName = "CommunicationData";
                    break;
                case CommunicationType.File:
                    communicationAttributName = "CommunicationFile";
                    break;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException();
            }

            // A missing definition or missing value leaves the enabled bit as it was and still
            // marks the type as initialized below.
            var freeAttributCommunication = Database.GetFreeAttrib(communicationAttributName);
            if (freeAttributCommunication != null)
            {
                var attribute = Database.GetAttrib(freeAttributCommunication);
                if (attribute != null)
                {
                    // The switch is stored as a CAttribIntAttrib; Convert.ToBoolean treats any
                    // nonzero integer as true. Example: stored 1 with enabled = 1 gives 1 | 2 = 3
                    // for Data.
                    if (Convert.ToBoolean(((CAttribIntAttrib)attribute).Value))
                    {
                        this.communicationTypeEnabled |= communicationType;
                    }
                    else if ((this.communicationTypeEnabled & communicationType) != 0)
                    {
                        this.communicationTypeEnabled ^= communicationType;
                    }
                }
            }
            // Marks the type as read even when no value was found, so a later stored value is not
            // seen until ResetCommunication or a set.
            this.communicationTypeInitialized |= communicationType;
        }
        // Comparing against the flag itself is correct here because only single-bit types reach
        // this point.
        return (this.communicationTypeEnabled & communicationType) == communicationType;
    }

    /// <summary>
    /// Persists one communication switch as the integer 0 or 1 on DbSetting, then updates both
    /// masks so later checks answer without reading the database.
    /// </summary>
    private void EnableComunication(CommunicationType communicationType, bool value)
    {
        var communicationAttributName = string.Empty;
        switch (communicationType)
        {
            case CommunicationType.Status:
                communicationAttributName = "CommunicationStatus";
                break;
            case CommunicationType.Data:
                communicationAttributName = "CommunicationData";
                break;
            case CommunicationType.File:
                communicationAttributName = "CommunicationFile";
                break;
            default:
                throw new System.ComponentModel.InvalidEnumArgumentException();
        }

        // Read before the transaction starts. A missing definition throws the plain "attribute
        // missing!" text instead of the localized update-tables message used elsewhere.
        var freeAttrbutePath = this.Database.GetFreeAttrib(communicationAttributName);
        if (freeAttrbutePath != null)
        {
            try
            {
                this.Database.BeginTransaction();
                var settingObject = this.Database.GetObject("DbSetting");
                if (settingObject == null)
                {
                    settingObject = new CObject(this.Database, "DbSetting");
                    // create the object in the database
                    settingObject.Update();
                }

                // delete the attribute if already exists!
                var attribBoolean = (CAttribIntAttrib)this.Database.GetAttrib(freeAttrbutePath);
                // Any existing value is removed before the new one is created, as in the other
                // setters.
                if (attribBoolean != null) attribBoolean.Delete();

                // now create a new one with the new value
                attribBoolean = new CAttribIntAttrib(this.Database,
                                                                      settingObject.ObjectID,
                                                                      Convert.ToInt32(value),
                                                                      freeAttrbutePath.ObjectID);
                attribBoolean.Update();

                this.Database.Commit();

                // The masks change only after Commit succeeded, so an aborted write leaves the
                // cached state as it was.
                if (value)
                {
                    this.communicationTypeEnabled |= communicationType;
                }
                else if ((this.communicationTypeEnabled & communicationType) != 0)
                {
                    // Same guarded XOR as in IsCommunicationEnabled: it only clears a bit that is
                    // set.
                    this.communicationTypeEnabled ^= communicationType;
                }
                // Marking the type as initialized stops the next get from re-reading the value
                // that was just written.
                this.communicationTypeInitialized |= communicationType;
            }
            catch (Exception ex)
            {
                this.Database.Abort();
                CDbTools.DelegateException(ex);
            }
        }
        else
        {
            throw new InvalidOperationException("attribute missing!");
        }
    }

    /// <summary>
    /// Every communication connection property calls this first. It throws NotSupportedException
    /// unless status or data communication is enabled, and on first use it may read those switches
    /// from the database.
    /// </summary>
    private void CommunicationEnabledCheck()
    {
        if (!this.CommunicationEnabled) throw new System.NotSupportedException();
    }

    // Properties -------------------------------------------------------------------------------
    public string ServerNameCommunication
    {
        get
        {
            // The check runs before any read, so these properties are unusable while only file
            // communication, or nothing, is enabled.
            this.CommunicationEnabledCheck();
            var freeAttributServerNameCommunication = this.Database.GetFreeAttrib("ServerNameCommunication");
            if (freeAttributServerNameCommunication != null)
            {
                var attribute = this.Database.GetAttrib(freeAttributServerNameCommunication);
                // The value is cast to CAttribStringAttrib; a missing definition or value leaves
                // the cache as it was and returns it.
                if (attribute != null) this.sServerNameCommunication = ((CAttribStringAttrib)attribute).Value;
            }
            return this.sServerNameCommunication;
        }
        set
        {
            // The check runs before the cache is changed, so a rejected set leaves the cached
            // server name untouched.
            this.CommunicationEnabledCheck();
            this.sServerNameCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("ServerNameCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribServerName = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    // The old value is removed so the DbSetting object keeps a single server name.
                    if (attribServerName != null) attribServerName.Delete();

                    // now create a new one with the new value
                    attribServerName = new CAttribStringAttrib(this.Database,
                                                                     settingObject.ObjectID,
                                                                     this.sServerNameCommunication,
                                                                     freeAttrbutePath.ObjectID);
                    attribServerName.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    public string DatabaseNameCommunication
    {
        get
        {
            // Same read pattern as ServerNameCommunication: refresh from the database when a
            // stored value exists, otherwise return the cache.
            this.CommunicationEnabledCheck();
            var freeAttrbutePath = this.Database.GetFreeAttrib("DatabaseNameCommunication");
            if (freeAttrbutePath != null)
            {
                var attribDatabaseName = this.Database.GetAttrib(freeAttrbutePath);
                if (attribDatabaseName != null)
                    this.sDatabaseNameCommunication = ((CAttribStringAttrib)attribDatabaseName).Value;
            }
            return this.sDatabaseNameCommunication;
        }
        set
        {
            this.CommunicationEnabledCheck();
            // The cache takes the new name before the transaction, so a later get still returns it
            // if no stored value exists.
            this.sDatabaseNameCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("DatabaseNameCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribDataBaseName = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribDataBaseName != null) attribDataBaseName.Delete();

                    // now create a new one with the new value
                    attribDataBaseName = new CAttribStringAttrib(this.Database,
                                                                  settingObject.ObjectID,
                                                                  this.sDatabaseNameCommunication,
                                                                  freeAttrbutePath.ObjectID);
                    attribDataBaseName.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    public string TableNameCommunication
    {
        get
        {
            // Same enabled check and read-through caching as the other communication names.
            this.CommunicationEnabledCheck();
            var freeAttrbutePath = this.Database.GetFreeAttrib("TableNameCommunication");
            if (freeAttrbutePath != null)
            {
                var attribTableName = this.Database.GetAttrib(freeAttrbutePath);
                if (attribTableName != null)
                    this.sTableNameCommunication = ((CAttribStringAttrib)attribTableName).Value;
            }
            return this.sTableNameCommunication;
        }
        set
        {
            this.CommunicationEnabledCheck();
            this.sTableNameCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("TableNameCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribTableName = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribTableName != null) attribTableName.Delete();

                    // now create a new one with the new value
                    attribTableName = new CAttribStringAttrib(this.Database,
                                                                  settingObject.ObjectID,
                                                                  this.sTableNameCommunication,
                                                                  freeAttrbutePath.ObjectID);
                    attribTableName.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    public string AccountCommunication
    {
        get
        {
            // Account name for the communication connection, read through on each get like the
            // other communication strings.
            this.CommunicationEnabledCheck();
            var freeAttrbutePath = this.Database.GetFreeAttrib("AccountCommunication");
            if (freeAttrbutePath != null)
            {
                var attribAccountName = this.Database.GetAttrib(freeAttrbutePath);
                if (attribAccountName != null)
                    this.sAccountCommunication = ((CAttribStringAttrib)attribAccountName).Value;
            }
            return this.sAccountCommunication;
        }
        set
        {
            this.CommunicationEnabledCheck();
            this.sAccountCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("AccountCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribAccountName = (CAttribStringAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribAccountName != null) attribAccountName.Delete();

                    // now create a new one with the new value
                    attribAccountName = new CAttribStringAttrib(this.Database,
                                                                  settingObject.ObjectID,
                                                                  this.sAccountCommunication,
                                                                  freeAttrbutePath.ObjectID);
                    attribAccountName.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    public string PasswordCommunication
    {
        get
        {
            // The password is stored as a binary attribute and decoded from bytes on each read.
            this.CommunicationEnabledCheck();
            var freeAttrbutePath = this.Database.GetFreeAttrib("PasswordCommunication");
            if (freeAttrbutePath != null)
            {
                var attributePassWord = this.Database.GetAttrib(freeAttrbutePath);
                if (attributePassWord != null)
                {
                    // UnicodeEncoding is UTF-16 little-endian; the setter encodes with the same
                    // class, so both sides must stay matched. For example "ab" is stored as the
                    // four bytes 61 00 62 00.
                    var uniEncoder = new UnicodeEncoding();
                    // The cast requires a CAttribBinaryAttrib value; a missing value leaves the
                    // cached password as returned.
                    this.sPasswordCommunication = uniEncoder.GetString(((CAttribBinaryAttrib)attributePassWord).Value);
                }
            }
            return this.sPasswordCommunication;
        }
        set
        {
            this.CommunicationEnabledCheck();
            this.sPasswordCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("PasswordCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribPassWord = (CAttribBinaryAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribPassWord != null) attribPassWord.Delete();

                    // now create a new one with the new value
                    var uniEncoder = new UnicodeEncoding();
                    // GetBytes writes no byte-order mark, so the stored bytes are exactly the
                    // UTF-16 code units that the getter decodes.
                    attribPassWord = new CAttribBinaryAttrib(this.Database,
                                                                  settingObject.ObjectID,
                                                                  uniEncoder.GetBytes(this.sPasswordCommunication),
                                                                  freeAttrbutePath.ObjectID);
                    attribPassWord.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    public bool TrustedCommunication
    {
        get
        {
            // Trusted mode is stored as an integer; a missing value keeps the cached flag, which
            // defaults to true.
            this.CommunicationEnabledCheck();
            var freeAttrbutePath = this.Database.GetFreeAttrib("TrustedCommunication");
            if (freeAttrbutePath != null)
            {
                var attribTrustedConnection = this.Database.GetAttrib(freeAttrbutePath);
                if (attribTrustedConnection != null)
                    this.bTrustedCommunication = Convert.ToBoolean(((CAttribIntAttrib)attribTrustedConnection).Value);
            }
            return this.bTrustedCommunication;
        }
        set
        {
            this.CommunicationEnabledCheck();
            this.bTrustedCommunication = value;
            var freeAttrbutePath = this.Database.GetFreeAttrib("TrustedCommunication");
            if (freeAttrbutePath != null)
            {
                try
                {
                    this.Database.BeginTransaction();
                    var settingObject = this.Database.GetObject("DbSetting");
                    if (settingObject == null)
                    {
                        settingObject = new CObject(this.Database, "DbSetting");
                        // create the object in the database
                        settingObject.Update();
                    }

                    // delete the attribute if already exists!
                    var attribTrustConn = (CAttribIntAttrib)this.Database.GetAttrib(freeAttrbutePath);
                    if (attribTrustConn != null) attribTrustConn.Delete();

                    // now create a new one with the new value
                    attribTrustConn = new CAttribIntAttrib(this.Database,
                                                                      settingObject.ObjectID,
                                                                      Convert.ToInt32(this.bTrustedCommunication),
                                                                      freeAttrbutePath.ObjectID);
                    attribTrustConn.Update();

                    this.Database.Commit();
                }
                catch (Exception e)
                {
                    this.Database.Abort();
                    CDbTools.DelegateException(e);
                }
            }
            else
            {
                var tableAdmin = new PPStringTable("StringTableAdmin");
                throw new InvalidOperationException(tableAdmin.GetString("ribbon.home.tools.updateTables"));
            }
        }
    }

    #endregion Communication

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="csSqlServer"></param>
    /// <param name="csDbName"></param>
    public CDbSession(string csSqlServer, string csDbName, bool bTrustedConnection)
        : base(csSqlServer, csDbName)
    {
        // Stores the trusted flag on the base connection. The public Init passes it on to the
        // private Init, which uses it for the user's authentication code.
        this.TrustedConnection = bTrustedConnection;
    }

    /// <summary>
    /// Destructer
    /// </summary>
    ~CDbSession()
    {
        // Runs only if PathForTemporaryFiles was ever read, since that getter is the only place
        // that fills the field.
        if (!String.IsNullOrEmpty(this.sPathForTemporaryFiles))
        {
            try
            {
                // Only the files directly in the folder are listed; subfolders are not visited.
                string[] files = Directory.GetFiles(this.sPathForTemporaryFiles);

                var deleteInPending = false;

                for (int i = 0; i < files.Length; i++)
                {
                    // Files that cannot be opened are left in place, and the folder is kept so
                    // they are not removed with it.
                    if (!this.IsFileInUse(files[i]))
                    {
                        File.Delete(files[i]);
                    }
                    else
                    {
                        // For example, with three files of which one is in use, two are deleted,
                        // this flag becomes true and the folder survives.
                        deleteInPending = true;
                    }
                }

                if (!deleteInPending)
                {
                    // A non-recursive delete that needs an empty folder. A subfolder inside it
                    // makes this throw, which the catch below handles.
                    Directory.Delete(this.sPathForTemporaryFiles);
                }
            }
            catch (Exception e)
            {
                // Errors while cleaning up are passed to DelegateException rather than escaping
                // the finalizer directly.
                CDbTools.DelegateException(e);
            }
        }
    }

    /// <summary>
    /// Public entry point for logging in. It runs the private Init with the trusted flag given to
    /// the constructor and turns SQL login and permission errors into a CDbException.
    /// </summary>
    public bool Init(string csAccount, string csPassword, StartedAppType startedApp)
    {
        try
        {
            // A false result from the private Init (a template or version problem the user was
            // told about) is the only way to get false back from here.
            if (!this.Init(csAccount, csPassword, this.TrustedConnection, startedApp)) return false;
        }
        catch (SqlException ex)
        {
            // The two SQL error numbers 229 and 18456 are both reported as the same CDbException
            // with code -1130 and the text "Access denied!". Every other SqlException is delegated
            // unchanged.
            switch (ex.Number)
            {
                case 229:
                case 18456:
                    CDbTools.DelegateException(new CDbException(-1130, "Access denied!", ex));
                    break;
                default:
                    CDbTools.DelegateException(ex);
                    break;
            }
        }

        // Also reached after a delegated SqlException when DelegateException returns, so true here
        // does not by itself prove that login completed.
        return true;
    }

    /// <summary>
    /// Performs the login steps in order: build the provisional user and CDatabase, apply
    /// start-type specific checks, compare template versions, activate the database, upgrade user
    /// records for the admin tool, and finally load or create the stored user. Several start types
    /// return early.
    /// </summary>
    private bool Init(string csAccount,
                      string csPassword,
                      bool bTrustedConnection,
                      StartedAppType startedApp)
    {
        // Resetting here lets a repeated Init clear a false value left by an earlier version
        // mismatch.
        this._upToDate = true;

        // The authentication code is 0 for a trusted connection and 1 otherwise; the same mapping
        // is used when users are updated or created below.
        this.dbCurrentUser = new CUser(csAccount, csPassword, bTrustedConnection ? (short)0 : (short)1, Guid.Empty);

        // The CDatabase is given this session, so it works with this connection's server and
        // database name.
        this.Database = new CDatabase(this);

        // The API-server start type stops here, with no version check, no database activation and
        // no user lookup; dbCurrentUser stays the provisional user.
        if (startedApp == StartedAppType.FromBimPlusAPIServer)
        {
            return true;
        }

        // Only a connectivity check; a failure is wrapped in a CDbException with code -40 and
        // delegated, and the login continues if that call returns.
        if (startedApp == StartedAppType.FromPPManager)
        {
            try
            {
                this.Database.IsServerConnected();
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(new CDbException(-40, "Server is not connected", e));
            }
        }

        // For the admin tool pointed at another server, the code only confirms that a database
        // with DatabaseName exists and then returns true without version or user checks.
        if (startedApp == StartedAppType.FromPPAdmin_OtherServer)
        {
            string sDbNameInDatabase = string.Empty;
            try
            {
                this.Database.Connect();
                IDbCommand dbCmd = CDbConnection.NewSqlCommand(this.Database);
                // The name is passed as the @name parameter rather than concatenated into the SQL
                // text.
                dbCmd.CommandText = "SELECT name FROM sys.databases WHERE name = @name";
                var nameParameter = dbCmd.CreateParameter();
                nameParameter.ParameterName = "@name";
                // A null DatabaseName becomes DBNull, so the query simply finds no row.
                nameParameter.Value = (object)this.DatabaseName ?? DBNull.Value;
                dbCmd.Parameters.Add(nameParameter);
                TIMStackFrame.WriteLine(dbCmd.CommandText);
                // ExecuteScalar returns the first column of the first row, or null when no
                // database matches; the result becomes a string that is tested for emptiness
                // below.
                sDbNameInDatabase = CDbTools.GetSafeStringEmpty(dbCmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            finally
            {
                // Disconnect runs in finally, so the connection is closed whether the query
                // succeeded or failed.
                this.Database.Disconnect();
            }
            // An empty result, whether from no match or from a failed query, is reported with code
            // -1040 naming the database.
            if (sDbNameInDatabase == string.Empty) CDbTools.DelegateException(new CDbException(-1040, "The database " + this.DatabaseName + " not found!"));
            return true;
        }

        // Version checks run for every remaining start type except FromApp_AnyVersion; the
        // API-server case has already returned above.
        if (startedApp != StartedAppType.FromApp_AnyVersion &&
            startedApp != StartedAppType.FromBimPlusAPIServer)
        {
            string sError = string.Empty;
            CTemplateVersion tvA = null;
            CTemplateVersion tvB = null;
            CTemplateVersion tvC = null;
            CTemplateVersion tvD = null;
            CTemplateVersion tvE = null;
            CTemplateVersion tvF = null;
            CTemplateVersion tvG = null;
            CTemplateVersion tvH = null;
            CTemplateVersion tvI = null;
            CTemplateVersion tvK = null;
            // The first exception stops the remaining lookups, so later tv variables stay null and
            // the message is kept in sError.
            try
            {
                tvA = this.Database.GetTemplateVersion("PPManager.sql");
                tvB = this.Database.GetTemplateVersion("08_TIMdb_CREATE PROCEDURE.sql");
                tvC = this.Database.GetTemplateVersion("PPManager_tables.sql");
                tvD = this.Database.GetTemplateVersion("07_TIMdb_CREATE VIEW.sql");
                tvE = this.Database.GetTemplateVersion("11_TIMdb_CREATE REPORT.sql");
                tvF = this.Database.GetTemplateVersion("03_TIMdb_DROP_Objects.sql");
                tvG = this.Database.GetTemplateVersion("05_TIMdb_CREATE TYPE.sql");
                tvH = this.Database.GetTemplateVersion("06_TIMdb_CREATE FUNCTION.sql");
                tvI = this.Database.GetTemplateVersion("10_TIMdb_EXEC PROCEDURE.sql");
                tvK = this.Database.GetTemplateVersion("01-1_TIMdb_REVISION.sql");
            }
            catch (Exception e)
            {
                // The message is shown later only if the template check below ends up reporting
                // missing templates.
                sError = e.Message;
            }
            var bTemplatesMissing = false;
            // The nested conditions reach the inner block only when all ten templates are null or
            // IsNull. If for example only tvA is missing but tvB exists, the chain stops at tvB
            // and the version comparison runs.
            if (tvA == null || tvA.IsNull)
            {
                if (tvB == null || tvB.IsNull)
                {
                    if (tvC == null || tvC.IsNull)
                    {
                        if (tvD == null || tvD.IsNull)
                        {
                            if (tvE == null || tvE.IsNull)
                            {
                                if (tvF == null || tvF.IsNull)
                                {
                                    if (tvG == null || tvG.IsNull)
                                    {
                                        if (tvH == null || tvH.IsNull)
                                        {
                                            if (tvI == null || tvI.IsNull)
                                            {
                                                if (tvK == null || tvK.IsNull)
                                                {
                                                    // The admin tool continues with bTemplatesMissing
                                                    // set, which skips the comparison so it can still
                                                    // open a database without templates. Every other
                                                    // start type shows an error and fails.
                                                    if (startedApp == StartedAppType.FromPPAdmin)
                                                    {
                                                        bTemplatesMissing = true;
                                                    }
                                                    else
                                                    {
                                                        // The caught exception message takes priority;
                                                        // otherwise the text is built from the T13, Database
                                                        // and T44 resources.
                                                        this.ShowErrorMessage(!String.IsNullOrEmpty(sError) ? sError : ResourceManagerAdmin.GetText("T13") + "\n\n" + ResourceManagerAdmin.GetText("Database") + ResourceManagerAdmin.GetText("T44"));
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (!bTemplatesMissing)
            {
                var sToUpdate = string.Empty;
                // Every start type except the manager compares all four version parts plus the
                // release date against PPResource. The manager branch below compares only the
                // first three parts and ignores dates.
                if (startedApp != StartedAppType.FromPPManager)
                {
                    // Expected database template 2012.0.4.0. For example, a stored 2012.0.3.0 adds
                    // the "updateDatabase" label, then a tab-indented line with the found version
                    // and date, a tab, and the expected version and date.
                    if (tvA.Major != 2012 || tvA.Minor != 0 || tvA.UpdateMajor != 4 || tvA.UpdateMinor != 0 || tvA.ReleaseDate != PPResource.ReleaseDateForDatabase)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateDatabase") + "\n\t" + tvA.Major + "." + tvA.Minor + "." + tvA.UpdateMajor + "." + tvA.UpdateMinor + " (" + tvA.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.4.0" + " (" + PPResource.ReleaseDateForDatabase.ToShortDateString() + ")\n";
                    }
                    // The revision template expects 2012.0.0.0 with
                    // PPResource.ReleaseDateForRevision, and only this branch checks it.
                    if (tvK.Major != 2012 || tvK.Minor != 0 || tvK.UpdateMajor != 0 || tvK.UpdateMinor != 0 || tvK.ReleaseDate != PPResource.ReleaseDateForRevision)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateRevision") + "\n\t" + tvK.Major + "." + tvK.Minor + "." + tvK.UpdateMajor + "." + tvK.UpdateMinor + " (" + tvK.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForRevision.ToShortDateString() + ")";
                    }
                    // The tables template expects 2012.0.3.0; its date is compared with
                    // ReleaseDateForTables.
                    if (tvC.Major != 2012 || tvC.Minor != 0 || tvC.UpdateMajor != 3 || tvC.UpdateMinor != 0 || tvC.ReleaseDate != PPResource.ReleaseDateForTables)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateTables") + "\n\t" + tvC.Major + "." + tvC.Minor + "." + tvC.UpdateMajor + "." + tvC.UpdateMinor + " (" + tvC.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.3.0" + " (" + PPResource.ReleaseDateForTables.ToShortDateString() + ")\n";
                    }
                    if (tvF.Major != 2012 || tvF.Minor != 0 || tvF.UpdateMajor != 0 || tvF.UpdateMinor != 0 || tvF.ReleaseDate != PPResource.ReleaseDateForDrop)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateDrop") + "\n\t" + tvF.Major + "." + tvF.Minor + "." + tvF.UpdateMajor + "." + tvF.UpdateMinor + " (" + tvF.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForDrop.ToShortDateString() + ")\n";
                    }
                    if (tvG.Major != 2012 || tvG.Minor != 0 || tvG.UpdateMajor != 0 || tvG.UpdateMinor != 0 || tvG.ReleaseDate != PPResource.ReleaseDateForTypes)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateTypes") + "\n\t" + tvG.Major + "." + tvG.Minor + "." + tvG.UpdateMajor + "." + tvG.UpdateMinor + " (" + tvG.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForTypes.ToShortDateString() + ")\n";
                    }
                    if (tvH.Major != 2012 || tvH.Minor != 0 || tvH.UpdateMajor != 0 || tvH.UpdateMinor != 0 || tvH.ReleaseDate != PPResource.ReleaseDateForFunctions)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateFunctions") + "\n\t" + tvH.Major + "." + tvH.Minor + "." + tvH.UpdateMajor + "." + tvH.UpdateMinor + " (" + tvH.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForFunctions.ToShortDateString() + ")\n";
                    }
                    if (tvD.Major != 2012 || tvD.Minor != 0 || tvD.UpdateMajor != 0 || tvD.UpdateMinor != 0 || tvD.ReleaseDate != PPResource.ReleaseDateForViews)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateViews") + "\n\t" + tvD.Major + "." + tvD.Minor + "." + tvD.UpdateMajor + "." + tvD.UpdateMinor + " (" + tvD.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForViews.ToShortDateString() + ")\n";
                    }
                    if (tvB.Major != 2012 || tvB.Minor != 0 || tvB.UpdateMajor != 0 || tvB.UpdateMinor != 0 || tvB.ReleaseDate != PPResource.ReleaseDateForProcedures)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateSP") + "\n\t" + tvB.Major + "." + tvB.Minor + "." + tvB.UpdateMajor + "." + tvB.UpdateMinor + " (" + tvB.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForProcedures.ToShortDateString() + ")\n";
                    }
                    // The procedure-exec template is the other one expecting an UpdateMajor above
                    // zero here: 2012.0.1.0.
                    if (tvI.Major != 2012 || tvI.Minor != 0 || tvI.UpdateMajor != 1 || tvI.UpdateMinor != 0 || tvI.ReleaseDate != PPResource.ReleaseDateForProcExec)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateProcExec") + "\n\t" + tvI.Major + "." + tvI.Minor + "." + tvI.UpdateMajor + "." + tvI.UpdateMinor + " (" + tvI.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.1.0" + " (" + PPResource.ReleaseDateForProcExec.ToShortDateString() + ")\n";
                    }
                    if (tvE.Major != 2012 || tvE.Minor != 0 || tvE.UpdateMajor != 0 || tvE.UpdateMinor != 0 || tvE.ReleaseDate != PPResource.ReleaseDateForReports)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateReportViews") + "\n\t" + tvE.Major + "." + tvE.Minor + "." + tvE.UpdateMajor + "." + tvE.UpdateMinor + " (" + tvE.ReleaseDate.ToShortDateString() + ")\t" +
                                    "2012.0.0.0" + " (" + PPResource.ReleaseDateForReports.ToShortDateString() + ")";
                    }
                }
                else
                {
                    // The manager branch ignores UpdateMinor and the release dates, so for example
                    // a database at 2012.0.4.1 with a different date still passes.
                    if (tvA.Major != 2012 || tvA.Minor != 0 || tvA.UpdateMajor != 4)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateDatabase") + "\n\t" + tvA.Major + "." + tvA.Minor + "." + tvA.UpdateMajor + "\t" +
                                    "2012.0.4" + "\n";
                    }
                    // The tables template must match 2012.0.3 in the manager branch.
                    if (tvC.Major != 2012 || tvC.Minor != 0 || tvC.UpdateMajor != 3)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateTables") + "\n\t" + tvC.Major + "." + tvC.Minor + "." + tvC.UpdateMajor + "\t" +
                                    "2012.0.3" + "\n";
                    }
                    if (tvF.Major != 2012 || tvF.Minor != 0 || tvF.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateDrop") + "\n\t" + tvF.Major + "." + tvF.Minor + "." + tvF.UpdateMajor + "\t" +
                                    "2012.0.0" + "\n";
                    }
                    if (tvG.Major != 2012 || tvG.Minor != 0 || tvG.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateTypes") + "\n\t" + tvG.Major + "." + tvG.Minor + "." + tvG.UpdateMajor + "\t" +
                                    "2012.0.0" + "\n";
                    }
                    if (tvH.Major != 2012 || tvH.Minor != 0 || tvH.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateFunctions") + "\n\t" + tvH.Major + "." + tvH.Minor + "." + tvH.UpdateMajor + "\t" +
                                    "2012.0.0" + "\n";
                    }
                    if (tvD.Major != 2012 || tvD.Minor != 0 || tvD.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateViews") + "\n\t" + tvD.Major + "." + tvD.Minor + "." + tvD.UpdateMajor + "\t" +
                                    "2012.0.0" + "\n";
                    }
                    if (tvB.Major != 2012 || tvB.Minor != 0 || tvB.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateSP") + "\n\t" + tvB.Major + "." + tvB.Minor + "." + tvB.UpdateMajor + "\t" +
                                    "2012.0.0" + "\n";
                    }
                    if (tvI.Major != 2012 || tvI.Minor != 0 || tvI.UpdateMajor != 1)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateProcExec") + "\n\t" + tvI.Major + "." + tvI.Minor + "." + tvI.UpdateMajor + "\t" +
                                    "2012.0.1" + "\n";
                    }
                    if (tvE.Major != 2012 || tvE.Minor != 0 || tvE.UpdateMajor != 0)
                    {
                        sToUpdate = sToUpdate + ResourceManagerAdmin.GetText("ribbon.home.tools.updateReportViews") + "\n\t" + tvE.Major + "." + tvE.Minor + "." + tvE.UpdateMajor + "\t" +
                                    "2012.0.0";
                    }
                }

                // Any mismatch shows the table of found and expected versions and marks the
                // session as not up to date.
                if (!(String.IsNullOrEmpty(sToUpdate)))
                {
                    this.ShowErrorMessage(ResourceManagerAdmin.GetText("T13") + "\n\n\t" + ResourceManagerAdmin.GetText("T46") + "\t\t" + ResourceManagerAdmin.GetText("T43") + "\n" + sToUpdate);
                    this.UpToDate = false;
                    // The admin tool keeps going so it can work with an outdated database; every
                    // other start type fails the login here.
                    if (startedApp != StartedAppType.FromPPAdmin)
                    {
                        return false;
                    }
                }
            }
        }

        // Runs for every start type that reaches this point, including the admin tool with missing
        // templates or outdated versions.
        this.Database.ActivateDatabase();

        // Admin-tool-only maintenance: make sure tabAttribUser has the columns the user code
        // needs, then update the stored user records.
        if (startedApp == StartedAppType.FromPPAdmin)
        {
            try
            {
                this.Database.Connect();
                IDbCommand sqlCommand = CDbConnection.NewSqlCommand(this.Database);
                // Each IF NOT EXISTS test on syscolumns adds one column only when it is absent, so
                // running this at every admin login does no harm to a table that already has them.
                sqlCommand.CommandText = "IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE (name = 'Authentication' AND id = object_id(N'[dbo].[tabAttribUser]'))) " +
                                         "\tALTER TABLE [dbo].[tabAttribUser] ADD [Authentication] [smallint] " +
                                         "IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE (name = 'Password' AND id = object_id(N'[dbo].[tabAttribUser]'))) " +
                                         "\tALTER TABLE [dbo].[tabAttribUser] ADD [Password] [nvarchar](192) " +
                                         "IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE (name = 'Encrypt' AND id = object_id(N'[dbo].[tabAttribUser]'))) " +
                                         "\tALTER TABLE [dbo].[tabAttribUser] ADD [Encrypt] [bit] " +
                                         "IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE (name = 'UserRoleID' AND id = object_id(N'[dbo].[tabAttribUser]'))) " +
                                         "    ALTER TABLE [dbo].[tabAttribUser] ADD [UserRoleID] [uniqueidentifier]";
                TIMStackFrame.WriteLine(sqlCommand.CommandText);
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                CDbTools.DelegateException(e);
            }
            finally
            {
                // Disconnects in finally whether or not the ALTER batch succeeded; its errors are
                // delegated above.
                this.Database.Disconnect();
            }

            // Walks every stored user and rewrites only those records where something changes.
            var setUser = this.Database.GetUserSet();
            for (int iIndex = 0; iIndex < setUser.Count; iIndex++)
            {
                var useAttr = this.Database.GetAttribUser(setUser[iIndex].ObjectID);
                if (useAttr != null)
                {
                    var bUpdateAttr = false;
                    // For the logging-in account, a stored password different from the one just
                    // used is replaced with csPassword. Encrypt is set before Password in both
                    // branches.
                    if (useAttr.Account == this.dbCurrentUser.Account && useAttr.Password != this.dbCurrentUser.Password)
                    {
                        useAttr.Encrypt = true;
                        useAttr.Password = csPassword;
                        bUpdateAttr = true;
                    }
                    else if (!useAttr.Encrypt)
                    {
                        // A record without encryption gets its own password assigned again after
                        // Encrypt is switched on, so the Update below rewrites it with Encrypt
                        // set.
                        var password = useAttr.Password;
                        useAttr.Encrypt = true;
                        useAttr.Password = password;
                        bUpdateAttr = true;
                    }

                    // The current account always gets its authentication code refreshed (0
                    // trusted, 1 otherwise), so its record is written on every admin login.
                    if (useAttr.Account == this.dbCurrentUser.Account)
                    {
                        useAttr.Authentication = bTrustedConnection ? (short)0 : (short)1;
                        bUpdateAttr = true;
                    }

                    // Records without a role get the administrator role.
                    if (useAttr.UserRoleID == Guid.Empty)
                    {
                        useAttr.UserRoleID = UserRoleMediator.Administrator;
                        bUpdateAttr = true;
                    }

                    // Records with no change are not written back.
                    if (bUpdateAttr) useAttr.Update();
                }
            }
        }

        try
        {
            // The stored user is looked up by account name; the count decides between create,
            // error and use.
            var setUser = this.Database.GetUserSet(csAccount);
            if (setUser.Count == 0)
            {
                // Only these three start types may create a missing user. The role is
                // administrator when CStoredProcedures.IsLoginAdmin reports an admin login, and
                // user otherwise.
                if (startedApp == StartedAppType.FromPPAdmin ||
                    startedApp == StartedAppType.FromPPManager ||
                    startedApp == StartedAppType.FromApp_AnyVersion)
                {

                    var userRoleID = CStoredProcedures.IsLoginAdmin(Database, csAccount) ? UserRoleMediator.Administrator : UserRoleMediator.User;
                    this.dbCurrentUser = Database.CreateUser(csAccount, csPassword, bTrustedConnection ? (short)0 : (short)1, userRoleID);
                }
                else
                {
                    // Any other start type with no matching user reports code -1140 with the
                    // "Login.NotFound" text filled with the account.
                    CDbTools.DelegateException(new CDbException(-1140, string.Format(ResourceManagerAdmin.GetText("Login.NotFound"), this.dbCurrentUser.Account)));
                }
            }
            else if (setUser.Count > 1)
            {
                // More than one record for the same account is reported with code -1036, with the
                // account passed to the "Login.MoreAcount" text twice.
                CDbTools.DelegateException(new CDbException(-1036, string.Format(ResourceManagerAdmin.GetText("Login.MoreAcount"), this.dbCurrentUser.Account, this.dbCurrentUser.Account)));
            }
            else
            {
                // Exactly one match replaces the provisional user built at the start of Init.
                this.dbCurrentUser = setUser[0];
            }

            // The "db_executor" role step runs after the user lookup on every path that reaches
            // here, and its errors go to the same catch.
            CStoredProcedures.CreateDatabaseRole(Database, "db_executor");
        }
        catch (Exception e)
        {
            CDbTools.DelegateException(e);
        }

        // Errors in the user lookup are delegated, not turned into false; false comes only from
        // the template and version checks above.
        return true;
    }

    /// <summary>
    /// Reports whether a file cannot be opened right now. An empty or null path returns false.
    /// </summary>
    private bool IsFileInUse(string filepath)
    {
        if (String.IsNullOrEmpty(filepath))
        {
            return false;
        }

        try
        {
            // Opens for read-write with FileMode.OpenOrCreate and closes immediately. Any
            // exception, such as a sharing violation or denied access, counts as "in use".
            using (new FileStream(filepath, FileMode.OpenOrCreate))
            {
            }
        }
        catch
        {
            return true;
        }

        // Reached only when the open succeeded, so the finalizer treats the file as deletable.
        return false;
    }
}
