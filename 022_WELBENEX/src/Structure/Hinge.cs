/*
 * Holds one hinge attached to a Beam. The name and the Beam are fixed at construction. The
 * HingePosition can be changed, and so can a HingeForceType and a double value for each of the
 * three displacements and three rotations. Every type starts as Fixed and every value as 0, and
 * isValid tells whether any component has been released from Fixed.
 */
using System;
using WELBENEX.Export;
using WELBENEX.Structure;

namespace WELBENEX.Structure
{
    [Serializable()]
    public class Hinge : DsEntity
    {
        public const string DEFAULT_NAME_PREFIX = "H";

        readonly string m_name;
        readonly Beam m_refMember;

        /// <summary>
        /// Unlike the name and the Beam, the position is not readonly and can be reassigned through
        /// the position property at any time.
        /// </summary>
        HingePosition m_position;

        #region POSITIONS

        double m_uX;
        double m_uY;
        double m_uZ;
        double m_fiX;
        double m_fiY;
        double m_fiZ;
        /// <summary>
        /// All six types default to Fixed, so a hinge fresh from the constructor fails isValid
        /// until at least one of them is changed.
        /// </summary>
        HingeForceType m_uXType = HingeForceType.Fixed;
        HingeForceType m_uYType = HingeForceType.Fixed;
        HingeForceType m_uZType = HingeForceType.Fixed;
        HingeForceType m_fiXType = HingeForceType.Fixed;
        HingeForceType m_fiYType = HingeForceType.Fixed;
        HingeForceType m_fiZType = HingeForceType.Fixed;
        #endregion

        public Hinge(string _name, Beam _member, HingePosition _position)
        {
            m_name = _name;
            m_refMember = _member;
            m_position = _position;
        }

        /// <summary>
        /// Returns true as soon as one of the six types differs from Fixed; for example, changing
        /// only fiZType makes the hinge valid. The double values play no part in the check.
        /// </summary>
        public bool isValid()
        {
            return m_uXType != HingeForceType.Fixed ||
                   m_uYType != HingeForceType.Fixed ||
                   m_uZType != HingeForceType.Fixed ||
                   m_fiXType != HingeForceType.Fixed ||
                   m_fiYType != HingeForceType.Fixed ||
                   m_fiZType != HingeForceType.Fixed;
        }

        public string name { get { return m_name; } }
        public Beam refMember { get { return m_refMember; } }

        public HingePosition position { get { return m_position; } set { m_position = value; } }

        public HingeForceType uXType { get { return m_uXType; } set { m_uXType = value; } }
        public double uX { get { return m_uX; } set { m_uX = value; } }

        public HingeForceType uYType { get { return m_uYType; } set { m_uYType = value; } }
        public double uY { get { return m_uY; } set { m_uY = value; } }

        public HingeForceType uZType { get { return m_uZType; } set { m_uZType = value; } }
        public double uZ { get { return m_uZ; } set { m_uZ = value; } }

        public HingeForceType fiXType { get { return m_fiXType; } set { m_fiXType = value; } }
        public double fiX { get { return m_fiX; } set { m_fiX = value; } }

        public HingeForceType fiYType { get { return m_fiYType; } set { m_fiYType = value; } }
        public double fiY { get { return m_fiY; } set { m_fiY = value; } }

        public HingeForceType fiZType { get { return m_fiZType; } set { m_fiZType = value; } }
        public double fiZ { get { return m_fiZ; } set { m_fiZ = value; } }
    }
}
