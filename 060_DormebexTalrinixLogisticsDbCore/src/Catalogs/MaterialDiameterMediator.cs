/*
 * Keeps an in-memory catalogue of diameter material items, each with a name, a mandant, four
 * double values and one int insertion mode, backed by rows in the mediator's data set. The
 * constructor wraps every object row, has each wrapper cache its attribute rows and add default
 * rows for missing ones, then saves once if any were added. GetDiameterItemID returns the id of an
 * existing item equal to the requested values within per-field tolerances, or writes and saves a
 * new item. The wrapper keeps its attribute rows in arrays indexed by small constants, so every
 * value property goes through shared get and set helpers.
 */
using Dormebex.Talrinix.Logistics.DbTools;
using System;
using System.Collections.Generic;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
    public class MaterialDiameterMediator : MaterialBaseMediator
    {

        public MaterialDiameterMediator(CDatabase database)
            : base(database, MaterialFamily.DiameterMaterial, true, true, false, false)
        {
            // A repeated ObjectID in tabObject makes Dictionary.Add throw, and UpdateAll runs only
            // when at least one default row was added.
            int addedAttributes = 0;
            foreach (DataRow row in DataSet.Tables["tabObject"].Rows)
            {
                Guid objectID = row["ObjectID"].GetSafeGuid();
                DiameterWrapper wrapper = new DiameterWrapper(this, objectID);
                addedAttributes += wrapper.CheckMissingAttributes();
                catalogItems.Add(objectID, wrapper);
            }
            if (addedAttributes > 0)
            {
                UpdateAll();
            }
        }

        /// <summary>
        /// Returns null for an id not in the catalogue.
        /// </summary>
        public IDiamterItem GetDiameterItem(Guid objectID)
        {
            DiameterWrapper tempWrapper = null;
            if (catalogItems.TryGetValue(objectID, out tempWrapper))
            {
                return tempWrapper;
            }
            return null;
        }

        /// <summary>
        /// Declared below the constructor, but field initialisers run before the constructor body,
        /// so the dictionary exists when the constructor fills it.
        /// </summary>
        private Dictionary<Guid, DiameterWrapper> catalogItems = new Dictionary<Guid, DiameterWrapper>();

        /// <summary>
        /// Returns the first cached item equal to the request; otherwise it writes new rows, and
        /// caches and returns the new id only if UpdateAll reports a positive count, else it
        /// returns Guid.Empty.
        /// </summary>
        public Guid GetDiameterItemID(string name, double diameter, double tolerance, double area, double weight, ushort insertionMode, Guid mandantID)
        {
            DiameterItem tempDiameterItem = new DiameterItem(name, diameter, tolerance, area, weight, insertionMode, mandantID);

            foreach (DiameterWrapper diameterWrapper in catalogItems.Values)
            {
                if (diameterWrapper.Equals(tempDiameterItem))
                {
                    return diameterWrapper.ObjectID;
                }
            }

            DiameterWrapper newGeometryWrapper = new DiameterWrapper(this);
            newGeometryWrapper.CreateNew(tempDiameterItem);

            if (UpdateAll() > 0)
            {
                catalogItems.Add(newGeometryWrapper.ObjectID, newGeometryWrapper);
                return newGeometryWrapper.ObjectID;
            }
            return Guid.Empty;
        }

        private class DiameterItem : IDiamterItem
        {
            public DiameterItem(string name, double diameter, double tolerance, double area, double weight, ushort insertionMode, Guid mandantID)
            {
                Name = name;
                Diameter = diameter;
                Tolerance = tolerance;
                Area = area;
                Weight = weight;
                InsertionMode = insertionMode;
                MandantID = mandantID;
            }

            public string Name { get; private set; }
            public double Diameter { get; private set; }
            public double Tolerance { get; private set; }
            public double Area { get; private set; }
            public double Weight { get; private set; }
            public ushort InsertionMode { get; private set; }
            public Guid MandantID { get; private set; }
        }

        /// <summary>
        /// Live view of one diameter item; the mediator and object id are passed through the
        /// ItemWrapper base constructor, and the attribute initialisers used below are called on
        /// that base.
        /// </summary>
        private class DiameterWrapper : ItemWrapper, IDiamterItem
        {
            /// <summary>
            /// Re-exposes the base mediator typed as MaterialDiameterMediator; the cast holds
            /// because both constructors accept only that type.
            /// </summary>
            private new MaterialDiameterMediator Mediator
            {
                get
                {
                    return (MaterialDiameterMediator)base.Mediator;
                }
            }

            public DiameterWrapper(MaterialDiameterMediator mediator, Guid objectID)
                : base(mediator, objectID)
            {
            }

            public DiameterWrapper(MaterialDiameterMediator mediator)
                : this(mediator, Guid.Empty)
            {
            }

            /// <summary>
            /// Refuses null input and a wrapper that already has an id; it then assigns a new id
            /// and writes the object, mandant and general rows plus one row per double and int
            /// attribute, caching each in its slot so later reads need no table lookup.
            /// </summary>
            public void CreateNew(IDiamterItem item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException();
                }

                if (!ObjectID.Equals(Guid.Empty))
                {
                    throw new InvalidOperationException();
                }

                ObjectID = Guid.NewGuid();
                Mediator.AddRecord_Object(ObjectID);

                rowMandant = Mediator.AddRecord_CADMandant(ObjectID, item.MandantID);
                rowGeneral = Mediator.AddRecord_General(ObjectID, item.Name, null);

                // Each attribute id and its cache slot are chosen by the same index constant.
                doubleValueRow[(int)EDoubleIndex.IDX_DIAMETER] = Mediator.AddRecord_Double(ObjectID, DOUBLE_IDS[(int)EDoubleIndex.IDX_DIAMETER], item.Diameter);
                doubleValueRow[(int)EDoubleIndex.IDX_TOLERANCE] = Mediator.AddRecord_Double(ObjectID, DOUBLE_IDS[(int)EDoubleIndex.IDX_TOLERANCE], item.Tolerance);
                doubleValueRow[(int)EDoubleIndex.IDX_AREA] = Mediator.AddRecord_Double(ObjectID, DOUBLE_IDS[(int)EDoubleIndex.IDX_AREA], item.Area);
                doubleValueRow[(int)EDoubleIndex.IDX_WEIGHT] = Mediator.AddRecord_Double(ObjectID, DOUBLE_IDS[(int)EDoubleIndex.IDX_WEIGHT], item.Weight);
                intValueRow[(int)EIntIndex.IDX_INSERTION_MODE] = Mediator.AddRecord_Int(ObjectID, INT_IDS[(int)EIntIndex.IDX_INSERTION_MODE], item.InsertionMode);
            }

            /// <summary>
            /// Indices into DOUBLE_IDS, DOUBLE_DEFAULTS and doubleValueRow, which must keep the
            /// same order and length: IDX_AREA = 2 selects the third id, default and cached row.
            /// </summary>
            private static class EDoubleIndex
            {
                public const int IDX_DIAMETER = 0;
                public const int IDX_TOLERANCE = 1;
                public const int IDX_AREA = 2;
                public const int IDX_WEIGHT = 3;
            }

            static Guid[] DOUBLE_IDS = new Guid[4]
            {
                new Guid("812115DE-C31C-4864-97E8-91088F5CBDE3"), //diameter
                new Guid("F9E2CFD3-1586-4696-A08F-4CCA6EE8A0E2"), //Tolerance
                new Guid("890265E0-74A0-4a7d-B94C-9DA252C16230"), //Area
                new Guid("D4B5058D-D6FC-4325-B853-CA28B1B95F6B"), //Weight
            };

            /// <summary>
            /// Values written when a missing double row is added by CheckMissingAttributes.
            /// </summary>
            static double[] DOUBLE_DEFAULTS = new double[4]
            {
                0.0, // diameter
                0.0, // Tolerance
                0.0, // Area
                0.0, // Weight
            };

            private DataRow[] doubleValueRow = new DataRow[DOUBLE_IDS.Length];

            /// <summary>
            /// A null slot triggers the shared initialiser over all double ids with addMissing
            /// false, which fills the slots from the table.
            /// </summary>
            private DataRow GetDoubleRow(int idx)
            {
                if (doubleValueRow[idx] == null)
                {
                    InitDoubleAttributes(DOUBLE_IDS, DOUBLE_DEFAULTS, doubleValueRow, false);
                }
                return doubleValueRow[idx];
            }

            private double GetDoubleValue(int idx)
            {
                return GetDoubleRow(idx)["Value"].GetSafeDouble();
            }

            /// <summary>
            /// Writes only when the new value differs from the stored one.
            /// </summary>
            private void SetDoubleValue(int idx, double value)
            {
                DataRow row = GetDoubleRow(idx);
                if (!value.Equals(row["Value"]))
                {
                    row["Value"] = value;
                }
            }

            public double Diameter
            {
                get
                {
                    return GetDoubleValue((int)EDoubleIndex.IDX_DIAMETER);
                }
                set
                {
                    SetDoubleValue((int)EDoubleIndex.IDX_DIAMETER, value);
                }
            }
            public double Tolerance
            {
                get
                {
                    return GetDoubleValue((int)EDoubleIndex.IDX_TOLERANCE);
                }
                set
                {
                    SetDoubleValue((int)EDoubleIndex.IDX_TOLERANCE, value);
                }
            }
            public double Area
            {
                get
                {
                    return GetDoubleValue((int)EDoubleIndex.IDX_AREA);
                }
                set
                {
                    SetDoubleValue((int)EDoubleIndex.IDX_AREA, value);
                }
            }
            public double Weight
            {
                get
                {
                    return GetDoubleValue((int)EDoubleIndex.IDX_WEIGHT);
                }
                set
                {
                    SetDoubleValue((int)EDoubleIndex.IDX_WEIGHT, value);
                }
            }

            private static class EIntIndex
            {
                public const int IDX_INSERTION_MODE = 0;
            }

            static Guid[] INT_IDS = new Guid[1]
            {
                new Guid("23932B91-78F7-4574-8E5B-515F344DC269"), //InsertionMode
            };

            /// <summary>
            /// Default for InsertionMode is 1, not 0, when a missing row is added.
            /// </summary>
            static int[] INT_DEFAULTS = new int[1]
            {
                1, //InsertionMode
            };

            private DataRow[] intValueRow = new DataRow[INT_IDS.Length];

            private DataRow GetIntRow(int idx)
            {
                if (intValueRow[idx] == null)
                {
                    InitIntAttributes(INT_IDS, INT_DEFAULTS, intValueRow, false);
                }
                return intValueRow[idx];
            }

            private int GetIntValue(int idx)
            {
                return GetIntRow(idx)["Value"].GetSafeInt();
            }

            private void SetIntValue(int idx, int value)
            {
                DataRow row = GetIntRow(idx);
                if (!value.Equals(row["Value"]))
                {
                    row["Value"] = value;
                }
            }

            /// <summary>
            /// Stored as int; the getter's unchecked narrowing to ushort would turn a stored 65536
            /// into 0.
            /// </summary>
            public ushort InsertionMode
            {
                get
                {
                    return (ushort)GetIntValue((int)EIntIndex.IDX_INSERTION_MODE);
                }
                set
                {
                    SetIntValue((int)EIntIndex.IDX_INSERTION_MODE, value);
                }
            }

            /// <summary>
            /// A null Name counts as empty; Diameter matches within 0.01 (12.004 equals 12.0, 12.02
            /// does not), Tolerance, Area and Weight within 0.0001, and InsertionMode and MandantID
            /// exactly.
            /// </summary>
            public override bool Equals(object obj)
            {
                if ((obj != null) && (obj is IDiamterItem))
                {
                    IDiamterItem item = (IDiamterItem)obj;

                    return (item.Name ?? string.Empty) == Name &&
                        Math.Abs(Diameter - item.Diameter) < 0.01 &&
                        Math.Abs(Tolerance - item.Tolerance) < 0.0001 &&
                        Math.Abs(Area - item.Area) < 0.0001 &&
                        Math.Abs(Weight - item.Weight) < 0.0001 &&
                        item.InsertionMode == InsertionMode &&
                        item.MandantID.Equals(MandantID);
                }
                return false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// The mediator's constructor calls this once per loaded item; missing int rows are
            /// added before double ones, and the total count is returned.
            /// </summary>
            internal int CheckMissingAttributes()
            {
                int addedAttributes = InitIntAttributes(INT_IDS, INT_DEFAULTS, intValueRow, true);
                addedAttributes += InitDoubleAttributes(DOUBLE_IDS, DOUBLE_DEFAULTS, doubleValueRow, true);
                return addedAttributes;
            }
        }
    }
}
