/*
 * Holds one named cross-section: its geometry kind, material, cross-section mapping, an export
 * index and a bag of named double dimensions. The dimensions live in a single ArrayList of
 * DblParam entries keyed by short strings. The typed properties and getValByName/setValByName find
 * an entry by passing the key string to ArrayList.IndexOf. That lookup matches because
 * DblParam.Equals accepts a string and compares it with the entry's name. Writers add an entry on
 * first use and update it in place afterwards, so each key appears at most once, and readers
 * expect the key to have been written first. copyIntenalData clones the dimension list while
 * sharing the material and mapping objects with the source.
 */
#region Using Directives
using System;
using System.Collections;
using WELBENEX.Mapping;
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
#endregion
namespace WELBENEX.Structure
{
    [Serializable]
    public class CrossSection : DsEntity, IXmlIndex
    {
        #region Fields
        public const string DEFAULT_NAME_PREFIX = "CS";
        private string m_name;
        /// <summary>
        /// Rectangle is only a field default; the constructor always overwrites it with its
        /// argument.
        /// </summary>
        private CssGeometryType m_cssType = CssGeometryType.Rectangle;
        /// <summary>
        /// Material and mapping start as null; they are set through the properties or copied by
        /// reference in copyIntenalData.
        /// </summary>
        private MaterialMapImpl m_material;
        private CrossSectionMapImpl m_cssMap;
        /// <summary>
        /// Parameter bag in which every element is a DblParam, one per key. Each property access is
        /// a linear scan, so it costs one pass over the list, which holds at most one entry per
        /// distinct key used.
        /// </summary>
        private ArrayList m_values = new ArrayList();
        /// <summary>
        /// Starts at -1 and changes only through the index setter; copyIntenalData leaves it alone.
        /// </summary>
        private int m_xmlIndex = -1;
        #endregion
        #region Constructors
        /// <summary>
        /// Only the name and geometry kind are set here and the dimension list starts empty.
        /// Reading any dimension property before its setter has run therefore fails the invariant
        /// check in the getter.
        /// </summary>
        public CrossSection(string _name, CssGeometryType _cssType)
        {
            m_name = _name;
            m_cssType = _cssType;
        }
        #endregion
        /// <summary>
        /// One named dimension. Equality against a string compares names only, which is what lets
        /// ArrayList.IndexOf(string) locate it. Equality against another DblParam compares names
        /// and values within a tolerance.
        /// </summary>
        [Serializable]
        internal class DblParam
        {
            /// <summary>
            /// Key strings for the dimensions. Comparison is ordinal and case-sensitive, so "B",
            /// "Bb" and "b" are distinct keys. The keys ha, hb, tt, tb, Bt, R1 and Hw have no typed
            /// property and are reached only through getValByName and setValByName.
            /// </summary>
            public const string param_s = "s";
            public const string param_sh = "sh";
            public const string param_t = "t";
            public const string param_Bs = "Bs";
            public const string param_ts = "ts";
            public const string param_th = "th";
            public const string param_H = "H";
            public const string param_B = "B";
            public const string param_Bh = "Bh";
            public const string param_D = "D";
            public const string param_ha = "ha";
            public const string param_hb = "hb";
            public const string param_tt = "tt";
            public const string param_tb = "tb";
            public const string param_ta = "ta";
            public const string param_Bt = "Bt";
            public const string param_A = "A";
            public const string param_tha = "tha";
            public const string param_tha1 = "tha1";
            public const string param_tha2 = "tha2";
            public const string param_thb = "thb";
            public const string param_thb1 = "thb1";
            public const string param_thb2 = "thb2";
            public const string param_C = "C";
            public const string param_R = "R";
            public const string param_R1 = "R1";
            public const string param_Ba = "Ba";
            public const string param_Bb = "Bb";
            public const string param_thc = "thc";
            public const string param_Bc = "Bc";
            public const string param_Hw = "Hw";
            public const string param_n = "n";

            /// <summary>
            /// The name is fixed at construction, so an entry never moves to another key; only its
            /// value changes.
            /// </summary>
            private readonly string m_name;
            private double m_value;

            private const int HASH_CONST = 1096640;

            public DblParam(string _name, double _value)
            {
                m_name = _name;
                m_value = _value;
            }
            /// <summary>
            /// The type test is exact. A string matches when it equals the name, and a DblParam
            /// defers to operator ==. Any other type, including a subclass of DblParam, gives
            /// false. ArrayList.IndexOf calls this method on each stored element with the searched
            /// key as argument.
            /// </summary>
            public override bool Equals(object _obj)
            {
                Type t = _obj.GetType();
                if (t == typeof(string))
                {
                    return (_obj as string) == m_name;
                }
                else if (t == typeof(DblParam))
                {
                    DblParam other = _obj as DblParam;
                    // Goes to the static operator rather than back into Equals, so there is no
                    // recursion.
                    return this == other;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Mixes name and value. Starting from 0, the name's hash is multiplied by HASH_CONST,
            /// then XORed with the value's hash and multiplied again. unchecked lets the products
            /// wrap around instead of throwing in a checked context.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 0;
                hash = unchecked(HASH_CONST * ((hash ^ m_name.GetHashCode())));
                return unchecked(HASH_CONST * ((hash ^ m_value.GetHashCode())));
            }
            /// <summary>
            /// Two nulls are equal, and one null against a non-null is not. Otherwise names must
            /// match exactly and the squared difference of the values must be at most 1e-9, so the
            /// values may differ by up to about 3.16e-5. Example: 10.0 and 10.00003 differ by 3e-5,
            /// which squares to 9e-10, so they are equal. 10.0 and 10.0001 square to 1e-8 and are
            /// not equal.
            /// </summary>
            public static bool operator ==(DblParam _dp1, DblParam _dp2)
            {
                bool firstNull = Object.ReferenceEquals(_dp1, null);  // Object.ReferenceEquals is necessary
                bool secondtNull = Object.ReferenceEquals(_dp2, null);// otherwise use recursion
                if (firstNull && secondtNull)
                {
                    return true;
                }
                if (firstNull || secondtNull)
                {
                    return false;
                }
                return (_dp1.m_name == _dp2.m_name) && ((_dp1.value - _dp2.value) * (_dp1.value - _dp2.value) <= 1.0E-9);
            }
            public static bool operator !=(DblParam _dp1, DblParam _dp2)
            {
                return !(_dp1 == _dp2);
            }
            public string name
            {
                get
                {
                    return m_name;
                }
            }
            public double value
            {
                get
                {
                    return m_value;
                }
                // The value stays mutable so the owning section can update an existing entry in
                // place instead of replacing it.
                set
                {
                    m_value = value;
                }
            }
        }
        /// <summary>
        /// Stored as a byte. Members take 0, 1, 2 and so on in declaration order (Library = 0,
        /// Rectangle = 3), so inserting or reordering members changes the number of every later
        /// kind.
        /// </summary>
        public enum CssGeometryType : byte
        {
            Library,
            I_ng,
            I_gh,
            Rectangle,
            Circle,
            Oval,
            T_g,
            L_g,
            L_ng,
            U_g,
            Tube,
            X,
            Z,
            O,
            C,
            O_asymetric,
            Polygon,
            I,
            RHS,
            CHS,
            Angle,
            Channel,
            T,
            Full_rectangular,
            Full_circle,
            Asymetric_I,
            Rolled_Z,            
            I_w,
            I_wn,
            U_w,
            T_w,
            L_w,
            // Kinds of the ETABS link that have no parametric catalogue entry.
            CrossSectionGeometry,
            TrapezGeometry,
            GeometryWithRoundEdges,
            SymetricalIGeometry,
            AUConstGeometry,
            RoundPerimeterEdge,
            PolygonOfB1OrE3,
            Storey,
            SquaredPipeOfBeaxPlus,
            SquaredPipeOfBeaxMinus,
            C30,
            Wood,
        }
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public CssGeometryType cssType
        {
            get
            {
                return m_cssType;
            }
            set
            {
                m_cssType = value;
            }
        }
        public MaterialMapImpl material
        {
            get
            {
                return m_material;
            }
            set
            {
                m_material = value;
            }
        }
        /// <summary>
        /// Pattern shared by every dimension property. The getter finds the entry by key and
        /// asserts through DBCCond.Invariant that it exists before reading, so reading a dimension
        /// that was never written fails the check. The setter appends a new DblParam on first write
        /// and overwrites its value afterwards, so the list never gets two entries for one key.
        /// </summary>
        public double H
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_H);
                DBCCond.Invariant(index != -1,"Index must valid");
                // The as-cast yields a DblParam because only DblParam objects are ever added to
                // m_values.
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_H);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_H, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double B
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_B);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_B);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_B, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double Bh
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_Bh);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_Bh);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_Bh, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double Bs
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_Bs);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_Bs);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_Bs, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double ts
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_ts);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_ts);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_ts, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double th
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_th);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_th);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_th, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double s
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_s);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_s);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_s, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double sh
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_sh);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_sh);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_sh, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double D
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_D);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_D);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_D, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double ta
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_ta);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_ta);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_ta, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double t
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_t);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_t);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_t, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double A
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_A);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_A);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_A, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double tha
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_tha);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_tha);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_tha, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double tha1
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_tha1);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_tha1);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_tha1, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double tha2
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_tha2);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_tha2);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_tha2, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }

        public double thb
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_thb);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_thb);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_thb, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double thb1
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_thb1);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_thb1);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_thb1, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double thb2
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_thb2);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_thb2);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_thb2, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }

        public double C
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_C);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_C);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_C, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double R
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_R);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_R);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_R, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double Ba
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_Ba);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_Ba);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_Ba, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double Bb
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_Bb);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_Bb);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_Bb, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double thc
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_thc);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_thc);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_thc, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }
        public double Bc
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_Bc);
                DBCCond.Invariant(index != -1, "Index must valid");
                return (m_values[index] as DblParam).value;
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_Bc);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_Bc, value));
                }
                else
                {
                    (m_values[index] as DblParam).value = value;
                }
            }
        }       
        /// <summary>
        /// The count is kept as a double in the same list. The getter converts with
        /// Convert.ToUInt32, which rounds to the nearest integer with ties to even (2.5 gives 2,
        /// 3.5 gives 4) and throws OverflowException for negative or too large values. The setter
        /// converts exactly, since every uint fits in a double.
        /// </summary>
        public uint n
        {
            get
            {
                int index = m_values.IndexOf(DblParam.param_n);
                DBCCond.Invariant(index != -1, "Index must valid");
                return Convert.ToUInt32((m_values[index] as DblParam).value);
            }
            set
            {
                int index = m_values.IndexOf(DblParam.param_n);
                if (index == -1)
                {
                    m_values.Add(new DblParam(DblParam.param_n, Convert.ToDouble(value)));
                }
                else
                {
                    (m_values[index] as DblParam).value = Convert.ToDouble(value);
                }
            }
        }

        /// <summary>
        /// The mapping is held by reference; copyIntenalData copies the reference, not the object.
        /// </summary>
        public CrossSectionMapImpl crossSectionMap
        {
            get
            {
                return m_cssMap;
            }
            set
            {
                m_cssMap = value;
            }
        }
        /// <summary>
        /// Implements IXmlIndex and reads or writes the field that starts at -1.
        /// </summary>
        public int index
        {
            get
            {
                return m_xmlIndex;
            }
            set
            {
                m_xmlIndex = value;
            }
        }
        #region Auxiliary parameters operations
        /// <summary>
        /// Unlike the typed getters, this has no presence check. An unknown name makes IndexOf
        /// return -1, and the ArrayList indexer then throws ArgumentOutOfRangeException. Lookup is
        /// by exact, case-sensitive name.
        /// </summary>
        public double getValByName(string _name)
        {
            int index = m_values.IndexOf(_name);
            return (m_values[index] as DblParam).value;
        }
        /// <summary>
        /// Same add-or-update rule as the typed setters, so a key written here is the same entry a
        /// typed property reads; for example, setValByName("H", 200) makes H return 200. In this
        /// class it is the only way to write keys that have no property.
        /// </summary>
        internal void setValByName(string _name, double _value)
        {
            int index = m_values.IndexOf(_name);
            if (index == -1)
            {
                m_values.Add(new DblParam(_name, _value));
            }
            else
            {
                (m_values[index] as DblParam).value = _value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies material, dimensions and mapping from another section, while name, cssType and
        /// index stay as they were. The previous dimension list is dropped, not merged, so keys
        /// present only on this section are lost. Material and mapping end up shared with the
        /// source.
        /// </summary>
        public void copyIntenalData(CrossSection _copyFrom)
        {
            m_material = _copyFrom.m_material;

            // Each DblParam is copied, so the two sections do not share parameter objects.
            m_values = new ArrayList();
            foreach (DblParam dp in _copyFrom.m_values)
            {
                m_values.Add(new DblParam(dp.name, dp.value));
            }

            m_cssMap = _copyFrom.m_cssMap;
        }
        #endregion
        #endregion

    }
}
