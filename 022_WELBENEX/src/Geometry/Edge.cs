/*
 * Pairs a start point with a curve type. The internal Loop and Polyline constructors look up each
 * edge's point in their node list to decide where each curve begins.
 */
using System;

using WELBENEX.Structure;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Geometry {
  [System.SerializableAttribute()]
  class Edge {

    public enum EdgeType
    {
      Line = 0,
      Circle_arc = 1,
      Circle_by_centre_and_vertex = 2,
      Circle_by_3pts = 4,
      Parabolic_arc = 5,
      Bezier = 6,
      Spline = 7,
      Linestrip = 9,
    };

    #region Constructor
    public Edge() {
    }
    #endregion Constructor

    #region Property

    Point m_point;
    public Point point {
      // Reading point before it is assigned fails this DBC check instead of returning null.
      get { DBCCond.Ensure(m_point != null, "Incorrect use of class. Edge is not fully init");
                return m_point;
      }
      set { m_point = value;}
    }

    EdgeType m_edge;
    public EdgeType type {
      get { return m_edge; }
      set { m_edge = value; }
    }
    #endregion Property
  }//Edge
}
