/*
 * Exposes one row of the viewDataExport view as a read-only export configuration: the twelve
 * columns declared in Init are read and written through GetAttrib, while Update and Delete always
 * throw. Around that row, overridden properties hand out attribute sets keyed by ObjectID; each
 * set is loaded from Database on its first get or set and cached in a private field, and most sets
 * get default rows inserted when the load comes back empty. AttribDataExport and AttribFileExport
 * copy the row's columns into their cached objects on every get, and AttribFileExport uses
 * FileType to choose which NC or DXF columns to copy. The setters of the set properties first make
 * sure the cache exists, then copy fields from the passed set into the cached rows by position and
 * pass each row to InsertUpdateDataRow. The geometry mirroring set reads AttribFileExport.NCOrigin
 * on every access to pick one of two caches.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  /// <summary>
  /// Combines the scalar columns of the export row, held as CDbAttrib entries through the base
  /// class, with lazily loaded attribute sets for the same ObjectID. The properties that use the
  /// override keyword are declared in the base chain, so callers reach this loading and copying
  /// logic through the base type too.
  /// </summary>
  public class CDataExport : CDbTableExMandant
  {
    /// <summary>
    /// Row counts for the default sorting rows that are created when a sorting set loads empty. The
    /// seeding loop runs i from 0 and passes i and i + 1 to each new CAttribFileExportSorting, so a
    /// size of 8 yields the pairs (0, 1) through (7, 8).
    /// </summary>
    private const int ReinfMain_Size = 8;
    private const int ReinfType_Size = 8;
    /// <summary>
    /// The Main/Girder sorting set seeds seven rows, with the pairs (0, 1) through (6, 7).
    /// </summary>
    private const int GirdMain_Size = 7;
    /// <summary>
    /// The Type/Girder sorting set seeds three rows, with the pairs (0, 1), (1, 2) and (2, 3).
    /// </summary>
    private const int GirdType_Size = 3;

    /// <summary>
    /// Null until the first get of AttribDataExport. After that the same instance is reused, and
    /// its Type and Encoding are overwritten from this row on every get.
    /// </summary>
    private CAttribDataExport attribDataExport;
    private CAttribFileExport attribFileExport;
    /// <summary>
    /// Two separate mirroring caches. The first is loaded with the flag false and is returned while
    /// NCOrigin equals AutomaticLoose. The _fromDB one is loaded with the flag true and is used for
    /// every other origin. Both can be filled at the same time. When NCOrigin changes, the property
    /// switches caches without reloading either one.
    /// </summary>
    private CAttribFileExportGeometryMirroringSet attribFileExportGeometryMirroringSet;
    private CAttribFileExportGeometryMirroringSet attribFileExportGeometryMirroringSet_fromDB;
    /// <summary>
    /// One sorting cache for each combination of Main or Type with Reinforcement or Girder. Each
    /// cache is loaded with that pair of FileExport_Sorting values and is never cleared in this
    /// class.
    /// </summary>
    private CAttribFileExportSortingSet attribFileExportSortingSet_ReinfMain;
    private CAttribFileExportSortingSet attribFileExportSortingSet_GirdMain;
    private CAttribFileExportSortingSet attribFileExportSortingSet_ReinfType;
    private CAttribFileExportSortingSet attribFileExportSortingSet_GirdType;
    /// <summary>
    /// Caches for the additional sorting parameters, one loaded with
    /// FileExport_Sorting.Reinforcement and one with FileExport_Sorting.Girder, each holding a
    /// single seeded row when the database has none.
    /// </summary>
    private CAttribFileExportSortingAdditionalParametersSet attribFileExportSortingAdditionalParametersSet_Reinf;
    private CAttribFileExportSortingAdditionalParametersSet attribFileExportSortingAdditionalParametersSet_Gird;
    /// <summary>
    /// Remaining set caches. Each one is filled on the first get or set of its property and then
    /// reused, so database changes made elsewhere after that point are not seen through this
    /// object.
    /// </summary>
    private CAttribFileExportReinforcementBundlingSet attribFileExportReinforcementBundlingSet;
    private CAttribFileExportReinforcementPlacementSet attribFileExportReinforcementPlacementSet;
    private CAttribFileExportReinforcementFilterSet attribFileExportReinforcementFilterSet;
    private CAttribFileExportReinforcementSpacerSet attribFileExportReinforcementSpacerSet;
    private CAttribFileExportReinforcementSystemSet attribFileExportReinforcementSystemSet;
    private CAttribFileExportElementGeometrySet attribFileExportElementGeometrySet;
    private CAttribFileExportLineAttributesSet attribFileExportLineAttributesSet;
    private CAttribFileExportWallPanelSet attribFileExportWallPanelSet;
    private CAttribFileExportFixturesSet attribFileExportFixturesSet;
    private CAttribFileExportElementDataGeneralSet attribFileExportElementDataGeneralSet;
    private CAttribFileExportProductCodesSet attribFileExportProductCodesSet;
    private CAttribFileExportReinforcementSet attribFileExportReinforcementSet;
    private CAttribFileExportLatticeGirdersSet attribFileExportLatticeGirdersSet;



    #region Properties

    /// <summary>
    /// Backed by the Int "Type" column. AttribDataExport pushes it into its cached object on every
    /// get and writes it back from a passed object in its setter.
    /// </summary>
    public int Type
    {
      get
      {
        return GetAttrib("Type").Int;
      }
      set
      {
        GetAttrib("Type").Int = value;
      }
    }
    
    
    /// <summary>
    /// Backed by the Int "Encoding" column and kept in step with AttribDataExport in the same way
    /// as Type.
    /// </summary>
    public int Encoding
    {
      get
      {
        return GetAttrib("Encoding").Int;
      }
      set
      {
        GetAttrib("Encoding").Int = value;
      }
    }

    /// <summary>
    /// Chooses the branch in both the getter and the setter of AttribFileExport. Only the NC, DXF,
    /// PXML and BVBS values of EFileExportType are handled there. Any other stored value makes
    /// AttribFileExport throw on every access.
    /// </summary>
    public int FileType
    {
      get
      {
        return GetAttrib("FileType").Int;
      }
      set
      {
        GetAttrib("FileType").Int = value;
      }
    }


    /// <summary>
    /// Path, Subfolder, Pattern and FileDelete are copied into AttribFileExport for every FileType,
    /// before the type-specific switch runs.
    /// </summary>
    public string Path
    {
      get
      {
        return GetAttrib("Path").String;
      }
      set
      {
        GetAttrib("Path").String = value;
      }
    }

    public string Subfolder
    {
      get
      {
        return GetAttrib("Subfolder").String;
      }
      set
      {
        GetAttrib("Subfolder").String = value;
      }
    }

    public string Pattern
    {
      get
      {
        return GetAttrib("Pattern").String;
      }
      set
      {
        GetAttrib("Pattern").String = value;
      }
    }

    /// <summary>
    /// Stored as a string column, and copied as-is in both directions by AttribFileExport.
    /// </summary>
    public string FileDelete
    {
      get
      {
        return GetAttrib("FileDelete").String;
      }
      set
      {
        GetAttrib("FileDelete").String = value;
      }
    }

    /// <summary>
    /// Copied to and from AttribFileExport only when FileType is DXF. For the other file types it
    /// is left untouched.
    /// </summary>
    public int PageNumber
    {
      get
      {
        return GetAttrib("PageNumber").Int;
      }
      set
      {
        GetAttrib("PageNumber").Int = value;
      }
    }

    /// <summary>
    /// For NC exports this flag controls whether DriverType, NCOrigin and NCContractTitle are
    /// copied at all. While it is false, those three columns are neither read into nor written from
    /// AttribFileExport.
    /// </summary>
    public bool NCNewCalculation
    {
      get
      {
        return GetAttrib("NCNewCalculation").Bit;
      }
      set
      {
        GetAttrib("NCNewCalculation").Bit = value;
      }
    }

    /// <summary>
    /// A NULL column is reported as -1. Writes are limited to 0 through 6, so every other value,
    /// including -1 itself, clears the column instead of storing a number.
    /// </summary>
    public int DriverType
    {
      get
      {
        // The IsNull check comes before .Int is read. For example, after DriverType = 9 the column
        // holds DBNull, and the getter returns -1 here.
        if (GetAttrib("DriverType").IsNull)
          return -1;

        return GetAttrib("DriverType").Int;
      }
      set
      {
        // The seven explicit cases are the only values stored. The default case turns anything
        // else, for example 7 or the -1 that the getter returns for NULL, back into DBNull.Value,
        // so reading -1 and writing it back keeps the column NULL.
        switch (value)
        {
          case 0:
          case 1:
          case 2:
          case 3:
          case 4: 
          case 5:
          case 6:
            GetAttrib("DriverType").Int = value;
            break;

          default: 
            GetAttrib("DriverType").Value = DBNull.Value;  
              break;
        }
      }
    }

    /// <summary>
    /// Only 0 and 1 are accepted. The getter has no NULL guard, unlike DriverType, and returns
    /// whatever .Int yields for the stored value.
    /// </summary>
    public int NCOrigin
    {
      get
      {
        return GetAttrib("NCOrigin").Int;
      }
      set
      {
        // For example, NCOrigin = 2 falls to the default case and stores DBNull.Value.
        switch (value)
        {
          case 0:
          case 1:
            GetAttrib("NCOrigin").Int = value;
            break;

          default: 
            GetAttrib("NCOrigin").Value = DBNull.Value;  
              break;
        }
      }
    }

    /// <summary>
    /// The getter reads the column directly. The setter goes through SetStringAttib, so an empty
    /// title is stored as null rather than as an empty string.
    /// </summary>
    public string NCContractTitle
    {
      get
      {
        return GetAttrib("NCContractTitle").String;
      }
      set
      {
        SetStringAttib("NCContractTitle", value);
      }
    }
    

    #endregion
    
    #region Constructors
    /// <summary>
    /// Wraps an existing DataRow and forwards bPopulate to the base constructor. The column
    /// attributes themselves come from the Init override, not from this constructor.
    /// </summary>
    public CDataExport(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
    {
    }

    /// <summary>
    /// Creates an object that carries only its ObjectID and has no DataRow. The set properties can
    /// still load their data by ObjectID, while the column-backed properties depend on what the
    /// base initialisation provides.
    /// </summary>
    public CDataExport(CDatabase Database, Guid objectID) : base(Database)
    {
      ObjectID = objectID;
    }       
    #endregion


    #region DB Methodes
    /// <summary>
    /// Always throws, so changes made through the column setters are never written back by this
    /// class's Update.
    /// </summary>
    public override void Update()
    {
      throw new NotSupportedException("This is read only object!");
    }

    /// <summary>
    /// Always throws, in the same way as Update.
    /// </summary>
    public override void Delete()
    {
      throw new NotSupportedException("This is read only object!");
    }

    protected override void Init() // Muss stehen bleiben und kann nicht im Konstruktor stehen, denn sonst schreibt er immer in die Datenbank
		{
			// The base initialisation runs before the table name and the twelve column attributes
			// below are set.
			base.Init ();

      // The backing source is the view named here. This matches the refusal of Update and Delete
      // above.
      this.TableName = "viewDataExport";

			// Registers the twelve columns that the properties read. Each name string must match
			// the one passed to GetAttrib in the corresponding property, letter for letter.
			this.AddAttrib(new CDbAttrib("Type", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("Encoding", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("FileType", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("Path", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("Subfolder", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("Pattern", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("FileDelete", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("PageNumber", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("NCNewCalculation", System.Data.SqlDbType.Bit, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("DriverType", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("NCOrigin", System.Data.SqlDbType.Int, CDbAttrib.ATTRIB, false));
      this.AddAttrib(new CDbAttrib("NCContractTitle", System.Data.SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
    }

    #endregion


    /// <summary>
    /// The first access loads the data-export attributes by ObjectID. If none are found, a new
    /// object is built from the current Type. Every access, the first included, overwrites the
    /// cached object's Type and Encoding from this row, so this row's values always win over the cache.
    /// </summary>
    public override CAttribDataExport AttribDataExport
    {
      get 
      {
        if (this.attribDataExport == null)
        {
          this.attribDataExport = this.Database.GetAttribDataExport(this.ObjectID);

          if (this.attribDataExport == null)
          {
            this.attribDataExport = new CAttribDataExport(this.Database, this.ObjectID, Type);
          }
        }

        this.attribDataExport.Type = Type;
        this.attribDataExport.Encoding = Encoding;

        return this.attribDataExport;
      }
      // Only Type and Encoding flow back into the row. The cached attribDataExport is not replaced
      // by value, so the next get returns the old instance with these two values copied in.
      set
      {
        
        Type = value.Type;
        Encoding = value.Encoding;
      }
    }

    /// <summary>
    /// The cached object is loaded by ObjectID, or built from FileType when the database has none.
    /// Every get then overwrites the common path fields, plus the fields for the current FileType,
    /// with this row's values. For example, with NCNewCalculation false on an NC export, only
    /// NCNewCalculation is copied, and DriverType, NCOrigin and NCContractTitle on the cached
    /// object keep their loaded values.
    /// </summary>
    public override CAttribFileExport AttribFileExport
    {
      get 
      {
        if (this.attribFileExport == null)
        {
          this.attribFileExport = this.Database.GetAttribFileExport(this.ObjectID);

          if (this.attribFileExport == null)
          {
            this.attribFileExport = new CAttribFileExport(this.Database, this.ObjectID, FileType);
          }
        }

        this.attribFileExport.Path = Path;
        this.attribFileExport.Subfolder = Subfolder;
        this.attribFileExport.Pattern = Pattern;
        this.attribFileExport.FileDelete = FileDelete;

        // The switch follows the row's FileType, not the FileType stored on the cached object,
        // because the two can differ when the object was loaded from the database.
        switch (FileType)
        {
          case (int)EFileExportType.NC:
            this.attribFileExport.NCNewCalculation = NCNewCalculation;
            // The check reads back the flag that was just copied, so it reflects this row's
            // NCNewCalculation value.
            if (this.attribFileExport.NCNewCalculation == true)
            {
              this.attribFileExport.DriverType = DriverType;

              this.attribFileExport.NCOrigin = NCOrigin;
              // This if has no braces, so it guards only the NCContractTitle assignment below.
              // NCOrigin is copied whenever NCNewCalculation is true.
              if (this.attribFileExport.NCOrigin == (int)EPreparementNCMode.Predefined)
              this.attribFileExport.NCContractTitle = NCContractTitle;
            }
            break;

          case (int)EFileExportType.DXF:
            this.attribFileExport.PageNumber = PageNumber;
            break;

          // PXML and BVBS carry no type-specific columns, so only the four common fields are
          // refreshed for them.
          case (int)EFileExportType.PXML:
          case (int)EFileExportType.BVBS:
            break;

          // Any FileType outside the four handled values throws. Because
          // AttribFileExportGeometryMirroringSet reads AttribFileExport.NCOrigin, that property
          // throws as well for such a row.
          default:
            throw new InvalidEnumArgumentException("New type of file export?");
        }
          
        return this.attribFileExport;
      }
      // Copies in the reverse direction, from value into the row's columns. FileType is taken from
      // value first, so the switch below branches on the incoming type.
      set
      {
        FileType = value.FileType;
        Path = value.Path;
        Subfolder = value.Subfolder;
        Pattern = value.Pattern;;
        FileDelete = value.FileDelete;

        // Branches on the FileType just written from value, not on the row's previous type.
        switch (FileType)
        {
          case (int)EFileExportType.NC:
            NCNewCalculation = value.NCNewCalculation;
            // The flag is read back through the row property. When value.NCNewCalculation is
            // false, the row's DriverType, NCOrigin and NCContractTitle stay as they were.
            if (NCNewCalculation == true)
            {
              DriverType = value.DriverType;
              
              NCOrigin = value.NCOrigin;
              // NCOrigin is read back after the write. If value.NCOrigin was outside 0 and 1, the
              // row now holds DBNull.Value, and this comparison sees whatever the NCOrigin getter
              // yields for that.
              if (NCOrigin == (int)EPreparementNCMode.Predefined)
              NCContractTitle = value.NCContractTitle;
            }
            break;

          case (int)EFileExportType.DXF:
            PageNumber = value.PageNumber;
            break;

          case (int)EFileExportType.PXML:
          case (int)EFileExportType.BVBS:
            break;

          // When this throws, FileType, Path, Subfolder, Pattern and FileDelete have already been
          // written to the row. The row therefore keeps the new type even though the call failed.
          default:
            throw new InvalidEnumArgumentException("New type of file export?");
        }
      }
    }

    /// <summary>
    /// Returns one of two cached sets, depending on whether AttribFileExport.NCOrigin equals
    /// AutomaticLoose. The AutomaticLoose set is loaded with the flag false, and one row numbered
    /// -1 is seeded when it is empty. The other set is loaded with the flag true, and rows numbered
    /// 0 through 9 are seeded when it is empty.
    /// </summary>
    public override CAttribFileExportGeometryMirroringSet AttribFileExportGeometryMirroringSet
    {
      get 
      {
        // Going through the AttribFileExport property runs its whole getter each time, including
        // the FileType switch and the copying of the row's columns, so reading this set also
        // refreshes the cached file-export object.
        if (this.AttribFileExport.NCOrigin == (int)EPreparementNCMode.AutomaticLoose)
        {
          if (this.attribFileExportGeometryMirroringSet == null)
          {
            this.attribFileExportGeometryMirroringSet = this.Database.GetAttribFileExportGeometryMirroringSet(this.ObjectID, false);
            // An empty AutomaticLoose load gets one default row, built with -1 as its number.
            if (this.attribFileExportGeometryMirroringSet.Count == 0)
            {
               this.attribFileExportGeometryMirroringSet.InsertUpdateDataRow(new CAttribFileExportGeometryMirroring(this.Database,
                                                                                                                  this.ObjectID,
                                                                                                                  -1));
            }
          }

          return this.attribFileExportGeometryMirroringSet;
        }
        else
        {
          // This cache is separate from the AutomaticLoose one, so switching NCOrigin back and
          // forth keeps both sets and their unsaved edits.
          if (this.attribFileExportGeometryMirroringSet_fromDB == null)
          {
            this.attribFileExportGeometryMirroringSet_fromDB = this.Database.GetAttribFileExportGeometryMirroringSet(this.ObjectID, true);
            if (this.attribFileExportGeometryMirroringSet_fromDB.Count == 0)
            {
              // On an empty load, ten default rows numbered 0 to 9 are created. Each row is added
              // only when GetGeometryMirroringOf finds no entry for that number.
              for (int i = 0; i < 10; i++)
              {
                if (this.attribFileExportGeometryMirroringSet_fromDB.GetGeometryMirroringOf(i) == null)
                {
                    this.attribFileExportGeometryMirroringSet_fromDB.InsertUpdateDataRow(new CAttribFileExportGeometryMirroring(this.Database,
                                                                                                                       this.ObjectID,
                                                                                                                       i));  
                }
              }
            }
          }
          
          return this.attribFileExportGeometryMirroringSet_fromDB;
        }
      }
      // First ensures the cache for the current NCOrigin exists, using the same load-and-seed
      // steps as the getter, so the setter also works when called before any get.
      set
      {
        if (this.AttribFileExport.NCOrigin == (int)EPreparementNCMode.AutomaticLoose)
        {
          if (this.attribFileExportGeometryMirroringSet == null)
          {
            this.attribFileExportGeometryMirroringSet = this.Database.GetAttribFileExportGeometryMirroringSet(ObjectID, false);
            if (this.attribFileExportGeometryMirroringSet.Count == 0)
            {
               this.attribFileExportGeometryMirroringSet.InsertUpdateDataRow(new CAttribFileExportGeometryMirroring(this.Database,
                                                                                                                  ObjectID,
                                                                                                                  -1));
            }
          }
        }
        else
        {
          if (this.attribFileExportGeometryMirroringSet_fromDB == null)
          {
            this.attribFileExportGeometryMirroringSet_fromDB = this.Database.GetAttribFileExportGeometryMirroringSet(this.ObjectID, true);
            if (this.attribFileExportGeometryMirroringSet_fromDB.Count == 0)
            {
              for (int i = 0; i < 10; i++)
              {
                if (this.attribFileExportGeometryMirroringSet_fromDB.GetGeometryMirroringOf(i) == null)
                {
                    this.attribFileExportGeometryMirroringSet_fromDB.InsertUpdateDataRow(new CAttribFileExportGeometryMirroring(this.Database,
                                                                                                                       this.ObjectID,
                                                                                                                       i));  
                }
              }
            }
          }
        }

        // NCOrigin is read again through AttribFileExport. It is expected to give the same answer
        // as the first check, so the loop works on the cache that was just prepared.
        if (this.AttribFileExport.NCOrigin == (int)EPreparementNCMode.AutomaticLoose)
        {
          // Rows are matched by position, not by number. The loop runs over the cache's Count and
          // reads value[i], so value needs at least as many entries. For example, a cache seeded
          // with one row reads only value[0].
          for (int i = 0; i < attribFileExportGeometryMirroringSet.Count; i++)
          {
            // The AutomaticLoose path copies six fields. ElementTypeNr and DataStructures are
            // copied only in the other branch below.
            CAttribFileExportGeometryMirroring gdm = attribFileExportGeometryMirroringSet[i];
            gdm.ValidForLeafOrShift = value[i].ValidForLeafOrShift;
            gdm.MirroringX1 = value[i].MirroringX1;
            gdm.MirroringX2 = value[i].MirroringX2;
            gdm.MirroringY1 = value[i].MirroringY1;
            gdm.MirroringY2 = value[i].MirroringY2;
            gdm.PalletWidthForOffset = value[i].PalletWidthForOffset;
            
            attribFileExportGeometryMirroringSet.InsertUpdateDataRow(gdm);
          }
        }
        else
        {
          // Here the cache may hold ten or more rows, and value must supply a matching entry for
          // each index.
          for (int i = 0; i < attribFileExportGeometryMirroringSet_fromDB.Count; i++)
          {
            CAttribFileExportGeometryMirroring gdm = attribFileExportGeometryMirroringSet_fromDB[i];
            gdm.ElementTypeNr = value[i].ElementTypeNr;
            gdm.DataStructures = value[i].DataStructures;
            gdm.ValidForLeafOrShift = value[i].ValidForLeafOrShift;
            gdm.MirroringX1 = value[i].MirroringX1;
            gdm.MirroringX2 = value[i].MirroringX2;
            gdm.MirroringY1 = value[i].MirroringY1;
            gdm.MirroringY2 = value[i].MirroringY2;
            gdm.PalletWidthForOffset = value[i].PalletWidthForOffset;
            
            attribFileExportGeometryMirroringSet_fromDB.InsertUpdateDataRow(gdm);
          }
        }
      }
    }

    /// <summary>
    /// Loads the sorting rows for Main and Reinforcement on first use, and seeds ReinfMain_Size
    /// default rows when none exist. The other three sorting properties follow the same pattern
    /// with their own size constant.
    /// </summary>
    public override CAttribFileExportSortingSet AttribFileExportSortingSet_ReinfMain
    {
      get 
      {
        if (this.attribFileExportSortingSet_ReinfMain == null)
        {
          this.attribFileExportSortingSet_ReinfMain = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingSet_ReinfMain.Count == 0)
          {
            for (int i = 0; i < ReinfMain_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Reinforcement);
              this.attribFileExportSortingSet_ReinfMain.InsertUpdateDataRow(gdm);
            }
          }
        }
        
        return this.attribFileExportSortingSet_ReinfMain;
      }
      // The setter repeats the load-and-seed step, so it can run before any get.
      set
      {
        if (this.attribFileExportSortingSet_ReinfMain == null)
        {
          this.attribFileExportSortingSet_ReinfMain = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingSet_ReinfMain.Count == 0)
          {
            for (int i = 0; i < ReinfMain_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Reinforcement);
              this.attribFileExportSortingSet_ReinfMain.InsertUpdateDataRow(gdm);
            }
          }
        }

        // Copies five fields from value[i] onto the cached row at the same index. MainOrType and
        // ReinfOrGird are copied as well, so the cached rows take value's markers instead of
        // keeping the FileExport_Sorting pair used to load them.
        for (int i = 0; i < attribFileExportSortingSet_ReinfMain.Count; i++)
        {
          CAttribFileExportSorting gdm = attribFileExportSortingSet_ReinfMain[i];
          gdm.OrderNr = value[i].OrderNr;
          gdm.Type = value[i].Type;
          gdm.SortAscDesc = value[i].SortAscDesc;
          gdm.MainOrType = value[i].MainOrType;
          gdm.ReinfOrGird = value[i].ReinfOrGird;
            
          attribFileExportSortingSet_ReinfMain.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// The Main/Girder counterpart of the sorting set, with GirdMain_Size default rows when it
    /// loads empty.
    /// </summary>
    public override CAttribFileExportSortingSet AttribFileExportSortingSet_GirdMain
    {
      get 
      {
        if (this.attribFileExportSortingSet_GirdMain == null)
        {
          this.attribFileExportSortingSet_GirdMain = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingSet_GirdMain.Count == 0)
          {
            for (int i = 0; i < GirdMain_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Girder);

              this.attribFileExportSortingSet_GirdMain.InsertUpdateDataRow(gdm);
            }
          }
        }
        
        return this.attribFileExportSortingSet_GirdMain;
      }
      set
      {
        if (this.attribFileExportSortingSet_GirdMain == null)
        {
          this.attribFileExportSortingSet_GirdMain = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingSet_GirdMain.Count == 0)
          {
            for (int i = 0; i < GirdMain_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Main, (int)FileExport_Sorting.Girder);
              this.attribFileExportSortingSet_GirdMain.InsertUpdateDataRow(gdm);
            }
          }
        }

        // Positional copy as in ReinfMain. With the default seeding, value must cover indexes 0 to
        // 6.
        for (int i = 0; i < attribFileExportSortingSet_GirdMain.Count; i++)
        {
          CAttribFileExportSorting gdm = attribFileExportSortingSet_GirdMain[i];
          gdm.OrderNr = value[i].OrderNr;
          gdm.Type = value[i].Type;
          gdm.SortAscDesc = value[i].SortAscDesc;
          gdm.MainOrType = value[i].MainOrType;
          gdm.ReinfOrGird = value[i].ReinfOrGird;
            
          attribFileExportSortingSet_GirdMain.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// The Type/Reinforcement sorting set. It is loaded with FileExport_Sorting.Type in place of
    /// Main and otherwise works like the Main sets.
    /// </summary>
    public override CAttribFileExportSortingSet AttribFileExportSortingSet_ReinfType
    {
      get 
      {
        if (this.attribFileExportSortingSet_ReinfType == null)
        {
          this.attribFileExportSortingSet_ReinfType = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingSet_ReinfType.Count == 0)
          {
            for (int i = 0; i < ReinfMain_Size; i++) // default: all 8 fields
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Reinforcement);
              this.attribFileExportSortingSet_ReinfType.InsertUpdateDataRow(gdm);
            }
          }
        }
        
        return this.attribFileExportSortingSet_ReinfType;
      }
      set
      {
        if (this.attribFileExportSortingSet_ReinfType == null)
        {
          this.attribFileExportSortingSet_ReinfType = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingSet_ReinfType.Count == 0)
          {
            for (int i = 0; i < ReinfType_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Reinforcement);

              this.attribFileExportSortingSet_ReinfType.InsertUpdateDataRow(gdm);
            }
          }
        }

        // Positional copy of the same five fields. With the default seeding, value must cover
        // indexes 0 to 7.
        for (int i = 0; i < attribFileExportSortingSet_ReinfType.Count; i++)
        {
          CAttribFileExportSorting gdm = attribFileExportSortingSet_ReinfType[i];
          gdm.OrderNr = value[i].OrderNr;
          gdm.Type = value[i].Type;
          gdm.SortAscDesc = value[i].SortAscDesc;
          gdm.MainOrType = value[i].MainOrType;
          gdm.ReinfOrGird = value[i].ReinfOrGird;
            
          attribFileExportSortingSet_ReinfType.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// The Type/Girder sorting set, seeded with GirdType_Size rows when empty.
    /// </summary>
    public override CAttribFileExportSortingSet AttribFileExportSortingSet_GirdType
    {
      get 
      {
        if (this.attribFileExportSortingSet_GirdType == null)
        {
          this.attribFileExportSortingSet_GirdType = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingSet_GirdType.Count == 0)
          {
            for (int i = 0; i < GirdType_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Girder);
              this.attribFileExportSortingSet_GirdType.InsertUpdateDataRow(gdm);
            }
          }
        }
        
        return this.attribFileExportSortingSet_GirdType;
      }
      set
      {
        if (this.attribFileExportSortingSet_GirdType == null)
        {
          this.attribFileExportSortingSet_GirdType = this.Database.GetAttribFileExportSortingSet(this.ObjectID, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingSet_GirdType.Count == 0)
          {
            for (int i = 0; i < GirdType_Size; i++)
            {
              CAttribFileExportSorting gdm = new CAttribFileExportSorting(this.Database, this.ObjectID, i, i + 1, (int)FileExport_Sorting.Type, (int)FileExport_Sorting.Girder);
              this.attribFileExportSortingSet_GirdType.InsertUpdateDataRow(gdm);
            }
          }
        }

        // With the default seeding, three rows are updated from value[0] to value[2].
        for (int i = 0; i < attribFileExportSortingSet_GirdType.Count; i++)
        {
          CAttribFileExportSorting gdm = attribFileExportSortingSet_GirdType[i];
          gdm.OrderNr = value[i].OrderNr;
          gdm.Type = value[i].Type;
          gdm.SortAscDesc = value[i].SortAscDesc;
          gdm.MainOrType = value[i].MainOrType;
          gdm.ReinfOrGird = value[i].ReinfOrGird;
            
          attribFileExportSortingSet_GirdType.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// Loads the additional sorting parameters for Reinforcement on first use, and seeds a single
    /// row when none exist.
    /// </summary>
    public override CAttribFileExportSortingAdditionalParametersSet AttribFileExportSortingAdditionalParametersSet_Reinf
    {
      get
      {
        if (this.attribFileExportSortingAdditionalParametersSet_Reinf == null)
        {
          this.attribFileExportSortingAdditionalParametersSet_Reinf = this.Database.GetAttribFileExportSortingAdditionalParametersSet(this.ObjectID, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingAdditionalParametersSet_Reinf.Count == 0)
          {
            this.attribFileExportSortingAdditionalParametersSet_Reinf.InsertUpdateDataRow(new CAttribFileExportSortingAdditionalParameters(this.Database, this.ObjectID, (int)FileExport_Sorting.Reinforcement));
          }
        }

        return this.attribFileExportSortingAdditionalParametersSet_Reinf;
      }
      set
      {
        if (this.attribFileExportSortingAdditionalParametersSet_Reinf == null)
        {
          this.attribFileExportSortingAdditionalParametersSet_Reinf = this.Database.GetAttribFileExportSortingAdditionalParametersSet(this.ObjectID, (int)FileExport_Sorting.Reinforcement);
          if (this.attribFileExportSortingAdditionalParametersSet_Reinf.Count == 0)
          {
            this.attribFileExportSortingAdditionalParametersSet_Reinf.InsertUpdateDataRow(new CAttribFileExportSortingAdditionalParameters(this.Database, this.ObjectID, (int)FileExport_Sorting.Reinforcement));
          }
        }

        // Only the first row is updated, from value[0]. Any further rows in either set are left
        // alone, and an empty value cannot supply index 0.
        CAttribFileExportSortingAdditionalParameters gdm = attribFileExportSortingAdditionalParametersSet_Reinf[0];
        gdm.CompressReinforcementElements = value[0].CompressReinforcementElements;
        gdm.MaxDivisionOffset = value[0].MaxDivisionOffset;
        gdm.BandWidthForCoordinateX = value[0].BandWidthForCoordinateX;
        gdm.BandWidthForCoordinateY = value[0].BandWidthForCoordinateY;
        gdm.ReinfOrGird = value[0].ReinfOrGird;

        attribFileExportSortingAdditionalParametersSet_Reinf.InsertUpdateDataRow(gdm);
      }
    }

    /// <summary>
    /// The Girder twin of the Reinforcement parameters, with one default row when the database has
    /// none.
    /// </summary>
    public override CAttribFileExportSortingAdditionalParametersSet AttribFileExportSortingAdditionalParametersSet_Gird
    {
      get
      {
        if (this.attribFileExportSortingAdditionalParametersSet_Gird == null)
        {
          this.attribFileExportSortingAdditionalParametersSet_Gird = this.Database.GetAttribFileExportSortingAdditionalParametersSet(this.ObjectID, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingAdditionalParametersSet_Gird.Count == 0)
          {
            this.attribFileExportSortingAdditionalParametersSet_Gird.InsertUpdateDataRow(new CAttribFileExportSortingAdditionalParameters(this.Database, this.ObjectID, (int)FileExport_Sorting.Girder));
          }
        }

        return this.attribFileExportSortingAdditionalParametersSet_Gird;
      }
      set
      {
        if (this.attribFileExportSortingAdditionalParametersSet_Gird == null)
        {
          this.attribFileExportSortingAdditionalParametersSet_Gird = this.Database.GetAttribFileExportSortingAdditionalParametersSet(this.ObjectID, (int)FileExport_Sorting.Girder);
          if (this.attribFileExportSortingAdditionalParametersSet_Gird.Count == 0)
          {
            this.attribFileExportSortingAdditionalParametersSet_Gird.InsertUpdateDataRow(new CAttribFileExportSortingAdditionalParameters(this.Database, this.ObjectID, (int)FileExport_Sorting.Girder));
          }
        }

        // Copies the same five fields as the Reinforcement setter, again only between row 0 of
        // each set.
        CAttribFileExportSortingAdditionalParameters gdm = attribFileExportSortingAdditionalParametersSet_Gird[0];
        gdm.CompressReinforcementElements = value[0].CompressReinforcementElements;
        gdm.MaxDivisionOffset = value[0].MaxDivisionOffset;
        gdm.BandWidthForCoordinateX = value[0].BandWidthForCoordinateX;
        gdm.BandWidthForCoordinateY = value[0].BandWidthForCoordinateY;
        gdm.ReinfOrGird = value[0].ReinfOrGird;

        attribFileExportSortingAdditionalParametersSet_Gird.InsertUpdateDataRow(gdm);
      }
    }

    /// <summary>
    /// Loads or seeds a single bundling row per ObjectID, and returns the cached set after the
    /// first access.
    /// </summary>
    public override CAttribFileExportReinforcementBundlingSet AttribFileExportReinforcementBundlingSet
    {
      get 
      {
        if (attribFileExportReinforcementBundlingSet == null)
        {
          attribFileExportReinforcementBundlingSet = this.Database.GetAttribFileExportReinforcementBundlingSet(this.ObjectID);
          if (attribFileExportReinforcementBundlingSet.Count == 0)
          {
            CAttribFileExportReinforcementBundling gdm = new CAttribFileExportReinforcementBundling(this.Database, this.ObjectID);
            attribFileExportReinforcementBundlingSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportReinforcementBundlingSet;
      }
      set
      {
        if (attribFileExportReinforcementBundlingSet == null)
        {
          attribFileExportReinforcementBundlingSet = this.Database.GetAttribFileExportReinforcementBundlingSet(this.ObjectID);
          if (attribFileExportReinforcementBundlingSet.Count == 0)
          {
            CAttribFileExportReinforcementBundling gdm = new CAttribFileExportReinforcementBundling(this.Database, this.ObjectID);
            attribFileExportReinforcementBundlingSet.InsertUpdateDataRow(gdm);
          }
        }

        // The setter copies twenty bundling fields from value[0] onto cached row 0, covering the
        // slab fields, the Leaf-prefixed fields and StirrupBars, and then passes that row to
        // InsertUpdateDataRow.
        CAttribFileExportReinforcementBundling frb = attribFileExportReinforcementBundlingSet[0];
        frb.InsertionAngleForRobots = value[0].InsertionAngleForRobots;
        frb.InsertionAngleForRobotsWall = value[0].InsertionAngleForRobotsWall;
        frb.BasedOnInsertionAngle = value[0].BasedOnInsertionAngle;
        frb.CrossBars = value[0].CrossBars;
        frb.CrossBarsPlacedByHand = value[0].CrossBarsPlacedByHand;
        frb.AdditionalReinforcementNotInDirectionOfSpan = value[0].AdditionalReinforcementNotInDirectionOfSpan;
        frb.AdditionalReinforcementInDirectionOfSpan = value[0].AdditionalReinforcementInDirectionOfSpan;
        frb.LooseBars = value[0].LooseBars;
        frb.TopCrossBars = value[0].TopCrossBars;
        frb.TopLongitudalBars = value[0].TopLongitudalBars;
        frb.BentAdditional = value[0].BentAdditional;
        frb.CoreReinforcement = value[0].CoreReinforcement;
        frb.LeafBasedOnInsertionAngle = value[0].LeafBasedOnInsertionAngle;
        frb.LeafCrossBars = value[0].LeafCrossBars;
        frb.LeafCrossBarsPlacedByHand = value[0].LeafCrossBarsPlacedByHand;
        frb.LeafAdditionalReinforcementNotInDirectionOfSpan = value[0].LeafAdditionalReinforcementNotInDirectionOfSpan;
        frb.LeafAdditionalReinforcementInDirectionOfSpan = value[0].LeafAdditionalReinforcementInDirectionOfSpan;
        frb.LeafLooseBars = value[0].LeafLooseBars;
        frb.LeafCoreReinforcement = value[0].LeafCoreReinforcement;
        frb.StirrupBars = value[0].StirrupBars;

        attribFileExportReinforcementBundlingSet.InsertUpdateDataRow(frb);
      }
    }

    /// <summary>
    /// A single placement row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportReinforcementPlacementSet AttribFileExportReinforcementPlacementSet
    {
      get 
      {
        if (attribFileExportReinforcementPlacementSet == null)
        {
          attribFileExportReinforcementPlacementSet = this.Database.GetAttribFileExportReinforcementPlacementSet(this.ObjectID);
          if (attribFileExportReinforcementPlacementSet.Count == 0)
          {
            attribFileExportReinforcementPlacementSet.InsertUpdateDataRow(new CAttribFileExportReinforcementPlacement(this.Database, this.ObjectID));
          }
        }

        return attribFileExportReinforcementPlacementSet;
      }
      set
      {
        if (attribFileExportReinforcementPlacementSet == null)
        {
          attribFileExportReinforcementPlacementSet = this.Database.GetAttribFileExportReinforcementPlacementSet(this.ObjectID);
          if (attribFileExportReinforcementPlacementSet.Count == 0)
          {
            attribFileExportReinforcementPlacementSet.InsertUpdateDataRow(new CAttribFileExportReinforcementPlacement(this.Database, this.ObjectID));
          }
        }

        // Four placement fields are copied from value[0] onto cached row 0.
        CAttribFileExportReinforcementPlacement frp = attribFileExportReinforcementPlacementSet[0];
        frp.StoringCoordinateX = value[0].StoringCoordinateX;
        frp.StoringCoordinateY = value[0].StoringCoordinateY;
        frp.StoringHeight = value[0].StoringHeight;
        frp.SetInsertionAngleToZero = value[0].SetInsertionAngleToZero;   
      
        attribFileExportReinforcementPlacementSet.InsertUpdateDataRow(frp);
      }
    }

		/// <summary>
		/// A single filter row per ObjectID, seeded when empty.
		/// </summary>
		public override CAttribFileExportReinforcementFilterSet AttribFileExportReinforcementFilterSet
		{
			get 
			{
				if (attribFileExportReinforcementFilterSet == null)
				{
					attribFileExportReinforcementFilterSet = this.Database.GetAttribFileExportReinforcementFilterSet(this.ObjectID);
					if (attribFileExportReinforcementFilterSet.Count == 0)
					{
            CAttribFileExportReinforcementFilter gdm = new CAttribFileExportReinforcementFilter(this.Database, this.ObjectID);
						attribFileExportReinforcementFilterSet.InsertUpdateDataRow(gdm);
					}
				}
				
				return attribFileExportReinforcementFilterSet;
			}
			set
			{
				if (attribFileExportReinforcementFilterSet == null)
				{
					attribFileExportReinforcementFilterSet = this.Database.GetAttribFileExportReinforcementFilterSet(this.ObjectID);
					if (attribFileExportReinforcementFilterSet.Count == 0)
					{
            CAttribFileExportReinforcementFilter gdm = new CAttribFileExportReinforcementFilter(this.Database, this.ObjectID);
						attribFileExportReinforcementFilterSet.InsertUpdateDataRow(gdm);
					}
				}

        // Thirteen filter fields are copied from value[0] onto cached row 0. They cover the NP
        // write, BVBS and warning settings for bar types, diameters and lengths, plus the cross
        // and longitudinal limits.
        CAttribFileExportReinforcementFilter frf = attribFileExportReinforcementFilterSet[0];
        frf.NPBarTypesWrite = value[0].NPBarTypesWrite;
        frf.NPBarTypesBVBS = value[0].NPBarTypesBVBS;
        frf.NPBarTypesWarning = value[0].NPBarTypesWarning;
        frf.NPDiameterWrite  = value[0].NPDiameterWrite;
        frf.NPDiameterBVBS = value[0].NPDiameterBVBS;
        frf.NPDiameterWarning = value[0].NPDiameterWarning;
        frf.NPBarLengthsWrite = value[0].NPBarLengthsWrite;
        frf.NPBarLengthsBVBS = value[0].NPBarLengthsBVBS;
        frf.NPBarLengthsWarning = value[0].NPBarLengthsWarning;
        frf.PCrossDiam = value[0].PCrossDiam;
        frf.PLongiDiamAndSec = value[0].PLongiDiamAndSec;
        frf.NPCrossLength = value[0].NPCrossLength;
        frf.NPLongAndSecLength = value[0].NPLongAndSecLength;

				attribFileExportReinforcementFilterSet.InsertUpdateDataRow(frf);
			}
		}
    
    /// <summary>
    /// A single spacer row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportReinforcementSpacerSet AttribFileExportReinforcementSpacerSet
    {
      get 
      {
        if (attribFileExportReinforcementSpacerSet == null)
        {
          attribFileExportReinforcementSpacerSet = this.Database.GetAttribFileExportReinforcementSpacerSet(this.ObjectID);
          if (attribFileExportReinforcementSpacerSet.Count == 0)
          {
            CAttribFileExportReinforcementSpacer gdm = new CAttribFileExportReinforcementSpacer(this.Database, this.ObjectID);
            attribFileExportReinforcementSpacerSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportReinforcementSpacerSet;
      }
      set
      {
        if (attribFileExportReinforcementSpacerSet == null)
        {
          attribFileExportReinforcementSpacerSet = this.Database.GetAttribFileExportReinforcementSpacerSet(this.ObjectID);
          if (attribFileExportReinforcementSpacerSet.Count == 0)
          {
            CAttribFileExportReinforcementSpacer gdm = new CAttribFileExportReinforcementSpacer(this.Database, this.ObjectID);
            attribFileExportReinforcementSpacerSet.InsertUpdateDataRow(gdm);
          }
        }

        // Twenty-eight spacer fields are copied from value[0] onto cached row 0: transfer flags,
        // six concrete cover types, slab and leaf calculation fields, and the count, offset and
        // capacity limits.
        CAttribFileExportReinforcementSpacer frs = attribFileExportReinforcementSpacerSet[0];
        frs.TransferLongitBars = value[0].TransferLongitBars;
        frs.TransferCrossBars = value[0].TransferCrossBars;
        frs.TransferTopCrossBars = value[0].TransferTopCrossBars;
        frs.TransferSpacerTypeForCross = value[0].TransferSpacerTypeForCross;
        frs.TransferSpacerDiameter = value[0].TransferSpacerDiameter;
        frs.Type1ConcrCover = value[0].Type1ConcrCover;
        frs.Type2ConcrCover = value[0].Type2ConcrCover;
        frs.Type3ConcrCover = value[0].Type3ConcrCover;
        frs.Type4ConcrCover = value[0].Type4ConcrCover;
        frs.Type5ConcrCover = value[0].Type5ConcrCover;
        frs.Type6ConcrCover = value[0].Type6ConcrCover;
        frs.SlabCalc = value[0].SlabCalc;
        frs.SlabInfo = value[0].SlabInfo;
        frs.Leaf1Calc = value[0].Leaf1Calc;
        frs.Leaf1Info = value[0].Leaf1Info;
        frs.Leaf2Calc = value[0].Leaf2Calc;
        frs.Leaf2Info = value[0].Leaf2Info;
        frs.MinNumberPerBar = value[0].MinNumberPerBar;
        frs.MaxNumberPerBar = value[0].MaxNumberPerBar;
        frs.MaxNumberPerEdgeBar = value[0].MaxNumberPerEdgeBar;
        frs.MinEdgeDistance = value[0].MinEdgeDistance;
        frs.MinOffset = value[0].MinOffset;
        frs.MaxOffset = value[0].MaxOffset;
        frs.MaxLoadCapacity = value[0].MaxLoadCapacity;
        frs.GirderMaxOffset = value[0].GirderMaxOffset;
        frs.MinOffsetGirderSlab = value[0].MinOffsetGirderSlab;
        frs.MinOffsetLeaf1 = value[0].MinOffsetLeaf1;
        frs.MinOffsetLeaf2 = value[0].MinOffsetLeaf2;

        attribFileExportReinforcementSpacerSet.InsertUpdateDataRow(frs);
      }
    }

    /// <summary>
    /// A single reinforcement-system row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportReinforcementSystemSet AttribFileExportReinforcementSystemSet
    {
      get 
      {
        if (attribFileExportReinforcementSystemSet == null)
        {
          attribFileExportReinforcementSystemSet = this.Database.GetAttribFileExportReinforcementSystemSet(this.ObjectID);
          if (attribFileExportReinforcementSystemSet.Count == 0)
          {
            CAttribFileExportReinforcementSystem gdm = new CAttribFileExportReinforcementSystem(this.Database, this.ObjectID);
            attribFileExportReinforcementSystemSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportReinforcementSystemSet;
      }
      set
      {
        if (attribFileExportReinforcementSystemSet == null)
        {
          attribFileExportReinforcementSystemSet = this.Database.GetAttribFileExportReinforcementSystemSet(this.ObjectID);
          if (attribFileExportReinforcementSystemSet.Count == 0)
          {
            CAttribFileExportReinforcementSystem gdm = new CAttribFileExportReinforcementSystem(this.Database, this.ObjectID);
						attribFileExportReinforcementSystemSet.InsertUpdateDataRow(gdm);
          }
        }

        // Six system fields are copied from value[0] onto cached row 0.
        CAttribFileExportReinforcementSystem rs = attribFileExportReinforcementSystemSet[0];
        rs.DataStructure = value[0].DataStructure;
        rs.ZCoordinate = value[0].ZCoordinate;
        rs.TurningInformation = value[0].TurningInformation;
        rs.CalculateMWS = value[0].CalculateMWS;
        rs.BendingDefForStirrupCages = value[0].BendingDefForStirrupCages;
        rs.CreateMesh = value[0].CreateMesh;

        attribFileExportReinforcementSystemSet.InsertUpdateDataRow(rs);
      }
    }

    /// <summary>
    /// A single element-geometry row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportElementGeometrySet AttribFileExportElementGeometrySet
    {
      get 
      {
        if (attribFileExportElementGeometrySet == null)
        {
          attribFileExportElementGeometrySet = this.Database.GetAttribFileExportElementGeometrySet(this.ObjectID);
          if (attribFileExportElementGeometrySet.Count == 0)
          {
            CAttribFileExportElementGeometry gdm = new CAttribFileExportElementGeometry(this.Database, this.ObjectID);
            attribFileExportElementGeometrySet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportElementGeometrySet;
      }
      set
      {
        if (attribFileExportElementGeometrySet == null)
        {
          attribFileExportElementGeometrySet = this.Database.GetAttribFileExportElementGeometrySet(this.ObjectID);
          if (attribFileExportElementGeometrySet.Count == 0)
          {
            CAttribFileExportElementGeometry gdm = new CAttribFileExportElementGeometry(this.Database, this.ObjectID);
            attribFileExportElementGeometrySet.InsertUpdateDataRow(gdm);
          }
        }

        // Eight geometry flags are copied from value[0] onto cached row 0.
        CAttribFileExportElementGeometry feg = attribFileExportElementGeometrySet[0];
        feg.RemovePoints = value[0].RemovePoints;
        feg.RecessesAtEdges = value[0].RecessesAtEdges;
        feg.Fixtures = value[0].Fixtures;
        feg.BasicReinforcement = value[0].BasicReinforcement;
        feg.LatticeGirders = value[0].LatticeGirders;
        feg.AdditionalBars = value[0].AdditionalBars;
        feg.Stirrups = value[0].Stirrups;
        feg.Meshes = value[0].Meshes;
       
        attribFileExportElementGeometrySet.InsertUpdateDataRow(feg);
      }
    }

    /// <summary>
    /// A single line-attributes row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportLineAttributesSet AttribFileExportLineAttributesSet
    {
      get 
      {
        if (attribFileExportLineAttributesSet == null)
        {
          attribFileExportLineAttributesSet = this.Database.GetAttribFileExportLineAttributesSet(this.ObjectID);
          if (attribFileExportLineAttributesSet.Count == 0)
          {
            CAttribFileExportLineAttributes gdm = new CAttribFileExportLineAttributes(this.Database, this.ObjectID);
            attribFileExportLineAttributesSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportLineAttributesSet;
      }
      set
      {
        if (attribFileExportLineAttributesSet == null)
        {
          attribFileExportLineAttributesSet = this.Database.GetAttribFileExportLineAttributesSet(this.ObjectID);
          if (attribFileExportLineAttributesSet.Count == 0)
          {
            CAttribFileExportLineAttributes gdm = new CAttribFileExportLineAttributes(this.Database, this.ObjectID);
            attribFileExportLineAttributesSet.InsertUpdateDataRow(gdm);
          }
        }

        // PouredJoints and the twelve numbered IPAddress fields are copied from value[0] onto
        // cached row 0.
        CAttribFileExportLineAttributes fla = attribFileExportLineAttributesSet[0];
        fla.PouredJoints = value[0].PouredJoints;
        fla.IPAddress11 = value[0].IPAddress11;
        fla.IPAddress12 = value[0].IPAddress12;
        fla.IPAddress13 = value[0].IPAddress13;
        fla.IPAddress14 = value[0].IPAddress14;
        fla.IPAddress21 = value[0].IPAddress21;
        fla.IPAddress22 = value[0].IPAddress22;
        fla.IPAddress23 = value[0].IPAddress23;
        fla.IPAddress24 = value[0].IPAddress24;
        fla.IPAddress31 = value[0].IPAddress31;
        fla.IPAddress32 = value[0].IPAddress32;
        fla.IPAddress33 = value[0].IPAddress33;
        fla.IPAddress34 = value[0].IPAddress34;
       
        attribFileExportLineAttributesSet.InsertUpdateDataRow(fla);
      }
    }

    /// <summary>
    /// A single wall-panel row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportWallPanelSet AttribFileExportWallPanelSet
    {
      get 
      {
        if (attribFileExportWallPanelSet == null)
        {
          attribFileExportWallPanelSet = this.Database.GetAttribFileExportWallPanelSet(this.ObjectID);
          if (attribFileExportWallPanelSet.Count == 0)
          {
            CAttribFileExportWallPanel gdm = new CAttribFileExportWallPanel(this.Database, this.ObjectID);
            attribFileExportWallPanelSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportWallPanelSet;
      }
      set
      {
        if (attribFileExportWallPanelSet == null)
        {
          attribFileExportWallPanelSet = this.Database.GetAttribFileExportWallPanelSet(this.ObjectID);
          if (attribFileExportWallPanelSet.Count == 0)
          {
            CAttribFileExportWallPanel gdm = new CAttribFileExportWallPanel(this.Database, this.ObjectID);
            attribFileExportWallPanelSet.InsertUpdateDataRow(gdm);
          }
        }

        // The edge-consistency fields are copied from value[0] onto cached row 0 before it is
        // passed back to the set.
        CAttribFileExportWallPanel wp = attribFileExportWallPanelSet[0];
        wp.EdgeConsistSmoothGroove = value[0].EdgeConsistSmoothGroove;
        wp.EdgeConsistGrooveTongue = value[0].EdgeConsistGrooveTongue;
        wp.EdgeConsistGrooveTongue = value[0].EdgeConsistGrooveTongue;
        wp.EdgeConsistSmoothGrooveTongue = value[0].EdgeConsistSmoothGrooveTongue;
       
        attribFileExportWallPanelSet.InsertUpdateDataRow(wp);
      }
    }

    /// <summary>
    /// A single fixtures row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportFixturesSet AttribFileExportFixturesSet
    {
      get 
      {
        if (attribFileExportFixturesSet == null)
        {
          attribFileExportFixturesSet = this.Database.GetAttribFileExportFixturesSet(this.ObjectID);
          if (attribFileExportFixturesSet.Count == 0)
          {
            CAttribFileExportFixtures gdm = new CAttribFileExportFixtures(this.Database, this.ObjectID);
            attribFileExportFixturesSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportFixturesSet;
      }
      set
      {
        if (attribFileExportFixturesSet == null)
        {
          attribFileExportFixturesSet = this.Database.GetAttribFileExportFixturesSet(this.ObjectID);
          if (attribFileExportFixturesSet.Count == 0)
          {
            CAttribFileExportFixtures gdm = new CAttribFileExportFixtures(this.Database, this.ObjectID);
            attribFileExportFixturesSet.InsertUpdateDataRow(gdm);
          }
        }

        // Twenty fixture fields are copied from value[0] in groups: each fixture kind has a create
        // flag, a name and a fixture value. The lattice-girder group adds the marker length and
        // the width indicator, and CreateInSecondLeaf comes last.
        CAttribFileExportFixtures ff = attribFileExportFixturesSet[0];

        ff.CreateFixtureData = value[0].CreateFixtureData;
        ff.FixtureName = value[0].FixtureName;
        
        ff.CreateWallUpstandsFixture = value[0].CreateWallUpstandsFixture;
        ff.NameWallUpstandsFixture = value[0].NameWallUpstandsFixture;
        ff.WallUpstandsFixture = value[0].WallUpstandsFixture;
        
        ff.CreatePouredJointsFixture = value[0].CreatePouredJointsFixture;
        ff.NamePouredJointsFixture = value[0].NamePouredJointsFixture;
        ff.PouredJointsFixture = value[0].PouredJointsFixture;

        ff.CreateFormworkFixture = value[0].CreateFormworkFixture;
        ff.NameFormworkFixture = value[0].NameFormworkFixture;
        ff.FormworkFixture = value[0].FormworkFixture;

        ff.CreateStirrupCagesFixture = value[0].CreateStirrupCagesFixture;
        ff.NameStirrupCagesFixture = value[0].NameStirrupCagesFixture;
        ff.StirrupCagesFixture = value[0].StirrupCagesFixture;

        ff.CreateLatticeGirdersFixture = value[0].CreateLatticeGirdersFixture;
        ff.NameLatticeGirdersFixture = value[0].NameLatticeGirdersFixture;
        ff.LatticeGirdersFixture = value[0].LatticeGirdersFixture;
        ff.GirderMarkerLength = value[0].GirderMarkerLength;
        ff.IndicateGirderWidth = value[0].IndicateGirderWidth;

        ff.CreateInSecondLeaf = value[0].CreateInSecondLeaf;
        
        attribFileExportFixturesSet.InsertUpdateDataRow(ff);
      }
    }

    /// <summary>
    /// Seeds one row when the load is empty. Unlike the single-row sets, the setter below walks
    /// every cached row.
    /// </summary>
    public override CAttribFileExportElementDataGeneralSet AttribFileExportElementDataGeneralSet
    {
      get 
      {
        if (attribFileExportElementDataGeneralSet == null)
        {
          attribFileExportElementDataGeneralSet = this.Database.GetAttribFileExportElementDataGeneralSet(this.ObjectID);
          if (attribFileExportElementDataGeneralSet.Count == 0)
          {
            CAttribFileExportElementDataGeneral gdm = new CAttribFileExportElementDataGeneral(this.Database, this.ObjectID);
						attribFileExportElementDataGeneralSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportElementDataGeneralSet;
      }
      set
      {
        if (attribFileExportElementDataGeneralSet == null)
        {
          attribFileExportElementDataGeneralSet = this.Database.GetAttribFileExportElementDataGeneralSet(this.ObjectID);
          if (attribFileExportElementDataGeneralSet.Count == 0)
          {
            CAttribFileExportElementDataGeneral gdm = new CAttribFileExportElementDataGeneral(this.Database, this.ObjectID);
						attribFileExportElementDataGeneralSet.InsertUpdateDataRow(gdm);
          }
        }

        // Every cached row takes ElementName and WriteCoordinates from value at the same index.
        // For example, three cached rows need value[0] through value[2].
        for (int i = 0; i < attribFileExportElementDataGeneralSet.Count; i++)
        {
          CAttribFileExportElementDataGeneral gdm = attribFileExportElementDataGeneralSet[i];
          gdm.ElementName = value[i].ElementName;
          gdm.WriteCoordinates = value[i].WriteCoordinates;
            
          attribFileExportElementDataGeneralSet.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// The getter only loads and caches the product codes. It inserts no default row, so it can
    /// return a set with Count 0.
    /// </summary>
    public override CAttribFileExportProductCodesSet AttribFileExportProductCodesSet
    {
      get 
      {
        if (attribFileExportProductCodesSet == null)
        {
          attribFileExportProductCodesSet = this.Database.GetAttribFileExportProductCodesSet(this.ObjectID);
        }
        
        return attribFileExportProductCodesSet;
      }
      set
      {
        // The setter seeds one default row only when the cache was still null and the load came
        // back empty.
        if (attribFileExportProductCodesSet == null)
        {
          attribFileExportProductCodesSet = this.Database.GetAttribFileExportProductCodesSet(this.ObjectID);
          if (attribFileExportProductCodesSet.Count == 0)
          {
            CAttribFileExportProductCodes gdm = new CAttribFileExportProductCodes(this.Database, this.ObjectID);
						attribFileExportProductCodesSet.InsertUpdateDataRow(gdm);
          }
        }

        // Four fields per row are copied by position, one row for each entry in the cache.
        for (int i = 0; i < attribFileExportProductCodesSet.Count; i++)
        {
          CAttribFileExportProductCodes gdm = attribFileExportProductCodesSet[i];
          gdm.ElementType = value[i].ElementType;
          gdm.LeafLayer = value[i].LeafLayer;
          gdm.ProductCode = value[i].ProductCode;
          gdm.Identifier = value[i].Identifier;
          
          attribFileExportProductCodesSet.InsertUpdateDataRow(gdm);
        }
      }
    }

    /// <summary>
    /// A single reinforcement row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportReinforcementSet AttribFileExportReinforcementSet
    {
      get 
      {
        if (attribFileExportReinforcementSet == null)
        {
          attribFileExportReinforcementSet = this.Database.GetAttribFileExportReinforcementSet(this.ObjectID);
          if (attribFileExportReinforcementSet.Count == 0)
          {
            CAttribFileExportReinforcement gdm = new CAttribFileExportReinforcement(this.Database, this.ObjectID);
            attribFileExportReinforcementSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportReinforcementSet;
      }
      set
      {
        if (attribFileExportReinforcementSet == null)
        {
          attribFileExportReinforcementSet = this.Database.GetAttribFileExportReinforcementSet(this.ObjectID);
          if (attribFileExportReinforcementSet.Count == 0)
          {
            CAttribFileExportReinforcement gdm = new CAttribFileExportReinforcement(this.Database, this.ObjectID);
            attribFileExportReinforcementSet.InsertUpdateDataRow(gdm);
          }
        }

        // Seventeen reinforcement fields are copied from value[0] onto cached row 0: the create
        // flag, the longitudinal and cross bar diameters for top and bottom, and the additional,
        // core, stirrup and bent bar settings.
        CAttribFileExportReinforcement fr = attribFileExportReinforcementSet[0];
        fr.CreateReinfData = value[0].CreateReinfData;
        fr.LongBarsBottom1stDiam = value[0].LongBarsBottom1stDiam;
				fr.LongBarsBottom2ndDiam = value[0].LongBarsBottom2ndDiam;
				fr.LongBarsBottom3rdDiam = value[0].LongBarsBottom3rdDiam;
				fr.LongBarsTop1stDiam = value[0].LongBarsTop1stDiam;
				fr.LongBarsTop2ndDiam = value[0].LongBarsTop2ndDiam;
				fr.CrossBarsBottom1stDiam = value[0].CrossBarsBottom1stDiam;
				fr.CrossBarsBottom2ndDiam = value[0].CrossBarsBottom2ndDiam;
				fr.CrossBarsTop1stDiam = value[0].CrossBarsTop1stDiam;
        fr.CrossBarsTop2ndDiam = value[0].CrossBarsTop2ndDiam;
				fr.AttachedReinf = value[0].AttachedReinf;
				fr.AddBarsBottom = value[0].AddBarsBottom;
				fr.AddBarsTop = value[0].AddBarsTop;
				fr.CoreReinf = value[0].CoreReinf;
				fr.AddStirrups = value[0].AddStirrups;
				fr.StirrupBars = value[0].StirrupBars;
				fr.BentAdditional = value[0].BentAdditional;

        attribFileExportReinforcementSet.InsertUpdateDataRow(fr);
      }
    }

    /// <summary>
    /// A single lattice-girders row per ObjectID, seeded when empty.
    /// </summary>
    public override CAttribFileExportLatticeGirdersSet AttribFileExportLatticeGirdersSet
    {
      get 
      {
        if (attribFileExportLatticeGirdersSet == null)
        {
          attribFileExportLatticeGirdersSet = this.Database.GetAttribFileExportLatticeGirdersSet(this.ObjectID);
          if (attribFileExportLatticeGirdersSet.Count == 0)
          {
            CAttribFileExportLatticeGirders gdm = new CAttribFileExportLatticeGirders(this.Database, this.ObjectID);
            attribFileExportLatticeGirdersSet.InsertUpdateDataRow(gdm);
          }
        }
        
        return attribFileExportLatticeGirdersSet;
      }
      set
      {
        if (attribFileExportLatticeGirdersSet == null)
        {
          attribFileExportLatticeGirdersSet = this.Database.GetAttribFileExportLatticeGirdersSet(this.ObjectID);
          if (attribFileExportLatticeGirdersSet.Count == 0)
          {
            CAttribFileExportLatticeGirders gdm = new CAttribFileExportLatticeGirders(this.Database, this.ObjectID);
            attribFileExportLatticeGirdersSet.InsertUpdateDataRow(gdm);
          }
        }

        // Six lattice-girder fields are copied from value[0] onto cached row 0.
        CAttribFileExportLatticeGirders lg = attribFileExportLatticeGirdersSet[0];
        lg.ProduceStandardGirders = value[0].ProduceStandardGirders;
        lg.ProduceShearGirders = value[0].ProduceShearGirders;
        lg.ProduceSecondaryGirders = value[0].ProduceSecondaryGirders;
        lg.TansferDominatingType = value[0].TansferDominatingType;
        lg.ProducibleHeights = value[0].ProducibleHeights;
        lg.NonProducibleLengths = value[0].NonProducibleLengths;
       
        attribFileExportLatticeGirdersSet.InsertUpdateDataRow(lg);
      }
    }

    /// <summary>
    /// Stores null in the named attribute when value is null or empty, and the string itself
    /// otherwise. For example, "" becomes null, while "A-1" is stored as given. Only
    /// NCContractTitle's setter calls it; the other string properties write .String directly and
    /// keep empty strings.
    /// </summary>
    private void SetStringAttib(string attribName, string value)
    {
      
      if (value == null || value == string.Empty)
      {
        GetAttrib(attribName).Value = null; 
      }
      else
      {
        GetAttrib(attribName).String = value;
      }
    }

  }
}
