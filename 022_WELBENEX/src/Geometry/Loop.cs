using System;
using System.Collections.Generic;

using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace WELBENEX.Geometry {
  /// <summary>
  /// Closed outline built from an ordered list of curves.
  /// </summary>
  [System.SerializableAttribute()]
  public sealed class Loop {
    List<Curve> m_curves = new List<Curve>();

    #region Constructor

    /// <summary>
    /// Three lines; the last one returns to the first point, which closes the loop.
    /// </summary>
    public Loop(Point _point1, Point _point2, Point _point3) {
      m_curves.Add(new Line(_point1, _point2));
      m_curves.Add(new Line(_point2, _point3));
      m_curves.Add(new Line(_point3, _point1));
    }

    public Loop(Point _point1, Point _point2, Point _point3, Point _point4) {
      m_curves.Add(new Line(_point1, _point2));
      m_curves.Add(new Line(_point2, _point3));
      m_curves.Add(new Line(_point3, _point4));
      m_curves.Add(new Line(_point4, _point1));
    }

    /// <summary>
    /// Only full circles are accepted, because a single such curve is already closed.
    /// </summary>
    public Loop(Curve _curve) {
      DBCCond.Require(_curve.type == Curve.CurveType.Circle_by_3pts 
                    || _curve.type == Curve.CurveType.Circle_by_centre_and_vertex, "Invalid Loop geometry");
      m_curves.Add(_curve);
    }
    public Loop(List<Curve> _curves) {
      DBCCond.Require(_curves != null, "Curve must be valid");
      DBCCond.Require(_curves.Count > 0, "Curve must be valid");
      // The caller's list is kept, not copied, so later changes to that list change this loop.
      m_curves = _curves;
      DBCCond.Ensure(isClosedGeometry(), "Geometry of Loop must close.");
    }

    /// <summary>
    /// Builds the curves from nodes in outline order. Each edge starts at its node and takes the
    /// following nodes, wrapping to node 0 at the end.
    /// </summary>
    internal Loop(List<Node> _nodes, List<Edge> _edges) {
      m_curves = new List<Curve>();

      for (int i = 0; i < _edges.Count; i++) {
        Edge edge = _edges[i]; // Beginning point of long line.
        int cIndex = 0;
        Curve curve = null;
        Point begin = null;
        Point inner = null;
        int endIndex = 0;

        // bere se vždy o začátek čáry, kromě splinů a nesmí chybět počáteční bod
        // úsečka z jednoho bodu se skladá
        switch (edge.type) {
          case Edge.EdgeType.Line:
          case Edge.EdgeType.Linestrip:
            // get List of all node and find node form edge to get this node
            // then for create curve operations gets two nodes, edge point and next point
            cIndex = _nodes.IndexOf(edge.point as Node); // current index
            // At the last node the line closes back to the first node.
            if (cIndex == _nodes.Count - 1) {
              cIndex = 0; // first
            } else {
              cIndex = cIndex + 1;
            }

            begin = _nodes[cIndex];

            curve = new Line(edge.point, begin);
            m_curves.Add(curve);
            break;

          case Edge.EdgeType.Circle_arc:
            // get List of all node and find node form edge to get this node
            // then for create curve operations gets two nodes, edge point and next two point
            cIndex = _nodes.IndexOf(edge.point as Node); // current index

            // An arc needs two following nodes. If it starts at the last node it is logged and
            // skipped.
            if (cIndex == _nodes.Count - 1) {
              LogDefs.logger.Error("Unvalid geometry");
              continue;
            } else if (cIndex == _nodes.Count - 2) {
              // The arc starting at the second-to-last node ends on node 0, which closes the loop.
              endIndex= 0; // first
            }else {
              endIndex = cIndex + 2;
            }

            begin = _nodes[endIndex];
            inner = _nodes[cIndex + 1];
            curve = new CircleArc(edge.point, inner, begin);
            m_curves.Add(curve);

            break;

          case Edge.EdgeType.Parabolic_arc:
            // get List of all node and find node form edge to get this node
            // then for create curve operations gets two nodes, edge point and next two point
            cIndex = _nodes.IndexOf(edge.point as Node); // current index

            endIndex = 0;
            if (cIndex == _nodes.Count - 1) {
              LogDefs.logger.Error("Unvalid geometry");
              continue;
            } else if (cIndex == _nodes.Count - 2) {
              endIndex = 0; // first
            } else {
              endIndex = cIndex + 2;
            }

            begin = _nodes[endIndex];
            inner = _nodes[cIndex + 1];
            curve = new ParabolicArc(edge.point, inner, begin);
            m_curves.Add(curve);
            break;

          case Edge.EdgeType.Spline:
            // get List of all node and find node form edge to get this node
            // spline setts all nodes uppon edge. Next edge start a new curve

            cIndex = _nodes.IndexOf(edge.point as Node); // current index
            if (cIndex == _nodes.Count - 1) {
              cIndex = 0;
            } else {
              cIndex = cIndex + 1;
            }

            begin = _nodes[cIndex];
            curve = new Spline(edge.point, begin);

            int iStopAtNode = 0;
            if (i == _edges.Count - 1) { // last edge
              iStopAtNode = _nodes.Count;
            } else {
              // The spline collects nodes until the node where the next edge starts.
              iStopAtNode = _nodes.IndexOf(_edges[i + 1].point as Node);
            }
            for (int j = cIndex + 1; j != 0 && j <= iStopAtNode; j++) {
              begin = _nodes[j % _nodes.Count];
              ((Spline)curve).addPoint(begin);
            }
            m_curves.Add(curve);
            break;

          case Edge.EdgeType.Circle_by_3pts:
            // A full circle uses exactly the three nodes as its defining points.
            DBCCond.Invariant(_nodes.Count == 3, "Invalid geometry for circle.");
            m_curves.Add(new Circleby3pts(_nodes[0], _nodes[1], _nodes[2]));
            break;

          default:
            LogDefs.logger.Error("Unsupported Edge geometry");
            DBCCond.Invariant(false, "Invalid geometry");
            break;
        }
      }
    }
    #endregion Constructor

    /// <summary>
    /// Inflate box
    /// </summary>
    /// <param name="_bbox"></param>
    public void inflateBox(ref BoundingBoxXYZ _bbox) {
      for (int i = 0; i < m_curves.Count; i++) {
        Curve curve = m_curves[i];
        // The box is reset to the first point, so any earlier content of the box is discarded.
        // With no curves the box is left unchanged.
        if (i == 0) {
          _bbox.reset(curve.points[0]);
        }
        curve.inflateBox(ref _bbox);
      }

    }
    /// <summary>
    /// Return info about Loop object.
    /// </summary>
    /// <returns></returns>
    public override string ToString() {
      // Debug text: one line per point, each with the curve type and its coordinates.
      string loopInfo = "\n";
      foreach (Curve curve in m_curves) {
        foreach (Point pt in curve.points) {
          loopInfo = loopInfo + " " + curve.type.ToString();
          loopInfo = loopInfo + " | " + pt.x.ToString();
          loopInfo = loopInfo + " : " + pt.y.ToString();
          loopInfo = loopInfo + " : " + pt.z.ToString()+ " | \n";
        }
          loopInfo += " \n";
      }

      return loopInfo;
    }

    #region GetSet
    internal List<Curve> curves {
      get { return m_curves; }
      set { m_curves = value; }
    }
    #endregion GetSet

    #region Help function
    /// <summary>
    /// Check if Loop is closed.
    /// </summary>
    /// <returns>true if geometry is closed, otherwise false.</returns>
    private bool isClosedGeometry() {
      // A loop starting with a circle-type curve counts as closed without checking its end points.
      if (m_curves[0].type == Curve.CurveType.Circle_arc 
          || m_curves[0].type == Curve.CurveType.Circle_by_3pts
          || m_curves[0].type == Curve.CurveType.Circle_by_centre_and_vertex) {
        return true;
      } else {
        Point f = m_curves[0].points[0];
        Point l = m_curves[m_curves.Count - 1].points[m_curves[m_curves.Count - 1].points.Count - 1];
        // Otherwise the first point of the first curve and the last point of the last curve are
        // compared with Point's == operator.
        return f == l;
      }
    }
    #endregion Help function

    #region Access
    /// <summary>
    /// Gets the shape of the specified index.
    /// </summary>
    /// <param name="_index">The index.</param>
    /// <returns>shape of geometry</returns>
    public Curve getCurve(int _index) {
      DBCCond.Require(_index >= 0, "Out of dimension");
      DBCCond.Require(_index < m_curves.Count, "Out of dimension");
      return m_curves[_index];
    }
    /// <summary>
    /// Gets the count.
    /// </summary>
    /// <returns>count of geometrics members in Loop</returns>
    public int getCount() {
      return m_curves.Count;
    }
    /// <summary>
    /// Gets the shape of the specified index.
    /// </summary>
    /// <param name="_index">The index.</param>
    /// <returns>shape of geometry</returns>
    public Curve.CurveType getCurveShape(int _index) {
      DBCCond.Require(_index >= 0, "Out of dimension");
      DBCCond.Require(_index < m_curves.Count, "Out of dimension");
      return m_curves[_index].type;
    }
    #endregion Access
  }//Loop
}
