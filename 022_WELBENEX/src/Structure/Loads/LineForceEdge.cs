/*
 * Describes a line force placed on one edge of a slab, sub-region, opening or internal edge within
 * a load case, with its intensity, distribution, direction and placement along that edge. Each
 * constructor fills one of the four member references. The overload chosen also fixes the starting
 * distribution: the five-argument form gives Uniform with only p1, and the six-argument form gives
 * Trapez with p1 and p2. Callers test isOnSlab, isOnSubRegion, isOnOpening or isOnInternalEdge
 * before reading the matching refMember property, whose getter guards the reference with
 * DBCCond.Ensure. Name, member, edge index and load case are fixed once constructed, and the rest
 * is changed through setters.
 */
using WELBENEX.Geometry;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using System;

namespace WELBENEX.Structure.Loads
{
    [Serializable]
    public class LineForceEdge
    {
        /// <summary>
        /// Nothing in this class applies the prefix, so m_name holds exactly the string the caller
        /// passes.
        /// </summary>
        public const string DEFAULT_NAME_PREFIX = "LFS";

        private readonly string m_name;
        /// <summary>
        /// A constructor assigns only one of these four references and the others stay null, which
        /// is the state the isOn properties test.
        /// </summary>
        private readonly Slab m_refMemberSlab;
        private readonly SubRegion m_refMemberSubRegion;
        private readonly Opening m_refMemberOpening;
        private readonly InternalEdge m_refMemberInternalEdge;
        /// <summary>
        /// Every constructor replaces this initial 1 with its _edgeIdx argument, and as a uint the
        /// index cannot be negative.
        /// </summary>
        private readonly uint m_edgeIdx = 1; //slab's edge index: 1 ... <n.>

        /// <summary>
        /// No constructor takes a direction, so any axis other than Z must be set through the
        /// direction property after construction.
        /// </summary>
        private Direction m_direction = Direction.Z;
        private readonly LoadCase m_loadCase;
        private Distribution m_distribution;
        /// <summary>
        /// Every constructor sets p1, while the uniform overloads leave m_p2 at its zero default.
        /// </summary>
        private double m_p1;
        private double m_p2;//used only if distribution is trapez

        /// <summary>
        /// There is no initializer, so the coordinate system starts at the CoordinateSystem enum's
        /// zero value until coordinateSystem is set.
        /// </summary>
        private CoordinateSystem m_system;
        /// <summary>
        /// position1 starts at 0 and position2 at 1, read together with coorDefinition, which
        /// starts as Relative; the setters are independent, so changing the definition leaves the
        /// stored numbers as they are.
        /// </summary>
        private double m_position1;
        private double m_position2 = 1;
        private CoordinateDefinition m_coorDefinition = CoordinateDefinition.Relative;
        private Origin m_origin;


        #region       Constructors
        /// <summary>
        /// Uniform form, in which p2 keeps its zero default; for example ("LFS1", slab, 3, lc,
        /// -5.0) gives isOnSlab true, edgeIdx 3, p1 -5.0 and Uniform.
        /// </summary>
        public LineForceEdge(string _name, Slab _member,uint _edgeIdx, LoadCase _loadCase, double _p1)
        {
            m_name = _name;
            m_refMemberSlab = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_distribution = Distribution.Uniform;
        }

        /// <summary>
        /// Trapez form that stores both end values p1 and p2; otherwise it matches the slab
        /// overload above.
        /// </summary>
        public LineForceEdge(string _name, Slab _member,uint _edgeIdx, LoadCase _loadCase, double _p1, double _p2)
        {
            m_name = _name;
            m_refMemberSlab = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_distribution = Distribution.Trapez;
        }

        /// <summary>
        /// Same pattern as the slab overloads but fills m_refMemberSubRegion, so isOnSubRegion is
        /// the only isOn property that can be true.
        /// </summary>
        public LineForceEdge(string _name, SubRegion _member,uint _edgeIdx, LoadCase _loadCase, double _p1)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_distribution = Distribution.Uniform;
        }

        public LineForceEdge(string _name, SubRegion _member,uint _edgeIdx, LoadCase _loadCase, double _p1, double _p2)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_distribution = Distribution.Trapez;
        }

        /// <summary>
        /// Fills only m_refMemberOpening, so refMemberOpening is the one reference getter whose
        /// DBCCond.Ensure check holds.
        /// </summary>
        public LineForceEdge(string _name, Opening _member,uint _edgeIdx, LoadCase _loadCase, double _p1)
        {
            m_name = _name;
            m_refMemberOpening = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_distribution = Distribution.Uniform;
        }

        public LineForceEdge(string _name, Opening _member,uint _edgeIdx, LoadCase _loadCase, double _p1, double _p2)
        {
            m_name = _name;
            m_refMemberOpening = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_distribution = Distribution.Trapez;
        }

        /// <summary>
        /// Fills only m_refMemberInternalEdge; the edge index is stored as given, the same as for
        /// the other member types.
        /// </summary>
        public LineForceEdge(string _name, InternalEdge _member,uint _edgeIdx, LoadCase _loadCase, double _p1)
        {
            m_name = _name;
            m_refMemberInternalEdge = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_distribution = Distribution.Uniform;
        }

        public LineForceEdge(string _name, InternalEdge _member,uint _edgeIdx, LoadCase _loadCase, double _p1, double _p2)
        {
            m_name = _name;
            m_refMemberInternalEdge = _member;
            m_edgeIdx = _edgeIdx;
            m_loadCase = _loadCase;
            m_p1 = _p1;
            m_p2 = _p2;
            m_distribution = Distribution.Trapez;
        }
        #endregion     Constructors


        #region Properties
        public string name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The four isOn checks are how callers find which constructor ran, and a null member
        /// passed to a constructor leaves all four false.
        /// </summary>
        public bool isOnSlab
        {
            get { return m_refMemberSlab != null; }
        }

        public bool isOnSubRegion
        {
            get { return m_refMemberSubRegion != null; }
        }

        public bool isOnOpening
        {
            get { return m_refMemberOpening != null; }
        }

        public bool isOnInternalEdge
        {
            get { return m_refMemberInternalEdge != null; }
        }

        /// <summary>
        /// Reading this when the load sits on another member type trips the DBCCond.Ensure check
        /// instead of quietly returning null, so test isOnSlab first.
        /// </summary>
        public Slab refMemberSlab
        {
            get
            {
                DBCCond.Ensure(m_refMemberSlab != null, "Check ref type first");
                return m_refMemberSlab;
            }
        }

        public SubRegion refMemberSubRegion
        {
            get
            {
                DBCCond.Ensure(m_refMemberSubRegion != null, "Check ref type first");
                return m_refMemberSubRegion;
            }
        }

        public Opening refMemberOpening
        {
            get
            {
                DBCCond.Ensure(m_refMemberOpening != null, "Check ref type first");
                return m_refMemberOpening;
            }
        }

        public InternalEdge refMemberInternalEdge
        {
            get
            {
                DBCCond.Ensure(m_refMemberInternalEdge != null, "Check ref type first");
                return m_refMemberInternalEdge;
            }
        }

        public uint edgeIdx
        {
            get { return m_edgeIdx; }
        }

        public LoadCase loadCase
        {
            get { return m_loadCase; }
        }

        public Direction direction
        {
            set { m_direction = value; }
            get { return m_direction; }
        }

        /// <summary>
        /// The distribution can change after construction, and switching a uniform load to Trapez
        /// keeps whatever p2 was last stored, which is 0 after a uniform constructor.
        /// </summary>
        public Distribution distribution
        {
            set { m_distribution = value; }
            get { return m_distribution; }
        }

        public double p1
        {
            set { m_p1 = value; }
            get { return m_p1; }
        }

        public double p2
        {
            set { m_p2 = value; }
            get { return m_p2; }
        }

        public CoordinateSystem coordinateSystem
        {
            set { m_system = value; }
            get { return m_system; }
        }

        public double position1
        {
            set { m_position1 = value; }
            get { return m_position1; }
        }

        public double position2
        {
            set { m_position2 = value; }
            get { return m_position2; }
        }

        public CoordinateDefinition coorDefinition
        {
            set { m_coorDefinition = value; }
            get { return m_coorDefinition; }
        }

        public Origin origin
        {
            set { m_origin = value; }
            get { return m_origin; }
        }
        #endregion
    }
}
