using System;
using System.Collections.Generic;

using WELBENEX.Export;
using WELBENEX.Structure;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace WELBENEX.Geometry {
  /// <summary>
  /// Open chain of curves, with the begin and end points kept separately.
  /// </summary>
  [System.SerializableAttribute()]
  public sealed class Polyline {
    #region Constructor

    /// <summary>
    /// Builds the curves from nodes as Loop does. The begin and end points are the first and last
    /// nodes.
    /// </summary>
    internal Polyline(List<Node> _nodes, List<Edge> _edges) {
      DBCCond.Require(_edges.Count > 0, "Invalid geometry");

      Curve tmp = null; // first input

      m_beginPoint = _nodes[0];
      m_endPoint = _nodes[_nodes.Count - 1];
      m_curves = new List<Curve>();

      // Several edges give the general shape Polyline. A single edge gives its own type, cast to
      // Shape by numeric value.
      if (_edges.Count > 1) { // poylline has a more then 1 edge,
        m_shape = Shape.Polyline;
      } else { // he has 1 edge type now
        m_shape = (Shape)_edges[0].type;
      }

      for (int i = 0; i < _edges.Count; i++) {
        Edge edge = _edges[i]; // Beginning point of long line.
        int cIndex = 0;
        Point begin = null;
        Point inner = null;
        int endIndex = 0;

        // bere se vždy o začátek čáry, kromě splinů a nesmí chybět počáteční bod
        // úsečka z jednoho bodu se skladá
        switch (edge.type) {
          case Edge.EdgeType.Line:
            // get List of all node and find node form edge to get this node
            // then for create curve operations gets two nodes, edge point and next point
            cIndex = _nodes.IndexOf(edge.point as Node); // current index
            // After the last node the line goes back to node 0.
            if (cIndex == _nodes.Count - 1) {
              cIndex = 0; // first
            } else {
              cIndex = cIndex + 1;
            }

            begin = _nodes[cIndex];

            tmp = new Line(edge.point, begin);
            m_curves.Add(tmp);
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
              // The arc starting at the second-to-last node ends on node 0.
              endIndex = 0; // first
            } else {
              endIndex = cIndex + 2;
            }

            begin = _nodes[endIndex];
            inner = _nodes[cIndex + 1];
            tmp = new CircleArc(edge.point, inner, begin);
            m_curves.Add(tmp);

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
            tmp = new ParabolicArc(edge.point, inner, begin);
            m_curves.Add(tmp);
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
            tmp = new Spline(edge.point, begin);

            int iStopAtNode = 0;
            if (i == _edges.Count - 1) { // last edge
              iStopAtNode = _nodes.Count;
            } else {
              iStopAtNode = _nodes.IndexOf(_edges[i + 1].point as Node) + 1;
            }

            for (int j = cIndex + 1; j != 0 && j < iStopAtNode; ++j) {
              begin = _nodes[j];
              ((Spline)tmp).addPoint(begin);
            }
            m_curves.Add(tmp);
            break;

          case Edge.EdgeType.Linestrip:
            // get List of all node and find node form edge to get this node
            // spline setts all nodes uppon edge. Next edge start a new curve

            cIndex = _nodes.IndexOf(edge.point as Node); // current index
            if (cIndex == _nodes.Count - 1) {
              cIndex = 0;
            } else {
              cIndex = cIndex + 1;
            }

            begin = _nodes[cIndex];
            tmp = new LineStrip(edge.point, begin);

            iStopAtNode = 0;
            if (i == _edges.Count - 1) { // last edge
              iStopAtNode = _nodes.Count;
            } else {
              iStopAtNode = _nodes.IndexOf(_edges[i + 1].point as Node) + 1;
            }

            for (int j = cIndex + 1; j != 0 && j < iStopAtNode; ++j) {
              begin = _nodes[j];
              ((LineStrip)tmp).addPoint(begin);
            }
            m_curves.Add(tmp);
            break;

          default:
            LogDefs.logger.Error("Unsupported Edge geometry");
            // Unsupported edges are only logged, so the polyline may have fewer curves than there
            // are edges.
            break;
        }
      }
    }

    public Polyline(Point _beginPoint, Point _endPoint) {
      m_beginPoint = _beginPoint;
      m_endPoint = _endPoint;

      m_curves = new List<Curve>();
      Curve line = new Line(m_beginPoint, m_endPoint);
      m_curves.Add(line);
      m_shape = Shape.Line;
    }

    public Polyline(double _x1, double _y1,double _z1, double _x2, double _y2, double _z2) {
      m_beginPoint = new Point(_x1, _y1, _z1);
      m_endPoint = new Point(_x2, _y2, _z2);

      m_curves = new List<Curve>();
      Curve line = new Line(m_beginPoint, m_endPoint);
      m_curves.Add(line);
      m_shape = Shape.Line;
    }

    public Polyline(Curve _curve) {
      DBCCond.Require(_curve != null, "Curve must be valid");
      m_beginPoint = _curve.points[0];
      m_endPoint = _curve.points[_curve.points.Count - 1];

      m_curves = new List<Curve>();
      m_curves.Add(_curve);
      // The shape is the curve type, cast to Shape by numeric value.
      m_shape = (Shape)_curve.type;
    }
    public Polyline(List<Curve> _curves) {
      DBCCond.Require(_curves != null, "Curve must be valid");
      DBCCond.Require(_curves.Count > 0, "Curve must be valid");
      // The end points come from the curves, so every curve must have at least one point.
      m_beginPoint = _curves[0].points[0];

      int endCurvePos = _curves.Count - 1;
      int iEndPointDim = _curves[endCurvePos].points.Count - 1;

      m_endPoint = _curves[endCurvePos].points[iEndPointDim];

      // The caller's list is kept, not copied.
      m_curves = _curves;
      m_shape = Shape.Polyline;
    }
    #endregion

    #region Function
    /// <summary>
    /// Inflate BBox by polyline.
    /// </summary>
    /// <param name="_bbox">The _bbox.</param>
    public void inflateBox(ref BoundingBoxXYZ _bbox) {
      for (int i = 0; i < m_curves.Count; i++) {
        Curve curve = m_curves[i];
        if (i == 0) {
          // The box is reset to the first point, so any earlier content of the box is discarded.
          _bbox.reset(curve.points[0]);
        }

        curve.inflateBox(ref _bbox);
      }
    }
    /// <summary>
    /// Count the length of Polyline.
    /// </summary>
    /// <returns></returns>
    public double getLenght() {
      double length = 0;
      foreach (Curve curve in m_curves) {
        length += curve.getLenght();
      }
      return length;
    }//getLenght
    #endregion

    #region GetSet
    internal List<Curve> curves {
      get { return m_curves; }
      set { m_curves = value; }
    }
    #endregion

    #region get/set
    Point m_beginPoint;
    public Point beginPoint {
      get { return m_beginPoint; }
      internal set { m_beginPoint = value; }
    }

    Point m_endPoint;
    public Point endPoint {
      get { return m_endPoint; }
      internal set { m_endPoint = value; }
    }

    List<Curve> m_curves;
    Shape m_shape;
    #endregion
    
    #region Access
    /// <summary>
    /// Gets the <see cref="Curve"/> at the specified index.
    /// </summary>
    /// <param name="_index">The _index.</param>
    /// <returns></returns>
    public Curve getCurve(int _index) {
      DBCCond.Require(_index >= 0, "Out of dimension");
      DBCCond.Require(_index < m_curves.Count, "Out of dimension");
      return m_curves[_index];
    }

    /// <summary>
    /// Gets the count.
    /// </summary>
    /// <returns></returns>
    public int getEdgeCount() {
      return m_curves.Count;
    }

    /// <summary>
    /// Gets the general shape of Polyline.
    /// </summary>
    /// <returns></returns>
    public Shape getGeneralShape() {
      return m_shape;
    }

    /// <summary>
    /// Gets the shape of the specified index.
    /// </summary>
    /// <param name="_index">The index.</param>
    /// <returns>shape of geometry</returns>
    public Curve.CurveType getEdgeShape(int _index) {
      DBCCond.Require(_index >= 0, "Out of dimension");
      DBCCond.Require(_index < m_curves.Count, "Out of dimension");
      return m_curves[_index].type;
    }
    #endregion
  }
}
