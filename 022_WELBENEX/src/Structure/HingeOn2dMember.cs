/*
 * Describes a hinge placed on one edge of a two-dimensional member, which is a Slab, a SubRegion
 * or an Opening. Each constructor fills just one of the three reference fields, so at most one
 * isOn flag is true, or none if the member passed was null. Callers test the flag before using the
 * matching refMember getter, whose DBCCond.Ensure check fails for the other two kinds. For each of
 * three translations and three rotations the hinge holds a HingeForceType paired with a double,
 * plus two positions and coordinate settings. All of these are plain settable values with no
 * checks.
 */
#region Using Directives
using System;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;
using WELBENEX.Export;
using WELBENEX.Structure.AddData;
#endregion
namespace WELBENEX.Structure
{
    [Serializable]
    public class HingeOn2dMember : DsEntity
    {
        #region Fields
        public const string DEFAULT_NAME_PREFIX = "L";
        private readonly string m_name;
        private readonly Slab m_refMemberSlab;
        private readonly SubRegion m_refMemberSubRegion;
        private readonly Opening m_refMemberOpening;
        /// <summary>
        /// The default of 1 is never kept, because every constructor overwrites it with its
        /// argument.
        /// </summary>
        private readonly uint m_edgeIdx = 1;
        /// <summary>
        /// The positions default to 0 and 1.0, and nothing here checks their order or range.
        /// </summary>
        private double m_position1;
        private double m_position2 = 1.0;

        /// <summary>
        /// Each of the six degrees of freedom has a kind and a value. The kinds start at the
        /// default of HingeForceType and the values at 0.0.
        /// </summary>
        private HingeForceType m_uXType;
        private double m_uX;
        private HingeForceType m_uYType;
        private double m_uY;
        private HingeForceType m_uZType;
        private double m_uZ;
        private HingeForceType m_fiXType;
        private double m_fiX;
        private HingeForceType m_fiYType;
        private double m_fiY;
        private HingeForceType m_fiZType;
        private double m_fiZ;

        private CoordinateDefinition m_coorDefinition;
        private Origin m_origin;
        #endregion
        #region Constructors
        /// <summary>
        /// The other two reference fields stay null, which is what the isOn properties test.
        /// </summary>
        public HingeOn2dMember(string _name, Slab _member, uint _edgeIdx)
        {
            m_name = _name;
            m_refMemberSlab = _member;
            m_edgeIdx = _edgeIdx;
        }
        public HingeOn2dMember(string _name, SubRegion _member, uint _edgeIdx)
        {
            m_name = _name;
            m_refMemberSubRegion = _member;
            m_edgeIdx = _edgeIdx;
        }
        public HingeOn2dMember(string _name, Opening _member, uint _edgeIdx)
        {
            m_name = _name;
            m_refMemberOpening = _member;
            m_edgeIdx = _edgeIdx;
        }
        #endregion
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
        }
        /// <summary>
        /// Test these flags before using a refMember getter.
        /// </summary>
        public bool isOnSlab
        {
            get
            {
                return m_refMemberSlab != null;
            }
        }

        public bool isOnSubRegion
        {
            get
            {
                return m_refMemberSubRegion != null;
            }
        }
        public bool isOnOpening
        {
            get
            {
                return m_refMemberOpening != null;
            }
        }
        /// <summary>
        /// Reading the wrong kind fails the DBCCond.Ensure check.
        /// </summary>
        public Slab refMemberSlab
        {
            get
            {
                DBCCond.Ensure(m_refMemberSlab != null,
                    "Check ref type first");
                return m_refMemberSlab;
            }
        }
        public SubRegion refMemberSubRegion
        {
            get
            {
                DBCCond.Ensure(m_refMemberSubRegion != null,
                    "Check ref type first");
                return m_refMemberSubRegion;
            }
        }

        public Opening refMemberOpening
        {
            get
            {
                DBCCond.Ensure(m_refMemberOpening != null,
                    "Check ref type first");
                return m_refMemberOpening;
            }
        }

        /// <summary>
        /// Fixed at construction; nothing here checks it against the member's edges.
        /// </summary>
        public uint edgeIdx
        {
            get
            {
                return m_edgeIdx;
            }
        }

        public HingeForceType uXType
        {
            get
            {
                return m_uXType;
            }
            set
            {
                m_uXType = value;
            }
        }
        public double uX
        {
            get
            {
                return m_uX;
            }
            set
            {
                m_uX = value;
            }
        }
        public HingeForceType uYType
        {
            get
            {
                return m_uYType;
            }
            set
            {
                m_uYType = value;
            }
        }
        public double uY
        {
            get
            {
                return m_uY;
            }
            set
            {
                m_uY = value;
            }
        }
        public HingeForceType uZType
        {
            get
            {
                return m_uZType;
            }
            set
            {
                m_uZType = value;
            }
        }
        public double uZ
        {
            get
            {
                return m_uZ;
            }
            set
            {
                m_uZ = value;
            }
        }

        public HingeForceType fiXType
        {
            get
            {
                return m_fiXType;
            }
            set
            {
                m_fiXType = value;
            }
        }
        public double fiX
        {
            get
            {
                return m_fiX;
            }
            set
            {
                m_fiX = value;
            }
        }
        public HingeForceType fiYType
        {
            get
            {
                return m_fiYType;
            }
            set
            {
                m_fiYType = value;
            }
        }
        public double fiY
        {
            get
            {
                return m_fiY;
            }
            set
            {
                m_fiY = value;
            }
        }
        public HingeForceType fiZType
        {
            get
            {
                return m_fiZType;
            }
            set
            {
                m_fiZType = value;
            }
        }
        public double fiZ
        {
            get
            {
                return m_fiZ;
            }
            set
            {
                m_fiZ = value;
            }
        }

        /// <summary>
        /// Stored as given with no range check; starts at 0.
        /// </summary>
        public double position1
        {
            get
            {
                return m_position1;
            }
            set
            {
                m_position1 = value;
            }
        }
        public double position2
        {
            get
            {
                return m_position2;
            }
            set
            {
                m_position2 = value;
            }
        }

        public CoordinateDefinition coorDefinition
        {
            get
            {
                return m_coorDefinition;
            }
            set
            {
                m_coorDefinition = value;
            }
        }
        public Origin origin
        {
            get
            {
                return m_origin;
            }
            set
            {
                m_origin = value;
            }
        }
        #endregion
    }
}
