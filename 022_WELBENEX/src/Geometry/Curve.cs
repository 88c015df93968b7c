/*
 * Abstract base for all curve shapes: each subclass constructor sets m_type and fills m_points
 * with its defining points in order. createBy checks the point count for the requested type,
 * builds the matching subclass and appends any extra points for strip and spline types. getLenght
 * and getLcs work only from the shared point list, so they act the same for every subclass, while
 * each subclass supplies its own inflateBox.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using WELBENEX.Tools.DBC;

namespace WELBENEX.Geometry {
  [System.SerializableAttribute()]
  public abstract class Curve {
    /// <summary>
    /// Type of geometry.
    /// </summary>
    public enum CurveType
    {
      /// <summary>
      /// Values are explicit and skip 3 and 8; Edge.EdgeType repeats these names and numbers.
      /// </summary>
      Line = 0,
      Circle_arc = 1,
      Circle_by_centre_and_vertex = 2,
      Circle_by_3pts = 4,
      Parabolic_arc = 5,
      Bezier = 6,
      Spline = 7,
      Linestrip = 9
    };
    
    #region Property
    protected CurveType m_type;
    /// <summary>
    /// Ordered defining points; getLenght and getLcs index into this list directly, so it must not
    /// be empty.
    /// </summary>
    protected List<Point> m_points = new List<Point>();
    #endregion

    #region Constructor

    protected Curve() {}
    #endregion Constructor

    #region Functions
    /// <summary>
    /// Creates the specified curve type.
    /// </summary>
    /// <param name="curveType">Type of the curve.</param>
    /// <param name="points">The points.</param>
    /// <returns>specifif curve</returns>
    public static Curve createBy(CurveType curveType, List<Point> points) {
      // At least two points for any type; each case then checks its own exact or minimum count.
      DBCCond.Require(points.Count > 1, "Invalid points list");

      Curve result = null;
      switch (curveType) {
        case CurveType.Bezier:
          DBCCond.Invariant(points.Count == 4, "Invalid bezier point count");
          result = new Bezier(
              points[0],
              points[1],
              points[2],
              points[3]);
          break;

        case CurveType.Circle_arc:
          DBCCond.Invariant(points.Count == 3, "Invalid circle_arc point count");
          result = new CircleArc(
              points[0],
              points[1],
              points[2]);
          break;

        case CurveType.Circle_by_3pts:
          DBCCond.Invariant(points.Count == 3, "Invalid Circle_by_3pts point count");
          result = new Circleby3pts(
              points[0],
              points[1],
              points[2]);
          break;

        case CurveType.Line:
          DBCCond.Invariant(points.Count == 2, "Invalid line point count");
          result = new Line(points[0], points[1]);
          break;

        case CurveType.Linestrip:
          DBCCond.Invariant(points.Count >= 2, "Invalid Linestrip point count");
          // The first two points go through the constructor and the rest are appended in order, so
          // 4 points give a strip of 3 segments.
          LineStrip lstrip = new LineStrip(points[0], points[1]);

          for (int i = 2; i < points.Count; ++i) {
            lstrip.addPoint(points[i]);
          }

          result = lstrip;
          break;

        case CurveType.Parabolic_arc:
          DBCCond.Invariant(points.Count == 3, "Invalid Parabolic_arc point count");
          result = new ParabolicArc(points[0], points[1], points[2]);
          break;

        case CurveType.Spline:
          DBCCond.Invariant(points.Count >= 2, "Invalid Linestrip point count");
          Spline spln = new Spline(points[0], points[1]);

          for (int i = 2; i < points.Count; ++i) {
            spln.addPoint(points[i]);
          }

          result = spln;
          break;

        default:
          // Circle_by_centre_and_vertex has no case here, so it lands in this branch together with
          // any undefined value.
          DBCCond.Ensure(false, "Unsupported curve type");
          break;
      }
      return result;
    }
    /// <summary>
    /// Count the length of polyline.
    /// </summary>
    /// <returns></returns>
    public double getLenght() {
      double length = 0;
      // Built before the switch, so every type needs at least one point, although only the Line
      // branch uses it.
      Vector vect = new Vector(m_points[0]);

      switch (m_type) {

        // Every non-line type is measured as a chord polygon through its stored points:
        // (0,0,0),(1,0,0),(1,1,0) gives 1 + 1 = 2.
        case CurveType.Circle_arc:
        case CurveType.Circle_by_centre_and_vertex:
        case CurveType.Circle_by_3pts:
        case CurveType.Parabolic_arc:
        case CurveType.Bezier:
        case CurveType.Spline:
        case CurveType.Linestrip:
          // used interpolation point: the segments from each point to the next
          for (int i = 1; i < m_points.Count; ++i)
            length += new Vector(m_points[i] - m_points[i - 1]).length();
          break;

        case CurveType.Line:
        default:
          // used first and end point
          vect.subtraction(new Vector(m_points[1]));
          length += vect.length();
          break;
      }//switch
      return length;
    }//getLenght
    /// <summary>
    /// Gets the LCS.
    /// </summary>
    /// <returns></returns>
    public LCS getLcs() {
      LCS lcs = new LCS();

      Vector begin = new Vector(m_points[0]);
      // Local X runs from the first to the last point, whatever lies between them.
      Vector end = new Vector(m_points[m_points.Count - 1]);
      end.subtraction(begin);
      end.Normalize();

      lcs.axes = lcs.standardLCSMatrix(end);
      lcs.origin = m_points[0];
      return lcs;
    }

    #endregion Functions

    #region GetSet

    public CurveType type {
      get { return m_type; }
    }

    public ReadOnlyCollection<Point> points {
      // Wraps the live list in a new read-only view on each call, so points added later show
      // through, but callers cannot change the list.
      get { return new ReadOnlyCollection<Point>(m_points); }
    }
    /// <summary>
    /// Internal write access to the same list; setting it replaces all points without changing
    /// m_type.
    /// </summary>
    internal List<Point> wPoints {
      get { return m_points; }
      set { m_points = value; }
    }

    #endregion GetSet

    #region Help Functions

    /// <summary>
    /// Inflates the box.
    /// </summary>
    /// <param name="_bbox">The _bbox.</param>
    public abstract void inflateBox(ref BoundingBoxXYZ _bbox);
    #endregion Help Functions
  }
}
