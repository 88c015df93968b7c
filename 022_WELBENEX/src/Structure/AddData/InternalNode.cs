/*
 * Holds a named point that belongs to a slab, given either as a Point or as x, y and z
 * coordinates. All three fields are fixed at construction and only read afterwards.
 */
using System;
using WELBENEX.Geometry;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class InternalNode
    {
        public const string DEFAULT_NAME_PREFIX = "N";
        readonly string m_name;

        readonly Slab m_refMember;

        readonly Point m_point;

        //-------------------------------------------------------------

        public InternalNode(string _name, Slab _member, Point _point)
        {
            m_name = _name;

            m_refMember = _member;

            m_point = _point;
        }

        public InternalNode(string _name, Slab _member, double _x, double _y, double _z)
        {
            m_name = _name;

            m_refMember = _member;

            // Same as the constructor above, but the Point is built here from the three
            // coordinates.
            m_point = new Point(_x, _y, _z);
        }

        //-------------------------------------------------------------

        public string name
        {
            get { return m_name; }
        }

        public Slab refMember
        {
            get { return m_refMember; }
        }

        public Point point
        {
            get { return m_point; }
        }
    }
}
