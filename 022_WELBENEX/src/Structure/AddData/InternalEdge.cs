/*
 * Represents an internal edge line that lies on one slab or is shared by two slabs. It holds a
 * name, a Polyline geometry and up to two slab references. Constructors either take a finished
 * Polyline or build one from a begin node and an end node, and the single-slab forms leave the
 * second slab null. The index property, required by IXmlIndex, starts at -1 and is set by the
 * caller.
 */
using System;
using WELBENEX.Geometry;
using WELBENEX.Export;

namespace WELBENEX.Structure.AddData
{
    [Serializable]
    public class InternalEdge : IXmlIndex
    {
        private const byte FIRST_SLAB_INDEX = 0;
        private const byte SECOND_SLAB_INDEX = 1;
        private const byte MAX_SLAB_COUNT = 2;

        public const string DEFAULT_NAME_PREFIX = "ES";
        readonly string m_name;

        readonly Polyline m_geometry;

        /// <summary>
        /// Fixed two-slot array: slot 0 holds the first slab and slot 1 the second, which is null
        /// for single-slab edges.
        /// </summary>
        readonly Slab[] m_refMember = new Slab[MAX_SLAB_COUNT];

        int m_index = -1;

        //-------------------------------------------------------------

        public InternalEdge(string _name, Slab _member,
                Node _beginNode, Node _endNode)
        {
            m_name = _name;
            // The nodes are passed straight to Polyline here, whereas the two-slab node
            // constructor builds a LineStrip first.
            m_geometry = new Polyline(_beginNode, _endNode);
            m_refMember[FIRST_SLAB_INDEX] = _member;
            m_refMember[SECOND_SLAB_INDEX] = null;
        }

        public InternalEdge(string _name, Slab _member,
                 Polyline _geometry)
        {
            m_name = _name;
            m_geometry = _geometry;
            m_refMember[FIRST_SLAB_INDEX] = _member;
            m_refMember[SECOND_SLAB_INDEX] = null;
        }

        public InternalEdge(string _name, Slab _member1, Slab _member2,
                Node _beginNode, Node _endNode)
        {
            m_name = _name;

            m_refMember[FIRST_SLAB_INDEX] = _member1;
            m_refMember[SECOND_SLAB_INDEX] = _member2;

            // Builds a LineStrip curve from the two nodes and wraps it in a Polyline. The
            // single-slab node form passes the nodes to Polyline directly instead.
            Curve underVaultCurv = new LineStrip(_beginNode, _endNode);

            m_geometry = new Polyline(underVaultCurv);
        }

        public InternalEdge(string _name, Slab _member1, Slab _member2, Polyline _geometry)
        {
            m_name = _name;

            m_refMember[FIRST_SLAB_INDEX] = _member1;
            m_refMember[SECOND_SLAB_INDEX] = _member2;

            m_geometry = _geometry;
        }

        //-------------------------------------------------------------

        public string name
        {
            get { return m_name; }
        }

        public Slab firstSlab
        {
            get { return m_refMember[FIRST_SLAB_INDEX]; }
        }

        public Slab secondSlab
        {
            // Null when the edge was made with one slab, so callers must check it before use.
            get { return m_refMember[SECOND_SLAB_INDEX]; }
        }

        public Polyline geometry
        {
            get { return m_geometry; }
        }

        public int index
        {
            get { return m_index; }
            set { m_index = value; }
        }
    }
}
