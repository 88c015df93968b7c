using System;

namespace WELBENEX.Geometry {
  /// <summary>
  /// Local coordinate system: an origin plus a 4x3 Matrix whose rows 0, 1 and 2 hold the local X, Y
  /// and Z axis directions in global coordinates.
  /// </summary>
  [System.SerializableAttribute()]
  public class LCS {
    Point m_origin = new Point();
    Matrix m_axes = new Matrix();

    public LCS() {
    }
    /// <summary>
    /// Deep copy: the origin and the axes are cloned, so later changes to the source do not reach
    /// this instance.
    /// </summary>
    public LCS(LCS _copyFrom) {
      m_origin = new Point(_copyFrom.m_origin);
      m_axes = new Matrix(_copyFrom.m_axes);
    }

    public Point origin {
      get { return m_origin; }
      set { m_origin = value; }
    }
    public Matrix axes {
      get { return m_axes; }
      set { m_axes = value; }
    }

    /// <summary>
    /// Transformation function from one coordinate system to another
    /// </summary>
    /// <param name="_pt">point Pu in LCS </param>
    /// <returns>point in GCS similar to _pt </returns>
    /// \image html XYZ.jpg
    public Point transPointToGCS(Point _pt) {
      // LCS - local  coor. system
      //  GCS  - global coor. system
      // P_gcs = Origin (GCS coor.) + A * Pu_lcs
      // A - matrix of directions in GCS for each axe in LCS
      Point result = this.m_origin + _pt * this.m_axes;

      // Uses the Point * Matrix operator, which applies only the 3x3 rows and ignores the matrix
      // translation row; the origin is added separately.
      return result;
    }

    /// <summary>
    /// transformation function from one coordinate system to another
    /// </summary>
    /// <param name="_pt">point _pt in GCS </param>
    /// <returns>point in LCS similar to Pu </returns>
    /// \image html XYZ.jpg  
    public Point transPointToLCS(Point _pt) {
      // LCS - local  coor. system
      //  GCS  - global coor. system
      // P_lcs = A * (P_gcs - Origin)
      Point result = this.m_axes * (_pt - this.m_origin);
      // For an orthonormal axes matrix, applying it from this side gives the inverse rotation of
      // transPointToGCS.
      return result;
    }

    /// <summary>
    /// function for transforming vector from local coordinate system to global
    /// </summary>
    /// <param name="_pt">vector Pu in LCS </param>
    /// <returns>vector in GCS similar to _pt </returns>
    /// \image html XYZ.jpg
    public Point transVectToGCS(Point _pt) {
      // LCS - local  coor. system
      //  GCS  - global coor. system
      // V_gcs = V_lcs * A
      Point result = _pt * this.m_axes;
      // Vectors carry no position, so the origin is left out here, unlike in transPointToGCS.
      return result;
    }

    /// <summary>
    /// function for transforming vector from global coordinate system to local
    /// </summary>
    /// <param name="_pt">vector _pt in GCS </param>
    /// <returns>vector in LCS similar to Pu </returns>
    /// \image html XYZ.jpg
    public Point transVectToLCS(Point _pt) {
      // LCS - local  coor. system
      //  GCS  - global coor. system
      // V_lcs = A * V_gcs
      Point result = this.m_axes * _pt;
      return result;
    }

	  /// <summary>
    /// suitable for Curves primary. It defines such a local coordinate system, 
    /// which is similar to global coordinate system, where it is possible.
    /// </summary>
    /// <param name="_localX">X axe of local coordinate system. Y and Z
    /// are lay arbitrary in Y,Z plane</param>
    /// <returns>definit matrix for local coordinate system</returns>
    public Matrix standardLCSMatrix(Vector _localX) {

      // new LCS as similar as possible to GCS
      Matrix matrix = new Matrix();
      // Try first to keep local Z close to global Z. For localX = (1,0,0) this gives Y = (0,1,0)
      // and Z = (0,0,1).
      if (!this.defineMatrixByVector(ref matrix,
            new Vector(0, 0, 1), //basic - global - GCS is Z  (x,y,z)
            new Vector(0, 0, 1), //similar on Z axes as possible
            _localX)) {          // provide exact LCS surface x
        // Used when localX is parallel to global Z, for example localX = (0,0,1), which gives Y =
        // (0,1,0) and Z = (-1,0,0). If this call also fails, the unit matrix stays.
        this.defineMatrixByVector(ref matrix,
            new Vector(0, 1, 0), //basic - global - GCS is Y  (x,y,z)
            new Vector(0, 1, 0), //similar on Y axes as possible
            _localX);            // provide exact LCS surface x
      }
      return matrix;
    }
    /// <summary>
    /// Switches all axes.
    /// From XYZ to ZXY.
    /// </summary>
    public void switchXYZtoZXY() {

      // Afterwards new X is old Z, new Y is old X and new Z is old Y. The rows are copied so no
      // row shares a Point with another.
      Point ptTemp = new Point(m_axes[0]);
      m_axes[0] = new Point(m_axes[2]);
      m_axes[2] = new Point(m_axes[1]);
      m_axes[1] = ptTemp;

    }
    /// <summary>
    /// Switches all axes.
    /// From XYZ to YZX.
    /// </summary>
    public void switchXYZtoYZX() {

      // Afterwards new X is old Y, new Y is old Z and new Z is old X.
      Point ptTemp = new Point(m_axes[0]);
      m_axes[0] = new Point(m_axes[1]);
      m_axes[1] = new Point(m_axes[2]);
      m_axes[2] = ptTemp;
    }
    /// <summary>
    /// Switches the Y and Z axes.
    /// From XYZ to XZY.
    /// </summary>
    public void switchXYZtoXZY() {

      // New Y becomes old Z. New Z is X x oldZ, which is -oldY for a right-handed orthonormal
      // basis, so handedness is kept.
      Vector vect1 = new Vector(m_axes[0]);
      Vector vect2 = new Vector(m_axes[2]);
      m_axes[1] = new Point(m_axes[2]);
      m_axes[2] = new Point((Point)vect1.crossProduct(vect2));
    }
    /// <summary>
    /// Rotates all axes.
    /// </summary>
    /// <param name="_axis">The axis.</param>
    /// <param name="_angle">The angle.</param>
    public void rotateMatrixAroundAxis(Vector _axis, double _angle) {
      // for all part of basis matrix will be rotate axis
      Point pt = m_axes[0];
      // The indexer returns a fresh Point, so each rotated row must be written back.
      pt.rotatePointAroundAxis(_axis, _angle);
      m_axes[0] = pt;

      pt = m_axes[1];
      pt.rotatePointAroundAxis(_axis, _angle);
      m_axes[1] = pt;

      pt = m_axes[2];
      pt.rotatePointAroundAxis(_axis, _angle);
      m_axes[2] = pt;
    }
    /// <summary>
    /// Return each coordinate of points the same.
    /// </summary>
    /// <param name="_lcs">tested coordinate system</param>
    /// <returns>if Z axes are same, and translate vector</returns>
    public bool isSameXY(LCS _lcs) {

      // coordinate system must be Z axes same
      Vector vectOtherZ = new Vector(_lcs.axes[2]);

      // Parallel and antiparallel Z axes both pass, because only the length of the cross product
      // is tested.
      Vector vectThisZ = new Vector(m_axes[2]);

      // if length is a zero length, they are same
      if (vectThisZ.crossProduct(vectOtherZ).length() > 1.0e-5) {   // linear dependent
        return false;
      }

      // all coordinate must be same - must be zero length for three coordinate
      Vector vectOrigin = new Vector(_lcs.origin);
      Vector vectOtherOrigin = new Vector(this.m_origin);
      // The origin offset must be perpendicular to Z (within 1e-5), so both XY planes lie in the
      // same plane. The origins do not have to coincide.
      vectOrigin.subtraction(vectOtherOrigin);
      if (Math.Abs(vectOrigin.scalarProduct(vectOtherZ)) < 1.0e-5) {
        return true;
      }
      return false;
    }//isSameXY

    /// <summary>
    /// Defines the matrix of transformation.
    /// </summary>
    /// <param name="_matrix">The matrix.</param>
    /// <param name="_lcsVector">The LCS vector.</param>
    /// <param name="_gcsVector">The GCS vector.</param>
    /// <param name="_localX">The local X vector.</param>
    /// <returns>false if generate new pasive - local coordinate, which is 
    ///  less then 1.0e-5 </returns>
    private bool defineMatrixByVector(ref Matrix _matrix,
        Vector _lcsVector,
        Vector _gcsVector,
        Vector _localX) {
      // local X is basic, so LCS X axes must be on same line as 
      // GCS Vect
      Vector vectLocalX = _localX.getNormal(); // local axes X unit vector
      // Gram-Schmidt step: the component of the global vector along local X is removed, which
      // leaves a direction perpendicular to X.
      Vector vectGCS = new Vector((Point)_gcsVector);
      // vectGCS has = LocalX X vSpecified (it is good for axes X - CS GCS)
      vectLocalX.rescal(vectGCS.scalarProduct(vectLocalX)); // multiply normal vector with scalar vector product
      vectGCS.subtraction(vectLocalX); // to get rid of x base vector, actual vector is  y
      // The global vector is parallel to local X, so no perpendicular axis can be derived. The
      // caller falls back to another vector.
      if (vectGCS.length() < 1.0e-5) { // infinity problem with normalization - axes has on same line as LocalVector
        return false;
      }
      vectGCS.Normalize(); //normalized vector of origin axis vector ... available for next perormance
      if (vectGCS.isEmpty) {
        return false;
      }
      vectLocalX = _localX.getNormal();
      Vector vectTemp = vectLocalX.crossProduct(vectGCS);
      // Y is built as lcs.y * G - lcs.z * (X x G). With lcs = (0,0,1), Y = -(X x G).
      vectGCS.rescal(_lcsVector.y); // y size
      Vector vectY = new Vector((Point)vectGCS);

      vectTemp.rescal(_lcsVector.z); // z size
      vectY.subtraction(vectTemp);
      vectY.Normalize();
      // Z vector
      vectLocalX = _localX.getNormal();
      // Z is derived from X and Y, so the result is a right-handed orthonormal basis.
      Vector vectZ = vectLocalX.crossProduct(vectY);
      vectZ.Normalize();

      // define matrix
      _matrix[0] = _localX.getNormal();
      _matrix[1] = new Vector((Point)vectY);
      _matrix[2] = new Vector((Point)vectZ);

      return true;
    }//defineMatrixByVector
  }//LCS
}
