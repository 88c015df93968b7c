using System;

namespace WELBENEX.Geometry {
  /// <summary>
  /// 4x3 affine matrix in row-vector convention: rows 0 to 2 are the axes and row 3 is the
  /// translation.
  /// </summary>
  [System.SerializableAttribute()]
  public class Matrix {

    /// the matrix has the dimension 4x3
    /// the fourth row has the translation components
    double[,] m_data;
    
    #region constructors

    /// <summary>
    /// Identity rotation with zero translation.
    /// </summary>
    public Matrix() // unit matrix
    {
      m_data = new double[4, 3] {{1,0,0},
                                          {0,1,0},
                                          {0,0,1},
                                          {0,0,0}};
    }
    public Matrix(Vector _a, Vector _b, Vector _c) {

      m_data = new double[4, 3] {{ _a.x, _a.y, _a.z},
                                {_b.x, _b.y, _b.z},
                                {_c.x, _c.y, _c.z},
                                {0, 0, 0}};
    }
    public Matrix(Matrix _copyFrom) {
      m_data = (double[,])_copyFrom.m_data.Clone();
    }
    #endregion

    #region Functions
    public Matrix getTranspose() {
      // Transposes a copy, so this matrix stays unchanged.
      Matrix matCopyThis = new Matrix(this);
      matCopyThis.transpose();
      return matCopyThis;
    }
    #endregion

    #region Operator
    public static Matrix operator *(Matrix _firstMatrix, Matrix _secondMatrix) {
      Matrix matResult = new Matrix();
      // The translation row of the first matrix is carried through the axes of the second matrix,
      // then the translation row of the second matrix is added.
      for (int i = 0; i < 3; ++i) {
        for (int j = 0; j < 4; ++j) {
          matResult.m_data[j, i] = _secondMatrix.m_data[0, i] * _firstMatrix.m_data[j, 0] +
              _secondMatrix.m_data[1, i] * _firstMatrix.m_data[j, 1] +
              _secondMatrix.m_data[2, i] * _firstMatrix.m_data[j, 2];
        }
        matResult.m_data[3, i] += _secondMatrix.m_data[3, i];
      }
      return matResult;
    }
    /// <summary>
    /// Both operand orders call transform, so they give the same result.
    /// </summary>
    public static Point operator *(Point _pt, Matrix _matrix) {
      return _matrix.transform(_pt);
    }

    /// apply Matrix to vector.param
    /// <param name="_pt">vector before matrix transformation </param>
    /// <param name="_matrix">transformation matrix </param>
    /// <returns>new vector after matrix transformation </returns>
    public static Point operator *(Matrix _matrix, Point _pt) {
      return _matrix.transform(_pt);
    }
    #endregion

    #region Get/Set
    public Point this[int index] {
      // Returns a copy of the row. Changing the returned Point does not change the matrix; assign
      // through the setter.
      get { return new Point(m_data[index, 0], m_data[index, 1], m_data[index, 2]); }
      set {
        m_data[index, 0] = value.x;
        m_data[index, 1] = value.y;
        m_data[index, 2] = value.z;
      }
    }
    #endregion

    #region Help function

    /// <summary>
    /// new point - matrix transformation
    /// </summary>
    /// <param name="_pt">vector before transformation </param>
    /// <returns>vector after transformation</returns>
    public Point transform(Point _pt) {
      // Row-vector product with the 3x3 part only; row 3 (translation) is not applied. (1,0,0)
      // maps to row 0.
      Point ptRe = new Point {
        x = _pt.x * m_data[0, 0] + _pt.y * m_data[1, 0] + _pt.z * m_data[2, 0],
        y = _pt.x * m_data[0, 1] + _pt.y * m_data[1, 1] + _pt.z * m_data[2, 1],
        z = _pt.x * m_data[0, 2] + _pt.y * m_data[1, 2] + _pt.z * m_data[2, 2]
      };
      return ptRe;
    }
    /// <summary>
    /// transpose matrix (+1 column) 
    /// </summary>
    public void transpose() {

      // notation: [0 = x,1 = y,2 = z]
      double tmp = m_data[0, 1]; // switch x - y
      m_data[0, 1] = m_data[1, 0];
      m_data[1, 0] = tmp;

      tmp = m_data[0, 2]; // switch x - z
      m_data[0, 2] = m_data[2, 0];
      m_data[2, 0] = tmp;

      tmp = m_data[1, 2]; // switch y - z
      m_data[1, 2] = m_data[2, 1];
      m_data[2, 1] = tmp;

      // recalculate origin - translate vector in NEW base object *(-1)
      double x = m_data[3, 0];
      double y = m_data[3, 1];
      double z = m_data[3, 2];
      m_data[3, 0] = -(x * m_data[0, 0] + y * m_data[1, 0] + z * m_data[2, 0]);
      m_data[3, 1] = -(x * m_data[0, 1] + y * m_data[1, 1] + z * m_data[2, 1]);
      m_data[3, 2] = -(x * m_data[0, 2] + y * m_data[1, 2] + z * m_data[2, 2]);

    }
    #endregion
  }//Matrix
}
