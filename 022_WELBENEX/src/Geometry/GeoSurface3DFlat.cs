namespace WELBENEX.Geometry
{
    /// <summary>
    /// 3D odkazuje tim, ze je nekde v prostoru orientovana.
    /// Flat odkazuje na to, ze plosna je planarni.
    /// flat - rovinna plocha.
    /// The plane is given by a local coordinate system; its third axis is the normal.
    /// </summary>
    public class GeoSurface3DFlat
    {
        #region building
        /// <summary>
        /// Default constructor
        /// </summary>
        public GeoSurface3DFlat()
        { }

        /// <summary>
        /// The construction is specific by local coordinate system
        /// </summary>
        /// <param name="_lcs"></param>
        public GeoSurface3DFlat(LCS _lcs)
        {
            m_lcs = _lcs;
        }
        #endregion

        #region methods
        /// <summary>
        /// Test the loop
        /// </summary>
        /// <param name="_loop"></param>
        /// <param name="_tolerance"></param>
        /// <returns>true if loop is in surface,else false</returns>
        public bool isLoopInSurface(Loop _loop, double _tolerance)
        {
            for (int i = 0; i < _loop.getCount(); ++i)
            {
                if (!isCurveInSurface(_loop.getCurve(i), _tolerance))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Test the curve
        /// </summary>
        /// <param name="_curve"></param>
        /// <param name="_tolerance"></param>
        /// <returns>true if curve is in surface,else false</returns>
        public bool isCurveInSurface(Curve _curve, double _tolerance)
        {
            foreach (Point p in _curve.points)
            {
                if (!isVertexInSurface(p, _tolerance))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Test the vertex
        /// </summary>
        /// <param name="_vertex"></param>
        /// <param name="_tolerance"></param>
        /// <returns>true if point is in surface,else false</returns>
        public bool isVertexInSurface(Point _vertex, double _tolerance)
        {
            Vector vert = new Vector(_vertex);
            vert.subtraction(new Vector(m_lcs.origin));
            return System.Math.Abs(vert.scalarProduct(new Vector(m_lcs.axes[2]))) < _tolerance;
        }

        /// <summary>
        /// Test the point
        /// 
        /// </summary>
        /// <returns>true if point is in surface , else false</returns>
        public bool isPointInSurface(Point _point, double _tolerance)
        {
            Point vert = _point - m_lcs.origin;
            return System.Math.Abs(new Vector(m_lcs.axes[2]).scalarProduct(new Vector(vert))) < _tolerance;
        }
        #endregion

        #region sets
        public LCS lcs { get { return m_lcs; } set { m_lcs = value; } }
        #endregion

        private LCS m_lcs = new LCS();
    }
}
