namespace WELBENEX.Geometry
{
    /// <summary>
    /// records extreme positions of geometrical objects (points, curves, loops).
    /// Also, it is possible to inflate it by other bounding box(like sum operation).
    /// </summary>
    public class BoundingBoxXYZ
    {
        #region public methods
        /// <summary>
        /// Modifies the representation of this box to include the specified point .
        /// </summary>
        /// <param name="_point">A point to be included in the rectangle .</param>
        public void inflate(Point _point)
        {
            //test of max
            if (m_maxX - m_reserve < _point.x) m_maxX = _point.x + m_reserve;
            if (m_maxY - m_reserve < _point.y) m_maxY = _point.y + m_reserve;
            if (m_maxZ - m_reserve < _point.z) m_maxZ = _point.z + m_reserve;

            // test of min
            if (m_minX + m_reserve > _point.x) m_minX = _point.x - m_reserve;
            if (m_minY + m_reserve > _point.y) m_minY = _point.y - m_reserve;
            if (m_minZ + m_reserve > _point.z) m_minZ = _point.z - m_reserve;
        }

        /// <summary>
        /// Merges another box using the same margin rule as for points, adding this box's reserve
        /// around the other box's extremes.
        /// </summary>
        public void inflate(BoundingBoxXYZ _boundingBox)
        {
            // test of max
            if (m_maxX - m_reserve < _boundingBox.maxX) m_maxX = _boundingBox.maxX + m_reserve;
            if (m_maxY - m_reserve < _boundingBox.maxY) m_maxY = _boundingBox.maxY + m_reserve;
            if (m_maxZ - m_reserve < _boundingBox.maxZ) m_maxZ = _boundingBox.maxZ + m_reserve;

            // test of min
            if (m_minX + m_reserve > _boundingBox.minX) m_minX = _boundingBox.minX - m_reserve;
            if (m_minY + m_reserve > _boundingBox.minY) m_minY = _boundingBox.minY - m_reserve;
            if (m_minZ + m_reserve > _boundingBox.minZ) m_minZ = _boundingBox.minZ - m_reserve;
        }

        public void inflateByReserve()
        {
            m_maxX += m_reserve;
            m_maxY += m_reserve;
            m_maxZ += m_reserve;

            m_minX -= m_reserve;
            m_minY -= m_reserve;
            m_minZ -= m_reserve;
        }

        /// <summary>
        /// Resets to a degenerate box at the origin with the default reserve; isValid then returns
        /// false.
        /// </summary>
        public void InValidate()
        {
            m_maxX = m_maxY = m_maxZ = m_minX = m_minY = m_minZ = 0.0;
            m_reserve = 1e-8;
        }

        /// <summary>
        /// Explicitly set bounding box to point
        /// </summary>
        /// <param name="_point">new position for 'max' and 'min'</param>
        public void reset(Point _point)
        {
            m_maxX = _point.x + m_reserve;
            m_maxY = _point.y + m_reserve;
            m_maxZ = _point.z + m_reserve;

            m_minX = _point.x - m_reserve;
            m_minY = _point.y - m_reserve;
            m_minZ = _point.z - m_reserve;
        }

        /// <summary>
        /// Compare intersection of box with another box
        /// </summary>
        /// <param name="_boundingBox">another box for comparing</param>
        /// <returns>return true if box intersects</returns>
        public bool intersects(BoundingBoxXYZ _boundingBox)
        {
            if (_boundingBox.maxX < m_minX || m_maxX < _boundingBox.minX)
                return false;
            if (_boundingBox.maxY < m_minY || m_maxY < _boundingBox.minY)
                return false;
            if (_boundingBox.maxZ < m_minZ || m_maxZ < _boundingBox.minZ)
                return false;

            return true;
        }

        /// <summary>
        /// Compare intersection of box and point
        /// </summary>
        /// <param name="_point">another point for comparing</param>
        /// <returns>return true if point intersects</returns>
        public bool intersects(Point _point)
        {
            if (_point.x < m_minX || m_maxX < _point.x)
                return false;
            if (_point.y < m_minY || m_maxY < _point.y)
                return false;
            if (_point.z < m_minZ || m_maxZ < _point.z)
                return false;

            return true;
        }

        /// <summary>
        /// Compare intersection of box and point by reserve
        /// </summary>
        /// <param name="_point">another point for comparing</param>
        /// <returns>return true if point intersects</returns>
        public bool intersects(Point _point, double _reserve)
        {
            if (_point.x < m_minX - _reserve || m_maxX + _reserve < _point.x)
                return false;
            if (_point.y < m_minY - _reserve || m_maxY + _reserve < _point.y)
                return false;
            if (_point.z < m_minZ - _reserve || m_maxZ + _reserve < _point.z)
                return false;

            return true;
        }

        /// <summary>
        /// Does bounding box content enough data?
        /// </summary>
        /// <returns></returns>
        public bool isValid()
        {
            return m_maxX > m_minX;
        }

        /// <summary>
        /// Minimum corner of bounding box
        /// </summary>
        /// <returns>Point with minimal coordinates</returns>
        public Point getMinPoint()
        {
            return new Point(m_minX, m_minY, m_minZ);
        }

        /// <summary>
        /// Maximum corner of bounding box
        /// </summary>
        /// <returns>Point with maximal coordinates</returns>
        public Point getMaxPoint()
        {
            return new Point(m_maxX, m_maxY, m_maxZ);
        }

        /// <summary>
        /// GetX Size of bounding box
        /// </summary>
        /// <returns>size</returns>
        public double getSizeX()
        {
            return m_maxX - m_minX;
        }

        /// <summary>
        /// GetY of bounding box
        /// </summary>
        /// <returns>size</returns>
        public double getSizeY()
        {
            return m_maxY - m_minY;
        }

        /// <summary>
        /// GetZ of bounding box
        /// </summary>
        /// <returns>size</returns>
        public double getSizeZ()
        {
            return m_maxZ - m_minZ;
        }

        /// <summary>
        /// Get string info about box
        /// </summary>
        /// <returns>information string</returns>
        public override string ToString()
        {
            string infoString = "\n";
            infoString += "max | " + m_maxX.ToString() + " : " + m_maxY.ToString() + " : " + m_maxZ.ToString() + " |\n";
            infoString += "min | " + m_minX.ToString() + " : " + m_minY.ToString() + " : " + m_minZ.ToString() + " |\n";
            return infoString;
        }
        #endregion

        #region properties

        public double maxX { set { m_maxX = value; } get { return m_maxX; } }
        public double maxY { set { m_maxY = value; } get { return m_maxY; } }
        public double maxZ { set { m_maxZ = value; } get { return m_maxZ; } }

        public double minX { set { m_minX = value; } get { return m_minX; } }
        public double minY { set { m_minY = value; } get { return m_minY; } }
        public double minZ { set { m_minZ = value; } get { return m_minZ; } }

        public double reserve { set { m_reserve = value; } get { return m_reserve; } }
        #endregion

        #region data
        /// <summary>
        /// Default margin added around every point included in the box.
        /// </summary>
        private double m_reserve = 1e-8;

        private double m_maxX;
        private double m_maxY;
        private double m_maxZ;

        private double m_minX;
        private double m_minY;
        private double m_minZ;
        #endregion
    }
}
