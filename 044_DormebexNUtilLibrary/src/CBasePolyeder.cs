/*
 * Represents a polyeder as a list of points, edges that refer to points by 1-based index, and
 * faces that refer to edges by signed 1-based index, where the sign marks direction. CountArray
 * run-length-encodes an indexed sequence of floats, used for Radius and Bendingrolle, and also
 * holds settings stored under negative keys, which Radius uses for colour bytes and a smoothing
 * flag. CBaseElementPolyeder grows through AppendEdge and AddBasePolyeder and is transformed by a
 * row-major matrix. It caches its bounding box in MinPoint/MaxPoint, which must be reset to null
 * whenever points change. Point comparisons allow 0.001 per coordinate, and PolyederIdentical
 * allows 0.1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Dormebex.NUtilLibrary
{
    /// <summary>
    /// m_Counter[i] is how many consecutive indices share the value m_Values[i]. An entry with a
    /// negative counter is not part of the sequence: the counter is a key and the value is a single
    /// setting. Both lists must stay the same length, because every method indexes them together.
    /// </summary>
    [Serializable]
    public class CountArray : ICloneable, IDisposable
    {

        public List<int> m_Counter;
        public List<float> m_Values;
        [NonSerialized]
        private bool isDisposed;

        public CountArray()
        {
            m_Counter = new List<int>();
            m_Values = new List<float>();
        }

        private List<int> Counter
        {
            get {return m_Counter; }
        }

        private List<float> Values
        {
            get { return m_Values; }
        }

        /// <summary>
        /// Only clears the lists, and only on the first call; the object stays usable afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;

                m_Counter.Clear();
                m_Values.Clear();
            }
        }

        /// <summary>
        /// A negative count is a key: if that key already exists, its value is overwritten in
        /// place; otherwise a keyed entry is appended. A non-negative count is always appended as
        /// its own run and never merged, so adding (2, 1.5) twice gives counters [2,2].
        /// </summary>
        public void AddCountObject(int count, float single)
        {
            if (count < 0)
            {
                int spObj = IsSpecialObject(count);
                if (spObj > -1)
                {
                    m_Values[spObj] = single;
                    return;
                }
            }
            m_Counter.Add(count);
            m_Values.Add(single);
        }

        private int CountOfSpecialProperty
        {
            get
            {
                int count = 0;
                foreach (int i in m_Counter)
                {
                    if (i < 0)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// The number of sequence runs, with keyed entries excluded.
        /// </summary>
        public int CountOfProperty
        {
            get { return m_Counter.Count - CountOfSpecialProperty; }
        }

        /// <summary>
        /// Extends the last run by one when it is a sequence run holding an equal value; otherwise
        /// it starts a run of 1. Adding 5, 5 and 7 gives counters [2,1] and values [5,7]. A keyed
        /// entry at the end always forces a new run.
        /// </summary>
        public void AddCountObject(float single)
        {
            if (m_Counter.Count > 0)
                if (m_Counter[m_Counter.Count - 1] > -1)
                    if (m_Values[m_Values.Count - 1].Equals(single))
                    {
                        m_Counter[m_Values.Count - 1] = m_Counter[m_Values.Count - 1] + 1;
                        return;
                    }

            m_Counter.Add(1);
            m_Values.Add(single);
        }

        /// <summary>
        /// Maps a sequence index to its value by summing run lengths and skipping keyed entries.
        /// With counters [2,3] and values [1.5,2.0], indices 0–1 give 1.5, indices 2–4 give 2.0 and
        /// index 5 gives 0. If there are no runs at all, the result is 0.
        /// </summary>
        public float GetObject(int index)
        {
            if (m_Counter.Count <= CountOfSpecialProperty)
                return 0;
            bool checkZero = true;
            int count = 0;
            for (int i = 0; i < m_Counter.Count; i++)
            {
                if (m_Counter[i] >= 0)
                {
                    // A count of 0 in the first run means that one value applies to every index; a
                    // zero-length run further on adds nothing and is passed over.
                    if (checkZero && m_Counter[i] == 0)
                        return m_Values[i];
                    else
                        checkZero = false;
                    count = count + m_Counter[i];
                    if (index < count)
                        return m_Values[i];
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the length, not the value, of the index-th sequence run. Keyed entries are not
        /// counted, and a run that does not exist gives 0.
        /// </summary>
        public int GetCounterObject(int index)
        {
            int nowindex = 0;
            for (int i = 0; i < m_Counter.Count; i++)
            {
                if (m_Counter[i] >= 0)
                {
                    if (index == nowindex)
                        return m_Counter[i];
                    nowindex = nowindex + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// True only when the first sequence run has count 0, the form GetObject reads as one value
        /// for all indices. An array with no runs gives false.
        /// </summary>
        public bool AllObjectAreEqual()
        {
            for (int i = 0; i < m_Counter.Count; i++)
            {
                if (m_Counter[i] >= 0)
                {
                    if (m_Counter[i] != 0) { break; }
                    else { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes over only sequence runs from nl, each appended as a separate run; keyed entries in
        /// nl are not copied.
        /// </summary>
        public void AddObjectList(CountArray nl)
        {
            for (int i = 0; i < nl.Counter.Count; i++)
            {
                if (nl.Counter[i] >= 0)
                    AddCountObject(nl.Counter[i], nl.Values[i]);
            }
        }

        /// <summary>
        /// A non-negative key never matches. A missing key gives 0, the same as a stored 0, so use
        /// IsSpecialObject to test whether a key is present.
        /// </summary>
        public float GetSpecialObject(int key)
        {
            for (int i = 0; i < m_Counter.Count; i++)
            {
                if (m_Counter[i] == key && m_Counter[i] < 0)
                    return m_Values[i];
            }
            return 0;
        }

        /// <summary>
        /// Returns the raw list position of the keyed entry, or -1 if the key is absent.
        /// </summary>
        public int IsSpecialObject(int key)
        {
            for (int i = 0; i < m_Counter.Count; i++)
            {
                if (m_Counter[i] == key && m_Counter[i] < 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// index is a raw position in the lists that includes keyed entries, not a sequence index
        /// as in GetObject.
        /// </summary>
        public void SetObject(int index, float value)
        {
            if ((index < 0) || (index >= m_Counter.Count)) { throw new IndexOutOfRangeException(); }
            m_Values[index] = value;
        }

        /// <summary>
        /// Copies both lists element by element, so the clone changes independently of this array.
        /// </summary>
        public object Clone()
        {
            CountArray c = new CountArray();
            for (int i=0; i<m_Counter.Count;i++)
                c.m_Counter.Add(m_Counter[i]);
            for (int i = 0; i < m_Values.Count; i++)
                c.m_Values.Add(m_Values[i]);
            return c;
        }
    }

    /// <summary>
    /// A point or vector whose coordinates are rounded to three decimals on every assignment,
    /// including inside the constructors, so 1.23456 is stored as 1.235.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("X= {X}; Y= {Y}; Z= {Z}")]
    public class CElementPoint : ICloneable
    {
        [NonSerialized]
        public readonly static double precision = 0.001;

        private double x;
        public double X
        {
            get { return x; }
            set { x = Math.Round(value, 3); ;}
        }

        private double y;
        public double Y
        {
            get { return y; }
            set { y = Math.Round(value, 3); ;}
        }
        private double z;
        public double Z
        {
            get { return z; }
            set { z = Math.Round(value, 3); ;}
        }

        public CElementPoint(double x0, double y0, double z0)
        {
            X = x0;
            Y = y0;
            Z = z0;
        }

        public CElementPoint(CElementPoint x0)
        {
            X = x0.X;
            Y = x0.Y;
            Z = x0.Z;
        }

        public CElementPoint()
        {
            X = 0;
            Y = 0;
            Z = 0;
        }

        /// <summary>
        /// ICloneable.Clone Members
        /// </summary>
        object ICloneable.Clone()
        {
            return new CElementPoint(this.X, this.Y, this.Z);
        }

        /// <summary>
        /// ICloneable.Clone Members
        /// </summary>
        public virtual object Clone()
        {            
            return new CElementPoint(this.X, this.Y, this.Z);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Points are equal when each coordinate differs by at most precision. Two nulls are equal
        /// and one null is unequal. The casts to object make the null checks compare references
        /// without calling this operator again.
        /// </summary>
        public static bool operator ==(CElementPoint left, CElementPoint right)
        {
            if (Object.ReferenceEquals(left, right)) 
                return true;
            if (((object)left == null) || ((object)right == null)) 
                return false;
            if (Math.Abs(left.X - right.X) > precision) 
                return false;
            if (Math.Abs(left.Y - right.Y) > precision) 
                return false;
            if (Math.Abs(left.Z- right.Z) > precision) 
                return false;
            return true;
        }

        /// <summary>
        /// Treats both points as vectors and checks whether the absolute dot product is within
        /// precision of 1. For unit vectors this is true when they are parallel or opposite:
        /// (0,0,1) and (0,0,-1) give |−1| = 1.
        /// </summary>
        public bool EqualVector(CElementPoint vector)
        {
            if (object.ReferenceEquals(this, vector))
                return true;
            if (vector == null)
                return false;

            return Math.Abs(Math.Abs(x * vector.X + y * vector.Y + z * vector.Z) - 1) < CElementPoint.precision;
            
        }

        public static bool operator !=(CElementPoint left, CElementPoint right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return (base.Equals(obj));
        }

        private void SetMinPoint(CElementPoint point)
        {
            if (point.X < x) x = point.X;
            if (point.Y < y) y = point.Y;
            if (point.Z < z) z = point.Z;
        }

        private void SetMaxPoint(CElementPoint point)
        {
            if (point.X > x) x = point.X;
            if (point.Y > y) y = point.Y;
            if (point.Z > z) z = point.Z;
        }

        /// <summary>
        /// Takes the minimum of each coordinate into a new point, so the list entries are not
        /// modified; an empty list gives the origin. The result need not be an input point: (1,5,0)
        /// and (3,2,0) give (1,2,0).
        /// </summary>
        public static CElementPoint MinPoint(List<CElementPoint> points)
        {
            if (points.Count == 0)
                return new CElementPoint(0, 0, 0);
            CElementPoint point = new CElementPoint(points[0]);
            foreach (CElementPoint d in points)
            {
                point.X = (d.X < point.X) ? d.X : point.X;
                point.Y = (d.Y < point.Y) ? d.Y : point.Y;
                point.Z = (d.Z < point.Z) ? d.Z : point.Z;
            }
            return point;
        }

        /// <summary>
        /// Takes the maximum of each coordinate into a new point; an empty list gives the origin.
        /// </summary>
        public static CElementPoint MaxPoint(List<CElementPoint> points)
        {
            if (points.Count == 0)
                return new CElementPoint(0, 0, 0);
            CElementPoint point = new CElementPoint(points[0]);
            foreach (CElementPoint d in points)
            {
                point.X = (d.X > point.X) ? d.X : point.X;
                point.Y = (d.Y > point.Y) ? d.Y : point.Y;
                point.Z = (d.Z > point.Z) ? d.Z : point.Z;
            }
            return point;
        }
    }

    /// <summary>
    /// begin and end are 1-based indices into the owning polyeder's point list. CheckPolyeder
    /// treats 0, or a value above point.Count, as invalid, and begin == end as a degenerate edge.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Begin= {begin}; End= {end}")]
    public class CElementEdge : ICloneable
    {
        public int begin;
        public int end;

        public CElementEdge(int b0, int e0)
        {
            begin = b0;
            end = e0;
        }

        public CElementEdge()
        {
            begin = 0;
            end = 0;
        }

        public virtual object Clone()
        {
            return new CElementEdge(this.begin, this.end);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Both indices must match in the same order, so (1,2) and (2,1) are unequal.
        /// </summary>
        public static bool operator ==(CElementEdge left, CElementEdge right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;
            if (((object)left == null) || ((object)right == null))
                return false;
            if (left.begin != right.begin ||
                left.end != right.end)
                return false;
            return true;
        }

        public static bool operator !=(CElementEdge left, CElementEdge right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return (base.Equals(obj));
        }

    }

    /// <summary>
    /// An ordered list of signed 1-based edge references: +k uses edge k as stored and -k uses it
    /// reversed, as returned by AppendEdge.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Count= {Count}")]
    public class CElementFace : ICloneable, IDisposable, IEnumerable
    {
        List<int> edges;
        [NonSerialized]
        private bool isDisposed;

        public List<int> Edges_L
        {
            get { return edges; }
            set { edges = value; }
        }

        public CElementFace()
        {
            edges = new List<int>();
        }

        public virtual void Dispose()
        {
            if (!isDisposed) {
                isDisposed = true;
                edges.Clear();
            }
        }

        public void Add(int edge)
        {
            edges.Add(edge);
        }

        /// <summary>
        /// The argument must be a boxed int, or the cast throws InvalidCastException.
        /// </summary>
        public void Add(Object edge)
        {
            edges.Add((int)edge);
        }

        [XmlIgnore]
        public int Count
        {
            get { return edges.Count; }
        }

        [XmlIgnore]
        public int this[int index]
        {
            get { return edges[index]; }
            set { edges[index] = value; }
        }

        public Object Clone()
        {
            CElementFace f = new CElementFace();
            if (edges!=null)
            {
                f.edges.Capacity = this.edges.Count;
                for (int i = 0; i < this.edges.Count; i++)
                {
                    f.edges.Add(edges[i]);
                }
            }
            return f;
        }

        public IEnumerator GetEnumerator()
        {
            return edges.GetEnumerator();
        }
    }

    /// <summary>
    /// Radius also carries keyed settings: -1 to -4 hold colour bytes and -5 holds smoothing.
    /// MinPoint and MaxPoint cache the bounding box and are not serialized.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Type= {type}")]
    public class CBaseElementPolyeder : ICloneable
    {
        /// <summary>
        /// The tolerance for PolyederIdentical, 100 times coarser than CElementPoint.precision.
        /// </summary>
        private const double GtPrecision = 0.1;
        public List<CElementPoint> point;
        public List<CElementEdge> edge;
        public List<CElementFace> face;
        CountArray m_Radius;
        CountArray m_Bendingrolle;
        [NonSerialized]
        public CElementPoint MinPoint;
        [NonSerialized]
        public CElementPoint MaxPoint;
        [XmlIgnore]
        public PolyederType type;
        public Guid ID;
       
        public CountArray Radius
        {
            set { m_Radius = value; }
            get { return m_Radius; }
        }

        public CountArray Bendingrolle
        {
            set { m_Bendingrolle = value; }
            get { return m_Bendingrolle; }
        }

        public CBaseElementPolyeder()
        {
            point = new List<CElementPoint>();
            edge = new List<CElementEdge>();
            face = new List<CElementFace>();
            m_Radius = null;
            m_Bendingrolle = null;
            MinPoint = null;
            MaxPoint = null;
            type = PolyederType.Element | PolyederType.Selectable | PolyederType.Transparent;
            ID = Guid.Empty;
        }

        public bool IsRadius()
        {
            return (m_Radius != null);
        }

        /// <summary>
        /// Requires IsRadius() to be true, because m_Radius is used without a null check.
        /// </summary>
        public bool AllDiameterAreEqual()
        {
            return m_Radius.AllObjectAreEqual();
        }

        /// <summary>
        /// index is a sequence index; the result is 0 when there is no radius data.
        /// </summary>
        public float GetRadius(int index)
        {
            if (m_Radius == null) return 0;
            return m_Radius.GetObject(index);
        }

        /// <summary>
        /// index is a raw list position, as in CountArray.SetObject.
        /// </summary>
        public void SetRadius(int index, float value)
        {
            if (m_Radius == null) { throw new InvalidOperationException(); }
            m_Radius.SetObject(index, value);
        }

        /// <summary>
        /// The CountArray is created on first use, so IsRadius turns true after any AddRadius call.
        /// </summary>
        public void AddRadius(int count, float radius)
        {
            if (m_Radius == null)
            {
                m_Radius = new CountArray();
            }
            m_Radius.AddCountObject(count, radius);
        }

        public void AddRadius(float radius)
        {
            if (m_Radius == null)
            {
                m_Radius = new CountArray();
            }
            m_Radius.AddCountObject(radius);
        }

        public void AddRadius(CountArray bnrl)
        {
            if (m_Radius == null)
            {
                m_Radius = new CountArray();
            }
            m_Radius.AddObjectList(bnrl);
        }

        public bool IsBendingrolle()
        {
            return (m_Bendingrolle != null);
        }

        /// <summary>
        /// Requires IsBendingrolle() to be true, because m_Bendingrolle is used without a null
        /// check.
        /// </summary>
        public bool AllBendinrolleAreEqual()
        {
            return m_Bendingrolle.AllObjectAreEqual();
        }

        public float GetBendingrolle(int index)
        {
            if (m_Bendingrolle == null) return 0;
            // Values with a magnitude of at most 0.001 are returned as exactly 0.
            if (!(Math.Abs(m_Bendingrolle.GetObject(index)) > 0.001f))
                return 0;
            return m_Bendingrolle.GetObject(index);
        }
         
        public void AddBendingrolle(int count, float radius)
        {
            if (m_Bendingrolle == null)
            {
                m_Bendingrolle = new CountArray();
            }
            m_Bendingrolle.AddCountObject(count, radius);
        }

        public void AddBendingrolle(float radius)
        {
            if (m_Bendingrolle == null)
            {
                m_Bendingrolle = new CountArray();
            }
            m_Bendingrolle.AddCountObject(radius);
        }

        public void AddBendingrolle(CountArray bnrl)
        {
            if (m_Bendingrolle == null)
            {
                m_Bendingrolle = new CountArray();
            }
            m_Bendingrolle.AddObjectList(bnrl);
        }

        /// <summary>
        /// The presence of key -1 alone decides the result.
        /// </summary>
        public bool IsSpecialColorDefined()
        {
            return ((Radius != null) && (Radius.IsSpecialObject(-1) > -1));
        }

        /// <summary>
        /// Packs key -3 into bits 0–7, key -2 into 8–15, key -1 into 16–23 and key -4 into 24–31.
        /// Missing keys contribute 0. For example, -1=10, -2=20, -3=30 and -4=255 give 0xFF0A141E.
        /// </summary>
        public uint GetSpecialColor()
        {
            uint color = 0;
            if (Radius != null)
            {
                color = color | Convert.ToUInt32(Radius.GetSpecialObject(-3));
                color = color | (Convert.ToUInt32(Radius.GetSpecialObject(-2)) << 8);             
                color = color | (Convert.ToUInt32(Radius.GetSpecialObject(-1)) << 16);
                color = color | (Convert.ToUInt32(Radius.GetSpecialObject(-4)) << 24);
            }
            return color; 
        }

        /// <summary>
        /// Rebuilds Radius with keys -1 to -4 first, taken from bits 0–7, 8–15, 16–23 and 24–31 of
        /// color, then re-adds the earlier sequence runs. The four keyed entries therefore sit at
        /// raw positions 0–3, which HalfSpecialColor relies on. Other keyed entries, such as
        /// smoothing (-5), are dropped, because AddObjectList copies only runs.
        /// </summary>
        public void SetSpecialColor(uint color)
        {
            CountArray ctemp = new CountArray();
            if (Radius != null)
            {
                ctemp = (CountArray)Radius.Clone();
            }
            Radius = new CountArray();
            Radius.AddCountObject(-1, (float)(color & 0x0000FF));
            Radius.AddCountObject(-2, (float)((color & 0x00FF00) >> 8));
            Radius.AddCountObject(-3, (float)((color & 0xFF0000) >> 16));
            Radius.AddCountObject(-4, (float)((color & 0xFF000000) >> 24));
            Radius.AddObjectList(ctemp);
        }

        /// <summary>
        /// Replaces Radius with a clone of rd, including its runs and keys; a null rd leaves Radius
        /// unchanged.
        /// </summary>
        public void CopySpecialColor(CountArray rd)
        {
            if (rd != null)
            {
                Radius = new CountArray();
                Radius = (CountArray)rd.Clone();
            }
        }

        /// <summary>
        /// Moves the colour bytes under keys -1 to -3 three quarters of the way towards 127 and
        /// halves key -4. It writes raw positions 0–3, so it assumes the layout that
        /// SetSpecialColor produces.
        /// </summary>
        public void HalfSpecialColor()
        {
            if (IsSpecialColorDefined())
            {
                Radius.SetObject(0, (this.Lerp(Radius.GetSpecialObject(-1))));
                Radius.SetObject(1, (this.Lerp(Radius.GetSpecialObject(-2))));
                Radius.SetObject(2, (this.Lerp(Radius.GetSpecialObject(-3))));
                Radius.SetObject(3, (this.Radius.GetSpecialObject(-4)/2.0f));
            }
        }

        public bool IsSmoothingDefined()
        {
            return ((Radius != null) && (Radius.IsSpecialObject(-5) > -1));
        }

        public bool GetSmoothing()
        {
            // A nonzero value under key -5 means true; a missing key reads as 0 and so gives
            // false.
            return ((Radius != null) && Convert.ToBoolean(Radius.GetSpecialObject(-5)));
        }

        /// <summary>
        /// Stores 1 or 0 under key -5, replacing any existing entry.
        /// </summary>
        public void SetSmoothing(bool smoothing)
        {
            if (m_Radius == null)
            {
                m_Radius = new CountArray();
            }
            Radius.AddCountObject(-5, Convert.ToSingle(smoothing));
        }

        /// <summary>
        /// Returns start + (127 − start)·0.75, so 255 gives 159 and 0 gives 95.25.
        /// </summary>
        private float Lerp(float start)
        {
            float r = 127.0f - start;
            float p = r*0.75f;
            float ret = start + p;
            return ret;
        }
        
        /// <summary>
        /// Applies the top three rows of a row-major 4x4 matrix to each point as p' = M·p with w =
        /// 1, so values[3], [7] and [11] are the translation. The fourth row is ignored and there
        /// is no perspective divide. The setters round each result to three decimals. A null matrix
        /// leaves everything untouched, including the cached box.
        /// </summary>
        public virtual void MultiplyWithMatrix(double[] values)
        {
            if (values == null) return;
            double m11, m12, m13, m14,
                        m21, m22, m23, m24,
                        m31, m32, m33, m34;
            m11 = values[0]; m12 = values[1]; m13 = values[2]; m14 = values[3];
            m21 = values[4]; m22 = values[5]; m23 = values[6]; m24 = values[7];
            m31 = values[8]; m32 = values[9]; m33 = values[10]; m34 = values[11];
            {
                double x, y, z;

                for (int i = 0; i < point.Count; i++)
                {
                    CElementPoint pt = point[i];
                    // The old coordinates are saved first because pt.X is overwritten before pt.Y
                    // and pt.Z are computed from it.
                    x = pt.X;
                    y = pt.Y;
                    z = pt.Z;
                    pt.X = m11 * x + m12 * y + m13 * z + m14;
                    pt.Y = m21 * x + m22 * y + m23 * z + m24;
                    pt.Z = m31 * x + m32 * y + m33 * z + m34;
                }
            }
            // Clears the cached box so that SetMinMaxBox recomputes it from the moved points.
            MinPoint = null;
            MaxPoint = null;
        }

        /// <summary>
        /// Makes a deep copy: the points, edges, faces and both CountArrays are cloned. The
        /// bounding box is left null to be recomputed.
        /// </summary>
        public Object BaseClone()
        {
            CBaseElementPolyeder p = new CBaseElementPolyeder();
            if (point != null)
            {
                p.point.Capacity = this.point.Count;
                for (int i = 0; i < this.point.Count; i++)
                {
                    p.point.Add((CElementPoint)this.point[i].Clone());
                }
            }
            if (edge!=null)
            {
                p.edge.Capacity = this.edge.Count;
                for (int i = 0; i < this.edge.Count; i++)
                {
                    p.edge.Add((CElementEdge)this.edge[i].Clone());
                }
            }
            if (face!=null)
            {
                p.face.Capacity = this.face.Count;
                for (int i = 0; i < this.face.Count; i++)
                {
                    p.face.Add((CElementFace)this.face[i].Clone());
                }
            }
            p.type = this.type;
            p.ID = this.ID;
            if (m_Radius != null)
            {
                p.m_Radius = (CountArray)m_Radius.Clone();
            }
            if (m_Bendingrolle != null)
            {
                p.m_Bendingrolle = (CountArray)m_Bendingrolle.Clone();
            }
            p.MinPoint = null;
            p.MaxPoint = null;
            return p;
        }

        /// <summary>
        /// Shares the same lists and CountArray objects, so adding a point or changing a radius
        /// through either object shows in both. Only the cached box is separate.
        /// </summary>
        public Object ShallowClone()
        {
            CBaseElementPolyeder p = new CBaseElementPolyeder() 
               { point = this.point, edge = this.edge, face = this.face,
               type = this.type, ID = this.ID,
                m_Radius = this.m_Radius,
                m_Bendingrolle = this.m_Bendingrolle,
                MinPoint = null, MaxPoint = null
               };
            return p;
        }

        public virtual Object Clone()
        {
            return BaseClone();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Computes the box only when both corners are null. Code that changes points directly must
        /// first set MinPoint and MaxPoint to null, or the old box stays.
        /// </summary>
        public virtual void SetMinMaxBox()
        {
            if ((MinPoint != null) || (MaxPoint != null))
                return;
            MinPoint = CElementPoint.MinPoint(point);
            MaxPoint = CElementPoint.MaxPoint(point);
        }

        /// <summary>
        /// Requires equal counts of points, edges and faces. It then compares points pairwise
        /// within 0.001 and edges by exact indices, both in list order. Faces are compared only by
        /// count.
        /// </summary>
        public static bool operator ==(CBaseElementPolyeder left, CBaseElementPolyeder right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;
            if (((object)left == null) || ((object)right == null))
                return false;
            if (left.point.Count != right.point.Count ||
                left.edge.Count != right.edge.Count ||
                left.face.Count != right.face.Count)
                return false;

            for(int i = 0; i < left.point.Count; i++)
            {
                if(left.point[i] != right.point[i])
                    return false;
            }

            for(int i = 0; i < left.edge.Count; i++)
            {
                if(left.edge[i] != right.edge[i])
                    return false;
            }
         
            return true;
        }

        public static bool operator !=(CBaseElementPolyeder left, CBaseElementPolyeder right)
        {
            return !(left == right);
        }
        
        public override bool Equals(object obj)
        {
            return (base.Equals(obj));
        }

        /// <summary>
        /// Appends copies of another polyeder's parts and renumbers them. Edge point indices are
        /// shifted by this polyeder's earlier point count, and face references by its earlier edge
        /// count, keeping their sign. With 8 points and 12 edges present, an incoming edge (2,3)
        /// becomes (10,11) and a face reference -4 becomes -16.
        /// </summary>
        public bool AddBasePolyeder(CBaseElementPolyeder polyeder)
        {
            // The counts are captured before appending because point.Count and edge.Count grow
            // inside the loops.
            int ccount1 = point.Count;
            int ccount2 = edge.Count;
            point.Capacity = (int)(point.Count + polyeder.point.Count);
            for (int i=0; i < polyeder.point.Count; i++)
            {
                point.Add((CElementPoint)polyeder.point[i].Clone());
            }
            edge.Capacity = edge.Count + polyeder.edge.Count;
            for (int i=0; i < polyeder.edge.Count; i++)
            {
                CElementEdge tempedge = (CElementEdge)polyeder.edge[i].Clone();
                tempedge.begin = Math.Sign(tempedge.begin) * (Math.Abs(tempedge.begin) + ccount1);
                tempedge.end = Math.Sign(tempedge.end) * (Math.Abs(tempedge.end) + ccount1);
                edge.Add(tempedge);
            }
            face.Capacity = face.Count + polyeder.face.Count;
            for (int i = 0; i < polyeder.face.Count; i++)
            {
                CElementFace tempface = new CElementFace();
                for (int n = 0; n <polyeder.face[i].Count; n++)
                {
                    tempface.Add(Math.Sign(polyeder.face[i][n]) * (Math.Abs(polyeder.face[i][n]) + ccount2));
                }
                face.Add(tempface);
            }
            MinPoint = null;
            MaxPoint = null;
            return true;
        }

        /// <summary>
        /// Returns a signed 1-based reference for use in a face: +k if edge k already runs b0→e0,
        /// -k if edge k runs e0→b0, and otherwise the new count after appending. With edges
        /// [(1,2)], AppendEdge(2,1) returns -1 and AppendEdge(2,3) returns 2. Adding 1 to FindIndex
        /// turns "not found" (-1) into 0.
        /// </summary>
        public int AppendEdge(int b0, int e0)
        {
            CElementEdge ed = new CElementEdge(b0, e0);            
            
            int res = edge.FindIndex(delegate(CElementEdge r)
                {
                    return (r.begin == ed.begin) && (r.end == ed.end);
                }
            )+1;
            
            if (res > 0)
            { return res; }

            res = edge.FindIndex(delegate(CElementEdge r)
            {
                return (r.begin == ed.end) && (r.end == ed.begin);
            }
            ) + 1;

            if (res > 0)
            { return -res; }

            ed.begin = b0;
            ed.end = e0;
            edge.Add(ed);
            return edge.Count;
        }

        /// <summary>
        /// True when faces refer to every edge at least twice, counting either direction; more than
        /// two references also pass. No edges gives true. Face references must lie in
        /// 1..edge.Count, as CheckPolyeder checks, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public bool IsEveryEdgeInTwoFaces()
        {
            Dictionary<int,int> dic = new Dictionary<int,int>(this.edge.Count);
            for (int i = 1; i <= this.edge.Count; i++)
            {
                dic.Add(i, 0);
            }

            foreach(CElementFace f in this.face)
            {
                for (int n = 0; n < f.Count; n++)
                {
                    dic[Math.Abs(f[n])]++;
                }
            }

            var find_value = from p in dic.Values where p < 2 select p;
            
            bool result = !find_value.Any();

            dic.Clear();

            return result;
        }

        /// <summary>
        /// Validates references and removes degenerate ones in place. With faces, each reference
        /// must be non-zero and within the edge list, and the edge's endpoints within
        /// 1..point.Count. A reference to an edge whose begin equals its end is removed from the
        /// face, but the edge itself stays. Without a face list, such edges are removed from the
        /// edge list. Returns false at the first bad reference, keeping removals already made.
        /// </summary>
        public bool CheckPolyeder()
        {

            if ((this.edge == null) || (this.point == null))
                return true;

            if (this.face != null)
            {
                foreach (CElementFace f in this.face)
                {
                    for (int n = 0; n < f.Edges_L.Count; n++)
                    {
                        if (f.Edges_L[n] == 0 || Math.Abs(f.Edges_L[n]) > this.edge.Count)
                            return false;
                        CElementEdge e = this.edge[Math.Abs(f.Edges_L[n]) - 1];
                        if (e.begin == e.end)
                        {
                            // n-- offsets the RemoveAt shift, so that the reference moved into
                            // position n is checked next.
                            f.Edges_L.RemoveAt(n--);
                            continue;
                        }
                        if (e.begin < 1 || e.begin > this.point.Count)
                            return false;
                        if (e.end < 1 || e.end > this.point.Count)
                            return false;
                    }
                }
            }
            else
            {
                for (int n = 0; n < this.edge.Count; n++)
                {
                    CElementEdge e = this.edge[n];
                    if (e.begin == e.end)
                    {
                        this.edge.RemoveAt(n--);
                        continue;
                    }
                    if (e.begin < 1 || e.begin > this.point.Count)
                        return false;
                    if (e.end < 1 || e.end > this.point.Count)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares shape without regard to order. The counts must match, the bounding boxes must
        /// agree within 0.1, and every edge of pedrA must match an edge of pedrB in either
        /// direction within 0.1. Only A's edges are searched in B, and face contents are not
        /// compared. It uses the cached boxes, so old boxes are used as they stand.
        /// </summary>
        public static bool PolyederIdentical(CBaseElementPolyeder pedrA, CBaseElementPolyeder pedrB)
        {
            if (pedrA.point.Count != pedrB.point.Count ||
                pedrA.edge.Count != pedrB.edge.Count ||
                pedrA.face.Count != pedrB.face.Count)
                return false;
            pedrA.SetMinMaxBox();
            pedrB.SetMinMaxBox();
            if (!CBaseElementPolyeder.SamePoint(pedrA.MinPoint, pedrB.MinPoint))
                return false;
            if (!CBaseElementPolyeder.SamePoint(pedrA.MaxPoint, pedrB.MaxPoint))
                return false;
            foreach (CElementEdge e1 in pedrA.edge)
            {
                CElementPoint a1 = pedrA.point[e1.begin - 1];
                CElementPoint a2 = pedrA.point[e1.end - 1];
                // numSame counts the B edges tried before a match; reaching pedrB.edge.Count means
                // none matched.
                int numSame = 0;
                foreach (CElementEdge e2 in pedrB.edge)
                {
                    CElementPoint b1 = pedrB.point[e2.begin - 1];
                    CElementPoint b2 = pedrB.point[e2.end - 1];
                    if ((CBaseElementPolyeder.SamePoint(a1, b1) && CBaseElementPolyeder.SamePoint(a2, b2)) || (CBaseElementPolyeder.SamePoint(a1, b2) && CBaseElementPolyeder.SamePoint(a2, b1)))
                        break;
                    numSame++;
                }
                if (numSame == pedrB.edge.Count)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Throws on a null argument. Otherwise it is true when each coordinate differs by at most
        /// 0.1.
        /// </summary>
        private static bool SamePoint(CElementPoint left, CElementPoint right)
        {
            if (left == null)
                throw new ArgumentNullException("left");
            if (right == null)
                throw new ArgumentNullException("right");
            if (Math.Abs(left.X - right.X) > GtPrecision)
                return false;
            if (Math.Abs(left.Y - right.Y) > GtPrecision)
                return false;
            if (Math.Abs(left.Z - right.Z) > GtPrecision)
                return false;
            return true;
        }
    }
}
