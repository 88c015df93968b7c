/*
 * Keeps an in-memory catalogue of CAD factory material items, each made of seven on/off
 * reinforcement flags, an offset, a name and a mandant, stored as rows spread over several tables
 * of the mediator's data set. On construction every object row is wrapped, any missing flag or
 * offset row is added with the value 0, and the data set is saved once if anything was added.
 * GetCADFactoryID looks for an existing item equal to the requested values and returns its id, or
 * writes a new item's rows and saves them before returning the new id. Each wrapper finds its rows
 * lazily by object id and caches them, so later reads and writes go straight to the cached
 * DataRow.
 */
using Dormebex.Talrinix.Logistics.DbTools;
using System;
using System.Collections.Generic;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
    /// <summary>
    /// The catalogue is filled once in the constructor and afterwards only grows through
    /// GetCADFactoryID; no code here removes an entry.
    /// </summary>
    public class MaterialCADFactoryMediator : MaterialBaseMediator
    {
        /// <summary>
        /// Maps each object id to its wrapper; the key is always the wrapper's own ObjectID, which
        /// is what GetCADFactory looks up.
        /// </summary>
        private Dictionary<Guid, CADFactoryWrapper> catalogItems = new Dictionary<Guid, CADFactoryWrapper>();

        /// <summary>
        /// Each id is expected once in tabObject, because a repeated ObjectID makes Dictionary.Add
        /// throw ArgumentException and stops construction.
        /// </summary>
        public MaterialCADFactoryMediator(CDatabase database)
            : base(database, MaterialFamily.CADFactoryMaterial, true, true, false, false)
        {
            int addedAttributes = 0;
            // Every row of tabObject becomes one wrapper, so the catalogue holds exactly the
            // objects present in that table.
            foreach (DataRow row in DataSet.Tables["tabObject"].Rows)
            {
                Guid objectID = row["ObjectID"].GetSafeGuid();
                CADFactoryWrapper wrapper = new CADFactoryWrapper(this, objectID);
                // CheckMissingAttributes caches the wrapper's int and double rows and adds default
                // rows for any that are absent, returning how many it added; an object with six
                // flag rows and no offset row adds 2.
                addedAttributes += wrapper.CheckMissingAttributes();
                catalogItems.Add(objectID, wrapper);
            }
            // Saving only when rows were added means loading a complete catalogue writes nothing.
            if (addedAttributes > 0)
            {
                UpdateAll();
            }
        }

        /// <summary>
        /// Returns the id of an existing item matching all ten values, or creates and saves one; it
        /// returns Guid.Empty when UpdateAll reports no saved rows, and then the new wrapper is not
        /// cached.
        /// </summary>
        public Guid GetCADFactoryID(string name, bool longitudinalBars, bool crossBars, bool secondaryBars, bool stirrupGroups,
            bool bentUpMeshes, bool meshes, bool latticeGirders, double offsetAdjoiningReinforcement, Guid mandantID)
        {
            // Wraps the arguments in a plain value object so the wrappers' Equals can compare
            // against it through ICADFactoryItem.
            CADFactory tempCADFactory = new CADFactory(name, longitudinalBars, crossBars, secondaryBars, stirrupGroups, bentUpMeshes, 
                meshes, latticeGirders, offsetAdjoiningReinforcement, mandantID);

            // Linear scan in which the first match wins; matching uses the wrapper's tolerant
            // Equals, so a requested offset of 25.0000004 matches a stored 25.0.
            foreach (CADFactoryWrapper cADFactoryWrapper in catalogItems.Values)
            {
                if (cADFactoryWrapper.Equals(tempCADFactory))
                {
                    return cADFactoryWrapper.ObjectID;
                }
            }

            // A wrapper built with Guid.Empty is the only kind CreateNew accepts.
            CADFactoryWrapper newCADFactoryWrapper = new CADFactoryWrapper(this);
            newCADFactoryWrapper.CreateNew(tempCADFactory);

            // Caching only after a positive count keeps the dictionary in step with what UpdateAll
            // reports as written.
            if (UpdateAll() > 0)
            {
                catalogItems.Add(newCADFactoryWrapper.ObjectID, newCADFactoryWrapper);
                return newCADFactoryWrapper.ObjectID;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns null for any id not in the catalogue, including Guid.Empty.
        /// </summary>
        public ICADFactoryItem GetCADFactory(Guid objectID)
        {
            CADFactoryWrapper tempWrapper = null;
            if (catalogItems.TryGetValue(objectID, out tempWrapper))
            {
                return tempWrapper;
            }
            return null;
        }

        /// <summary>
        /// Immutable holder of the requested values, used as the comparison target in
        /// GetCADFactoryID and as the value source for CreateNew.
        /// </summary>
        private class CADFactory : ICADFactoryItem
        {
            public CADFactory(string name, bool longitudinalBars, bool crossBars, bool secondaryBars, bool stirrupGroups, 
                bool bentUpMeshes, bool meshes, bool latticeGirders, double offsetAdjoiningReinforcement, Guid mandantID)
            {
                Name = name;
                LongitudinalBars = longitudinalBars;
                CrossBars = crossBars;
                SecondaryBars = secondaryBars;
                StirrupGroups = stirrupGroups;
                BentUpMeshes = bentUpMeshes;
                Meshes = meshes;
                LatticeGirders = latticeGirders;
                OffsetAdjoiningReinforcement = offsetAdjoiningReinforcement;
                MandantID = mandantID;
            }

            public string Name { get; private set; }
            public bool LongitudinalBars { get; private set; }
            public bool CrossBars { get; private set; }
            public bool SecondaryBars { get; private set; }
            public bool StirrupGroups { get; private set; }
            public bool BentUpMeshes { get; private set; }
            public bool Meshes { get; private set; }
            public bool LatticeGirders { get; private set; }
            public double OffsetAdjoiningReinforcement { get; private set; }
            public Guid MandantID { get; private set; }
        }

        /// <summary>
        /// Live view of one catalogue item: every property reads or writes a cached DataRow of the
        /// mediator's data set instead of a field of the wrapper.
        /// </summary>
        private class CADFactoryWrapper : ICADFactoryItem
        {
            /// <summary>
            /// Used for objects already in tabObject; their attribute rows are located later by
            /// ObjectID.
            /// </summary>
            public CADFactoryWrapper(MaterialCADFactoryMediator mediator, Guid objectID)
            {
                Mediator = mediator;
                ObjectID = objectID;
            }

            /// <summary>
            /// Guid.Empty marks a wrapper that owns no rows yet and is ready for CreateNew.
            /// </summary>
            public CADFactoryWrapper(MaterialCADFactoryMediator mediator)
                : this(mediator, Guid.Empty)
            {
            }

            /// <summary>
            /// Writes a full set of rows for a new item and caches each returned row, so no later
            /// filter lookup is needed: the object row, the mandant relation, the general row
            /// holding the name, seven int flag rows and one double offset row.
            /// </summary>
            public void CreateNew(ICADFactoryItem item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException();
                }

                // A wrapper that already has an id already owns rows, so a second call is refused.
                if (!ObjectID.Equals(Guid.Empty))
                {
                    throw new InvalidOperationException();
                }

                // The id is assigned before any row is added because every AddRecord call keys its
                // row by it.
                ObjectID = Guid.NewGuid();
                Mediator.AddRecord_Object(ObjectID);

                rowMandant = Mediator.AddRecord_CADMandant(ObjectID, item.MandantID);
                rowGeneral = Mediator.AddRecord_General(ObjectID, item.Name, null);
                // Flags are stored as ints, 1 for true and 0 for false, matching the getters' test
                // of 0 != value.
                rowLongitudinalBars = Mediator.AddRecord_Int(ObjectID, ATT_LONGITUDINAL_BARS, item.LongitudinalBars ? 1 : 0);
                rowCrossBars = Mediator.AddRecord_Int(ObjectID, ATT_CROSS_BARS, item.CrossBars ? 1 : 0);
                rowSecondaryBars = Mediator.AddRecord_Int(ObjectID, ATT_SECONDARY_BARS, item.SecondaryBars ? 1 : 0);
                rowStirrupGroups = Mediator.AddRecord_Int(ObjectID, ATT_STIRRUP_GROUPS, item.StirrupGroups ? 1 : 0);
                rowBentUpMeshes = Mediator.AddRecord_Int(ObjectID, ATT_BENTUP_MESHES, item.BentUpMeshes ? 1 : 0);
                rowMeshes = Mediator.AddRecord_Int(ObjectID, ATT_MESHES, item.Meshes ? 1 : 0);
                rowLatticeGirders = Mediator.AddRecord_Int(ObjectID, ATT_LATTICE_GIRDERS, item.LatticeGirders ? 1 : 0);
                rowOffset = Mediator.AddRecord_Double(ObjectID, ATT_OFFSET, item.OffsetAdjoiningReinforcement);
            }

            private MaterialCADFactoryMediator Mediator { get; set; }
            public Guid ObjectID { get; private set; }

            private DataRow rowGeneral = null;
            /// <summary>
            /// On first use finds the single tabAttribGeneral row for this object and caches it;
            /// zero or several matches throw InvalidOperationException and nothing is cached.
            /// </summary>
            private DataRow RowGeneral
            {
                get
                {
                    if (rowGeneral == null)
                    {
                        // The DataTable.Select filter is built from the Guid's text form and
                        // compared against the ObjectID column.
                        DataRow[] tempRows = Mediator.DataSet.Tables["tabAttribGeneral"].Select("ObjectID = '" + ObjectID.ToString() + "'");
                        if (tempRows.Length == 1)
                        {
                            rowGeneral = tempRows[0];
                        }
                        else
                        {
                            throw new InvalidOperationException("Brick item exist yet!");
                        }
                    }
                    return rowGeneral;
                }
            }

            /// <summary>
            /// Setting null or empty clears the column to DBNull, and other values are written only
            /// when they differ from the stored one, so an unchanged name leaves the row untouched.
            /// </summary>
            public string Name
            {
                get
                {
                    return RowGeneral["Name"].GetSafeStringEmpty();
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        if (!RowGeneral["Name"].IsNull())
                        {
                            RowGeneral["Name"] = DBNull.Value;
                        }
                    }
                    else if (!value.Equals(RowGeneral["Name"]))
                    {
                        RowGeneral["Name"] = value;
                    }
                }
            }

            private DataRow rowMandant = null;
            /// <summary>
            /// The mandant link is the tabRelation row whose RelationObjectID is this item, and the
            /// mandant's id sits in that row's ObjectID column; exactly one such row is required,
            /// otherwise InvalidOperationException.
            /// </summary>
            private DataRow RowMandant
            {
                get
                {
                    if (rowMandant == null)
                    {
                        DataRow[] tempRows = Mediator.DataSet.Tables["tabRelation"].Select("RelationObjectID = '" + ObjectID.ToString() + "'");
                        if (tempRows.Length == 1)
                        {
                            rowMandant = tempRows[0];
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    return rowMandant;
                }
            }
            /// <summary>
            /// An empty id is refused with ArgumentNullException, and an equal id is not written
            /// again.
            /// </summary>
            public Guid MandantID
            {
                get
                {
                    return RowMandant["ObjectID"].GetSafeGuid();
                }
                set
                {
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

            /// <summary>
            /// Caches this object's offset row by matching FreeAttribID against ATT_OFFSET among
            /// its tabAttribDoubleAttrib rows; with addMissing it adds a row with value 0 when none
            /// exists, returning 1, otherwise it returns 0.
            /// </summary>
            private int InitDoubleAttributes(bool addMissing)
            {
                int addedAttributes = 0;
                DataRow[] tempRows = Mediator.DataSet.Tables["tabAttribDoubleAttrib"].Select("ObjectID = '" + ObjectID.ToString() + "'");

                foreach (DataRow row in tempRows)
                {
                    Guid id = row["FreeAttribID"].GetSafeGuid();
                    if (ATT_OFFSET.Equals(id))
                    {
                        rowOffset = row;
                    }
                }
                if (addMissing)
                {
                    if (rowOffset == null)
                    {
                        rowOffset = Mediator.AddRecord_Double(ObjectID, ATT_OFFSET, 0);
                        addedAttributes++;
                    }
                }
                return addedAttributes;
            }

            private DataRow rowOffset = null;
            /// <summary>
            /// Loaded and created items already have this row cached by CheckMissingAttributes or
            /// CreateNew; the lookup here only runs while the field is still null.
            /// </summary>
            private DataRow RowOffset
            {
                get
                {
                    if (rowOffset == null)
                    {
                        InitDoubleAttributes(false);
                    }
                    return rowOffset;
                }
            }
            public double OffsetAdjoiningReinforcement
            {
                get
                {
                    return RowOffset["Value"].GetSafeDouble();
                }
                set
                {
                    // The double is compared with the boxed column value so that an equal value is
                    // not written again.
                    if (!value.Equals(RowOffset["Value"]))
                    {
                        RowOffset["Value"] = value;
                    }
                }
            }

            /// <summary>
            /// One pass over this object's tabAttribIntAttrib rows fills every flag field at once,
            /// so the first access to any flag caches all seven; rows with other FreeAttribIDs are
            /// ignored, and if two rows share an id the last one scanned is kept. With addMissing
            /// each flag still missing gets a row of 0 (false) and is counted, so the result ranges
            /// from 0 to 7.
            /// </summary>
            private int InitIntAttributes(bool addMissing)
            {
                int addedAttributes = 0;
                DataRow[] tempRows = Mediator.DataSet.Tables["tabAttribIntAttrib"].Select("ObjectID = '" + ObjectID.ToString() + "'");

                foreach (DataRow row in tempRows)
                {
                    Guid id = row["FreeAttribID"].GetSafeGuid();
                    if (ATT_LONGITUDINAL_BARS.Equals(id))
                    {
                        rowLongitudinalBars = row;
                    }
                    else if (ATT_CROSS_BARS.Equals(id))
                    {
                        rowCrossBars = row;
                    }
                    else if (ATT_SECONDARY_BARS.Equals(id))
                    {
                        rowSecondaryBars = row;
                    }
                    else if (ATT_STIRRUP_GROUPS.Equals(id))
                    {
                        rowStirrupGroups = row;
                    }
                    else if (ATT_BENTUP_MESHES.Equals(id))
                    {
                        rowBentUpMeshes = row;
                    }
                    else if (ATT_MESHES.Equals(id))
                    {
                        rowMeshes = row;
                    } 
                    else if (ATT_LATTICE_GIRDERS.Equals(id))
                    {
                        rowLatticeGirders = row;
                    }
                }
                if (addMissing)
                {
                    if (rowLongitudinalBars == null)
                    {
                        rowLongitudinalBars = Mediator.AddRecord_Int(ObjectID, ATT_LONGITUDINAL_BARS, 0);
                        addedAttributes++;
                    }
                    if (rowCrossBars == null)
                    {
                        rowCrossBars = Mediator.AddRecord_Int(ObjectID, ATT_CROSS_BARS, 0);
                        addedAttributes++;
                    }
                    if (rowSecondaryBars == null)
                    {
                        rowSecondaryBars = Mediator.AddRecord_Int(ObjectID, ATT_SECONDARY_BARS, 0);
                        addedAttributes++;
                    }
                    if (rowStirrupGroups == null)
                    {
                        rowStirrupGroups = Mediator.AddRecord_Int(ObjectID, ATT_STIRRUP_GROUPS, 0);
                        addedAttributes++;
                    }
                    if (rowBentUpMeshes == null)
                    {
                        rowBentUpMeshes = Mediator.AddRecord_Int(ObjectID, ATT_BENTUP_MESHES, 0);
                        addedAttributes++;
                    }
                    if (rowMeshes == null)
                    {
                        rowMeshes = Mediator.AddRecord_Int(ObjectID, ATT_MESHES, 0);
                        addedAttributes++;
                    }
                    if (rowLatticeGirders == null)
                    {
                        rowLatticeGirders = Mediator.AddRecord_Int(ObjectID, ATT_LATTICE_GIRDERS, 0);
                        addedAttributes++;
                    }
                }
                return addedAttributes;
            }

            private DataRow rowLongitudinalBars = null;
            /// <summary>
            /// Every flag row uses the same lazy pattern: a null field triggers the full scan in
            /// InitIntAttributes, after which the cached row is reused.
            /// </summary>
            private DataRow RowLongitudinalBars
            {
                get
                {
                    if (rowLongitudinalBars == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowLongitudinalBars;
                }
            }

            private DataRow rowCrossBars = null;
            private DataRow RowCrossBars
            {
                get
                {
                    if (rowCrossBars == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowCrossBars;
                }
            }

            private DataRow rowSecondaryBars = null;
            private DataRow RowSecondaryBars
            {
                get
                {
                    if (rowSecondaryBars == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowSecondaryBars;
                }
            }

            private DataRow rowStirrupGroups = null;
            private DataRow RowStirrupGroups
            {
                get
                {
                    if (rowStirrupGroups == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowStirrupGroups;
                }
            }

            private DataRow rowBentUpMeshes = null;
            private DataRow RowBentUpMeshes
            {
                get
                {
                    if (rowBentUpMeshes == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowBentUpMeshes;
                }
            }

            private DataRow rowMeshes = null;
            private DataRow RowMeshes
            {
                get
                {
                    if (rowMeshes == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowMeshes;
                }
            }

            /// <summary>
            /// The int column reads as a flag: any non-zero value counts as true, not only 1.
            /// </summary>
            public bool LongitudinalBars
            {
                get
                {
                    return 0 != RowLongitudinalBars["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowLongitudinalBars["Value"]))
                    {
                        RowLongitudinalBars["Value"] = value;
                    }
                }
            }

            public bool CrossBars
            {
                get
                {
                    return 0 != RowCrossBars["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowCrossBars["Value"]))
                    {
                        RowCrossBars["Value"] = value;
                    }
                }
            }

            public bool SecondaryBars
            {
                get
                {
                    return 0 != RowSecondaryBars["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowSecondaryBars["Value"]))
                    {
                        RowSecondaryBars["Value"] = value;
                    }
                }
            }

            public bool StirrupGroups
            {
                get
                {
                    return 0 != RowStirrupGroups["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowStirrupGroups["Value"]))
                    {
                        RowStirrupGroups["Value"] = value;
                    }
                }
            }

            public bool BentUpMeshes
            {
                get
                {
                    return 0 != RowBentUpMeshes["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowBentUpMeshes["Value"]))
                    {
                        RowBentUpMeshes["Value"] = value;
                    }
                }
            }

            public bool Meshes
            {
                get
                {
                    return 0 != RowMeshes["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowMeshes["Value"]))
                    {
                        RowMeshes["Value"] = value;
                    }
                }
            }

            private DataRow rowLatticeGirders = null;
            private DataRow RowLatticeGirders
            {
                get
                {
                    if (rowLatticeGirders == null)
                    {
                        InitIntAttributes(false);
                    }
                    return rowLatticeGirders;
                }
            }

            public bool LatticeGirders
            {
                get
                {
                    return 0 != RowLatticeGirders["Value"].GetSafeInt();
                }
                set
                {
                    if (!value.Equals(RowLatticeGirders["Value"]))
                    {
                        RowLatticeGirders["Value"] = value;
                    }
                }
            }


            /// <summary>
            /// Compares field by field with any ICADFactoryItem, including the plain CADFactory
            /// request: a null Name on the other side counts as empty, the offset matches within
            /// 0.000001 (10.0000005 equals 10.0, 10.00001 does not), and MandantID must match
            /// exactly. Reading the properties can trigger the lazy row lookups and their
            /// exceptions.
            /// </summary>
            public override bool Equals(object obj)
            {
                if ((obj != null) && (obj is ICADFactoryItem))
                {
                    ICADFactoryItem item = obj as ICADFactoryItem;
                    return (item.Name ?? string.Empty) == Name &&
                        item.LongitudinalBars == LongitudinalBars &&
                        item.CrossBars == CrossBars &&
                        item.SecondaryBars == SecondaryBars &&
                        item.StirrupGroups == StirrupGroups &&
                        item.BentUpMeshes == BentUpMeshes &&
                        item.Meshes == Meshes &&
                        item.LatticeGirders == LatticeGirders &&
                        Math.Abs(OffsetAdjoiningReinforcement - item.OffsetAdjoiningReinforcement) < 0.000001 &&
                        item.MandantID == MandantID;
                }
                else
                {
                    return false;
                }
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// The mediator's constructor calls this once per loaded item; it runs the int scan and
            /// then the double scan with addMissing set and returns the total added, 0 to 8.
            /// </summary>
            internal int CheckMissingAttributes()
            {
                int addedAttributes = InitIntAttributes(true);
                addedAttributes += InitDoubleAttributes(true);
                return addedAttributes;
            }

            /// <summary>
            /// Fixed attribute ids stored in FreeAttribID, which tell one object's rows apart in
            /// the shared int and double attribute tables; changing one would leave saved rows
            /// unmatched, and the next load would add fresh default rows for it.
            /// </summary>
            static Guid ATT_LONGITUDINAL_BARS = new Guid("BB929A00-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_CROSS_BARS = new Guid("BB929A01-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_SECONDARY_BARS = new Guid("BB929A02-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_STIRRUP_GROUPS = new Guid("BB929A03-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_BENTUP_MESHES = new Guid("BB929A04-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_MESHES = new Guid("BB929A05-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_LATTICE_GIRDERS = new Guid("BB929A06-0EC4-11E2-BE92-10BF4875EA3D");
            static Guid ATT_OFFSET = new Guid("BB929A07-0EC4-11E2-BE92-10BF4875EA3D");
        }
    }
}
