/*
 * Keeps a catalog of brick materials whose values are spread as rows over several DataSet tables:
 * tabObject, tabAttribGeneral, tabRelation and the double, int and Guid attribute tables, all
 * keyed by the brick's object Guid. The mediator's constructor builds one wrapper per tabObject
 * row. GetBrickID first searches those wrappers for one equal to the requested values; if none
 * matches, it has a fresh wrapper add new rows and then calls UpdateAll. Each wrapper exposes its
 * rows through IBrickItem properties, caching row references either from CreateNew or from a lazy
 * lookup filtered on its ObjectID. A plain BrickItem carries requested values into both the
 * comparison and CreateNew.
 */
namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Dormebex.Talrinix.Logistics.DbTools;

    /// <summary>
    /// Catalog mediator for the brick family; catalogItems is filled once in the constructor and
    /// afterwards grows only through GetBrickID.
    /// </summary>
    public class MaterialBrickMediator : MaterialBaseMediator
    {
        /// <summary>
        /// Maps each object Guid to its wrapper; Dictionary.Add throws on a duplicate key, so a
        /// tabObject holding the same ObjectID twice makes the constructor fail.
        /// </summary>
        private System.Collections.Generic.Dictionary<Guid, BrickItemWrapper> catalogItems = new System.Collections.Generic.Dictionary<Guid, BrickItemWrapper>();
       /// <summary>
       /// Creates a wrapper for every tabObject row without reading any attribute table; a brick's
       /// other rows are looked up only when one of its properties is first read.
       /// </summary>
       public MaterialBrickMediator(CDatabase database)
            : base(database, MaterialFamily.BrickMaterial, true, true, true, false)
        {
            Guid safeGuid;
            foreach (DataRow objectRow in base.DataSet.Tables["tabObject"].Rows)
            {
                safeGuid = CDbTools.GetSafeGuid(objectRow["ObjectID"]);
                this.catalogItems.Add(safeGuid, new BrickItemWrapper(this, safeGuid));
            }
        }

        /// <summary>
        /// Returns the id of a catalog brick matching all given values, creating one when none
        /// matches. Matching goes through BrickItemWrapper.Equals, so doubles within 1E-6 count as
        /// equal and allowedCut only matters when brickUse is 2. The BrickItem constructor takes
        /// smoothEdge before allowedCut, the reverse of this method's parameter order, and the call
        /// below keeps that order.
        /// </summary>
        public Guid GetBrickID(string name, string description, double mass, double length, double width, double height, int brickUse, int brickType, double value1, double value2, bool allowedCut, bool smoothEdge, Guid fixtureID, Guid mandantID)
        {
            BrickItem item = new BrickItem(name, description, mass, length, width, height, brickUse, brickType, value1, value2, smoothEdge, allowedCut, fixtureID, mandantID);
            // Linear scan; each Equals call may trigger lazy row lookups on the existing wrapper,
            // and a lookup that finds the wrong row count throws here.
            foreach (BrickItemWrapper existing in this.catalogItems.Values)
            {
                if (existing.Equals(item))
                    return existing.ObjectID;
            }
            // A wrapper with an empty id is required, because CreateNew refuses a wrapper that
            // already has one.
            BrickItemWrapper wrapper = new BrickItemWrapper(this);
            wrapper.CreateNew(item);
            // The new wrapper enters the catalog only when UpdateAll returns a positive count;
            // otherwise the caller gets Guid.Empty and the wrapper is not kept in catalogItems.
            if (this.UpdateAll() > 0)
            {
                this.catalogItems.Add(wrapper.ObjectID, wrapper);
                return wrapper.ObjectID;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the cached wrapper object itself, whose getters read the current DataSet rows;
        /// null when the id is not in the catalog, which includes Guid.Empty.
        /// </summary>
        public IBrickItem GetBrick(Guid objectID)
        {
            BrickItemWrapper wrapper;
            if (this.catalogItems.TryGetValue(objectID, out wrapper))
                return wrapper;
            return null;
        }

        /// <summary>
        /// Holder for requested brick values, read-only from outside, with no rows behind it; it
        /// serves as the other side in the wrapper's Equals and as the source passed to CreateNew.
        /// </summary>
        private class BrickItem : IBrickItem
        {
            /// <summary>
            /// smoothEdge comes before allowedCut here; both are bool, so swapping them at a call
            /// site still compiles and silently exchanges the two flags.
            /// </summary>
            public BrickItem(string name, string description, double mass, double length, double width, double height, int brickUse, int brickType, double value1, double value2, bool smoothEdge, bool allowedCut, Guid fixtureID, Guid mandantID)
            {
                this.Name = name;
                this.Description = description;
                this.Mass = mass;
                this.Length = length;
                this.Width = width;
                this.Height = height;
                this.BrickUse = brickUse;
                this.BrickType = brickType;
                this.Value1 = value1;
                this.Value2 = value2;
                this.SmoothEdge = smoothEdge;
                this.AllowedCut = allowedCut;
                this.FixtureID = fixtureID;
                this.MandantID = mandantID;
            }

            public string Name { get; private set; }

            public string Description { get; private set; }

            public double Mass { get; private set; }

            public double Length { get; private set; }

            public double Width { get; private set; }

            public double Height { get; private set; }

            public int BrickUse { get; private set; }

            public int BrickType { get; private set; }

            public double Value1 { get; private set; }

            public double Value2 { get; private set; }

            public bool SmoothEdge { get; private set; }

            public bool AllowedCut { get; private set; }

            public Guid FixtureID { get; private set; }

            public Guid MandantID { get; private set; }
        }

        /// <summary>
        /// View of one brick's rows: each property getter reads and each setter writes a cell of a
        /// DataSet row, and the row references are cached in the fields below.
        /// </summary>
        private class BrickItemWrapper : IBrickItem
        {
            /// <summary>
            /// Each cached row stays null until CreateNew fills it or the matching Row property
            /// finds it by ObjectID.
            /// </summary>
            private DataRow rowGeneral;
            private DataRow rowMandant;
            private DataRow rowMass;
            private DataRow rowLength;
            private DataRow rowWidth;
            private DataRow rowHeight;
            private DataRow rowValue1;
            private DataRow rowValue2;
            private DataRow rowBrickUse;
            private DataRow rowBrickType;
            private DataRow rowSmoothEdge;
            private DataRow rowAllowedCut;
            private DataRow rowFixture;

            /// <summary>
            /// Stores only the id and mediator; nothing is searched here, so an id whose rows are
            /// missing fails later, when a property is first read.
            /// </summary>
            public BrickItemWrapper(MaterialBrickMediator mediator, Guid objectID)
            {
                this.Mediator = mediator;
                this.ObjectID = objectID;
            }

            /// <summary>
            /// An empty id marks a wrapper that CreateNew may still populate.
            /// </summary>
            public BrickItemWrapper(MaterialBrickMediator mediator)
                : this(mediator, Guid.Empty)
            {
            }

            /// <summary>
            /// Adds one object row, one relation row, one general row, six double rows, four int
            /// rows and one Guid row under a new id, caching each returned row so no later lookup
            /// is needed. These counts match the checks in InitDoubleAttributes and
            /// InitIntAttributes. It throws when item is null or the wrapper already has an id, so
            /// it can succeed at most once per wrapper.
            /// </summary>
            public void CreateNew(IBrickItem item)
            {
                if (item == null)
                    throw new ArgumentNullException();
                if (this.ObjectID != Guid.Empty)
                    throw new InvalidOperationException();
                // The id is assigned before any record is added, because every AddRecord call is
                // keyed on it.
                this.ObjectID = Guid.NewGuid();
                this.Mediator.AddRecord_Object(this.ObjectID);
                this.rowMandant = this.Mediator.AddRecord_CADMandant(this.ObjectID, item.MandantID);
                this.rowGeneral = this.Mediator.AddRecord_General(this.ObjectID, item.Name, item.Description);
                this.rowMass = this.Mediator.AddRecord_Double(this.ObjectID, ATT_MASS, item.Mass);
                this.rowLength = this.Mediator.AddRecord_Double(this.ObjectID, ATT_LENGTH, item.Length);
                this.rowWidth = this.Mediator.AddRecord_Double(this.ObjectID, ATT_WIDTH, item.Width);
                this.rowHeight = this.Mediator.AddRecord_Double(this.ObjectID, ATT_HEIGHT, item.Height);
                this.rowValue1 = this.Mediator.AddRecord_Double(this.ObjectID, ATT_VALUE_1, item.Value1);
                this.rowValue2 = this.Mediator.AddRecord_Double(this.ObjectID, ATT_VALUE_2, item.Value2);
                this.rowBrickUse = this.Mediator.AddRecord_Int(this.ObjectID, ATT_USE, item.BrickUse);
                this.rowBrickType = this.Mediator.AddRecord_Int(this.ObjectID, ATT_TYPE, item.BrickType);
                // Booleans are stored as int rows, 1 for true and 0 for false, matching the
                // SmoothEdge and AllowedCut getters, which treat any nonzero value as true.
                this.rowAllowedCut = this.Mediator.AddRecord_Int(this.ObjectID, ATT_ALLOWED_CUT, item.AllowedCut ? 1 : 0);
                this.rowSmoothEdge = this.Mediator.AddRecord_Int(this.ObjectID, ATT_SMOOTH_EDGE, item.SmoothEdge ? 1 : 0);
                this.rowFixture = this.Mediator.AddRecord_Guid(this.ObjectID, ATT_FIXTURE_ID, item.FixtureID);
            }

			/// <summary>
			/// Loaded wrappers get their id at construction; new wrappers keep Guid.Empty until
			/// CreateNew assigns one.
			/// </summary>
			public Guid ObjectID { get; private set; }

			private MaterialBrickMediator Mediator { get; set; }

            /// <summary>
            /// On first use, finds the tabAttribGeneral row whose ObjectID equals this id through a
            /// DataTable.Select filter and caches it; zero or several matching rows throw
            /// InvalidOperationException.
            /// </summary>
            private DataRow RowGeneral
            {
                get
                {
                    if (this.rowGeneral == null)
                    {
                        string filter = "ObjectID = '" + this.ObjectID.ToString() + "'";
                        DataRow[] dataRowArray = this.Mediator.DataSet.Tables["tabAttribGeneral"].Select(filter);
                        if (dataRowArray.Length != 1)
                            throw new InvalidOperationException("Brick item exist yet!");
                        this.rowGeneral = dataRowArray[0];
                    }
                    return this.rowGeneral;
                }
            }

            /// <summary>
            /// The setter writes only on a change: null or empty sets the cell to DBNull unless it
            /// is already null, and any other text is written only when it differs from the stored
            /// value.
            /// </summary>
            public string Name
            {
                get
                {
                    return CDbTools.GetSafeStringEmpty(this.RowGeneral["Name"]);
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        if (!CDbTools.IsNull(this.RowGeneral["Name"]))
                            this.RowGeneral["Name"] = DBNull.Value;
                    }
                    else if (!value.Equals(this.RowGeneral["Name"]))
                    {
                        this.RowGeneral["Name"] = value;
                    }
                }
            }

            /// <summary>
            /// Same read and write rules as Name, applied to the Description cell of the same
            /// general row.
            /// </summary>
            public string Description
            {
                get
                {
                    return CDbTools.GetSafeStringEmpty(this.RowGeneral["Description"]);
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        if (!CDbTools.IsNull(this.RowGeneral["Description"]))
                            this.RowGeneral["Description"] = DBNull.Value;
                    }
                    else if (!value.Equals(this.RowGeneral["Description"]))
                    {
                        this.RowGeneral["Description"] = value;
                    }
                }
            }

            /// <summary>
            /// The mandant link is the single tabRelation row whose RelationObjectID is this brick;
            /// that row's ObjectID column holds the MandantID, and a match count other than one
            /// throws.
            /// </summary>
            private DataRow RowMandant
            {
                get
                {
                    if (this.rowMandant == null)
                    {
                        string filter = "RelationObjectID = '" + this.ObjectID.ToString() + "'";
                        DataRow[] dataRowArray = this.Mediator.DataSet.Tables["tabRelation"].Select(filter);
                        if (dataRowArray.Length != 1)
                            throw new InvalidOperationException();
                        this.rowMandant = dataRowArray[0];
                    }
                    return this.rowMandant;
                }
            }

            public Guid MandantID
            {
                get
                {
                    return CDbTools.GetSafeGuid(this.RowMandant["ObjectID"]);
                }
                set
                {
                    // An empty Guid is rejected here, whereas FixtureID treats Guid.Empty as a
                    // request to clear its cell.
                    if (value.Equals(Guid.Empty))
                        throw new ArgumentNullException();
                    if (!value.Equals(this.RowMandant["ObjectID"]))
                        this.RowMandant["ObjectID"] = value;
                }
            }

            /// <summary>
            /// Fills all six double row caches in one pass. The object must have exactly six rows
            /// in tabAttribDoubleAttrib, told apart by their FreeAttribID; any other count, or a
            /// FreeAttribID that is not one of the six keys, throws. Because every double Row
            /// property calls this, the first read of any one double property resolves all six
            /// rows.
            /// </summary>
            private void InitDoubleAttributes()
            {
                string filter = "ObjectID = '" + this.ObjectID.ToString() + "'";
                DataRow[] dataRowArray = this.Mediator.DataSet.Tables["tabAttribDoubleAttrib"].Select(filter);
                if (dataRowArray.Length != 6)
                    throw new InvalidOperationException("Brick item exist yet!");
                foreach (DataRow dataRow in dataRowArray)
                {
                    Guid safeGuid = CDbTools.GetSafeGuid(dataRow["FreeAttribID"]);
                    if (ATT_MASS.Equals(safeGuid))
                        this.rowMass = dataRow;
                    else if (ATT_LENGTH.Equals(safeGuid))
                        this.rowLength = dataRow;
                    else if (ATT_WIDTH.Equals(safeGuid))
                        this.rowWidth = dataRow;
                    else if (ATT_HEIGHT.Equals(safeGuid))
                        this.rowHeight = dataRow;
                    else if (ATT_VALUE_1.Equals(safeGuid))
                        this.rowValue1 = dataRow;
                    else if (ATT_VALUE_2.Equals(safeGuid))
                        this.rowValue2 = dataRow;
                    else
                        throw new InvalidOperationException("Unknown Attribut!");
                }
            }

            /// <summary>
            /// Each double Row property falls back to InitDoubleAttributes while its own cache is
            /// still null.
            /// </summary>
            private DataRow RowMass
            {
                get
                {
                    if (this.rowMass == null)
                        this.InitDoubleAttributes();
                    return this.rowMass;
                }
            }

            private DataRow RowLength
            {
                get
                {
                    if (this.rowLength == null)
                        this.InitDoubleAttributes();
                    return this.rowLength;
                }
            }

            private DataRow RowWidth
            {
                get
                {
                    if (this.rowWidth == null)
                        this.InitDoubleAttributes();
                    return this.rowWidth;
                }
            }

            private DataRow RowHeight
            {
                get
                {
                    if (this.rowHeight == null)
                        this.InitDoubleAttributes();
                    return this.rowHeight;
                }
            }

            private DataRow RowValue1
            {
                get
                {
                    if (this.rowValue1 == null)
                        this.InitDoubleAttributes();
                    return this.rowValue1;
                }
            }

            private DataRow RowValue2
            {
                get
                {
                    if (this.rowValue2 == null)
                        this.InitDoubleAttributes();
                    return this.rowValue2;
                }
            }

            /// <summary>
            /// The setter compares via double.Equals(object), which is true only for a boxed double
            /// of equal value, so a DBNull cell or a cell holding another type is always
            /// overwritten.
            /// </summary>
            public double Mass
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowMass["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowMass["Value"]))
                        this.RowMass["Value"] = value;
                }
            }

            /// <summary>
            /// Length, Width, Height, Value1 and Value2 follow the same read and write pattern as
            /// Mass, each on its own row.
            /// </summary>
            public double Length
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowLength["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowLength["Value"]))
                        this.RowLength["Value"] = value;
                }
            }

            public double Width
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowWidth["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowWidth["Value"]))
                        this.RowWidth["Value"] = value;
                }
            }

            public double Height
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowHeight["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowHeight["Value"]))
                        this.RowHeight["Value"] = value;
                }
            }

            public double Value1
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowValue1["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowValue1["Value"]))
                        this.RowValue1["Value"] = value;
                }
            }

            public double Value2
            {
                get
                {
                    return CDbTools.GetSafeDouble(this.RowValue2["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowValue2["Value"]))
                        this.RowValue2["Value"] = value;
                }
            }

            /// <summary>
            /// Same scheme as InitDoubleAttributes for the four rows in tabAttribIntAttrib that
            /// hold BrickUse, BrickType, SmoothEdge and AllowedCut; any other row count, or an
            /// unmatched FreeAttribID, throws.
            /// </summary>
            private void InitIntAttributes()
            {
                string filter = "ObjectID = '" + this.ObjectID.ToString() + "'";
                DataRow[] dataRowArray = this.Mediator.DataSet.Tables["tabAttribIntAttrib"].Select(filter);
                if (dataRowArray.Length != 4)
                    throw new InvalidOperationException("Brick item exist yet!");
                foreach (DataRow dataRow in dataRowArray)
                {
                    Guid safeGuid = CDbTools.GetSafeGuid(dataRow["FreeAttribID"]);
                    if (ATT_USE.Equals(safeGuid))
                        this.rowBrickUse = dataRow;
                    else if (ATT_TYPE.Equals(safeGuid))
                        this.rowBrickType = dataRow;
                    else if (ATT_SMOOTH_EDGE.Equals(safeGuid))
                        this.rowSmoothEdge = dataRow;
                    else if (ATT_ALLOWED_CUT.Equals(safeGuid))
                        this.rowAllowedCut = dataRow;
                    else
                        throw new InvalidOperationException("Unknown Attribut!");
                }
            }

            /// <summary>
            /// Each int Row property resolves through InitIntAttributes while its own cache is
            /// still null.
            /// </summary>
            private DataRow RowBrickUse
            {
                get
                {
                    if (this.rowBrickUse == null)
                        this.InitIntAttributes();
                    return this.rowBrickUse;
                }
            }

            private DataRow RowBrickType
            {
                get
                {
                    if (this.rowBrickType == null)
                        this.InitIntAttributes();
                    return this.rowBrickType;
                }
            }

            private DataRow RowSmoothEdge
            {
                get
                {
                    if (this.rowSmoothEdge == null)
                        this.InitIntAttributes();
                    return this.rowSmoothEdge;
                }
            }

            private DataRow RowAllowedCut
            {
                get
                {
                    if (this.rowAllowedCut == null)
                        this.InitIntAttributes();
                    return this.rowAllowedCut;
                }
            }

            /// <summary>
            /// int.Equals(object) is true only when the cell holds a boxed int of the same value,
            /// so a cell stored as another numeric type gets rewritten even when the numbers agree.
            /// </summary>
            public int BrickUse
            {
                get
                {
                    return CDbTools.GetSafeInt(this.RowBrickUse["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowBrickUse["Value"]))
                        this.RowBrickUse["Value"] = value;
                }
            }

            public int BrickType
            {
                get
                {
                    return CDbTools.GetSafeInt(this.RowBrickType["Value"]);
                }
                set
                {
                    if (!value.Equals(this.RowBrickType["Value"]))
                        this.RowBrickType["Value"] = value;
                }
            }

            /// <summary>
            /// Reads any nonzero int as true and writes 1 or 0. For example, a stored 2 reads as
            /// true; setting true then compares 1 with 2, finds them different, and writes 1.
            /// </summary>
            public bool SmoothEdge
            {
                get
                {
                    return CDbTools.GetSafeInt(this.RowSmoothEdge["Value"]) != 0;
                }
                set
                {
                    int intValue = value ? 1 : 0;
                    if (!intValue.Equals(this.RowSmoothEdge["Value"]))
                        this.RowSmoothEdge["Value"] = intValue;
                }
            }

            public bool AllowedCut
            {
                get
                {
                    return CDbTools.GetSafeInt(this.RowAllowedCut["Value"]) != 0;
                }
                set
                {
                    int intValue = value ? 1 : 0;
                    if (!intValue.Equals(this.RowAllowedCut["Value"]))
                        this.RowAllowedCut["Value"] = intValue;
                }
            }

            /// <summary>
            /// Exactly one tabAttribGuidAttrib row must match this object's id; that row holds the
            /// fixture Guid, and any other count throws.
            /// </summary>
            private DataRow RowFixture
            {
                get
                {
                    if (this.rowFixture == null)
                    {
                        string filter = "ObjectID = '" + this.ObjectID.ToString() + "'";
                        DataRow[] dataRowArray = this.Mediator.DataSet.Tables["tabAttribGuidAttrib"].Select(filter);
                        if (dataRowArray.Length != 1)
                            throw new InvalidOperationException("Brick item exist yet!");
                        this.rowFixture = dataRowArray[0];
                    }
                    return this.rowFixture;
                }
            }

            public Guid FixtureID
            {
                get
                {
                    return CDbTools.GetSafeGuid(this.RowFixture["Value"]);
                }
                // Guid.Empty is stored as DBNull rather than as an empty Guid; any other value is
                // written only when it differs from the cell.
                set
                {
                    if (value.Equals(Guid.Empty))
                    {
                        if (!CDbTools.IsNull(this.RowFixture["Value"]))
                            this.RowFixture["Value"] = DBNull.Value;
                    }
                    else if (!value.Equals(this.RowFixture["Value"]))
                    {
                        this.RowFixture["Value"] = value;
                    }
                }
            }

            /// <summary>
            /// Compares stored values with another IBrickItem. A null Name or Description on the
            /// other side counts as empty, and the doubles match within 1E-6: a Mass of 2.0 against
            /// 2.0000005 matches, while 2.0 against 2.00001 does not. Ints, Guids and SmoothEdge
            /// must match exactly, and a non-IBrickItem argument gives false.
            /// </summary>
            public override bool Equals(object obj)
            {
                IBrickItem other = obj as IBrickItem;
                if (other == null)
                    return false;
                if (this.Name == (other.Name ?? string.Empty)
                    && this.Description == (other.Description ?? string.Empty)
                    && Math.Abs(this.Mass - other.Mass) < 1E-6
                    && Math.Abs(this.Length - other.Length) < 1E-6
                    && Math.Abs(this.Width - other.Width) < 1E-6
                    && Math.Abs(this.Height - other.Height) < 1E-6
                    && this.BrickUse == other.BrickUse
                    && this.BrickType == other.BrickType
                    && this.SmoothEdge == other.SmoothEdge
                    && this.FixtureID == other.FixtureID
                    && this.MandantID == other.MandantID)
                {
                    // The extra fields compared depend on this brick's BrickUse: uses 0 and 1
                    // compare only Value1 and Value2, and use 2 also compares AllowedCut. Any
                    // other use throws InvalidEnumArgumentException, even though every other field
                    // already matched.
                    switch (this.BrickUse)
                    {
                        case 0:
                        case 1:
                            return Math.Abs(this.Value1 - other.Value1) < 1E-6 && Math.Abs(this.Value2 - other.Value2) < 1E-6;
                        case 2:
                            return this.AllowedCut == other.AllowedCut && Math.Abs(this.Value1 - other.Value1) < 1E-6 && Math.Abs(this.Value2 - other.Value2) < 1E-6;
                        default:
                            throw new InvalidEnumArgumentException("Unknown Brick Use!");
                    }
                }
                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Fixed FreeAttribID keys that tell a brick's attribute rows apart; CreateNew writes
            /// them and both Init methods match on them, so all three depend on these exact values.
            /// </summary>
            private static Guid ATT_MASS = new Guid("A0C0F76B-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_LENGTH = new Guid("A0C0F76C-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_WIDTH = new Guid("A0C0F76D-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_HEIGHT = new Guid("A0C0F76E-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_USE = new Guid("A0C0F76F-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_TYPE = new Guid("A0C0F770-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_VALUE_1 = new Guid("A0C0F771-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_VALUE_2 = new Guid("A0C0F772-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_ALLOWED_CUT = new Guid("A0C0F773-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_SMOOTH_EDGE = new Guid("A0C0F774-0985-11E2-BE87-10BF4875EA3D");
            private static Guid ATT_FIXTURE_ID = new Guid("A0C0F775-0985-11E2-BE87-10BF4875EA3D");
        }
	}
}
