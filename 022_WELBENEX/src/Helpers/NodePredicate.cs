/*
 * Wraps a reference Node or Point for use as Predicate<Node> in searches: equal matches via
 * Node.Equals, and sameCoordinate matches via Point.Equals on the stored point.
 */
using System;
using WELBENEX.Structure;
using WELBENEX.Geometry;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Helpers
{
    public class NodePredicate
    {
        public NodePredicate() { }

        public NodePredicate(Node _node)
        {
            m_node = _node;
            // The node also becomes the coordinate reference, so one instance built from a node
            // serves both predicates.
            m_point = _node;
        }

        public NodePredicate(Point _point)
        {
            m_point = _point;
        }

        public bool isEquals(Node _compNode)
        {
            DBCCond.Require(m_node != null, "Internal Node object is not set");
            return m_node.Equals(_compNode);
        }

        public bool isSameCoordinate(Point _compPoint)
        {
            DBCCond.Require(m_point != null, "Internal Point object is not set");
            return m_point.Equals(_compPoint);
        }

        public Predicate<Node> equal { get { return new Predicate<Node>(isEquals); } }
        public Predicate<Node> sameCoordinate { get { return new Predicate<Node>(isSameCoordinate); } }
        public Node node { get { return m_node; } set { m_node = value; } }
        public Point point { get { return m_point; } set { m_point = value; } }

        private Node m_node;
        private Point m_point;
    }
}
